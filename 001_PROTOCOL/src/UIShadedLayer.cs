using UnityEngine;
using System.Collections.Generic;

#region Class_Description

/*
 외부에서 (Show , Hide) 를 호출해서 사용해주세요.
 
 UI 한개당 Show 한번.
 Hide 한번.

 Show(UIObjec) , Hide(UIObject)

 Show 로 어두운 레이어를 해당 UIObject 밑에 계층구조로 넣고 출력합니다.

 Hide 로 어두운 레이어를 
 UIObject 밑에서 떼어냅니다

 Hide() 호출이 없어도, UIObject.SetActive(false) 호출하면 사라집니다.

 UIObject 가 활성화 될 때마다 Show() 호출하면 됩니다.
 */

#endregion




public class UIShadedLayer : NrTSingleton<UIShadedLayer>
{
    private UIShadedLayer()
    {

    }



    GameObject uiAnchor;
    public GameObject ShadedLayer { get; set; }
    /// <summary>
    /// UI objects given a layer by CreateShadedLayerClone. Entries are removed only by Hide.
    /// </summary>
    List<GameObject> TargetObject = new List<GameObject>();



    /// <summary>
    /// Clones are found by this child name, so Show, Hide and SetColor see only a direct child with
    /// this name.
    /// </summary>
    string DefaultName = "BlackBackground_New";


    public void Init()
    {
        SetMaterial(DefaultName);
        ColorInitiailze();
    }

    private void ColorInitiailze()
    {
        UIPanel newLayer = ShadedLayer.GetComponent<UIPanel>();
        if (newLayer == null)
            return;
    }

    public void SetColor(GameObject UIObject, Color color)
    {
        if (ShadedLayer == null)
            Init();

        GameObject CloneObj = GetShadedLayerClone(UIObject);

        if (CloneObj == null)
            CloneObj = CreateShadedLayerClone(UIObject);


        // Passing true also recolours textures on inactive children.
        UITexture[] UITexs = CloneObj.GetComponentsInChildren<UITexture>(true);


        for (int i = 0; i < UITexs.Length; ++i)
        {
            UITexs[i].color = color;
        }
    }


    public void SetMaterial( string MaterialName )
    {
        if (uiAnchor == null)
        {
            // The anchor is looked up once and cached. It throws if the root, camera or anchor
            // object is missing.
            uiAnchor = GameObject.Find("UI Root (2D)").transform.Find("Cam05_NGUI").Find("Anchor").gameObject;
        }



        // If the load returns null, ShadedLayer keeps its previous value.
        GameObject anchor = UIFormManager.Instance.__uiForm_Load_Instantiate(MaterialName, "UI Root");

        if (anchor == null)
        {
            return;
        }


        ShadedLayer = anchor;
    }




    public bool Show(GameObject UIObject)
    {
        if (ShadedLayer == null)
            Init();

        GameObject cloneObj = null;

        // A listed target reuses the child found by name instead of creating a second clone.
        if (TargetObject.Contains(UIObject))
        {
            cloneObj = GetShadedLayerClone(UIObject);
        }
        else
        {
            cloneObj = CreateShadedLayerClone(UIObject);
        }

        InitializeClone(UIObject, cloneObj);

        return true;
    }



    public bool Hide(GameObject UIObject)
    {
        if (UIObject == null)
            return false;

        GameObject layerObj = GetShadedLayerClone( UIObject );

        if (layerObj == null)
            return false;

        // Removed from the list so the next Show creates a new clone.
        TargetObject.Remove(UIObject);

        // DestroyImmediate removes the child at once, so a Show in the same frame cannot find the
        // old layer by name.
        Object.DestroyImmediate(layerObj);

        return true;
    }









    /*
     아래 메서드는 직접 호출을 금하고
     외부에서는 Show() , Hide() 함수를 호출하게 만들어야함
     */
    public GameObject CreateShadedLayerClone(GameObject UIObject)
    {
        GameObject cloneObj = Object.Instantiate(ShadedLayer) as GameObject;
        // Parented under the UI object, so the layer is hidden and shown along with it.
        cloneObj.transform.parent = UIObject.transform;
        cloneObj.transform.name = this.DefaultName;
        TargetObject.Add(UIObject);

        return cloneObj;
    }

    /*
     아래 메서드는 직접 호출을 금하고
     외부에서는 Show() , Hide() 함수를 호출하게 만들어야함
     */
    public GameObject GetShadedLayerClone(GameObject UIObject)
    {
        Transform shadedLayer = UIObject.transform.Find(this.DefaultName);

        if (shadedLayer == null)
            return null;

        return shadedLayer.gameObject;
    }

    /*
     아래 메서드는 직접 호출을 금하고
     외부에서는 Show() , Hide() 함수를 호출하게 만들어야함
     */
    private void InitializeClone(GameObject UIObject, GameObject cloneObj)
    {
        NGUITools.SetActive(cloneObj, true);

        UIPanel shadedLayerPanel = cloneObj.GetComponent<UIPanel>();
        UIPanel UIPanel = UIObject.GetComponent<UIPanel>();

        // One below the target's depth so the layer draws behind it. Example: target depth 10
        // gives layer depth 9. Both objects need a UIPanel.
        shadedLayerPanel.depth = UIPanel.depth - 1;
        shadedLayerPanel.alpha = 1;
    }
}
