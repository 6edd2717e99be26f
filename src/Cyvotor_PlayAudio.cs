using UnityEngine;

public class Cyvotor_PlayAudio : MonoBehaviour {

    public AudioClip audioClip;

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Relies on Cyvotor_AudioManager.inter already being set when this runs.
    /// </summary>
    public void Play()
    {
        Cyvotor_AudioManager.inter.Play(audioClip);
    }
}
