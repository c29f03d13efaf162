/*
 * Holds a list of items in one live instance that Awake sets and OnDestroy clears. AddItem appends
 * even an item that is already listed, and ClearItemList empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemManager : MonoBehaviour
{
    private static ItemManager ins;

    public List<Item> itemList = new List<Item>();

    public static ItemManager GetIns()
    {
        return ins;
    }

    void Awake()
    {
        ins = this;
    }

    void OnDestroy()
    {
        ins = null;
    }

    public void AddItem(Item item)
    {
        itemList.Add(item);
    }

    public void ClearItemList()
    {
        itemList.Clear();
    }
}
