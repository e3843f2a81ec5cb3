/*
 * Scene-level singleton for the level-complete dialog. ShowComplete requests an interstitial ad,
 * shows the dialog with a fixed reward of 5 and adds 5 coins, and NextMission loads the lobby.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    public static UIManager instance = null;

    [SerializeField] private GameObject dialogComplete = null;
    [SerializeField] private Text txtReward = null;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    public void ShowComplete()
    {
        SDK_Manager.instance.ShowInsert();//通关插播（通关界面弹出）
        dialogComplete.SetActive(true);
        txtReward.text = "5";
        PlayerData.instance.Coin += 5;
    }

    public void NextMission()
    {
        SceneManager.LoadScene("Lobby");
    }
}
