/*
 * Holds island prefabs, a deployment mode reference, two integer settings and per-grade data, in
 * which each DecoIsleGradeInfo pairs a size range with its own prefab list. Start turns the
 * component off, so Unity sends it no per-frame updates.
 */
using System.Collections.Generic;
using static GameLogic.Field.FieldMap;
using UnityEngine;

public class DeployDecoIsle : MonoBehaviour
{
    /// <summary>
    /// decoIsle
    /// </summary>
    public GameObject[] islePrefabs;

    public EditIslandDeploy deployMode;
    public int value = 64;
    public int MAP_SIZE = 1024;

    /// <summary>
    /// Marked serializable so Unity can show and save the entries of m_GradeDecoIsleInfo in the
    /// inspector.
    /// </summary>
    [System.Serializable]
    public class DecoIsleGradeInfo
    {
        public Vector2 m_GradeRangeSize;
        public List<GameObject> m_GradeDecoIsle = new List<GameObject>();
    }

    /// <summary>
    /// Unity does not serialize nested lists, so this field is neither shown nor saved in the
    /// inspector.
    /// </summary>
    public List<List<GameObject>> m_GradeRangeObjects = new List<List<GameObject>>();
    public List<DecoIsleGradeInfo> m_GradeDecoIsleInfo = new List<DecoIsleGradeInfo>();

    void Start()
    {
        enabled = false;
    }

    public void DeployRandomIsle()
    {
    }

    public void Clear()
    {
    }
}
