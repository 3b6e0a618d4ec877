using UnityEngine;

public class ShopItemPatern : ShopItem
{
    PaternItem dataItem;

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
                    if (Parser.buyItem(dataItem.idPatern, dataItem.price))
                    {
                        GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10f);
                        GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
                        GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);
                        GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
                        itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");

                        // Marks the item as owned, so the check below applies the pattern in the
                        // same click.
                        dataItem.price = 0;
                        cena.text = string.Empty;
                        GetComponent<SpriteRenderer>().sprite = spriteKupljen;
                        Debug.Log("Patern: FALSE");
                    }
                }

                //Znaci da imam cime da ih kupim iliix da su kupljeni, to svakako znaci da je sklonio buy dugme
                ShopKarticeManager.pressedShopItem = null;
                isInBuyMode = false;
                transform.Find("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");




                // Checked again because the purchase above may have just set the price to 0.
                if (dataItem.price == 0)
                {
                    // A value of 3 selects "Polica za kupovinu nova_5"; any other value selects
                    // the "drugaPolica" object. The check at the FarbanjeManager call must pick
                    // the same one.
                    if (Parser.lastCirkonPresed == 3)
                    {
                        GameObject.Find("Polica za kupovinu nova_5").GetComponent<Patern>().SetPatern(dataItem);
                    }
                    else
                    {
                        GameObject.Find("drugaPolica za kupovinu nova_5").GetComponent<Patern>().SetPatern(dataItem);

                    }

                    // The camera target changes only while zoomed out.
                    if (Parser.isZoomOut)
                        GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = Parser.lastPrstPresed;
                    FarbanjeManager farbanjeManager = GameObject.Find("Farbanje").GetComponent<FarbanjeManager>();
                    if (Parser.lastCirkonPresed == 3)
                        farbanjeManager.SetPatern("Polica za kupovinu nova_5");
                    else
                        farbanjeManager.SetPatern("drugaPolica za kupovinu nova_5");


                    base.clikOnMe();
                    Debug.Log("Patern: FALSE");
                    Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb patern!");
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
        dataItem = (PaternItem)item;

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


        GameObject instancaPaterna = (GameObject)Instantiate(GameObject.Find("PaternInstanca"));
        instancaPaterna.transform.parent = itemHolder.transform;
        instancaPaterna.transform.localPosition = new Vector3(0.0f, 0.4f, 0.0f);

        // "_node_7" and "_node_2" must match the property names of the shader on the
        // "PaternInstanca" quad.
        instancaPaterna.transform.Find("Quad").GetComponent<Renderer>().material.SetColor("_node_7", dataItem.mainColor);
        instancaPaterna.transform.Find("Quad").GetComponent<Renderer>().material.SetTextureScale("_node_2", new Vector2(0.1f,0.1f));
        // The scale is 0.1, and each offset step is 0.25 plus 0.075. For example, texOffsetX 1 and
        // texOffsetY 3 give (0.325, 0.825).
        instancaPaterna.transform.Find("Quad").GetComponent<Renderer>().material.SetTextureOffset("_node_2", new Vector2(0.25f * dataItem.texOffsetX + 0.075f, 0.25f * dataItem.texOffsetY + 0.075f));
    
    }

    override public void clearItem()
    {
        GameObject nativeManager = GameObject.Find("NativeManager");
        dataItem = null;

        if (itemHolder.transform.childCount > 0)  //Imam instance prsta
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
            // The upper bound is exclusive, so with 2 ads the index is 0 or 1.
            int rand = Random.Range(0, nativeManager.transform.childCount);     //U slucaju da ih vise ima u nativeManager onda random onog sto cu uzeti
            Transform t = nativeManager.transform.GetChild(rand);   //Uzimamo native objekat
            // Set before SetParent with worldPositionStays false, so this offset is kept under the
            // holder.
            t.localPosition = new Vector3(0, 0, -.5f);
            t.SetParent(itemHolder.transform, false);   //Nemamo option za position jer nece moci da nadjemo nas tamo u nativemanager
        }
    }
}
