using UnityEngine;

/// <summary>
/// Stops the train that enters and starts the loading; sends the train on when loading finishes.
/// </summary>
public class Station : MonoBehaviour, IEventHandler
{
    private void Start()
    {
        EventManager.Instance.AddEventListener("LoadGoodsFinish", this);
    }

    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.CompareTag("StarCollider"))
        {
            TrainManager.instance.StopTrain();
            EventManager.Instance.DispatchEvent("StopInStation", null);
        }
    }

    void IEventHandler.OnEvent(string type, object data)
    {
        if (type == "LoadGoodsFinish")
        {
            TrainManager.instance.TurnOn();
        }
    }
}
