/*
 * Runs one loading stop. A StopInStation event enables the two load buttons and, a second later,
 * shows the turn-on button. Each load-button click drops one matching goods prefab at its shipping
 * port with a random spin. Pressing the turn-on button ends loading, hides itself, broadcasts
 * LoadGoodsFinish and activates the next supply object if one is set. Start must register the
 * listener and wire the buttons before the event fires.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SupplyCtrl : MonoBehaviour, IEventHandler
{
	[Header("Goods")]
	[SerializeField]
	private Transform[] shippingPorts;

	[SerializeField]
	private GameObject[] goods;

	[Header("UI")]
	[SerializeField]
	private GameObject btnTurnOn;

	[SerializeField]
	private Button btnLoadGoods01;

	[SerializeField]
	private Button btnLoadGoods02;

	private bool isLoading;

	[SerializeField]
	private GameObject nextSupply;

	[SerializeField]
	private float shipRate = 0.5f;

	private void Start()
	{
		EventManager.Instance.AddEventListener("StopInStation", this);
		btnTurnOn.SetActive(false);
		btnTurnOn.GetComponent<Button>().onClick.RemoveAllListeners();
		btnTurnOn.GetComponent<Button>().onClick.AddListener(delegate
		{
			StopLoad();
		});
		btnLoadGoods01.interactable = false;
		btnLoadGoods01.onClick.RemoveAllListeners();
		btnLoadGoods01.onClick.AddListener(delegate
		{
			LoadGoodsById(0);
		});
		btnLoadGoods02.interactable = false;
		btnLoadGoods02.onClick.RemoveAllListeners();
		btnLoadGoods02.onClick.AddListener(delegate
		{
			LoadGoodsById(1);
		});
	}

	private void LoadGoods()
	{
		// The one-second delay keeps loading from being ended at the moment the load buttons open.
		Invoke("ShowBtnTurnOn", 1f);
		btnLoadGoods01.interactable = true;
		btnLoadGoods02.interactable = true;
	}

	private void ShowBtnTurnOn()
	{
		btnTurnOn.SetActive(true);
	}

	private IEnumerator Load()
	{
		yield return new WaitForSeconds(0.5f);
		isLoading = true;
		while (isLoading)
		{
			yield return new WaitForSeconds(shipRate);
			for (int i = 0; i < shippingPorts.Length; i++)
			{
				Object.Instantiate(goods[i], shippingPorts[i].position, Quaternion.Euler(Vector3.forward * Random.Range(0f, 360f)));
			}
		}
	}

	private void LoadGoodsById(int id)
	{
		// Ids outside the port range are ignored, and goods is indexed by the same id, so it needs
		// at least as many entries.
		if (id >= 0 && id < shippingPorts.Length)
		{
			AudioManager.instance.PlayFallFood();
			Object.Instantiate(goods[id], shippingPorts[id].position, Quaternion.Euler(Vector3.forward * Random.Range(0f, 360f)));
		}
	}

	public void StopLoad()
	{
		isLoading = false;
		StopCoroutine("Load");
		btnTurnOn.SetActive(false);
		EventManager.Instance.DispatchEvent("LoadGoodsFinish", null);
		AudioManager.instance.PlaySelectHead();
		// nextSupply is optional, and an unassigned one is skipped.
		if (nextSupply)
		{
			nextSupply.SetActive(true);
		}
	}

	void IEventHandler.OnEvent(string type, object data)
	{
		if (type == "StopInStation")
		{
			LoadGoods();
		}
	}
}
