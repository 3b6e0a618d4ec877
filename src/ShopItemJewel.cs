using UnityEngine;

public class ShopItemJewel : ShopItem
{
    JewelItem dataItem;

    override public void clikOnMe()
    {  
        if (!nativeMode)
        {
            if (dataItem == null)
                return;

            SoundManager.PlayClick();

            // A free item applies on the first click. A priced item needs one click to open the
            // buy button and a second one in buy mode.
            if (isInBuyMode || dataItem.price == 0)
            {
                if (dataItem.price != 0)
                {
                    // Only a true result from Parser.buyItem changes the price; on false the buy
                    // button still closes below but the jewel is not applied.
                    if (Parser.buyItem(dataItem.idJewel, dataItem.price))
                    {
                        GameObject.Find("Bljesak Gem kupovina").transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 10f);
                        GameObject.Find("Bljesak Gem kupovina").GetComponent<ParticleSystem>().Emit(1);
                        GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().Emit(100);
                        GameObject.Find("Kreditna kartica").GetComponent<Animation>().PlayFromStart("Kreditna kartica placa");
                        itemHolder.GetComponent<Animation>().PlayFromStart("Kupljen item");

                        // Zeroing the price marks this data object as owned, so the check below
                        // applies the jewel in the same click and later clicks skip the buy step.
                        dataItem.price = 0;
                        cena.text = string.Empty;
                        GetComponent<SpriteRenderer>().sprite = spriteKupljen;
                        Debug.Log("Jewel: FALSE");
                    }
                }

                //Znaci da imam cime da ih kupim iliix da su kupljeni, to svakako znaci da je sklonio buy dugme
                ShopKarticeManager.pressedShopItem = null;
                isInBuyMode = false;
                transform.Find("BUY holder").GetComponent<Animation>().SetOnStart("Buy izlazi");


                // Checked again because the purchase above may have just set the price to 0.
                if (dataItem.price == 0)
                {
                    // The name comes from Parser.lastCirkonPresed, so 2 gives "RingInterface_2";
                    // that object must exist and carry a Jewel component.
                    GameObject.Find("RingInterface_" + Parser.lastCirkonPresed.ToString()).GetComponent<Jewel>().SetJewel(dataItem);
                    GameObject.Find("Interfejs kamera").GetComponent<Interfejs>().ShowHolderJewelComand();

                    base.clikOnMe();
                    Debug.Log("Jewel: FALSE");
                    Debug.Log("!!!!!!!!!!!!!!!!!!!!!!!!!!! Cliknuo sam na thumb Jewel!");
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
        // Assigned only after clearItem, which sets dataItem to null; swapping these two lines
        // would leave the slot empty.
        dataItem = (JewelItem)item;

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

        GameObject instancaRinga = (GameObject)Instantiate(GameObject.Find("RingInstanca"));
        instancaRinga.transform.parent = itemHolder.transform;
        instancaRinga.transform.localPosition = new Vector3(0.068828f, 0.6355476f, - 0.8609229f);
        instancaRinga.transform.localScale = new Vector3(.65f, .65f, .65f);
        Material m0 = (Material)Resources.Load("Material/" + dataItem.materialDragulj0);
        Material m1 = (Material)Resources.Load("Material/" + dataItem.materialDragulj1);
        Material m2 = (Material)Resources.Load("Material/" + dataItem.materialDragulj2);
        Material[] mats = { m0, m1, m2 };

        instancaRinga.transform.Find("RingWithStone").GetComponent<MeshFilter>().mesh = ringsMesh.Find(dataItem.mesh).GetComponent<MeshFilter>().mesh;
        instancaRinga.transform.Find("RingWithStone").GetComponent<MeshRenderer>().materials = mats;
        // Only the first entry of listCirkon is shown; an empty list hides the rhinestone.
        if (dataItem.listCirkon.Count > 0)
        {
            CirkonItem cirkon = dataItem.listCirkon[0];
            instancaRinga.transform.Find("Rhinestone").GetComponent<MeshFilter>().mesh = GameObject.Find("RhinestonesMesh").transform.Find(cirkon.mesh).GetComponent<MeshFilter>().mesh;
            // Renderer.material gives this clone its own material instance, so the tint does not
            // reach the "RingInstanca" template.
            instancaRinga.transform.Find("Rhinestone").GetComponent<Renderer>().material.SetColor("_BaseColor", cirkon.baseColor);
            instancaRinga.transform.Find("Rhinestone").GetComponent<Renderer>().enabled = true;
        }
        else
            instancaRinga.transform.Find("Rhinestone").GetComponent<Renderer>().enabled = false;
    }

    override public void clearItem()
    {
        GameObject nativeManager = GameObject.Find("NativeManager");
        dataItem = null;

        if (itemHolder.transform.childCount > 0)  //Imam instance prsta
        {
            // Only child 0 is checked. An ad found there goes back under NativeManager so
            // setNativeItem can hand it out again.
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
        // Passing dataItem works because setShopItem keeps its own reference while clearItem nulls
        // the field.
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
            // The upper bound is exclusive, so with 3 ads the index is 0 to 2.
            int rand = Random.Range(0, nativeManager.transform.childCount);     //U slucaju da ih vise ima u nativeManager onda random onog sto cu uzeti
            Transform t = nativeManager.transform.GetChild(rand);   //Uzimamo native objekat
            // Set before SetParent with worldPositionStays false, so this local offset is kept
            // under the holder.
            t.localPosition = new Vector3(0, 0, -.5f);
            t.SetParent(itemHolder.transform, false);   //Nemamo option za position jer nece moci da nadjemo nas tamo u nativeGO
        }
    }
}
