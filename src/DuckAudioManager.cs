using UnityEngine;

public class DuckAudioManager : MonoBehaviour
{
    [SerializeField] private AudioClip[] clips;
    private AudioSource source;

    // Use this for initialization
    private void Start()
    {
    }

    public void PlayDuckAudio(int type)
    {
    }
}
