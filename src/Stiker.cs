/*
 * Stores the given StikerItem and turns this object's Renderer on.
 */
using UnityEngine;

public class Stiker : MonoBehaviour
{
    public StikerItem dataItem;

    public void SetStiker(StikerItem item)
    {
        dataItem = item;
        GetComponent<Renderer>().enabled = true;
    }
}
