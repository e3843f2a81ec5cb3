/*
 * On contact with a StarCollider-tagged trigger, plays a sound, spawns a half-second effect, then
 * destroys this object.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
	[SerializeField]
	private GameObject expPrefab;

	private void OnTriggerEnter2D(Collider2D c)
	{
		if (c.CompareTag("StarCollider"))
		{
			AudioManager.instance.PlayTouchStar();
			Object.Destroy(Object.Instantiate(expPrefab, transform.position, Quaternion.identity), 0.5f);
			Object.Destroy(gameObject);
		}
	}
}
