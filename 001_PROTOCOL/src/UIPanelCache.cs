/*
 * Opens, closes and caches NGUI panels by name. GetPanel instantiates a panel on first request and
 * keeps it in a static dictionary, so later lookups by that name return the same UIPanel until
 * DeleteCachePanel drops the entry. Closing hands off to a UIForm when the panel has one.
 * Otherwise a UIAnimation, added if missing, is asked to play "open" or "close", and the active
 * state is set directly where UIAnimationCheck returns false. Most methods leave a panel alone if
 * it is already in the requested state.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using PROTOCOL.GAME;
using PROTOCOL.GAME.ID;


public static class UIPanelCache
{
    public static void ClosePanel(UIPanel panel, bool bDestroyAssets = false)
    {
        if (panel == null) { return; }
        
        if (NGUITools.GetActive(panel.gameObject) == false) { return; }


        UIForm form = panel.gameObject.GetComponent<UIForm>();
        if ( form != null )
        {
            form.Close();
            return;
        }


        UIAnimation ani = panel.gameObject.GetComponent<UIAnimation>();
        if (ani == null)   ani = panel.gameObject.AddComponent<UIAnimation>();

        // When UIAnimationCheck returns true, this method does not deactivate the panel itself.
        if (!ani.UIAnimationCheck(panel.gameObject, "close"))
        {
            NGUITools.SetActive(panel.gameObject, false);
        }

    }



	/// <summary>
	/// Goes through GetPanel, so closing a name never loaded instantiates and caches that panel
	/// first. Returns null only if it cannot be loaded.
	/// </summary>
	public static UIPanel ClosePanel(string name, bool bDestroyAssets = false)
	{
        UIPanel panel = GetPanel(name);
        if (panel == null) { return null; }

        ClosePanel(panel, bDestroyAssets);
        return panel;

	}



	public static UIPanel ClosePanel(GameObject sender, bool bDestroyAssets = false)
	{

		// Walks up from the sender, for example a close button, to the UIPanel that owns it. That
		// panel is returned on every path.
		UIPanel panel = NGUITools.FindInParents<UIPanel>(sender);
        if (NGUITools.GetActive(panel.gameObject) == false) { return panel; }


        UIForm form = panel.gameObject.GetComponent<UIForm>();
        if (form != null)
        {
            form.Close();
            return panel;
        }


        UIAnimation ani = panel.gameObject.GetComponent<UIAnimation>();
		if (ani == null)	ani = panel.gameObject.AddComponent<UIAnimation>();

		if (ani.UIAnimationCheck(panel.gameObject, "close"))
			return panel;


		NGUITools.SetActive(panel.gameObject, false);

		return panel;
		
	}


	public static UIPanel OpenPanel(UIPanel panel)
	{
        if (panel == null) { return null; }

        if (NGUITools.GetActive(panel.gameObject) == true) { return panel; }

        UIAnimation ani = panel.gameObject.GetComponent<UIAnimation>();
		if (ani == null)	ani = panel.gameObject.AddComponent<UIAnimation>();

		if (!ani.UIAnimationCheck(panel.gameObject, "open"))
			NGUITools.SetActive(panel.gameObject, true);

		return panel;
	}



	/// <summary>
	/// Goes through GetPanel, so a panel not yet cached is instantiated here.
	/// </summary>
	public static UIPanel OpenPanel(string name)
	{
        UIPanel panel = GetPanel(name);
        if (panel == null) { return null; }

        if (NGUITools.GetActive(panel.gameObject) == true) { return panel; }


		//일단 활성화 시켜놓고
		NGUITools.SetActive(panel.gameObject, true);


		UIAnimation ani = panel.gameObject.GetComponent<UIAnimation>();
		if (ani == null) ani = panel.gameObject.AddComponent<UIAnimation>();


		//애니메이션 실행 했는지 값으로 체크하지 않고 그냥 실행시킴.
		//애니메이션이 있으면 실행하고
		//없으면 그냥 마는것.
		ani.UIAnimationCheck(panel.gameObject, "open");

		return panel;
	}




	/// <summary>
	/// Shows only one child of the panel: all children are deactivated, then the named child (or
	/// the panel itself if the name matches) is activated and returned. Returns null if the panel
	/// is missing, already active or lacks that child.
	/// </summary>
	public static GameObject OpenPanel(string name, string child_name)
	{
		UIPanel panel = GetPanel(name);
        if (panel == null) { return null; }

        if (NGUITools.GetActive(panel.gameObject) == true) { return null; }

        UIAnimation ani = panel.gameObject.GetComponent<UIAnimation>();
		if (ani == null) ani = panel.gameObject.AddComponent<UIAnimation>();

		if (!ani.UIAnimationCheck(panel.gameObject, "open"))
			NGUITools.SetActive(panel.gameObject, true);

		// Runs after the panel is opened, so only the chosen child stays visible.
		NGUITools.SetActiveChildren(panel.gameObject, false);


		Transform child = GetChild(panel.gameObject, child_name);
        if (child == null) { return null; }


		NGUITools.SetActive(child.gameObject, true);

		return child.gameObject;
	}




	/// <summary>
	/// The cache key is the name alone, so a later request with another UIRoot gets the first
	/// cached panel. Objects without a UIPanel are not cached and are instantiated again on each
	/// request.
	/// </summary>
	public static UIPanel GetPanel(string name, string UIRoot = "UI Root (2D)")
	{
		if (cachePanels.ContainsKey(name) == true)
			return cachePanels[name];


		GameObject panelObject = UIFormManager.Instance.__uiForm_Load_Instantiate(name, UIRoot);
        if (panelObject == null) { return null; }

       UIPanel panel = panelObject.GetComponent<UIPanel>();
	   if (panel != null)
			cachePanels.Add(name, panel);

		return panel;
	}




	/*
	외부에서 UIPanel 을 찾은 다음에
	그안에 특정 이름으로 된 자식 UIPanel 을 가져옵니다.

	현재 캐싱기능이 없이 매번 Find() 를 하기 때문에
	반드시 초기화에서만 호출하고 나중에는 사용하지 않아야 합니다.
	 */
	public static UIPanel GetPanel(GameObject rootObject, string name)
	{
		Transform child = NkUtil.GetChild<Transform>( rootObject.transform, name);
        if (child == null) { return null; }

        UIPanel panel = child.gameObject.GetComponent<UIPanel>();
        if (panel == null) { return null; }

		return panel;
	}



	public static Transform GetChild(UIPanel panel, string name)
	{
		// Matches the panel itself first. Otherwise Transform.Find searches direct children or a
		// slash-separated path.
		if(panel.name.Equals(name))
		{
			return panel.transform;
		}

		Transform child = panel.transform.Find(name);
		return child;
	}

	public static Transform GetChild(GameObject rootObject, string name)
	{
		if (rootObject.name.Equals(name))
		{
			return rootObject.transform;
		}

		Transform child = rootObject.transform.Find(name);
		return child;
	}



	/// <summary>
	/// Only the dictionary entry is removed; the panel object stays in the scene. The next GetPanel
	/// by this name instantiates a new one.
	/// </summary>
	public static bool DeleteCachePanel(string name)
	{
        if (cachePanels.ContainsKey(name) == true)
        {
            cachePanels.Remove(name);
            return true;
        }


        return false;
	}


	public static void RefreshAllPanel()
	{
		// Looks up every active UIPanel in the scene on each call, whether cached or not.
		UIPanel[] panelList = (UIPanel[])UnityEngine.Object.FindObjectsOfType(typeof(UIPanel));
		
		foreach (UIPanel panel in panelList)
			panel.Refresh();

	}






    private static Dictionary< string, UIPanel> cachePanels = new Dictionary< string, UIPanel> ();


    
  }
