/*
 * Holds the painting state (boja, tip and patern) and swaps the meshes and materials of the three
 * parts of the child Bocica. Each mesh is fetched from Parser by the LakItem's names.
 */
using UnityEngine;

public class FarbanjeManager : MonoBehaviour
{
    public Color32 boja;
    public string tip;
    public PaternItem patern;

    public void ChangeMeshBocica(LakItem item, Material lak, Material staklo, Material poklopac)
    {
        SetDeoBocice("ChinaGlazeLak", Parser.GetMeshLak(item.meshBocica), lak);
        SetDeoBocice("ChinaGlazeStaklo", Parser.GetMeshStaklo(item.meshBocica), staklo);
        // meshPoklopac must be an integer string, since int.Parse throws on anything else.
        SetDeoBocice("poklopac", Parser.getMeshPoklopca(int.Parse(item.meshPoklopac)), poklopac);
    }

    void SetDeoBocice(string deo, Mesh mesh, Material material)
    {
        Transform t = transform.Find("Bocica").Find(deo);
        t.GetComponent<MeshFilter>().mesh = mesh;
        t.GetComponent<Renderer>().material = material;
    }

    //Boja i tip laka kojim se od sada farba
    public void ChangeColor(Color32 color, string type)
    {
        boja = color;
        tip = type;
    }

    //Farba se paternom sa te police
    public void SetPatern(string polica)
    {
        // Copies the shelf's current dataItem reference, so a later change of the shelf's item
        // leaves patern as it was.
        patern = GameObject.Find(polica).GetComponent<Patern>().dataItem;
    }
}
