/*
 * Toggles the master volume AudioListener.volume between 1 and 0 from a button and shows the
 * matching sprite from Switch. Start reads the volume once to set the sprite and the flag; each
 * OnOpenAudio call then flips both together.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioSwitch : MonoBehaviour
{
    public Image ige;
    public Sprite[] Switch;//0为音乐开，1为音乐关
    //是否点击了音效开关
    private bool isOnAudio = true;
    // Use this for initialization
    public void Start()
    {
        if (!ige)
        {
            ige = gameObject.GetComponent<Image>();
        }
        //给予音响图片设置
        if (AudioListener.volume == 1f)
        {
            ige.sprite = Switch[0];
        }
        else
        {
            //背景音乐（不包括枪声）关
            ige.sprite = Switch[1];
        }
        // Any volume other than exactly 1 counts as off, so the next click sets full volume.
        isOnAudio = AudioListener.volume == 1f;
    }

    public void OnOpenAudio()
    {
        if (!isOnAudio)
        {
            ige.sprite = Switch[0];
            //背景音乐打开
            AudioListener.volume = 1f;
        }
        else
        {
            ige.sprite = Switch[1];
            //背景音乐(不包括枪声)关
            AudioListener.volume = 0f;
        }
        isOnAudio = !isOnAudio;
    }
}
