/*
 * Plays one of the inspector-assigned duck clips as a one-shot on this object's AudioSource,
 * chosen by index.
 */
using UnityEngine;

public class DuckAudioManager : MonoBehaviour
{
    [SerializeField] private AudioClip[] clips;
    private AudioSource source;

    // Use this for initialization
    private void Start()
    {
        source = GetComponent<AudioSource>();
    }

    public void PlayDuckAudio(int type)
    {
        // type must be a valid index into clips, and Start must already have set source.
        source.PlayOneShot(clips[type]);
    }
}
