/*
 * Turns on HolderJewelComand, which must be a direct child of this object.
 */
using UnityEngine;

public class Interfejs : MonoBehaviour
{
    public void ShowHolderJewelComand()
    {
        transform.Find("HolderJewelComand").gameObject.SetActive(true);
    }
}
