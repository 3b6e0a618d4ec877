/*
 * Base for the shop cards. It keeps the scene references that Scena fills in and opens or closes
 * the BUY button. ShowBuyHolder records the card in ShopKarticeManager.pressedShopItem, and
 * HideBuyHolder leaves that field as it is.
 */
using UnityEngine;

public abstract class ShopItem : MonoBehaviour
{
    public bool nativeMode;
    public bool isInBuyMode;
    public TextMesh cena;
    public Sprite spriteCena;
    public Sprite spriteKupljen;
    public GameObject itemHolder;
    public Transform ringsMesh;
    public FarbanjeManager farbanjeManager;

    virtual public void clikOnMe()
    {
        //Item je stavljen, karti ne ostaje nista da uradi
    }

    virtual public void setShopItem(object item)
    {
        nativeMode = false;
    }

    virtual public void clearItem()
    {
        // Counts down so that indices stay valid when Destroy takes a child out at once.
        for (int i = itemHolder.transform.childCount - 1; i >= 0; i--)
            Destroy(itemHolder.transform.GetChild(i).gameObject);
        cena.text = string.Empty;
    }

    virtual public void setNativeItem()
    {
        nativeMode = true;
    }

    public abstract void Refresh();

    public void ShowBuyHolder()
    {
        transform.Find("BUY holder").GetComponent<Animation>().PlayFromStart("Buy izlazi");
        isInBuyMode = true;
        ShopKarticeManager.pressedShopItem = this;
    }

    public void HideBuyHolder()
    {
        transform.Find("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");
        isInBuyMode = false;
    }
}
