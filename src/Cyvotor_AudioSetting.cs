/*
 * Inspector-editable entry pairing an audio clip with two playback flags.
 */
using UnityEngine;

[System.Serializable]
public class Cyvotor_AudioSetting {

    public AudioClip audioClip;
    public bool isOnlyOnePlay;
    public bool isMusic;
}
