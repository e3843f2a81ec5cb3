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
			GameObject gameObject = Object.Instantiate(expPrefab, base.transform.position, Quaternion.identity);
			// The burst effect lasts half a second; the star itself is removed at once.
			Object.Destroy(gameObject, 0.5f);
			Object.Destroy(base.gameObject);
		}
	}
}
