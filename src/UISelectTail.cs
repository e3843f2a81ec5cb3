/*
 * Lobby panel where the player drags tails onto the train. On enable it shows the chosen head and
 * builds any missing tail buttons one per frame. SelectedTail fills the next free slot image,
 * lights its chain, records the id and sprite in PlayerData, and plays a sound and a brief load
 * effect. Once every slot is filled, the Game scene loads one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UISelectTail : MonoBehaviour
{
    [Header("TailList")]
    [SerializeField] private Sprite[] tailSpriteArray = null;
    [SerializeField] private RectTransform contentRect = null;
    [SerializeField] private GameObject btnTailPrefab = null;
    [SerializeField] private Image imgHead = null;

    [SerializeField] private Sprite[] headsprs = null;

    [Header("SelectedParts")]
    [SerializeField] private Image[] imgChains = null;
    [SerializeField] private Image[] imgSelectedTails = null;
    /// <summary>
    /// Filled slots in order; its count is the index of the next free slot in both imgSelectedTails
    /// and imgChains. Start replaces it with an empty list.
    /// </summary>
    [SerializeField] private List<Image> imgSelectedTailList = null;
    [SerializeField] private GameObject[] loadEffects = null;

    private List<UIBtnTail> btnTailList;
    private RectTransform rectTr;
    /// <summary>
    /// Looks up the RectTransform on first read and caches it; tail buttons use it as the parent
    /// for their drag shadows.
    /// </summary>
    public RectTransform RectTr
    {
        get
        {
            if (rectTr == null)
            {
                rectTr = GetComponent<RectTransform>();
            }
            return rectTr;
        }
    }

    private void Start()
    {
        imgSelectedTailList = new List<Image>();
    }

    private void OnEnable()
    {
        StartCoroutine("LoadTailList");
    }

    private IEnumerator LoadTailList()
    {
        // The head image is set before the early exit, so it updates to the current head even when
        // the buttons already exist.
        imgHead.sprite = headsprs[PlayerData.instance.HeadId];
        if (btnTailList != null && btnTailList.Count == tailSpriteArray.Length)
        {
            yield break;
        }
        if (rectTr == null)
        {
            rectTr = GetComponent<RectTransform>();
        }

        btnTailList = btnTailList ?? new List<UIBtnTail>();

        for (int i = btnTailList.Count; i < tailSpriteArray.Length; i++)
        {
            var btnTail = Instantiate(btnTailPrefab, contentRect);
            btnTail.name = "Tail" + i.ToString("00");
            var uiBtnTail = btnTail.GetComponent<UIBtnTail>();

            uiBtnTail.Init(tailSpriteArray[i], i, this);

            btnTailList.Add(uiBtnTail);

            yield return null;
        }
    }

    public void SelectedTail(int id, Sprite sprite)
    {
        if (imgSelectedTailList.Count < imgSelectedTails.Length)
        {
            Image img = imgSelectedTails[imgSelectedTailList.Count];

            img.sprite = sprite;
            var color = img.color;
            color.a = 1;
            img.color = color;

            imgChains[imgSelectedTailList.Count].enabled = true;
            imgSelectedTailList.Add(img);

            PlayerData.instance.SetTailId(id);
            PlayerData.instance.SetTailSprites(sprite, 0);

            AudioManager.instance.PlayDianhan();

            // The size of PlayerData's tail id list picks the effect pair: when the list holds one
            // id, effects 0 and 1 play; at any other size, effects 2 and 3 play.
            if (PlayerData.instance.TailIdList.Count == 1)
            {
                StartCoroutine(PlayEffect(0, 1));
            }
            else
            {
                StartCoroutine(PlayEffect(2, 3));
            }
        }
        // When the last slot has been filled, ToGameScene runs one second later.
        if (imgSelectedTailList.Count >= imgSelectedTails.Length)
        {
            Invoke("ToGameScene", 1);
        }
    }

    /// <summary>
    /// Activates each listed effect, waits 0.5 seconds of scaled time, then deactivates the same
    /// effects.
    /// </summary>
    private IEnumerator PlayEffect(params int[] id)
    {
        foreach (var i in id)
        {
            loadEffects[i].SetActive(true);
        }

        yield return new WaitForSeconds(0.5f);

        foreach (var i in id)
        {
            loadEffects[i].SetActive(false);
        }
    }

    private void ToGameScene()
    {
        SceneManager.LoadScene("Game");
    }
}
