/*
 * One static card reference, set by ShopItem.ShowBuyHolder and shared by all instances.
 */
using UnityEngine;

public class ShopKarticeManager : MonoBehaviour
{
    public static ShopItem pressedShopItem;
}
