/*
 * Plain data for the four kinds of shop item. Each has an id and a price, and the string fields
 * name meshes and materials that other code looks up by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class JewelItem
{
    public int idJewel;
    public int price;
    public string materialDragulj0;
    public string materialDragulj1;
    public string materialDragulj2;
    public string mesh;
    /// <summary>
    /// Starts as an empty list, so a ring without rhinestones needs no setup.
    /// </summary>
    public List<CirkonItem> listCirkon = new List<CirkonItem>();
}

public class CirkonItem
{
    public string mesh;
    public Color baseColor;
}

public class LakItem
{
    public int idLak;
    public int price;
    public Color mainColor;
    public string type;
    public string meshBocica;
    public string meshPoklopac;
}

public class PaternItem
{
    public int idPatern;
    public int price;
    public Color mainColor;
    public int texOffsetX;
    public int texOffsetY;
}

public class StikerItem
{
    public int idStiker;
    public int price;
}
