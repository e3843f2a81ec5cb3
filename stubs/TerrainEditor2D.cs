// Stand-in for the TerrainEditor2D plug-in's terrain component: it holds the two materials that
// the terrain mesh is drawn with.
using UnityEngine;

public class TerrainEditor2D : MonoBehaviour
{
    public Material MainMaterial;
    public Material CapMaterial;
}
