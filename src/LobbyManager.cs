using UnityEngine;

/// <summary>
/// Switches the lobby from engine selection to wagon selection.
/// </summary>
public class LobbyManager : MonoBehaviour
{
    public static LobbyManager instance = null;

    [SerializeField] private GameObject selectHead = null;
    [SerializeField] private GameObject selectTail = null;

    private void Awake()
    {
        instance = this;
    }

    public void ShowSelectTail()
    {
        selectHead.SetActive(false);
        selectTail.SetActive(true);
    }
}
