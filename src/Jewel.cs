/*
 * Stores the given JewelItem and turns this object's Renderer on.
 */
using UnityEngine;

public class Jewel : MonoBehaviour
{
    public JewelItem dataItem;

    public void SetJewel(JewelItem item)
    {
        dataItem = item;
        GetComponent<Renderer>().enabled = true;
    }
}
