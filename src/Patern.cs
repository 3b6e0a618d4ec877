/*
 * Stores the given PaternItem and turns this object's Renderer on.
 */
using UnityEngine;

public class Patern : MonoBehaviour
{
    public PaternItem dataItem;

    public void SetPatern(PaternItem item)
    {
        dataItem = item;
        GetComponent<Renderer>().enabled = true;
    }
}
