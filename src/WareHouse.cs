/*
 * Holds at most capacity objects tagged Goods that have entered its trigger and destroys the
 * oldest first; with capacity 7, the eighth arrival causes the first to be destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WareHouse : MonoBehaviour
{
    private Queue<GameObject> goodsQueue = null;
    [SerializeField] private int capacity = 7;
    // Use this for initialization
    void Start()
    {
        goodsQueue = new Queue<GameObject>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Goods"))
        {
            GameObject go = collision.gameObject;

            goodsQueue.Enqueue(go);

            while (goodsQueue.Count > capacity)
            {
                Destroy(goodsQueue.Dequeue());
            }
        }
    }
}
