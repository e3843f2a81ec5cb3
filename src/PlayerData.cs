using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's coins, owned engines and chosen train, kept in memory for the run.
/// </summary>
public class PlayerData
{
    public static PlayerData instance = new PlayerData();

    public int Coin = 0;
    public int HeadId = 0;
    /// <summary>
    /// The first engine is owned from the start.
    /// </summary>
    public List<int> HaveHeadIdList = new List<int> { 0 };
    public List<int> TailIdList = new List<int>();

    private Sprite headSprite = null;
    private Dictionary<int, Sprite> tailSprites = new Dictionary<int, Sprite>();

    public List<int> GetTailIdList()
    {
        return TailIdList;
    }

    public void SetTailId(int id)
    {
        TailIdList.Add(id);
    }

    public void ClearTailId()
    {
        TailIdList.Clear();
    }

    public void AddNewHeadId(int id)
    {
        if (!HaveHeadIdList.Contains(id))
        {
            HaveHeadIdList.Add(id);
        }
    }

    public void SetHeadSprite(Sprite sprite)
    {
        headSprite = sprite;
    }

    public void SetTailSprites(Sprite sprite, int index)
    {
        tailSprites[index] = sprite;
    }

    public void ClearTailSprites()
    {
        tailSprites.Clear();
    }
}
