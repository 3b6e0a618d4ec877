/*
 * xUnit tests that drive the cards of a fresh Scena and then check the scene. xUnit builds a new
 * ShopTests for each Fact, so the field initializer gives every test its own Scena, with gems,
 * slot and pressed card reset, and Dispose removes it afterwards. Helpers build items and read
 * whether a card's BUY button is open, and the assertions read scene objects by the names Scena
 * gives them.
 */
using System;
using UnityEngine;
using Xunit;

//Scena je jedna: testovi idu jedan po jedan
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShopTests : IDisposable
{
    readonly Scena scena = new Scena();

    public void Dispose() => scena.Dispose();

    /// <summary>
    /// Throws NullReferenceException when no object has that name, rather than failing an
    /// assertion.
    /// </summary>
    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    static JewelItem Prsten(int price, bool saCirkonom)
    {
        JewelItem item = new JewelItem { idJewel = 1, price = price, materialDragulj0 = "Zlato", materialDragulj1 = "Dijamant", materialDragulj2 = "Zlato", mesh = "Prsten" };
        if (saCirkonom)
            item.listCirkon.Add(new CirkonItem { mesh = "Cirkon", baseColor = new Color(1f, 0f, 0f) });
        return item;
    }

    static LakItem Lak(string type) => new LakItem { idLak = 1, price = 0, mainColor = new Color(0f, 1f, 0.5f), type = type, meshBocica = "ChinaGlaze", meshPoklopac = "1" };

    static PaternItem Patern(int price) => new PaternItem { idPatern = 5, price = price, mainColor = new Color(0f, 0f, 1f), texOffsetX = 1, texOffsetY = 2 };

    /// <summary>
    /// Reads the BUY holder's clip: ShowBuyHolder leaves 'Buy izlazi' playing, while
    /// HideBuyHolder's SetOnStart stops it.
    /// </summary>
    static bool BuyOpen(ShopItem item) => item.transform.Find("BUY holder").GetComponent<Animation>().IsPlaying("Buy izlazi");

    [Fact]
    public void RingCardShowsPriceAndPreviewWithOrWithoutRhinestone()
    {
        scena.jewel.setShopItem(Prsten(50, true));
        Transform prsten = scena.jewel.itemHolder.transform.GetChild(0);
        Assert.Equal("50", scena.jewel.cena.text);
        Assert.Same(scena.jewel.spriteCena, scena.jewel.GetComponent<SpriteRenderer>().sprite);
        // Instantiate names a copy after the original plus (Clone).
        Assert.Equal("RingInstanca(Clone)", prsten.name);
        // The preview uses the very mesh object found by JewelItem.mesh under RingsMesh, not a
        // copy.
        Assert.Same(scena.jewel.ringsMesh.Find("Prsten").GetComponent<MeshFilter>().mesh, prsten.Find("RingWithStone").GetComponent<MeshFilter>().mesh);
        Assert.Equal(new[] { "Zlato", "Dijamant", "Zlato" }, Array.ConvertAll(prsten.Find("RingWithStone").GetComponent<Renderer>().materials, m => m.name));
        Assert.Equal("RhinestonesMesh/Cirkon", prsten.Find("Rhinestone").GetComponent<MeshFilter>().mesh.name);
        // The colour on the Rhinestone renderer's own material copy must be the CirkonItem's red.
        Assert.Equal(new Color(1f, 0f, 0f), prsten.Find("Rhinestone").GetComponent<Renderer>().material.GetColor("_BaseColor"));
        Assert.True(prsten.Find("Rhinestone").GetComponent<Renderer>().enabled);

        scena.jewel.setShopItem(Prsten(0, false));
        // Setting a second item replaces the preview rather than adding another one.
        Assert.Equal(1, scena.jewel.itemHolder.transform.childCount);
        // An empty listCirkon hides the Rhinestone, and a price of 0 shows the kupljen sprite with
        // no price text.
        Assert.False(scena.jewel.itemHolder.transform.GetChild(0).Find("Rhinestone").GetComponent<Renderer>().enabled);
        Assert.Same(scena.jewel.spriteKupljen, scena.jewel.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(string.Empty, scena.jewel.cena.text);
    }

    [Fact]
    public void BuyingWithEnoughGemsSpendsThemMarksTheRingBoughtAndPutsItOn()
    {
        Parser.gems = 80;
        // The ring should land on RingInterface_2, matching this slot.
        Parser.lastCirkonPresed = 2;
        JewelItem prsten = Prsten(50, true);
        scena.jewel.setShopItem(prsten);

        scena.jewel.clikOnMe();
        Assert.True(BuyOpen(scena.jewel));
        Assert.Same(scena.jewel, ShopKarticeManager.pressedShopItem);
        // The first click only opens the BUY button.
        Assert.Null(Find<Jewel>("RingInterface_2").dataItem);

        scena.jewel.clikOnMe();
        // 80 gems minus the price of 50.
        Assert.Equal(30, Parser.gems);
        // A bought item's price drops to 0, so the card then shows it as owned.
        Assert.Equal(0, prsten.price);
        Assert.Equal(string.Empty, scena.jewel.cena.text);
        Assert.Same(scena.jewel.spriteKupljen, scena.jewel.GetComponent<SpriteRenderer>().sprite);
        Assert.True(Find<Animation>("Kreditna kartica").IsPlaying("Kreditna kartica placa"));
        Assert.True(scena.jewel.itemHolder.GetComponent<Animation>().IsPlaying("Kupljen item"));
        // Iskre is the first child of Bljesak Gem kupovina in Scena.
        Assert.Equal(100, GameObject.Find("Bljesak Gem kupovina").transform.GetChild(0).GetComponent<ParticleSystem>().particleCount);
        Assert.False(BuyOpen(scena.jewel));
        Assert.Null(ShopKarticeManager.pressedShopItem);
        Assert.Same(prsten, Find<Jewel>("RingInterface_2").dataItem);
        Assert.True(Find<Renderer>("RingInterface_2").enabled);
        // Interfejs has turned on its HolderJewelComand child.
        Assert.True(GameObject.Find("HolderJewelComand").activeSelf);
    }

    [Fact]
    public void TooFewGemsBuyNothingAndCloseTheBuyButton()
    {
        // 20 gems are under the price of 50, so the second click is a failed purchase.
        Parser.gems = 20;
        scena.patern.setShopItem(Patern(50));
        scena.patern.clikOnMe();
        scena.patern.clikOnMe();

        Assert.Equal(20, Parser.gems);
        Assert.Equal("50", scena.patern.cena.text);
        Assert.False(scena.patern.isInBuyMode);
        Assert.False(BuyOpen(scena.patern));
        Assert.Null(ShopKarticeManager.pressedShopItem);
        Assert.Null(Find<Patern>("drugaPolica za kupovinu nova_5").dataItem);
    }

    [Fact]
    public void ClickingAnotherCardClosesTheOpenBuyButton()
    {
        scena.jewel.setShopItem(Prsten(50, false));
        scena.stiker.setShopItem(new StikerItem { idStiker = 1, price = 40 });
        // The jewel's BUY button is open when the sticker card is clicked, and that click is
        // expected to close it and open the sticker's.
        scena.jewel.clikOnMe();
        scena.stiker.clikOnMe();

        Assert.False(scena.jewel.isInBuyMode);
        Assert.False(BuyOpen(scena.jewel));
        Assert.True(BuyOpen(scena.stiker));
        Assert.Same(scena.stiker, ShopKarticeManager.pressedShopItem);
    }

    [Fact]
    public void PolishCardClonesTheBottleOnceAndTheCapFollowsTheType()
    {
        scena.lak.setShopItem(Lak("regular"));
        Transform bocica = scena.lak.itemHolder.transform.GetChild(0);
        // The card's bottle is a clone of the LAK za instancu template.
        Assert.Equal("LAK za instancu(Clone)", bocica.name);
        // Both the lak material's name and the cap material's name follow the item's type: regular
        // here and glitter below.
        Assert.Equal("Lak_regular", bocica.Find("ChinaGlazeLak").GetComponent<Renderer>().material.name);
        Assert.Equal(new Color(0f, 1f, 0.5f), bocica.Find("ChinaGlazeLak").GetComponent<Renderer>().material.GetColor("_BaseColor"));
        Assert.Equal("lorealpoklopac_regular_11", bocica.Find("poklopac").GetComponent<Renderer>().materials[0].name);
        // The card's meshes are the same objects Parser finds under LakMesh, StakloMesh and
        // PoklopciMesh.
        Assert.Same(Parser.GetMeshLak("ChinaGlaze"), bocica.Find("ChinaGlazeLak").GetComponent<MeshFilter>().mesh);
        Assert.Same(Parser.GetMeshStaklo("ChinaGlaze"), bocica.Find("ChinaGlazeStaklo").GetComponent<MeshFilter>().mesh);
        Assert.Same(Parser.getMeshPoklopca(1), bocica.Find("poklopac").GetComponent<MeshFilter>().mesh);

        scena.lak.setShopItem(Lak("glitter"));
        // A second lak item reuses the same bottle clone instead of making another, and only its
        // materials change.
        Assert.Equal(1, scena.lak.itemHolder.transform.childCount);
        Assert.Same(bocica, scena.lak.itemHolder.transform.GetChild(0));
        Assert.Equal("Lak_glitter", bocica.Find("ChinaGlazeLak").GetComponent<Renderer>().materials[0].name);
        Assert.Equal("lorealpoklopac_glitter", bocica.Find("poklopac").GetComponent<Renderer>().materials[0].name);
    }

    [Fact]
    public void FreePolishGoesOnThePaintingBottle()
    {
        scena.lak.setShopItem(Lak("glitter"));
        scena.lak.clikOnMe();

        Transform kartica = scena.lak.itemHolder.transform.GetChild(0);
        Transform farbanje = GameObject.Find("Bocica").transform;
        foreach (string deo in new[] { "ChinaGlazeLak", "ChinaGlazeStaklo", "poklopac" })
        {
            Assert.Same(kartica.Find(deo).GetComponent<MeshFilter>().mesh, farbanje.Find(deo).GetComponent<MeshFilter>().mesh);
            // materials[0] is read on the painting bottle because a first read of material there
            // would make a new copy and Same would fail.
            Assert.Same(kartica.Find(deo).GetComponent<Renderer>().material, farbanje.Find(deo).GetComponent<Renderer>().materials[0]);
        }
        FarbanjeManager manager = Find<FarbanjeManager>("Farbanje");
        // The implicit Color to Color32 conversion clamps, scales by 255 and rounds. So 0.5 gives
        // 127.5, which rounds to the even 128, and the default alpha of 1 gives 255.
        Assert.Equal(new Color32(0, 255, 128, 255), manager.boja);
        Assert.Equal("glitter", manager.tip);
    }

    [Fact]
    public void PatternCardShowsColourAndAtlasOffset()
    {
        scena.patern.setShopItem(Patern(30));
        Material quad = scena.patern.itemHolder.transform.GetChild(0).Find("Quad").GetComponent<Renderer>().material;

        Assert.Equal("30", scena.patern.cena.text);
        // _node_7 holds the item colour and _node_2 holds the texture scale and offset. The float
        // offsets are compared within 0.0001.
        Assert.Equal(new Color(0f, 0f, 1f), quad.GetColor("_node_7"));
        Assert.Equal(0.1f, quad.GetTextureScale("_node_2").x);
        Assert.Equal(0.325f, quad.GetTextureOffset("_node_2").x, 0.0001f);
        Assert.Equal(0.575f, quad.GetTextureOffset("_node_2").y, 0.0001f);
    }

    [Fact]
    public void FreePatternGoesOnTheShelfOfTheNailSlotAndMovesTheCameraOnlyWhenZoomedOut()
    {
        AnimationSaka kamera = Find<AnimationSaka>("Main Camera");
        // Slot 3 and zoomed out: the pattern should go to the first shelf and the camera should
        // turn to lastPrstPresed.
        Parser.lastPrstPresed = GameObject.Find("Prst").transform;
        Parser.lastCirkonPresed = 3;
        Parser.isZoomOut = true;
        PaternItem prvi = Patern(0);
        scena.patern.setShopItem(prvi);
        scena.patern.clikOnMe();
        Assert.Same(prvi, Find<Patern>("Polica za kupovinu nova_5").dataItem);
        Assert.Same(prvi, Find<FarbanjeManager>("Farbanje").patern);
        Assert.Same(Parser.lastPrstPresed, kamera.Target);

        // Cleared so that a null Target proves the second click did not move the camera.
        kamera.Target = null;
        // Slot 1 and not zoomed out: the second shelf gets the pattern and the camera stays.
        Parser.lastCirkonPresed = 1;
        Parser.isZoomOut = false;
        PaternItem drugi = Patern(0);
        scena.patern.setShopItem(drugi);
        scena.patern.clikOnMe();
        Assert.Same(drugi, Find<Patern>("drugaPolica za kupovinu nova_5").dataItem);
        Assert.Same(prvi, Find<Patern>("Polica za kupovinu nova_5").dataItem);
        // FarbanjeManager follows the shelf set last, while the first shelf keeps its own item.
        Assert.Same(drugi, Find<FarbanjeManager>("Farbanje").patern);
        Assert.Null(kamera.Target);
    }

    [Fact]
    public void StickerCardShowsThePreview()
    {
        StikerItem stiker = new StikerItem { idStiker = 3, price = 10 };
        scena.stiker.setShopItem(stiker);
        Transform preview = scena.stiker.itemHolder.transform.GetChild(0);

        Assert.Equal("StikerInstanca(Clone)", preview.name);
        // The preview's Stiker holds the card's item object itself.
        Assert.Same(stiker, preview.GetComponent<Stiker>().dataItem);
        Assert.Equal("10", scena.stiker.cena.text);
    }

    [Fact]
    public void FreeStickerGoesOnTheNailAndIntoTheStickerList()
    {
        // Slot 4 is the last StikerInterface_ object that Scena makes.
        Parser.lastCirkonPresed = 4;
        StikerItem stiker = new StikerItem { idStiker = 3, price = 0 };
        scena.stiker.setShopItem(stiker);
        scena.stiker.clikOnMe();

        Assert.Same(stiker, Find<Stiker>("StikerInterface_4").dataItem);
        Assert.True(Find<Renderer>("StikerInterface_4").enabled);
        // Exactly one sticker, this one, is queued.
        Assert.Equal(new[] { stiker }, Find<StikerManager>("Farbanje").stikeri);
    }

    [Fact]
    public void NativeAdGoesIntoTheCardAndBackToNativeManagerWhenCleared()
    {
        Transform nativeManager = GameObject.Find("NativeManager").transform;
        scena.jewel.setShopItem(Prsten(0, false));
        scena.jewel.setNativeItem();
        // The ad is moved, not copied, so NativeManager is left with no child.
        Assert.Equal(0, nativeManager.childCount);
        Assert.Equal(1, scena.jewel.itemHolder.transform.childCount);
        Assert.Equal("NativeAd", scena.jewel.itemHolder.transform.GetChild(0).name);

        scena.jewel.clearItem();
        Assert.Equal(0, scena.jewel.itemHolder.transform.childCount);
        // Clearing hands the ad back to NativeManager instead of destroying it.
        Assert.Equal("NativeAd", nativeManager.GetChild(0).name);
    }

    [Fact]
    public void RefreshShowsTheCardsItemAgain()
    {
        PaternItem patern = Patern(30);
        scena.patern.setShopItem(patern);
        // The card keeps this same object, so Refresh sees the price change.
        patern.price = 0;
        scena.patern.Refresh();

        Assert.Equal(string.Empty, scena.patern.cena.text);
        Assert.Same(scena.patern.spriteKupljen, scena.patern.GetComponent<SpriteRenderer>().sprite);
        // Refresh redraws without adding a second preview.
        Assert.Equal(1, scena.patern.itemHolder.transform.childCount);
    }
}
