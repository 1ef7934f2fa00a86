/*
 * Finds or creates the scene object named @UIVersion that carries this component. Get_UIVersion
 * returns null if either the object or its component is missing.
 */
using UnityEngine;

public class UIVersion : MonoBehaviour
{
    public int ver_index = 0;
    public float ver_num = 1;
    public string[] ver_str = new string[4];

    static public UIVersion Get_UIVersion()
    {
        GameObject ver = GameObject.Find("@UIVersion");
        if (ver == null) return null;

        UIVersion panel = ver.GetComponent<UIVersion>();
        if (panel == null) return null;

        return panel;
    }

    static public GameObject Create_UIVersion()
    {
        GameObject ver = new GameObject("@UIVersion");
        var panel = ver.AddComponent<UIVersion>();

        return ver;
    }
}
