/*
 * A data row holding an id string, and a ScriptableObject asset that wraps an array of such rows.
 */
using UnityEngine;

namespace Data
{
    [System.Serializable]
    public class Item
    {
        public string itemId;
    }

    public class ItemManager : ScriptableObject
    {
        public Item[] dataArray;
    }
}
