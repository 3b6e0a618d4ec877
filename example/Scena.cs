/*
 * Builds in code the scene objects that the shop scripts find by name, then one card of each kind,
 * wired up the way ShopItem's fields expect. Every parentless object is remembered in koreni so
 * that Dispose can remove each whole tree. The constructor also resets the static Parser and
 * ShopKarticeManager fields, so each Scena starts with 0 gems and no pressed card.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//Radi Unity-jev deo: pravi u kodu objekte scene koje shop skripte traze po imenu, i po jednu karticu svake vrste
public class Scena : IDisposable
{
    /// <summary>
    /// Holds roots only, because a child leaves the scene list together with its root.
    /// </summary>
    readonly List<GameObject> koreni = new List<GameObject>();
    public readonly ShopItemJewel jewel;
    public readonly ShopItemLak lak;
    public readonly ShopItemPatern patern;
    public readonly ShopItemStiker stiker;

    public Scena()
    {
        ShopKarticeManager.pressedShopItem = null;
        Parser.gems = 0;
        Parser.lastCirkonPresed = 0;
        Parser.isZoomOut = false;
        Objekat("Prst", null);

        // The inner Objekat call runs first, so Iskre becomes the first child of Bljesak Gem
        // kupovina.
        Objekat("Iskre", Objekat("Bljesak Gem kupovina", null, typeof(ParticleSystem)), typeof(ParticleSystem));
        Objekat("Kreditna kartica", null, typeof(Animation));
        // Interfejs finds HolderJewelComand among its own children, so the object sits under
        // Interfejs kamera, and it starts inactive so that turning it on can be seen.
        Objekat("HolderJewelComand", Objekat("Interfejs kamera", null, typeof(Interfejs))).SetActive(false);
        Objekat("NativeAd", Objekat("NativeManager", null), typeof(NativeAdTest));
        Objekat("SoundManager", null, typeof(AudioSource));
        Objekat("Main Camera", null, typeof(AnimationSaka));

        GameObject ring = Objekat("RingInstanca", null);
        MeshObjekat("RingWithStone", ring);
        MeshObjekat("Rhinestone", ring);
        MeshObjekat("Cirkon", Objekat("RhinestonesMesh", null));
        GameObject ringsMesh = Objekat("RingsMesh", null);
        MeshObjekat("Prsten", ringsMesh);

        // The lak card's preview is cloned from this root bottle, while the Bocica under Farbanje
        // is the painting bottle that FarbanjeManager repaints.
        Bocica("LAK za instancu", null);
        // Parser finds a mesh by the holder's root name and then the child's name, so these names
        // must match LakItem.meshBocica and meshPoklopac.
        MeshObjekat("ChinaGlaze", Objekat("LakMesh", null));
        MeshObjekat("ChinaGlaze", Objekat("StakloMesh", null));
        MeshObjekat("1", Objekat("PoklopciMesh", null));
        MeshObjekat("Quad", Objekat("PaternInstanca", null));
        Objekat("StikerInstanca", null, typeof(Stiker), typeof(MeshRenderer));

        // Creates objects numbered 0 to 4, which the tests and the example pick among by
        // Parser.lastCirkonPresed. Their renderers start off so that an item being placed, which
        // turns a renderer on, can be seen.
        for (int i = 0; i < 5; i++)
        {
            Objekat("RingInterface_" + i, null, typeof(Jewel), typeof(MeshRenderer)).GetComponent<Renderer>().enabled = false;
            Objekat("StikerInterface_" + i, null, typeof(Stiker), typeof(MeshRenderer)).GetComponent<Renderer>().enabled = false;
        }
        Objekat("Polica za kupovinu nova_5", null, typeof(Patern), typeof(MeshRenderer));
        Objekat("drugaPolica za kupovinu nova_5", null, typeof(Patern), typeof(MeshRenderer));

        GameObject farbanje = Objekat("Farbanje", null, typeof(FarbanjeManager), typeof(StikerManager));
        Bocica("Bocica", farbanje);

        jewel = Kartica<ShopItemJewel>(ringsMesh.transform, farbanje);
        lak = Kartica<ShopItemLak>(ringsMesh.transform, farbanje);
        patern = Kartica<ShopItemPatern>(ringsMesh.transform, farbanje);
        stiker = Kartica<ShopItemStiker>(ringsMesh.transform, farbanje);
    }

    //Kartica u shopu, kako je namestena u inspektoru
    T Kartica<T>(Transform ringsMesh, GameObject farbanje) where T : ShopItem
    {
        GameObject kartica = Objekat(typeof(T).Name, null, typeof(T), typeof(SpriteRenderer));
        // ShowBuyHolder and HideBuyHolder find this child by its exact name.
        Objekat("BUY holder", kartica, typeof(Animation));
        T item = kartica.GetComponent<T>();
        item.itemHolder = Objekat("Item holder", kartica, typeof(Animation));
        item.cena = Objekat("Cena", kartica, typeof(TextMesh)).GetComponent<TextMesh>();
        item.spriteCena = new Sprite { name = "cena" };
        item.spriteKupljen = new Sprite { name = "kupljen" };
        item.ringsMesh = ringsMesh;
        item.farbanjeManager = farbanje.GetComponent<FarbanjeManager>();
        return item;
    }

    void Bocica(string name, GameObject parent)
    {
        GameObject bocica = Objekat(name, parent);
        MeshObjekat("ChinaGlazeLak", bocica);
        MeshObjekat("ChinaGlazeStaklo", bocica);
        MeshObjekat("poklopac", bocica);
    }

    void MeshObjekat(string name, GameObject parent)
    {
        // The mesh is named parent/name, such as RhinestonesMesh/Cirkon, so a print shows where a
        // mesh came from. parent must not be null because its name is read.
        Objekat(name, parent, typeof(MeshFilter), typeof(MeshRenderer)).GetComponent<MeshFilter>().mesh = new Mesh { name = parent.name + "/" + name };
    }

    GameObject Objekat(string name, GameObject parent, params Type[] komponente)
    {
        GameObject go = new GameObject(name);
        foreach (Type komponenta in komponente)
            go.AddComponent(komponenta);
        if (parent == null)
            koreni.Add(go);
        else
            go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// GameObject.Find returns the first match, so leftover objects with the same names would
    /// shadow the next Scena's objects. Destroying each root removes its whole subtree.
    /// </summary>
    public void Dispose()
    {
        foreach (GameObject koren in koreni)
            UnityEngine.Object.Destroy(koren);
    }
}
