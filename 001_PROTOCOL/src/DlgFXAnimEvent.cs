/*
 * Acquires named effect instances from FXManager and keeps them in _list so that Release can hand
 * all of them back. Each string parameter has the form "KIND" or "KIND/child". KIND is a
 * Recycler.KIND_OBJ name, and child is looked up through the dialog's UIForm to serve as the
 * effect's parent.
 */
using System.Collections.Generic;
using UnityEngine;

public class DlgFXAnimEvent : MonoBehaviour
{
	private UIForm _dlg;

	/// <summary>
	/// Each stock pairs a recycler kind value with the instance, which Release needs to return the
	/// instance to the right pool.
	/// </summary>
	private List<RecycleManager.Stock> _list = new List<RecycleManager.Stock>();

	private void Start()
	{
		_dlg = GetComponent<UIForm>();
	}

	public void AcquireInstance(string i_param)
	{
		int o_kind = 0;
		Recycler.KIND_OBJ o_kindobj = Recycler.KIND_OBJ.NONE;
		GameObject o_parent = null;
		GetRecyclerKind(i_param, ref o_kind, ref o_kindobj, ref o_parent);
		GameObject effect = FXManager.Instance.AcquireInstance(o_kindobj, o_parent);
		RecycleManager.Stock stock = new RecycleManager.Stock
		{
			_kind = o_kind,
			_go = effect
		};
		_list.Add(stock);
	}

	/// <summary>
	/// Takes several ';'-separated parameters and skips any kind already held. Since new stocks are
	/// added as the loop runs, a repeated kind within one call is also acquired only once.
	/// </summary>
	public void AcquireIgnoredInstance(string i_param)
	{
		string[] kindParams = i_param.Split(';');
		for (int i = 0; i < kindParams.Length; i++)
		{
			int o_kind = 0;
			Recycler.KIND_OBJ o_kindobj = Recycler.KIND_OBJ.NONE;
			GameObject o_parent = null;
			GetRecyclerKind(kindParams[i], ref o_kind, ref o_kindobj, ref o_parent);
			bool isHeld = false;
			for (int j = 0; j < _list.Count; j++)
			{
				if (_list[j]._kind == o_kind)
				{
					isHeld = true;
					break;
				}
			}
			if (!isHeld)
			{
				GameObject effect = FXManager.Instance.AcquireInstance(o_kindobj, o_parent);
				RecycleManager.Stock stock = new RecycleManager.Stock
				{
					_kind = o_kind,
					_go = effect
				};
				_list.Add(stock);
			}
		}
	}

	public void Release()
	{
		for (int i = 0; i < _list.Count; i++)
		{
			RecycleManager.Stock stock = _list[i];
			// Turns the stored kind value back into its KIND_OBJ sub-kind, which is what
			// ReleaseInstance takes.
			FXManager.Instance.ReleaseInstance((Recycler.KIND_OBJ)Recycler.KindId.GetSubKind(Recycler.RecycleType.GAMEOBJECT, stock._kind), stock._go);
		}
		_list.Clear();
	}

	private void GetRecyclerKind(string i_param, ref int o_kind, ref Recycler.KIND_OBJ o_kindobj, ref GameObject o_parent)
	{
		string[] parts = i_param.Split('/');
		parts[0] = parts[0].Replace(" ", string.Empty);
		// A parent is set only when a UIForm was found in Start and a second part exists.
		// Otherwise o_parent stays null.
		if (null != _dlg && 1 < parts.Length)
		{
			parts[1] = parts[1].Replace(" ", string.Empty);
			o_parent = _dlg.GetGameObject(parts[1]);
		}
		// Enum.Parse throws on a name that is not a KIND_OBJ member.
		o_kindobj = (Recycler.KIND_OBJ)System.Enum.Parse(typeof(Recycler.KIND_OBJ), parts[0]);
		o_kind = Recycler.KindId.GetKindValue(Recycler.RecycleType.GAMEOBJECT, (int)o_kindobj);
	}
}
