/*
 * Picks one map at random and a day or night theme at roughly even odds, then shows that map with
 * the matching background and materials.
 */
using UnityEngine;

public class ThemeManager : MonoBehaviour
{
	[Header("Day")]
	[SerializeField]
	private GameObject dayBg;

	[Header("Night")]
	[SerializeField]
	private GameObject nightBg;

	[SerializeField]
	private GameObject[] maps;

	[SerializeField]
	private TerrainEditor2D[] te2D;

	[SerializeField]
	private MeshRenderer[] mrMain;

	[SerializeField]
	private MeshRenderer[] mrCap;

	[SerializeField]
	private Material[] dayMaterials;

	[SerializeField]
	private Material[] nightMaterials;

	private int mapId;

	private void Start()
	{
		// The integer Random.Range excludes its upper bound, so mapId runs from 0 to
		// maps.Length-1, and te2D, mrMain and mrCap use the same index.
		mapId = Random.Range(0, maps.Length);
		if (Random.Range(0f, 100f) <= 50f)
		{
			InitDay();
		}
		else
		{
			InitNight();
		}
	}

	private void InitDay()
	{
		dayBg.SetActive(true);
		nightBg.SetActive(false);
		maps[mapId].SetActive(true);
		// Material index 0 is the main material and index 1 the cap.
		te2D[mapId].MainMaterial = dayMaterials[0];
		te2D[mapId].CapMaterial = dayMaterials[1];
		mrMain[mapId].material = dayMaterials[0];
		mrCap[mapId].material = dayMaterials[1];
	}

	private void InitNight()
	{
		dayBg.SetActive(false);
		nightBg.SetActive(true);
		maps[mapId].SetActive(true);
		te2D[mapId].MainMaterial = nightMaterials[0];
		te2D[mapId].CapMaterial = nightMaterials[1];
		mrMain[mapId].material = nightMaterials[0];
		mrCap[mapId].material = nightMaterials[1];
	}
}
