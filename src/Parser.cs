/*
 * Static state shared by the shop scripts, a gem balance with a spend check, and mesh lookups by
 * object name.
 */
using UnityEngine;

public static class Parser
{
    public static int lastCirkonPresed;
    public static bool isZoomOut;
    public static Transform lastPrstPresed;
    public static int gems;

    public static bool buyItem(int id, int price)
    {
        // With 80 gems, a price of 50 leaves 30. With 20 gems, the call returns false and keeps
        // 20.
        if (gems < price)
            return false;
        gems -= price;
        return true;
    }

    public static Mesh GetMeshLak(string bocica) => GetMesh("LakMesh", bocica);

    public static Mesh GetMeshStaklo(string bocica) => GetMesh("StakloMesh", bocica);

    public static Mesh getMeshPoklopca(int poklopac) => GetMesh("PoklopciMesh", poklopac.ToString());

    static Mesh GetMesh(string holder, string name)
    {
        return GameObject.Find(holder).transform.Find(name).GetComponent<MeshFilter>().mesh;
    }
}
