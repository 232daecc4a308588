using UnityEngine;

/// <summary>
/// Uses the same persistent single-instance pattern as MusicManager. The separate object means its
/// StopAll never cuts the music.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager myScript;
	static  bool Is_Created;

	public AudioSource Sound_Button;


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
		Sound_Button.Stop ();
	}


}
