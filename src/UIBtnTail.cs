/*
 * Draggable lobby tile for one tail. Pressing it creates a shadow image of the tail under the tail
 * selection panel, or reuses the one made earlier. The shadow follows the pointer while the tile
 * fades to half alpha. Releasing hides the shadow and restores the tile. If the topmost UI hit
 * under the pointer has a name containing SelectedTail, the tile reports its id and sprite to
 * UISelectTail.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIBtnTail : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
    [SerializeField] private Image imgTail = null;
    [SerializeField] private int tailId = 0;

    [SerializeField] private RectTransform selectTailRect = null;
    [SerializeField] private UISelectTail uiSelectTail = null;

    /// <summary>
    /// Created on the first press and kept for later drags; OnDrag relies on a press having created
    /// it first.
    /// </summary>
    private GameObject shadow = null;

    public void Init(Sprite sprite, int id, UISelectTail selectTail)
    {
        imgTail.sprite = sprite;
        tailId = id;
        uiSelectTail = selectTail;
        selectTailRect = selectTail.RectTr;
    }

    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        shadow.GetComponent<RectTransform>().position = eventData.position;
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        if (shadow == null)
        {
            // Parented to the selection panel rather than to this tile so it can move anywhere
            // over the panel. raycastTarget is off so the shadow does not block the drop raycast
            // in OnPointerUp.
            shadow = new GameObject("shadow" + tailId.ToString("00"));
            shadow.AddComponent<RectTransform>().SetParent(selectTailRect);
            var img = shadow.AddComponent<Image>();
            img.sprite = imgTail.sprite;
            img.SetNativeSize();
            img.raycastTarget = false;
        }
        shadow.SetActive(true);

        var color = imgTail.color;
        color.a = 0.5f;
        imgTail.color = color;

        shadow.GetComponent<RectTransform>().position = eventData.position;
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        if (shadow != null)
        {
            shadow.SetActive(false);
        }

        var color = imgTail.color;
        color.a = 1;
        imgTail.color = color;

        List<RaycastResult> raycastResults = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, raycastResults);
        if (raycastResults.Count > 0)
        {
            // Only the first raycast result is checked, by a substring of its name; for example,
            // an object called SelectedTail01 accepts the drop.
            if (raycastResults[0].gameObject.name.Contains("SelectedTail"))
            {
                uiSelectTail.SelectedTail(tailId, imgTail.sprite);
            }
        }
    }
}
