/// <summary>
/// Implicit values 0, 1 and 2. NotDetermined is the default, and inserting a member shifts later
/// values.
/// </summary>
public enum OSNotificationPermission
{
    NotDetermined,
    Denied,
    Authorized
}
