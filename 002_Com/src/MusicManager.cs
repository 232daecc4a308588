/*
 * Keeps one music player alive across scene loads. The first instance marks itself created and
 * becomes myScript, later copies destroy their GameObject, and callers play or stop its seven
 * audio sources.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
	public static MusicManager myScript;
	static bool Is_Created;

	public AudioSource Sound_Menu;
	public AudioSource Sound_LC;
	public AudioSource Sound_LF;
	public AudioSource Sound_InGameBG;
	public AudioSource Sound_LS;
	public AudioSource Sound_Hit;
	public AudioSource Sound_Collect;

	// Use this for initialization
	void Awake ()
	{
		if (!Is_Created) {
			DontDestroyOnLoad (gameObject);

			myScript = this;
			Is_Created = true;
		} else {
			Destroy (this.gameObject);
		}
	}





	// Use this for initialization
	void Start ()
	{
	 		

	}
	
	// Update is called once per frame
	void Update ()
	{
	}



	public void PlaySound (AudioSource _AudioSource)
	{
			// Skips a source that is already playing, so repeated menu entries do not restart the
			// track.
			if (!_AudioSource.isPlaying) {
				_AudioSource.Play ();
			}
	}

	public void StopSound (AudioSource _AudioSource)
	{
			_AudioSource.Stop();
	}

	public void StopAll()
	{
		Sound_Menu.Stop ();
		Sound_LC.Stop ();
		Sound_LF.Stop ();
		Sound_InGameBG.Stop ();
		Sound_LS.Stop ();
		Sound_Hit.Stop();
		Sound_Collect.Stop ();
	}


}
