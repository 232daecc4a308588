/// <summary>
/// Holds the welcome achievement's identifier as a compile-time string constant.
/// </summary>
public static class GPGSIds {
	public const string achievement_welcome = "ACHIEVEMENT_ID_PLACEHOLDER" ;
}
