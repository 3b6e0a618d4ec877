using UnityEngine;

public class ShopItemStiker : ShopItem
{
    StikerItem dataItem;

    override public void clikOnMe()
    {
        if (!nativeMode)
        {
            if (dataItem == null)
                return;

            SoundManager.PlayClick();

            if (isInBuyMode || dataItem.price == 0)
            {
                if (dataItem.price != 0)
                {
                    // Only a true result changes the price. On false the buy button still closes,
                    // but nothing is applied.
                    if (Parser.buyItem(dataItem.idStiker, dataItem.price))
                    {
                        GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10f);
                        GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
                        GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);
                        GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
                        itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");

                        // Marks the item as owned, so the check below applies the sticker in the
                        // same click.
                        dataItem.price = 0;
                        cena.text = string.Empty;
                        GetComponent<SpriteRenderer>().sprite = spriteKupljen;
                        Debug.Log("Stiker: FALSE");
                    }
                }

                //Znaci da imam cime da ih kupim iliix da su kupljeni, to svakako znaci da je sklonio buy dugme
                ShopKarticeManager.pressedShopItem = null;
                isInBuyMode = false;
                transform.Find("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");




                if (dataItem.price == 0)
                {
                    // The name comes from Parser.lastCirkonPresed, so 1 gives "StikerInterface_1".
                    // That object must exist and carry a Stiker component.
                    GameObject.Find("StikerInterface_" + Parser.lastCirkonPresed.ToString()).GetComponent<Stiker>().SetStiker(dataItem);

                    // The camera target changes only while Parser.isZoomOut is true.
                    if (Parser.isZoomOut)
                        GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = Parser.lastPrstPresed;
                    StikerManager stikerManager = GameObject.Find("Farbanje").GetComponent<StikerManager>();
                    // The object is looked up again after SetStiker, so AddSticker receives the
                    // dataItem that the Stiker holds after that call.
                    stikerManager.AddSticker(GameObject.Find("StikerInterface_" + Parser.lastCirkonPresed.ToString()).GetComponent<Stiker>().dataItem);
                    base.clikOnMe();
                    Debug.Log("Stiker: FALSE");
                    Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb stiker!");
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
        clearItem();
        // Assigned only after clearItem, which nulls dataItem.
        dataItem = (StikerItem)item;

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

        GameObject instancaStikera = (GameObject)Instantiate(GameObject.Find("StikerInstanca"));
        instancaStikera.transform.parent = itemHolder.transform;
        instancaStikera.transform.localPosition = new Vector3(0.0f, 0.33f, - 0.3f);
        instancaStikera.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
    
        // The preview goes through the same SetStiker as the interface object, so the thumbnail
        // matches what gets applied.
        instancaStikera.GetComponent<Stiker>().SetStiker(dataItem);

    }


 

    override public void clearItem()
    {
        GameObject nativeManager = GameObject.Find("NativeManager");
        dataItem = null;

        if (itemHolder.transform.childCount > 0)  //Imam instance cokoladice
        {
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
        GameObject nativeManager = GameObject.Find("NativeManager");
        clearItem();

        if (nativeManager.transform.childCount > 0) //Ima li native objekat u holder
        {
            // The upper bound is exclusive, so the index stays below childCount.
            int rand = Random.Range(0, nativeManager.transform.childCount);     //U slucaju da ih vise ima u nativeManager onda random onog sto cu uzeti
            Transform t = nativeManager.transform.GetChild(rand);   //Uzimamo native objekat
            t.localPosition = new Vector3(0, 0, -.5f);
            t.SetParent(itemHolder.transform, false);   //Nemamo option za position jer nece moci da nadjemo nas tamo u nativemanager
        }
    }

}
