/*
 * Collects StikerItems in order, and adding the same one twice lists it twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class StikerManager : MonoBehaviour
{
    public List<StikerItem> stikeri = new List<StikerItem>();

    public void AddSticker(StikerItem stiker)
    {
        stikeri.Add(stiker);
    }
}
