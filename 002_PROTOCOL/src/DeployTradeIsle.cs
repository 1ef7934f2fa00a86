/*
 * Holds trade-city and desert island prefab arrays, a deployment mode reference, two integer
 * settings and a static counter shared by every instance. Start turns the component off.
 */
using static GameLogic.Field.FieldMap;
using UnityEngine;

public class DeployTradeIsle : MonoBehaviour
{
    /// <summary>
    /// 商城
    /// </summary>
    public GameObject[] tradeCityIslePrefabs;

    /// <summary>
    /// decoIsle
    /// </summary>
    public GameObject[] desertIslePrefabs;

    public EditIslandDeploy deployMode;

    public int value = 64;
    public int MAP_SIZE = 1024;
    public static int s_genID = 0;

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
