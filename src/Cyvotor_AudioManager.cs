/*
 * Plays each clip by its entry in audioSettings: music loops on one shared source and replaces the
 * previous track; a clip marked to play only once gets its own source, made on first use and not
 * restarted while still playing; any other clip, or one with no entry, plays as an overlapping
 * one-shot. Awake sets the static inter and makes the two shared sources, so Play needs Awake to
 * have run.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理器:依Cyvotor_AudioSetting播放音乐与音效
/// </summary>
public class Cyvotor_AudioManager : MonoBehaviour
{
    public static Cyvotor_AudioManager inter;
    public List<Cyvotor_AudioSetting> audioSettings = new List<Cyvotor_AudioSetting>();

    private AudioSource musicSource;
    private AudioSource soundSource;
    private Dictionary<AudioClip, AudioSource> onlyOneSources = new Dictionary<AudioClip, AudioSource>();

    void Awake()
    {
        inter = this;
        musicSource = gameObject.AddComponent<AudioSource>();
        soundSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// 音乐循环播放并取代前一首;只播一次的音效在播放中不重播;其他音效叠加播放
    /// </summary>
    public void Play(AudioClip clip)
    {
        // Find takes the first matching entry, so a duplicate entry is ignored.
        Cyvotor_AudioSetting setting = audioSettings.Find(s => s.audioClip == clip);
        if (setting != null && setting.isMusic)
        {
            musicSource.clip = clip;
            musicSource.loop = true;
            musicSource.Play();
        }
        else if (setting != null && setting.isOnlyOnePlay)
        {
            AudioSource source;
            if (!onlyOneSources.TryGetValue(clip, out source))
            {
                source = gameObject.AddComponent<AudioSource>();
                source.clip = clip;
                onlyOneSources[clip] = source;
            }
            if (!source.isPlaying)
            {
                source.Play();
            }
        }
        else
        {
            soundSource.PlayOneShot(clip);
        }
    }
}
