using System.Collections.Generic;
using DEFINE;
using UnityEngine;

/// <summary>
/// The fleet bar of the field stage, opened with the bottom bar's field stage and hidden and shown
/// with the top bar. Its operate button counts the player's fleets out on the field; under it one
/// operate controller per fleet (the children of the attack and defence controller roots). A
/// controller shows the field work it was given; when the work ends its controller hides.
/// </summary>
public class MainFleetDlg : UIForm
{
	public enum Components
	{
		Button_OperateFleet,
		Label_OperateFleetCount,
		OperateFleet_MyAtk,
		OperateFleet_MyDef,
	}

	private readonly Dictionary<GameDefine.eDEPARTURE_SIDE, List<GameObject>> _controllers = new Dictionary<GameDefine.eDEPARTURE_SIDE, List<GameObject>>();

	/// <summary>
	/// The ship group each attack controller shows, by the controller's index.
	/// </summary>
	private readonly Dictionary<int, long> _groupOfController = new Dictionary<int, long>();

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_controllers[GameDefine.eDEPARTURE_SIDE.MY_ATK] = GetChildren(Components.OperateFleet_MyAtk);
		_controllers[GameDefine.eDEPARTURE_SIDE.MY_DEF] = GetChildren(Components.OperateFleet_MyDef);
	}

	private List<GameObject> GetChildren(Components root)
	{
		List<GameObject> children = new List<GameObject>();
		Transform trans = GetTransform(root);
		if (trans != null)
		{
			for (int i = 0; i < trans.childCount; ++i)
				children.Add(trans.GetChild(i).gameObject);
		}
		return children;
	}

	public override void Open()
	{
		base.Open();
		SetOperateFleetButton();
	}

	/// <summary>
	/// The operate button shows while fleets are out, with their count; the attack controllers
	/// take those fleets in order and the rest hide.
	/// </summary>
	public void SetOperateFleetButton()
	{
		Dictionary<long, FieldWorkInfo> works = NrTSingleton<Territory>.Instance.GetFieldWorkInfos();
		int count = NrTSingleton<Territory>.Instance.GetFieldWorkUICount();

		SetActive(Components.Button_OperateFleet, count > 0);
		SetText(Components.Label_OperateFleetCount, count);

		_groupOfController.Clear();
		List<GameObject> controllers = _controllers[GameDefine.eDEPARTURE_SIDE.MY_ATK];
		int index = 0;
		foreach (long shipGroupIdx in works.Keys)
		{
			if (index >= controllers.Count)
				break;
			_groupOfController[index] = shipGroupIdx;
			controllers[index].SetActive(true);
			++index;
		}
		for (; index < controllers.Count; ++index)
			controllers[index].SetActive(false);
	}

	/// <summary>
	/// Shows or hides the controller at index of that side; index -1 means every controller of it.
	/// </summary>
	public void ShowOperateFleetController(GameDefine.eDEPARTURE_SIDE type, int index, bool bShow)
	{
		List<GameObject> controllers;
		if (!_controllers.TryGetValue(type, out controllers))
			return;

		if (index < 0)
		{
			foreach (GameObject controller in controllers)
				controller.SetActive(bShow);
			return;
		}

		if (index < controllers.Count)
			controllers[index].SetActive(bShow);
	}

	/// <summary>
	/// The field work of that ship group ended: its controller hides.
	/// </summary>
	public void HideOperateFleetController(long shipGroupIdx)
	{
		foreach (KeyValuePair<int, long> pair in _groupOfController)
		{
			if (pair.Value != shipGroupIdx)
				continue;

			ShowOperateFleetController(GameDefine.eDEPARTURE_SIDE.MY_ATK, pair.Key, false);
			_groupOfController.Remove(pair.Key);
			return;
		}
	}
}
