/*
 * Holds one public Mesh reference, TB_mesh, with no behavior.
 */
using UnityEngine;

public class T_BuildMesh_Connector : MonoBehaviour {

    public Mesh TB_mesh;
   
}
