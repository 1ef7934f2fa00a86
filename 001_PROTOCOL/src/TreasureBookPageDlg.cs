/*
 * Shows the treasure collection sets as pages of an infinite scrolling grid, with a row of
 * page-indicator diamonds, left and right scroll buttons and an acquisition animation for newly
 * gained treasures. Init builds the grid, animator references and diamonds once. Open resets state
 * and refills the grid from collection data sorted by Sequence. Whenever a page settles in the
 * centre, OnCenterCallback syncs the current sequence, set name and diamonds. Treasures queued
 * through AddNewTreasureInfo are played in turn by StartAnimationAndUpdate, which blocks input
 * until done. Close_End empties the grid and reopens IntelligenceAgencyDlg unless
 * SetIgnoreParentDlg was called.
 */
using ValtaNix;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreasureBookPageDlg : UIForm
{
	private string _treasureSetName = string.Empty;
	private ScrollGrid.InfinityGrid _gridTreasureBookPage;
	/// <summary>
	/// Holds the Sequence of the centred page (set in OnCenterCallback), not a set kind; it is 0
	/// after Open and Close_End. Page turning steps it by ±1.
	/// </summary>
	private int _treasureSetKind;
	private Coroutine _animationCoroution;
	private List<TreasureBookPageDlg.NewTreasureInfo> _newTreasureInfoList = new List<TreasureBookPageDlg.NewTreasureInfo>();
	private GridItem_TreasureBookPage _currentPage;
	private Animator _animator;
	private Transform _treasureAquireDirect;
	private Transform _pageDiamond;
	private List<UISprite> _pageDiamondList = new List<UISprite>();
	private bool _gridInit;
	/// <summary>
	/// Set once a use-all request is sent, so further requests are dropped until Open, Close_End or
	/// PlayAnimationAndUpdate clears it.
	/// </summary>
	private bool _isLock;
	private GameObject _effect_in;
	private GameObject _effect_out;
	/// <summary>
	/// Reset on every Open, so SetIgnoreParentDlg must be called after Open for it to affect
	/// Close_End.
	/// </summary>
	private bool _ignoreParentDlg;
	/// <summary>
	/// While true, OnCenterCallback does not refresh the centred page's data.
	/// </summary>
	public bool _playingAni;

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<TreasureBookPageDlg.Components>();
		this._pageDiamond = base.GetControl<Transform>(TreasureBookPageDlg.Components.PageDiamond);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(TreasureBookPageDlg.Components.Button_Return, new UIEventListener.VoidDelegate(this.Click_Return));
		base.BindEvent<UIButton>(TreasureBookPageDlg.Components.Button_LeftScroll, new EventDelegate.Callback(this.Click_LeftScroll));
		base.BindEvent<UIButton>(TreasureBookPageDlg.Components.Button_RightScroll, new EventDelegate.Callback(this.Click_RightScroll));
	}

	public override void Init()
	{
		base.Init();
		this.InitGrid();
		this.InitAnimator();
		this.InitPageDiamond();
	}

	public override void Open()
	{
		base.Open();
		this._ignoreParentDlg = false;
		// With _gridInit false, the next CenterToTarget jumps to its page instead of scrolling to
		// it.
		this._gridInit = false;
		this._isLock = false;
		this._treasureSetKind = 0;
		this.ClearAddInfo();
		this.ReleaseEffects();
		// This shows the name kept from the last centred page until OnCenterCallback sets the
		// current one.
		base.GetControl<UILabel>(TreasureBookPageDlg.Components.Label_SetName).text = this._treasureSetName;
		this.UpdateGridItem();
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_RightScroll).enabled = true;
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_LeftScroll).enabled = true;
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		base.Close_End();
		this._gridInit = false;
		this._isLock = false;
		this._treasureSetKind = 0;
		this._treasureAquireDirect.gameObject.SetActive(false);
		this.ClearGrid();
		this.ReleaseEffects();
		this.ClearAddInfo();
		base.GetControl<BoxCollider>(TreasureBookPageDlg.Components.Back_Collider2).enabled = false;
		// With the flag set, the parent dialog is not reopened and the event sound is not stopped.
		if (this._ignoreParentDlg)
		{
			return;
		}
		// SkipTween is set before opening so the parent dialog appears without its open tween.
		UIFormManager.Instance.GetUIForm<IntelligenceAgencyDlg>("IntelligenceAgencyDlg", "UI Root").IsPlayTweenOpenClose = UIForm.ePlayTween.SkipTween;
		UIFormManager.Instance.OpenUIForm<IntelligenceAgencyDlg>("IntelligenceAgencyDlg", "UI Root", true);
		AudioSource cameraAudio = UICamera.mainCamera.gameObject.GetComponent<AudioSource>();
		// Stops the camera's audio only if its clip is the treasure event sound started in
		// StartAnimationAndUpdate.
		if (cameraAudio != null && cameraAudio.clip != null && cameraAudio.clip.name == "ui_repositorium_tresureEvent")
		{
			cameraAudio.Stop();
		}
	}

	public override void Show()
	{
		base.Show();
	}

	public void SetIgnoreParentDlg()
	{
		this._ignoreParentDlg = true;
	}

	public void OnDestroy()
	{
		this.ClearPageDiamond();
	}

	public void OpenPage(int setKind)
	{
		this.Open();
		// For sets beyond 5 the grid first jumps to index setKind - 1, so that CenterToTarget,
		// which searches only the instantiated rolling objects, can find that page.
		if (setKind > 5)
		{
			this._gridTreasureBookPage.JumpOnTarget(setKind - 1, true, true);
		}
		base.StartCoroutine(this.CenterToTarget(setKind));
	}

	public void TurnPageLeft()
	{
		// Looks up the previous sequence; if there is none, nothing happens. The scroll buttons
		// are enabled again only by OnCenterCallback, Open or StopAnimation.
		Datas.TreasureCollectionInfoData fromSequence = Datas.TreasureCollectionInfo.GetFromSequence(this._treasureSetKind - 1);
		if (fromSequence == null)
		{
			return;
		}
		base.StartCoroutine(this.CenterToTarget(fromSequence.SetKind));
		AudioManager.Instance.PlayUI(base.gameObject, "treasure_nextpage", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
	}

	public void TurnPageRight()
	{
		Datas.TreasureCollectionInfoData fromSequence = Datas.TreasureCollectionInfo.GetFromSequence(this._treasureSetKind + 1);
		if (fromSequence == null)
		{
			return;
		}
		// Sets beyond 5 are centred directly by grid index Sequence - 1; the others are searched
		// for by set kind.
		if (fromSequence.SetKind > 5)
		{
			this._gridTreasureBookPage.CenterOnTarget(fromSequence.Sequence - 1);
		}
		else
		{
			base.StartCoroutine(this.CenterToTarget(fromSequence.SetKind));
		}
		AudioManager.Instance.PlayUI(base.gameObject, "treasure_nextpage", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
	}

	public void AddNewTreasureInfo(TreasureBookPageDlg.NewTreasureInfo info)
	{
		this._newTreasureInfoList.Add(info);
	}

	public void PlayAnimationAndUpdate(int setKind)
	{
		// Clearing the lock lets a new use-all request be sent for the next acquisition.
		this._isLock = false;
		this._animationCoroution = base.StartCoroutine(this.StartAnimationAndUpdate());
	}

	public void StopAnimation()
	{
		// Restores the input state that StartAnimationAndUpdate disables. The queued treasure list
		// and the direct object are left as they are.
		if (this._animationCoroution == null)
		{
			return;
		}
		base.StopCoroutine(this._animationCoroution);
		this._animationCoroution = null;
		this._playingAni = false;
		base.GetControl<BoxCollider>(TreasureBookPageDlg.Components.Back_Collider2).enabled = false;
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_LeftScroll).enabled = true;
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_RightScroll).enabled = true;
	}

	private void Click_Return(GameObject sender)
	{
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.gameObject.name, sender.name);
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		this.Close();
	}

	private void Click_LeftScroll()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		// The button stays disabled until a page is centred, which prevents repeated turns while
		// the grid is scrolling.
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_LeftScroll).enabled = false;
		// The button grows to 1.5x scale over 0.2 s, and the finish handler plays the tween back
		// to its original size.
		TweenScale scale = TweenScale.Begin(base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_LeftScroll).gameObject, 0.2f, new Vector3(1.5f, 1.5f, 1.5f));
		scale.SetOnFinished(delegate
		{
			scale.PlayReverse();
		});
		this.TurnPageLeft();
	}

	private void Click_RightScroll()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_RightScroll).enabled = false;
		TweenScale scale = TweenScale.Begin(base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_RightScroll).gameObject, 0.2f, new Vector3(1.5f, 1.5f, 1.5f));
		scale.SetOnFinished(delegate
		{
			scale.PlayReverse();
		});
		this.TurnPageRight();
	}

	private void OnCenterCallback(GameObject centerObj)
	{
		if (centerObj == null)
		{
			return;
		}
		// Centring events before the first CenterToTarget after Open are ignored, for example
		// while the grid is being filled.
		if (!this._gridInit)
		{
			return;
		}
		GridItem_TreasureBookPage centerPage = centerObj.GetComponent<GridItem_TreasureBookPage>();
		if (centerPage == null)
		{
			return;
		}
		if (centerPage._info == null)
		{
			return;
		}
		Datas.TreasureCollectionInfoData treasureCollectionInfoData = Datas.TreasureCollectionInfo.FindBySetKind(centerPage._info.setKind);
		this._treasureSetKind = treasureCollectionInfoData.Sequence;
		this._treasureSetName = NTextManager.Instance.GetText(treasureCollectionInfoData.SetName);
		base.GetControl<UILabel>(TreasureBookPageDlg.Components.Label_SetName).text = this._treasureSetName;
		// Sequences are 1-based, so Sequence 1 lights diamond 0.
		this.TurnOnPageDiamond(this._treasureSetKind - 1);
		if (!this._playingAni)
		{
			centerPage.UpdateData();
		}
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_RightScroll).enabled = true;
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_LeftScroll).enabled = true;
	}

	private IEnumerator CenterToTarget(int setKind)
	{
		int index = 0;
		object targetObject = null;
		// Scans only the currently instantiated rolling objects; if several match, the last one
		// wins. If none match, index stays 0 and the first item is targeted.
		foreach (ScrollGrid.RollingObject rollingObject in this._gridTreasureBookPage._rollingObjManager.RollingObjList)
		{
			if (rollingObject != null)
			{
				if (!(rollingObject._obj == null))
				{
					GridItem_TreasureBookPage page = rollingObject._obj.GetComponent<GridItem_TreasureBookPage>();
					if (page.SetKind == setKind)
					{
						index = rollingObject._idx;
						targetObject = rollingObject._obj;
					}
				}
			}
		}
		// The first call after Open jumps instantly and marks the grid initialised; later calls
		// scroll smoothly.
		if (!this._gridInit)
		{
			this._gridInit = true;
			this._gridTreasureBookPage.JumpOnTarget(index, true, true);
			yield return null;
		}
		else
		{
			this._gridTreasureBookPage.CenterOnTarget(index);
		}
		yield break;
	}

	private IEnumerator CoCenterToTarget(int setKind)
	{
		// Waits one frame, then centres on grid index setKind - 1.
		yield return null;
		this._gridTreasureBookPage.CenterOnTarget(setKind - 1);
		yield break;
	}

	public void Send_TreasureItemUserBySetKind(int setKind)
	{
        if (setKind <= 0)
        {
            return;
        }

		TreasureInventory.Treasure treasure = null;
		bool hasSetTreasure = false;
		List<TreasureInventory.Treasure> treasures = NrTSingleton<Inventory>.Instance.GetTreasures();
		// Stops at the first owned treasure whose item belongs to setKind; treasures with no item
		// data are skipped.
		for (int i = 0; i < treasures.Count; i++)
		{
			treasure = treasures[i];
			Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(treasure.Kind);
			if (itemInfoData == null)
			{
				continue;
			}
			if (itemInfoData.GetTreasureSetKind() == setKind)
			{
				hasSetTreasure = true;
				break;
			}
		}
		// The request is sent only when the set has an owned treasure and no earlier request is
		// pending; the lock is set right after sending.
		if (hasSetTreasure && !this._isLock)
		{
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TREASURE_USE_ALL_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TREASURE_USE_ALL_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TREASURE_USE_ALL_ACK, delegate
			{
				return PROTOCOL.FLATBUFFERS.GS_TREASURE_USE_ALL_REQ.CreateGS_TREASURE_USE_ALL_REQ(FlatBuffers.NFlatBufferBuilder.FBB, setKind);
			}, false);
			this._isLock = true;
		}
	}

	private IEnumerator StartAnimationAndUpdate()
	{
		this._playingAni = true;
		this._currentPage = this._gridTreasureBookPage.CenterOnChild.centeredObject.GetComponent<GridItem_TreasureBookPage>();
		Datas.TreasureCollectionInfoData collectionInfo = Datas.TreasureCollectionInfo.GetFromSequence(this._treasureSetKind);
		// The queue is discarded if no collection exists for the current sequence or if the
		// centred page shows a different set, so queued treasures are never applied to the wrong
		// page.
		if (collectionInfo == null)
		{
			this._newTreasureInfoList.Clear();
			this._playingAni = false;
			yield break;
		}
		if (this._currentPage._info.setKind != collectionInfo.SetKind)
		{
			this._newTreasureInfoList.Clear();
			this._playingAni = false;
			yield break;
		}
		// The back collider and disabled scroll buttons block input for the whole sequence.
		base.GetControl<BoxCollider>(TreasureBookPageDlg.Components.Back_Collider2).enabled = true;
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_LeftScroll).enabled = false;
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_RightScroll).enabled = false;
		for (int i = 0; i < this._newTreasureInfoList.Count; i++)
		{
			// The collection position is 1-based, while GetTreasure takes a 0-based index.
			int position = collectionInfo.GetPosition(this._newTreasureInfoList[i].kind);
			GameObject treasure = this._currentPage.GetTreasure(position - 1);
			if (null == treasure)
			{
				continue;
			}
			// The direct object copies the slot's atlas and sprite so the animation shows the
			// treasure being acquired.
			this._treasureAquireDirect.GetComponent<UISprite>().atlas = treasure.GetComponent<UISprite>().atlas;
			this._treasureAquireDirect.GetComponent<UISprite>().spriteName = treasure.GetComponent<UISprite>().spriteName;
			this.Open_Animator();
			this._treasureAquireDirect.gameObject.SetActive(true);
			this._effect_in = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_TreasureAquireDirect_In, base.GetGameObject(TreasureBookPageDlg.Components.TreasureAquireDirect), new EventDelegate.Callback(this.ReleaseEffect_In), null, 1, -1);
			this.Init_FX_UI_TreasureAquire_In_Scale();
			AudioManager.Instance.PlaySFX(UICamera.mainCamera.gameObject, "ui_repositorium_tresureEvent", AudioManager.ePlayType.FORCE, 0f, 1f, true);
			// Each treasure takes the animator state length, then 0.5 s, then the out effect, then
			// another 0.5 s before its slot is activated and refreshed.
			yield return YieldInstructionCache.WaitForSeconds(this._animator.GetCurrentAnimatorStateInfo(0).length);
			this._treasureAquireDirect.gameObject.SetActive(false);
			yield return YieldInstructionCache.WaitForSeconds(0.5f);
			Transform effectPos = treasure.transform.parent.transform.Find("EffectPosition");
			if (effectPos != null)
			{
				this._effect_out = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.FX_UI_TreasureAquireDirect_Out, effectPos.gameObject, new EventDelegate.Callback(this.ReleaseEffect_Out), null, 1, -1);
				this._effect_out.transform.localScale = Vector3.one;
			}
			yield return YieldInstructionCache.WaitForSeconds(0.5f);
			this._currentPage.ActivateTreasure(position, true);
			this._currentPage.UpdateTreasure(position);
		}
		// After the last treasure, buffs are updated, input is restored, the queue is cleared and
		// tutorial step 2 is forced complete.
		this._currentPage.UpdateBuffInfo();
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_LeftScroll).enabled = true;
		base.GetControl<UIButton>(TreasureBookPageDlg.Components.Button_RightScroll).enabled = true;
		base.GetControl<BoxCollider>(TreasureBookPageDlg.Components.Back_Collider2).enabled = false;
		this._newTreasureInfoList.Clear();
		this._playingAni = false;
		NrTSingleton<TutorialManager>.Instance.CompleteTutorialForce(2);
		yield break;
	}

	private void Open_Animator()
	{
		this._treasureAquireDirect.gameObject.SetActive(true);
		this._animator.Play("TreasureAquireDirect", 0);
	}

	private void TurnOnPageDiamond(int pageNum)
	{
		// Every diamond is switched off, then the one at pageNum is switched on; pageNum must be
		// within 0..Count-1.
		for (int i = 0; i < this._pageDiamondList.Count; i++)
		{
			this._pageDiamondList[i].spriteName = "Treasure_Page_Off";
		}
		this._pageDiamondList[pageNum].spriteName = "Treasure_Page_On";
	}

	private void UpdateBuffInfo(Dictionary<int, int> buffInfo, GridItem_TreasureBookPage page)
	{
	}

	private void UpdateGridItem()
	{
		// One page info is made per collection entry and sorted by Sequence. The comparator treats
		// entries whose lookup fails as equal.
		List<object> pageInfos = new List<object>();
		pageInfos.Clear();
		for (int i = 0; i < Datas.TreasureCollectionInfo.Length; i++)
		{
			Datas.TreasureCollectionInfoData treasureCollectionInfoData = Datas.TreasureCollectionInfo.Get(i);
			if (treasureCollectionInfoData == null)
			{
				continue;
			}
			pageInfos.Add(new GridItem_TreasureBookPageInfo(treasureCollectionInfoData.SetKind, treasureCollectionInfoData.SetName));
		}
		pageInfos.Sort(delegate(object first, object second)
		{
			GridItem_TreasureBookPageInfo firstInfo = first as GridItem_TreasureBookPageInfo;
			GridItem_TreasureBookPageInfo secondInfo = second as GridItem_TreasureBookPageInfo;
			if (firstInfo == null || secondInfo == null)
			{
				return 0;
			}
			Datas.TreasureCollectionInfoData firstCollection = Datas.TreasureCollectionInfo.FindBySetKind(firstInfo.setKind);
			Datas.TreasureCollectionInfoData secondCollection = Datas.TreasureCollectionInfo.FindBySetKind(secondInfo.setKind);
			if (firstCollection == null || secondCollection == null)
			{
				return 0;
			}
			return firstCollection.Sequence.CompareTo(secondCollection.Sequence);
		});
		this._gridTreasureBookPage.InsertRange(0, pageInfos);
	}

	private void InitGrid()
	{
		this._gridTreasureBookPage = base.GetControl<ScrollGrid.InfinityGrid>(TreasureBookPageDlg.Components.Grid_TreasureBook);
		// The template is named and given GridItem_TreasureBookPage before Init, so every cloned
		// page carries that component; the template itself is then hidden.
		this._gridTreasureBookPage._serializeInfo.item.name = "GridItem_TreasureBookPage";
		this._gridTreasureBookPage._serializeInfo.item.AddComponent<GridItem_TreasureBookPage>();
		this._gridTreasureBookPage.AddOnCenterCallback(new UICenterOnChild.OnCenterCallback(this.OnCenterCallback));
		this._gridTreasureBookPage.Init(new List<object>(), this._gridTreasureBookPage._serializeInfo.item, new Type[0]);
		this._gridTreasureBookPage._serializeInfo.item.SetActive(false);
	}

	private void InitPageDiamond()
	{
		GameObject diamond = null;
		int length = Datas.TreasureCollectionInfo.Length;
		GameObject diamondTemplate = base.GetControl<UISprite>(TreasureBookPageDlg.Components.TreasureBookPage_on).gameObject;
		int spacing = 35;
		for (int i = 0; i < length; i++)
		{
			// Centres the row on x = 0, e.g. with 4 sets the offsets are -1.5, -0.5, 0.5 and 1.5,
			// giving x = -52.5, -17.5, 17.5 and 52.5.
			float offset = i - (length - 1f) / 2f;
			diamond = UnityEngine.Object.Instantiate<GameObject>(diamondTemplate);
			UISprite diamondSprite = diamond.GetComponent<UISprite>();
			this._pageDiamondList.Add(diamondSprite);
			diamondSprite.spriteName = "Treasure_Page_Off";
			diamond.transform.parent = this._pageDiamond;
			diamond.transform.localScale = Vector3.one;
			diamond.transform.localPosition = new Vector3(offset * spacing, 0f, 0f);
			diamond.SetActive(true);
		}
	}

	private void InitAnimator()
	{
		this._treasureAquireDirect = base.transform.FindChildRecursive("TreasureAquireDirect");
		// The direct object stays hidden until an acquisition animation shows it.
		this._treasureAquireDirect.gameObject.SetActive(false);
		this._animator = this._treasureAquireDirect.GetComponent<Animator>();
	}

	private void ClearGrid()
	{
		// Removes every data item the grid currently holds, from index 0 to its total count.
		this._gridTreasureBookPage.RemoveRange(0, this._gridTreasureBookPage._dataManager._TotalDataCount);
	}

	private void ClearPageDiamond()
	{
		for (int i = 0; i < this._pageDiamondList.Count; i++)
		{
			UnityEngine.Object.Destroy(this._pageDiamondList[i]);
		}
		this._pageDiamondList.Clear();
	}

	private void ClearAddInfo()
	{
		this._newTreasureInfoList.Clear();
	}

	private void ReleaseEffects()
	{
		this.ReleaseEffect_In();
		this.ReleaseEffect_Out();
	}

	private void ReleaseEffect_In()
	{
	}

	private void ReleaseEffect_Out()
	{
	}

	private void Init_FX_UI_TreasureAquire_In_Scale()
	{
		if (null == this._effect_in)
		{
			return;
		}
		Transform parent = this._effect_in.transform.parent;
		if (null != parent)
		{
			// Scales the in-effect's parent to zero; the effect instance itself keeps its own
			// scale.
			parent.localScale = Vector3.zero;
		}
	}

	public enum Components
	{
		Button_Return,
		Button_LeftScroll,
		Button_RightScroll,
		Back_Collider2,
		Label_SetName,
		Label_Buff1,
		Grid_TreasureBook,
		TreasureBookPage_on,
		TreasureAquireDirect,
		PageDiamond
	}

	public class NewTreasureInfo
	{
		public NewTreasureInfo(int kind, int count)
		{
			this.kind = kind;
			this.count = count;
		}

		public int kind { get; private set; }

		public int count { get; private set; }
	}
}
