/*
 * Builds a flat square-ring mesh when the object starts and hands it to the object's MeshFilter.
 * The outer square runs from -5 to 7 and the inner square from -4.8 to 6.8 on X and Z, so the
 * border is 0.2 units wide and sits 0.1 above the local plane.
 */
using UnityEngine;

public class AllyRegion : MonoBehaviour
{
    MeshFilter meshFilter;

    /// <summary>
    /// The first four entries are the outer corners and the next four are the inner corners, in the
    /// same corner order.
    /// </summary>
    Vector3[] vertices = new Vector3[]
    {
        new Vector3(-5.00f, 0.1f, -5.00f),
        new Vector3(7.00f, 0.1f, -5.00f),
        new Vector3(7.00f, 0.1f, 7.00f),
        new Vector3(-5.00f, 0.1f, 7.00f),

        new Vector3(-4.80f, 0.1f, -4.80f),
        new Vector3(6.80f, 0.1f, -4.80f),
        new Vector3(6.80f, 0.1f, 6.80f),
        new Vector3(-4.80f, 0.1f, 6.80f)
    };

    /// <summary>
    /// Inner corners map to 0.35–0.65, so the texture's middle band stretches across the thin
    /// border.
    /// </summary>
    Vector2[] uv = new Vector2[]
    {
        new Vector2(0, 0),
        new Vector2(1, 0),
        new Vector2(1, 1),
        new Vector2(0, 1),

        new Vector2(0.35f, 0.35f),
        new Vector2(0.65f, 0.35f),
        new Vector2(0.65f, 0.65f),
        new Vector2(0.35f, 0.65f)
    };

    /// <summary>
    /// Each side is two triangles joining an outer corner pair to the matching inner pair, which
    /// leaves the centre open.
    /// </summary>
    int[] triangles = new int[]
    {
        0, 4, 5, 
        0, 5, 1, 
        1, 5, 6, 
        1, 6, 2, 
        2, 6, 7, 
        2, 7, 3, 
        3, 7, 4, 
        3, 4, 0
    };
    void Start()
    {
        // Once a MeshFilter has been cached, the mesh is not built again.
        if(meshFilter != null) {
            return;
        }
        //Make a mesh 
        var meshRender = gameObject.GetComponent<MeshRenderer>();
        meshFilter = gameObject.GetComponent<MeshFilter>();
        if(meshRender == null || meshFilter == null){
            return;
        }
        Mesh mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.triangles = triangles;
        mesh.uv = uv;
        mesh.RecalculateNormals();
        meshFilter.mesh = mesh;
    }
}
