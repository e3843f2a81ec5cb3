/*
 * Dialog that unlocks the head stored in uiBtnHead, either for 30 coins or through the video
 * button. Both paths unlock the head and hide the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDialogUnlock : MonoBehaviour
{
    [SerializeField] private Button btnByCoin = null;
    [SerializeField] private Button btnByFree = null;

    [HideInInspector] public UIBtnHead uiBtnHead;
    
    private void Start()
    {
        btnByCoin.onClick.AddListener(() =>
        {
            UnlockByCoin();
        });
        btnByFree.onClick.AddListener(() =>
        {
            UnlockByFree();
        });
    }

    /// <summary>
    /// Runs each time the dialog is shown, so the coin button is enabled only when the balance is
    /// at least 30: 29 coins disables it and 30 enables it.
    /// </summary>
    private void OnEnable()
    {
        if (PlayerData.instance.Coin < 30)
        {
            btnByCoin.interactable = false;
        }
        else
        {
            btnByCoin.interactable = true;
        }
    }

    private void UnlockByCoin()
    {
        // No balance check here; the coin path depends on OnEnable having disabled the button when
        // the balance is below 30.
        PlayerData.instance.Coin -= 30;
        uiBtnHead.UnlockTheHead();
        gameObject.SetActive(false);
    }

    private void UnlockByFree()
    {
        SDK_Manager.instance.ShowVideoStatic();//看视频解锁
        uiBtnHead.UnlockTheHead();
        gameObject.SetActive(false);
    }
}
