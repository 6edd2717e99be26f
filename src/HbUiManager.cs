/*
 * Runs a chain of reward popups over a shared background. Assigning HBUiType runs WinManager on
 * the new value before storing it, and Awake publishes the Inter singleton with everything hidden.
 * Start opens the first popup on a HEIBAO-type first launch when HBCount is under 11. CloseWin and
 * GetAword advance through item0, item1, item2, item3 and then ALLOFF; GetAword also grants gold
 * and calls ObHb at each paid step. SetHBUiType lets an external caller jump to a popup by string.
 */
using UnityEngine;
using UnityEngine.UI;

public class HbUiManager : MonoBehaviour
{
    /// <summary>
    /// Popup states: item0 to item3 each select one window, ALLOFF selects none and ALLON selects
    /// all.
    /// </summary>
    public enum ItemId
    {
        ALLOFF     = 0,
        item0  = 1,
        item1 = 2,
        item2 = 3,
        item3 = 4,
        ALLON = 5
    }
    public static HbUiManager Inter;
    [SerializeField]  private GameObject GameAnn;
    [SerializeField] private GameObject GongCeAward;
    [SerializeField] private GameObject LoginAward;
    [SerializeField] private GameObject DayOfGold;
    [SerializeField] private GameObject HbBg;

    /// <summary>
    /// Awake overwrites this initial value with ALLOFF.
    /// </summary>
    private ItemId hbUiType = ItemId.item0;
   
    public ItemId HBUiType
    {
        get
        {
            return hbUiType;
        }

        set
        {
            WinManager(value);
            hbUiType = value;
        }
    }

    void Awake()
    {
        // Assigns through the property, not the field, so the popups and the background are
        // actually hidden at startup.
        HBUiType = ItemId.ALLOFF;
        Inter = this;
   }
    void Start()
    {
        if (ExternalAndroidController.Inter.HBCount<11 && ExternalAndroidController.Inter.FirstOpenGame && ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO)
        {
            HBUiType = ItemId.item0;
        }
    }
    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void CloseWin()
    {
        // Closing the first popup moves on to the next one; any other state closes everything.
        if (HBUiType == ItemId.item0)
        {
            HBUiType = ItemId.item1;
        }
        else if(HBUiType == ItemId.item3)
        {
            HBUiType = ItemId.ALLOFF;
            HbBg.SetActive(false);
        }
        else
        {
            HbBg.SetActive(false);
            HBUiType = ItemId.ALLOFF;
        }

    }

    public void GetAword()
    {
        // There is no else here: a call from item0 moves to item1 and then, if HBCount is under
        // 11, also grants item1's 2000 gold and moves to item2 in the same click.
        if (HBUiType == ItemId.item0)
        {
            HBUiType = ItemId.item1;
        }
        if (ExternalAndroidController.Inter.HBCount < 11)
        {
            //点击一次即可
            if (HBUiType == ItemId.item1)
            {
                // global:: selects the top-level ItemId enum, because the nested
                // HbUiManager.ItemId hides that name here.
                ExternalAndroidController.Inter.M_PayCode = global::ItemId.item1;
                PlayerDataManager.inter.gold += 2000;
                ExternalAndroidController.Inter.ObHb();
                HBUiType = ItemId.item2;
            }
            else if (HBUiType == ItemId.item2)
            {
               ExternalAndroidController.Inter.M_PayCode = global::ItemId.item2;
                PlayerDataManager.inter.gold += 1000;
                ExternalAndroidController.Inter.ObHb();
                HBUiType = ItemId.item3;
            }
            else if (HBUiType == ItemId.item3)
            {
                ExternalAndroidController.Inter.M_PayCode = global::ItemId.item3;
                PlayerDataManager.inter.gold += 1000;
                ExternalAndroidController.Inter.ObHb();
                HBUiType = ItemId.ALLOFF;
                HbBg.SetActive(false);
            }

        }

    }
    /// <summary>
    /// 统一管窗口
    /// </summary>
    /// <param name="type"></param>
    public void WinManager(ItemId type)
    {
        switch (type)
        {
            case ItemId.ALLOFF: GameAnn.SetActive(false);GongCeAward.SetActive(false);LoginAward.SetActive(false);DayOfGold.SetActive(false); HbBg.SetActive(false);break;
            // Each single-popup case first recurses into ALLOFF to hide the others, then shows its
            // own window and the background.
            case ItemId.item0: WinManager(ItemId.ALLOFF); GameAnn.SetActive(true); HbBg.SetActive(true); break;
            case ItemId.item1: WinManager(ItemId.ALLOFF); GongCeAward.SetActive(true); HbBg.SetActive(true); break;
            case ItemId.item2: WinManager(ItemId.ALLOFF); LoginAward.SetActive(true); HbBg.SetActive(true); break;
            case ItemId.item3: WinManager(ItemId.ALLOFF);  DayOfGold.SetActive(true); HbBg.SetActive(true); break;
            case ItemId.ALLON: GameAnn.SetActive(true);GongCeAward.SetActive(true);LoginAward.SetActive(true);DayOfGold.SetActive(true); HbBg.SetActive(true); break;
        }
    }
    /// <summary>
    /// Unity使用，外接调用
    /// </summary>
    /// <param name="type"></param>
    public void SetHBUiType(string type)
    {
        // A stored value of 10 or more under the HeiBao key blocks every change, including the
        // pause ad call.
        if (PlayerPrefs.GetInt("HeiBao")>=10)
        {
            Debug.Log("========Count max");
            return;
        }
        if (ExternalAndroidController.Inter.G_gameType!=ExternalAndroidController.GameType.HEIBAO)
        {
           // For other game types, only the item3 request has an effect, the pause ad call, before
           // the method returns.
           if(type == "3"||type=="item3")
            {
                ExternalAndroidController.Inter.ObAd("pause");
            }
            Debug.Log("========No HbSwitch");
            return;
        }
        if (type == "0" || type == "item0")
        {
            // "0" or "item0" closes all popups rather than opening item0; unrecognised strings
            // change nothing but are still logged.
            HBUiType =ItemId.ALLOFF;
        }
        else if (type == "1" || type == "item1")
        {
            HBUiType = ItemId.item1;
        }
        else if (type == "2" || type == "item2")
        {
            HBUiType = ItemId.item2;
        }
        else if (type == "3" || type == "item3")
        {
            HBUiType = ItemId.item3;
            ExternalAndroidController.Inter.ObAd("pause");
        }
        Debug.Log("Open target Window ：" + type);
    }
}
