/*
 * Shows a colored bottle model (body, glass and cap) in a shop slot and handles taps on it. The
 * first tap on a priced item opens its buy button, a tap in buy mode tries the purchase, and a tap
 * on an owned item (price 0) applies it through farbanjeManager. setShopItem builds or reuses the
 * bottle under itemHolder and styles it from the LakItem. Refresh redraws it from the held item,
 * and clearItem empties the slot. The static ShopKarticeManager.pressedShopItem tracks the slot
 * whose buy button is open, and opening another slot's button hides that one first.
 */
using UnityEngine;

public class ShopItemLak : ShopItem
{
    LakItem dataItem;

    override public void clikOnMe()
    {
        if (!nativeMode)
        {
            if (dataItem == null)
                return;

            SoundManager.PlayClick();

            // Price 0 means owned, so owned items skip the buy step. A priced item is bought
            // first, and only while in buy mode.
            if (isInBuyMode || dataItem.price == 0)
            {
                if (dataItem.price != 0)
                {
                    // On success the flash is moved in front of this slot (z minus 10) and the
                    // effects play. Price is then set to 0 locally, so the block below applies the
                    // item in the same tap.
                    if (Parser.buyItem(dataItem.idLak, dataItem.price))
                    {
                        GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10f);
                        GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
                        GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);
                        GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
                        itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");

                        dataItem.price = 0;
                        cena.text = string.Empty;
                        GetComponent<SpriteRenderer>().sprite = spriteKupljen;
                        Debug.Log("Lakovi: FALSE");
                    }
                }

                //Znaci da imam cime da ih kupim iliix da su kupljeni, to svakako znaci da je sklonio buy dugme
                ShopKarticeManager.pressedShopItem = null;
                // The buy button closes and the pressed slot is cleared whether or not the
                // purchase succeeded. After a failure the price stays above 0, so nothing is
                // applied.
                isInBuyMode = false;
                transform.Find("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");


                if (dataItem.price == 0)
                {
                    // The slot's own body, glass and cap materials are read from itemHolder's
                    // first child, so that child must be the bottle built by setShopItem.
                    farbanjeManager.ChangeMeshBocica(dataItem, itemHolder.transform.GetChild(0).Find("ChinaGlazeLak").GetComponent<Renderer>().material, itemHolder.transform.GetChild(0).Find("ChinaGlazeStaklo").GetComponent<Renderer>().material, itemHolder.transform.GetChild(0).Find("poklopac").GetComponent<Renderer>().material);
                    farbanjeManager.ChangeColor(dataItem.mainColor, dataItem.type);

                    base.clikOnMe();
                    Debug.Log("Lakovi: FALSE");
                    Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb Lakovi!");
                }
            }

            //Znaci nisam u buy modu pa treba da izbacim dugme za kupovinu ako ga nema da izbacim
            else if (ShopKarticeManager.pressedShopItem == null)
            {
                ShowBuyHolder();
            }

            //Ako sam cliknuo da kupim a to dugme je već prikazano a neko drugo dugme je pritisnuto znaci da treba da sklonim pritisnuto i otvorim novo
            else if (ShopKarticeManager.pressedShopItem != this)
            {
                //Sklonim pritisnuto tj prethodno dugme
                ShopKarticeManager.pressedShopItem.HideBuyHolder();
                //I sad otvorim novo dugme 
                ShowBuyHolder();
            }
        }
    }

    override public void setShopItem(object item)
    {
        base.setShopItem(item);


        GameObject lak;
        // Unity names a clone of "LAK za instancu" with a "(Clone)" suffix, so a first child with
        // that name is an earlier bottle and is reused. Any other first child, or none, goes
        // through clearItem and a new bottle is made.
        if (itemHolder.transform.childCount != 0 && itemHolder.transform.GetChild(0).name == "LAK za instancu(Clone)") //Nema imena tj za prvu e da napravi
        {
            lak = itemHolder.transform.GetChild(0).gameObject;
        }
        else
        {
            clearItem();
            lak = (GameObject)Instantiate(GameObject.Find("LAK za instancu"));
            lak.transform.parent = itemHolder.transform;
            lak.transform.localPosition = new Vector3(0, 0.9f, -0.5f);
            lak.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);


        }


        // Set after the branch above, because clearItem sets dataItem to null.
        dataItem = (LakItem)item;

        if (dataItem.price == 0)
        {

            cena.text = string.Empty;
            GetComponent<SpriteRenderer>().sprite = spriteKupljen;
        }

        else
        {
            cena.text = dataItem.price.ToString();
            GetComponent<SpriteRenderer>().sprite = spriteCena;
        }

        // The type picks the material, e.g. type "glitter" loads Material/Lak_glitter. Any type
        // other than "regular" gets the glitter cap below.
        Material m = (Material)Resources.Load("Material/Lak_" + dataItem.type);

        lak.transform.Find("ChinaGlazeLak").GetComponent<Renderer>().material = m;



        if (dataItem.type == "regular")
        {
            Material m1 = (Material)Resources.Load("Material/lorealpoklopac_regular_11");
            lak.transform.Find("poklopac").GetComponent<Renderer>().material = m1;
        }
        else
        {
            Material m1 = (Material)Resources.Load("Material/lorealpoklopac_glitter");
            lak.transform.Find("poklopac").GetComponent<Renderer>().material = m1;
        }



        // The color is set after the material is replaced, so the new material keeps it.
        lak.transform.Find("ChinaGlazeLak").GetComponent<Renderer>().material.SetColor("_BaseColor", dataItem.mainColor);

        lak.transform.Find("ChinaGlazeLak").GetComponent<MeshFilter>().mesh = Parser.GetMeshLak(dataItem.meshBocica);
        lak.transform.Find("ChinaGlazeStaklo").GetComponent<MeshFilter>().mesh = Parser.GetMeshStaklo(dataItem.meshBocica);
        // int.Parse throws if meshPoklopac is not a whole number.
        lak.transform.Find("poklopac").GetComponent<MeshFilter>().mesh = Parser.getMeshPoklopca(int.Parse(dataItem.meshPoklopac));
    }

    override public void clearItem()
    {
        GameObject nativeManager = GameObject.Find("NativeManager");
        dataItem = null;

        if (itemHolder.transform.childCount > 0)  //Imam instance cokoladice
        {
            // Only the first child is checked. A native ad found there goes back under
            // NativeManager before base.clearItem runs.
            Transform child0 = itemHolder.transform.GetChild(0);     //Proverim da nije native ad (od prethodne kasete mozda im holder ostane kao item holder), ako jeste skloni u nativemanager
            if (child0.GetComponentInChildren<NativeAdTest>() != null)
                child0.SetParent(nativeManager.transform, false);
        }

        base.clearItem();

        GetComponent<SpriteRenderer>().sprite = spriteCena;


    }
    public override void Refresh()
    {
        Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Refresujemo item cirkon!");
        if (!nativeMode && dataItem != null)
            setShopItem(dataItem);
    }

    override public void setNativeItem()  //Recimo mozda je odvojena native prodaja, mod
    {
        base.setNativeItem();
        // Empties the slot and takes no object from NativeManager.
        clearItem();
    }

}
