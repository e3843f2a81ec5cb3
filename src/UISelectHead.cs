/*
 * Lobby panel that lists every head. Each time it is enabled it starts two coroutines. One
 * refreshes the coin text every 0.1 seconds while the object stays active. The other creates any
 * missing head buttons, one per frame, and marks each head locked unless PlayerData lists it as
 * owned. After building buttons, that coroutine also clears PlayerData's stored tail sprites and
 * ids.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISelectHead : MonoBehaviour
{
    [SerializeField] private Sprite[] headSpriteArray = null;
    [SerializeField] private RectTransform contentRect = null;
    [SerializeField] private GameObject btnHeadPrefab = null;

    [SerializeField] private UIDialogUnlock uiDialogUnlock = null;

    // 货币
    [SerializeField] private Text txtCoin = null;

    private List<UIBtnHead> btnHeadList;

    private void OnEnable()
    {
        StartCoroutine("LoadHeadList");
        StartCoroutine("UpdateCoin");
    }

    private IEnumerator UpdateCoin()
    {
        while (gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.1f);
            txtCoin.text = PlayerData.instance.Coin.ToString();
        }
    }

    private IEnumerator LoadHeadList()
    {
        // Buttons persist while the panel is hidden, so reopening with a full list exits here and
        // skips the tail clearing below. A partial list, such as 3 of 8 after the panel was hidden
        // mid-load, resumes building at index 3.
        if (btnHeadList != null && btnHeadList.Count == headSpriteArray.Length)
        {
            yield break;
        }

        btnHeadList = btnHeadList ?? new List<UIBtnHead>();

        for (int i = btnHeadList.Count; i < headSpriteArray.Length; i++)
        {
            var btnHead = Instantiate(btnHeadPrefab, contentRect);
            btnHead.name = "Head" + i.ToString("00");
            var uiBtnHead = btnHead.GetComponent<UIBtnHead>();
            uiBtnHead.uiDialogUnlock = uiDialogUnlock;

            uiBtnHead.Init(headSpriteArray[i], i, !PlayerData.instance.HaveHeadIdList.Contains(i));

            btnHeadList.Add(uiBtnHead);

            yield return null;
        }
        PlayerData.instance.ClearTailSprites();
        PlayerData.instance.ClearTailId();
    }
}
