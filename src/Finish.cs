using UnityEngine;

/// <summary>
/// Stops the train that enters and shows the level complete.
/// </summary>
public class Finish : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.CompareTag("StarCollider"))
        {
            TrainManager.instance.StopTrain();
            UIManager.instance.ShowComplete();
        }
    }
}
