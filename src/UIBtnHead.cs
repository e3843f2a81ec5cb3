/*
 * Lobby button for one train head. Init sets its sprite and one-based label and shows either the
 * number or the lock icon. Clicking an unlocked head stores the choice in PlayerData and opens
 * tail selection. Clicking a locked head opens the shared unlock dialog and hands it this button,
 * so the dialog can later call UnlockTheHead to unlock the head and record its id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIBtnHead : MonoBehaviour, IPointerClickHandler
{
    [SerializeField] private Image imgHead = null;
    [SerializeField] private Text txtId = null;
    [SerializeField] private Image imgLocked = null;

    [HideInInspector] public UIDialogUnlock uiDialogUnlock;

    private int id = 0;
    private bool isLocked = false;

    public void Init(Sprite sprite, int id, bool isLocked)
    {
        imgHead.sprite = sprite;
        this.id = id;
        txtId.text = (id + 1).ToString();
        this.isLocked = isLocked;

        txtId.enabled = !isLocked;
        imgLocked.enabled = isLocked;
    }

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        if (!isLocked)
        {
            PlayerData.instance.SetHeadSprite(imgHead.sprite);
            PlayerData.instance.HeadId = id;
            AudioManager.instance.PlaySelectHead();
            LobbyManager.instance.ShowSelectTail();
        }
        else
        {
            uiDialogUnlock.gameObject.SetActive(true);
            uiDialogUnlock.uiBtnHead = this;
        }
    }

    public void UnlockTheHead()
    {
        isLocked = false;
        txtId.enabled = !isLocked;
        imgLocked.enabled = isLocked;
        PlayerData.instance.AddNewHeadId(id);
    }
}
