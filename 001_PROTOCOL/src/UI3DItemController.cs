/*
 * Shows pooled 3D unit models in a UI row. Show3DItemInfo takes a territory-item instance from
 * RecycleManager, moves it under this object and places it on the NGUI_3D layer, and spaces each
 * model itemMoveSize apart on x by show order. The row is scrolled by a drag or tweened to a page
 * index. InitSet3DItemInfos puts every listed model back to its default parent and pool and resets
 * the shared lists and counter. ClearRecycler releases the newest model through the manager and
 * the others through their own pools.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DEFINE;
using Recycler;

public class UI3DItemController : MonoBehaviour
{	
	#region ### 변수 선언부 ###
	List<UI3DItemInfo> _list3DItem = new List<UI3DItemInfo>();
	/// <summary>
	/// Counts the models shown since the last reset and picks each new model's x slot; the third
	/// model gets 51 * 2 = 102.
	/// </summary>
	int _iShowCount = 0;
	
	//탭별 3d아이템 기본 위치
	public float itemMoveSize = 51f;
	//탭 이동 스피드
	public float itemMoveSpeed = 0.5f;
	//보상습득 드레그 속도
	public float itemDragSpeed = 35f;

	Vector3 ModelRotate = new Vector3(10f, 126f, -20f);
	public Vector3 ModelPosition = new Vector3(0f, 0f, 61f);
	GameObject modelObjectRecycler = null;

	List<TerritoryObjectController> listTerritoryController = new List<TerritoryObjectController>();
	#endregion

	void Start()
	{
		// Moves the parent to world x 0 and keeps this object's y and z.
		transform.parent.position = new Vector3(0f, transform.position.y, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// 3d 뷰 정리 
	/// </summary>
	public void InitSet3DItemInfos()
	{
		// Resetting the counter means the next Show3DItemInfo starts again at slot x 0.
		_iShowCount = 0;
		for(int i =0;i<_list3DItem.Count;++i)
		{
			if(_list3DItem[i] == null)
				continue;
			
			//원위치 시킴.
			TransformDefaultModel(_list3DItem[i].gameObject);
		}
		
		// Clears the lists only after every model has been detached, so none is left tracked while
		// parented here.
		_list3DItem.Clear();
		listTerritoryController.Clear();
		modelObjectRecycler = null;
		
		gameObject.transform.position = new Vector3(0, gameObject.transform.position.y, gameObject.transform.position.z);
	}
	
	/// <summary>
	/// 미리 _list3DItem에 ui3ditem컴포넌트 리스트를 갖고 있는다.
	/// </summary>
	public void Set3DItemInfos()
	{
		transform.parent.position = new Vector3(0f, transform.position.y, transform.position.z);
			
		UI3DItemInfo[] UI3DItemInfos = GetComponentsInChildren<UI3DItemInfo>();
		for(int i =0;i < UI3DItemInfos.Length;++i)
		{
			if(UI3DItemInfos[i] == null)
				continue;
			
			
			_list3DItem.Add(UI3DItemInfos[i]);
		}
	}
	
	/// <summary>
	/// Show3s the item info.
	/// </summary>
	/// <param name="index"></param>
	/// <param name="kind"></param>
	public void Show3DItemInfo(int index, int kind)
	{
		modelObjectRecycler = RecycleManager.Instance.AcquireInstance(Recycler.KindId.GetKindValue(Recycler.RecycleType.Territory, (int)Recycler.TerritorySubType.ITEM));
		if (modelObjectRecycler == null)
			return;
		
		var territoryObjectController = modelObjectRecycler.GetComponent<TerritoryObjectController>();//게임맵에서사용하는 함선3d
		if (territoryObjectController)
		{
			territoryObjectController.CreateFromRecyclerTerritoryShip(kind, Vector3.zero);
			// Stores the parent before TransformUIModel reparents the model, so
			// TransformDefaultModel can put it back there.
			territoryObjectController.firstParentTransform = modelObjectRecycler.transform.parent;
			listTerritoryController.Add(territoryObjectController);
		}
		
		// Must come before the next line, because TransformUIModel adds a UI3DItemInfo when one is
		// missing, so GetComponent finds one.
		TransformUIModel(modelObjectRecycler);

		_list3DItem.Add(modelObjectRecycler.GetComponent< UI3DItemInfo>());
		
		// Spacing comes from _iShowCount, not from index; with itemMoveSize 51 and _iShowCount 2,
		// local x is 102 and z is ModelPosition.z.
		_list3DItem[index].gameObject.transform.localPosition = new Vector3(itemMoveSize*_iShowCount, _list3DItem[index].gameObject.transform.localPosition.y, ModelPosition.z);

		_list3DItem[index].gameObject.SetActive(true);
		
		_iShowCount++;
		
		ShipAniController ship = _list3DItem[index].gameObject.GetComponentInChildren<ShipAniController>();
		if (ship != null)
			ship.SetDamageLevel(ShipAniController.DamageState.OFF, true);
	}
	
	/// <summary>
	/// 드레그로 3d이동
	/// </summary>
	/// <param name="momentum"></param>
	public void Move3DItemInfo(Vector3 momentum)
	{
		// Only the sign of x sets the direction, while the speed uses the full magnitude: momentum
		// (-0.3, 0.4, 0) gives -0.5 * 35 = -17.5 on x.
		float vec = momentum.x;
		if(vec == 0)
		{
			return ;
		}
		
		float finalS = 0f;
		
		if(vec > 0)
			finalS = momentum.magnitude;
		else
			finalS = -momentum.magnitude;
		
		finalS *= itemDragSpeed;
		
		gameObject.transform.position = new Vector3(gameObject.transform.position.x + finalS, gameObject.transform.position.y, gameObject.transform.position.z);
	}
	
	/// <summary>
	/// 해당 페이지 3d 이동
	/// </summary>
	/// <param name="index">Index.</param>
	public void Move3DItemInfo(int index)
	{
		// Tweens this object's x to -itemMoveSize * index over itemMoveSpeed seconds, so index 2
		// goes to -102 and offsets the slot placed at 102.
		iTween.MoveTo(gameObject, iTween.Hash("x", -itemMoveSize * index, "easetype", iTween.EaseType.easeOutQuad, "time", itemMoveSpeed));
	}
	
	/// <summary>
	/// 모델 ui transform으로 변환
	/// </summary>
	/// <param name="modelObject"></param>
	void TransformUIModel(GameObject modelObject)
	{
		UI3DItemInfo item = modelObject.GetComponent<UI3DItemInfo>();
		if (item == null)
			modelObject.AddComponent<UI3DItemInfo>();

		modelObject.transform.parent = gameObject.transform;
		modelObject.transform.localPosition = ModelPosition;
		modelObject.transform.localEulerAngles = ModelRotate;

		ChangeLayers(modelObject.transform, "NGUI_3D");
	}
	
	/// <summary>
	/// 모델 기본 transform으로 변환
	/// </summary>
	/// <param name="modelObject"></param>
	void TransformDefaultModel(GameObject modelObject)
	{
		Vector3 target = new Vector3(0f, 0f, 1f);
		// Detaching first makes the zero localPosition equal to world origin, facing +z.
		modelObject.transform.parent = null;
		modelObject.transform.localPosition = Vector3.zero;
		modelObject.transform.localRotation = Quaternion.LookRotation(target);

		ChangeLayers(modelObject.transform, "Ship");
		
		
		TerritoryObjectController territoryObjectController = modelObject.GetComponent<TerritoryObjectController>();//게임맵에서사용하는 함선3d
		if (territoryObjectController)
		{
			// Puts the model back under the parent saved in Show3DItemInfo before it returns to
			// the pool.
			modelObject.transform.parent = territoryObjectController.firstParentTransform;
			territoryObjectController.ReleaseToPool();
		}
	}
	
	/// <summary>
	/// modelObject child layer 바꾸기
	/// </summary>
	/// <param name="trans"></param>
	/// <param name="name"></param>
	public void ChangeLayers(Transform trans, string name)
	{
		// Recurses through all descendants, so every child renderer changes layer along with the
		// root.
		trans.gameObject.layer = LayerMask.NameToLayer(name);
		
		foreach (Transform child in trans)
		{
			ChangeLayers(child,name);
		}
	}
	
	public void ClearRecycler()
	{
		if ( modelObjectRecycler != null )
		{
			// Releases the latest model through the manager, then every other tracked controller through
			// its own pool release.
			listTerritoryController.Remove(modelObjectRecycler.GetComponent<TerritoryObjectController>());
			// Uses the same kind id that Show3DItemInfo used to acquire the instance.
			RecycleManager.Instance.ReleaseInstance(KindId.GetKindValue(Recycler.RecycleType.Territory, (int)Recycler.TerritorySubType.ITEM), modelObjectRecycler);
			modelObjectRecycler = null;
		}
		
		// The models left here came from earlier Show3DItemInfo calls, whose instances are no
		// longer referenced by modelObjectRecycler.
		for( int i = 0; i < listTerritoryController.Count; i++ )
		{
			if ( listTerritoryController[i] != null )
			{
				listTerritoryController[i].ReleaseToPool();
			}
		}
		listTerritoryController.Clear();
	}
}
