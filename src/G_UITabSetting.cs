/*
 * Toggles between a main panel and a back button: OnBtn hides the panel and shows the button, and
 * OnBack reverses that.
 */
using UnityEngine;

public class G_UITabSetting : MonoBehaviour
{
    public GameObject MainUI;
    public GameObject BackBtn;
    void Start()
    {
        BackBtn.SetActive(false);
    }
    public void OnBtn()
    {
        MainUI.SetActive(false);
        BackBtn.SetActive(true);
    }

    public void OnBack()
    {
        MainUI.SetActive(true);
        BackBtn.SetActive(false);
    }
}
