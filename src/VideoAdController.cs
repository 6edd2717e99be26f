/*
 * Shows a reward-video prompt with a backdrop and starts the ad through ExternalAndroidController.
 * ReturnWatchVideoAd adds 1000 gold and closes the prompt.
 */
using UnityEngine;

public class VideoAdController : MonoBehaviour
{
    public GameObject VideoAdWd;
    public GameObject Bg;
    
   
    void Awake()
    {
       

    }
    private void Start()
    {
        // The prompt and backdrop start hidden until the coin logo is clicked.
        VideoAdWd.SetActive(false);
        Bg.SetActive(false);
    }
    public void OnClickCoinLogo()
    {
        VideoAdWd.SetActive(true);
        Bg.SetActive(true);
    }
    public void OnClickCloseWd()
    {
        VideoAdWd.SetActive(false);
        Bg.SetActive(false);
    }
    public void OnClickPlayAd()
    {
        ExternalAndroidController.Inter.ObAd("1");
    }
    public void ReturnWatchVideoAd()
    {
        PlayerDataManager.inter.gold += 1000;
        OnClickCloseWd();
    }
}
