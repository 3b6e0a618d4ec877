/*
 * Plays one shopper through a Scena from the console. It presets the Parser statics that the cards
 * read, loads one item at a time into the jewel, lak, patern and stiker cards, clicks them, and
 * prints what the scene then shows. Every print looks objects up by the names Scena gave them, so
 * renaming one there breaks these lookups with a NullReferenceException. The using block disposes
 * the Scena at the end, which takes its objects out of the static scene list.
 */
using System;
using UnityEngine;

//Igrac u shopu: puni po jednu karticu svake vrste i klikce ih; ispisuje sta se vidi
using (Scena scena = new Scena())
{
    // The tests expect the free ring and the free sticker to land on the RingInterface_ and
    // StikerInterface_ objects with this number, so the prints read the ones ending in 3.
    Parser.lastCirkonPresed = 3;
    Parser.isZoomOut = true;
    Parser.lastPrstPresed = GameObject.Find("Prst").transform;

    // Scena leaves gems at 0, under this price of 50, so the BUY click below is expected to buy
    // nothing, keep the price shown and close the BUY button.
    JewelItem skupiPrsten = new JewelItem { idJewel = 1, price = 50, materialDragulj0 = "Zlato", materialDragulj1 = "Dijamant", materialDragulj2 = "Zlato", mesh = "Prsten" };
    skupiPrsten.listCirkon.Add(new CirkonItem { mesh = "Cirkon", baseColor = new Color(1f, 0f, 0f) });
    scena.jewel.setShopItem(skupiPrsten);
    Transform prsten = scena.jewel.itemHolder.transform.GetChild(0);
    Console.WriteLine($"Ring card: price '{scena.jewel.cena.text}', preview {prsten.name} with mesh {prsten.Find("RingWithStone").GetComponent<MeshFilter>().mesh.name}, rhinestone {prsten.Find("Rhinestone").GetComponent<MeshFilter>().mesh.name} shown: {prsten.Find("Rhinestone").GetComponent<Renderer>().enabled}");
    // The first click on a card with a price opens its BUY button, and a second click on the same
    // card is the purchase attempt.
    scena.jewel.clikOnMe();
    Console.WriteLine($"Ring card clicked: BUY button open: {scena.jewel.isInBuyMode}");
    scena.jewel.clikOnMe();
    Console.WriteLine($"BUY clicked with {Parser.gems} gems: price '{scena.jewel.cena.text}', BUY button open: {scena.jewel.isInBuyMode}, ring on nail 3: {GameObject.Find("RingInterface_3").GetComponent<Jewel>().dataItem?.idJewel.ToString() ?? "none"}");

    // A price of 0 counts as owned, so one click puts the ring on with no BUY step.
    scena.jewel.setShopItem(new JewelItem { idJewel = 2, price = 0, materialDragulj0 = "Zlato", materialDragulj1 = "Zlato", materialDragulj2 = "Zlato", mesh = "Prsten" });
    scena.jewel.clikOnMe();
    Console.WriteLine($"Free ring clicked: ring on nail 3: {GameObject.Find("RingInterface_3").GetComponent<Jewel>().dataItem.idJewel}, jewel commands shown: {GameObject.Find("HolderJewelComand").activeSelf}");

    // meshBocica and meshPoklopac must match the child names Scena made under LakMesh, StakloMesh
    // and PoklopciMesh, and FarbanjeManager parses meshPoklopac with int.Parse.
    scena.lak.setShopItem(new LakItem { idLak = 1, price = 0, mainColor = new Color(0.8f, 0.1f, 0.3f), type = "glitter", meshBocica = "ChinaGlaze", meshPoklopac = "1" });
    scena.lak.clikOnMe();
    FarbanjeManager farbanje = GameObject.Find("Farbanje").GetComponent<FarbanjeManager>();
    Transform bocica = GameObject.Find("Bocica").transform;
    Console.WriteLine($"Free polish clicked: painting bottle {bocica.Find("ChinaGlazeLak").GetComponent<MeshFilter>().mesh.name} / {bocica.Find("ChinaGlazeStaklo").GetComponent<MeshFilter>().mesh.name} / cap {bocica.Find("poklopac").GetComponent<Renderer>().materials[0].name}, painting colour {farbanje.boja.r},{farbanje.boja.g},{farbanje.boja.b} {farbanje.tip}");

    PaternItem patern = new PaternItem { idPatern = 7, price = 0, mainColor = new Color(0f, 0f, 1f), texOffsetX = 1, texOffsetY = 2 };
    scena.patern.setShopItem(patern);
    scena.patern.clikOnMe();
    Console.WriteLine($"Free pattern clicked: shelf 'Polica za kupovinu nova_5' holds {GameObject.Find("Polica za kupovinu nova_5").GetComponent<Patern>().dataItem.idPatern}, camera target {GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target.name}, painting pattern {farbanje.patern.idPatern}");
    patern.price = 30;
    scena.patern.Refresh();
    Console.WriteLine($"Pattern card refreshed: price '{scena.patern.cena.text}'");

    scena.stiker.setShopItem(new StikerItem { idStiker = 4, price = 0 });
    scena.stiker.clikOnMe();
    Console.WriteLine($"Free sticker clicked: nail 3 shows sticker {GameObject.Find("StikerInterface_3").GetComponent<Stiker>().dataItem.idStiker}, stickers to put on: {GameObject.Find("Farbanje").GetComponent<StikerManager>().stikeri.Count}");

    // Native mode is expected to move the NativeAd object from NativeManager into the card, and
    // clearItem to hand it back rather than destroy it.
    scena.stiker.setNativeItem();
    Console.WriteLine($"Sticker card in native mode holds: {scena.stiker.itemHolder.transform.GetChild(0).name}");
    scena.stiker.clearItem();
    Console.WriteLine($"Sticker card cleared: NativeManager holds {GameObject.Find("NativeManager").transform.childCount} ad");
    Console.WriteLine($"Gems left: {Parser.gems}");
}
