/*
 * Shows one group of royal society research as a tree of clickable nodes joined by lines inside a
 * scroll view, and opens a detail, master or work dialog when a node is clicked. OpenTreeDlg opens
 * the form and calls GenerateTree, which resets the scroll, builds the nodes through _Init and
 * restores a position saved in PlayerPrefs. Building and Refresh/UpdateData share the same state
 * rules: resource conditions are ignored, other failing conditions grey the node, and level, max
 * level and work state pick colours and badges. _nodes holds the created nodes and their lines
 * until Close_End destroys them, releases the effects and may refresh the parent royal society
 * dialog.
 */
using DEFINE;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.COMMON;
using Skill.Tree;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// BindUIControls must run before Init, because Init moves _parent, which BindUIControls assigns.
/// </summary>
public class MainRoyalTreeDlg : UIForm
{
	/// <summary>
	/// Member names are the keys passed to BindControl, GetGameObject and GetControl to reach the
	/// dialog's child controls.
	/// </summary>
	public enum Components
	{
		Button_Return,
		Button_Temp,
		Button_Group,
		Label_Notice,
		Line_Temp,
		ScrollView,
		Sprite_FullBackground,
		Label_Food,
		Label_Iron,
		Label_Oil,
		Label_Silver,
		Label_Cash,
		Button_ResourceFood,
		Button_ResourceIron,
		Button_ResourceOil,
		Button_ResourceSilver,
		Button_Gold,
		Sprite_Left_Deck,
		Sprite_Left_Deck2,
		Sprite_Right_Deck,
		Sprite_Right_Deck2
	}

	/// <summary>
	/// Hidden template cloned once per research node; its local position is also the base for every
	/// node's y coordinate.
	/// </summary>
	private GameObject _prefabButton;

	/// <summary>
	/// Hidden template cloned once per branch line; its local transform is copied onto each line
	/// before that line is placed.
	/// </summary>
	private GameObject _prefabLine;

	/// <summary>
	/// Container that every node is parented to, so moving it moves the whole tree.
	/// </summary>
	private Transform _parent;

	private UIScrollViewEx _scroll;

	/// <summary>
	/// Nodes created by _Init; they are kept for restyling, click lookup and destruction until
	/// _Clear empties the list.
	/// </summary>
	private List<RSNode> _nodes = new List<RSNode>();

	/// <summary>
	/// Scroll view position and panel clip offset captured at bind time, restored by _Init and
	/// Close_End so each opening starts at the top.
	/// </summary>
	private Vector3 _initPos = Vector3.zero;

	/// <summary>
	/// World position of the full background, restored when the tree is generated so the background
	/// does not drift with the scroll.
	/// </summary>
	private Vector3 _savePos = Vector3.zero;

	private Vector2 _initOffset = Vector2.zero;

	/// <summary>
	/// Set by SetIgnoreParentDlg and reset on Open; while true, Close_End skips the parent refresh
	/// and the scroll reset.
	/// </summary>
	private bool _ignoreParentDlg;

	private Datas.RoyalsocietyGroup _groupKind;

	private GameObject _effect;

	/// <summary>
	/// Defaults to true, but OpenTreeDlg overwrites it on every call, so its default there (false)
	/// is what usually applies.
	/// </summary>
	private bool openRoyalSocietyDlgWhenClose = true;

	private TopResourceBar _topResourceBar;

	/// <summary>
	/// Colour scheme: white for working or maxed icons, two light blues for available and not yet
	/// learned, a translucent blue for blocked icons, and yellow or grey level numbers.
	/// </summary>
	private Color32 _masterResearchColor = Color.white;

	private Color32 _possibleResearchColor = new Color32(193, 225, 252, 255);

	private Color32 _notAlreadyResearchColor = new Color32(179, 207, 231, 255);

	private Color32 _dispossibleResearchColor = new Color32(179, 207, 231, 96);

	private Color32 _possibleNumberColor = new Color32(255, 222, 69, 255);

	private Color32 _dispossibleNumberColor = new Color32(148, 148, 148, 255);

	/// <summary>
	/// Four pooled candle effects, released to the FX pool on close and refresh.
	/// </summary>
	private GameObject[] _CandleEffect = new GameObject[4];

	public Datas.RoyalsocietyGroup GroupKind
	{
		get
		{
			return this._groupKind;
		}
		set
		{
			this._groupKind = value;
		}
	}

	public override void Init()
	{
		base.Init();
		// Places the node container at y = 650 as the tree's top edge; node rows are then laid out
		// downward from there.
		Vector3 localPosition = this._parent.localPosition;
		localPosition.y = 650f;
		this._parent.localPosition = localPosition;
		this._savePos = this.GetGameObject(MainRoyalTreeDlg.Components.Sprite_FullBackground).transform.position;
		// Reuses an attached TopResourceBar or adds one, so repeated Init calls never stack a
		// second bar.
		this._topResourceBar = base.gameObject.GetComponent<TopResourceBar>();
		if (this._topResourceBar == null)
		{
			this._topResourceBar = base.gameObject.AddComponent<TopResourceBar>();
		}
		this._topResourceBar.Init(base.gameObject);
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		base.BindControl<MainRoyalTreeDlg.Components>();
		// The templates stay inactive, so only their clones appear; each clone is set active when
		// created.
		this._prefabButton = this.GetGameObject(MainRoyalTreeDlg.Components.Button_Temp);
		this._prefabLine = this.GetGameObject(MainRoyalTreeDlg.Components.Line_Temp);
		this._prefabButton.SetActive(false);
		this._prefabLine.SetActive(false);
		this._parent = this.GetTransform(MainRoyalTreeDlg.Components.Button_Group);
		this._scroll = base.GetControl<UIScrollViewEx>(MainRoyalTreeDlg.Components.ScrollView);
		// _savePos starts from the scroll position here; Init and Open later replace it with the
		// background's world position.
		this._initPos = this._scroll.transform.localPosition;
		this._savePos = this._scroll.transform.localPosition;
		this._initOffset = this._scroll.GetComponent<UIPanel>().clipOffset;
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		base.BindEvent<UIButton>(MainRoyalTreeDlg.Components.Button_Return, new UIEventListener.VoidDelegate(this._Click_Exit));
		base.BindEvent<UIButton>(MainRoyalTreeDlg.Components.Button_Gold, new EventDelegate.Callback(this._Click_Gold));
		base.BindEvent<UIButton>(MainRoyalTreeDlg.Components.Button_ResourceFood, new EventDelegate.Callback(this._Click_Food));
		base.BindEvent<UIButton>(MainRoyalTreeDlg.Components.Button_ResourceIron, new EventDelegate.Callback(this._Click_Iron));
		base.BindEvent<UIButton>(MainRoyalTreeDlg.Components.Button_ResourceOil, new EventDelegate.Callback(this._Click_Oil));
		base.BindEvent<UIButton>(MainRoyalTreeDlg.Components.Button_ResourceSilver, new EventDelegate.Callback(this._Click_Silver));
	}

	public override void Open()
	{
		base.Open();
		// Clears any earlier SetIgnoreParentDlg call, so the flag lasts for one opening only.
		this._ignoreParentDlg = false;
		this._savePos = this.GetGameObject(MainRoyalTreeDlg.Components.Sprite_FullBackground).transform.position;
		this._topResourceBar.UpdateResource();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void Close_End()
	{
		// Effects go back to their FX pools before base.Close_End and before the nodes are
		// destroyed by _Clear.
		if (null != this._effect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_EFFECT_2, this._effect);
		}
		for (int i = 0; i < 4; i++)
		{
			if (this._CandleEffect[i] != null)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.EFFECT_TERRITORY_ROYAL_SOCIETY_BUILDING, this._CandleEffect[i]);
			}
		}
		base.Close_End();
		this._Clear();
		// When ignored, the scroll is also left where it is, because the reset below is skipped.
		if (this._ignoreParentDlg)
		{
			return;
		}
		if (this.openRoyalSocietyDlgWhenClose)
		{
			RoyalSocietyDlg royalSocietyDlg = UIFormManager.Instance.GetUIForm<RoyalSocietyDlg>("RoyalSocietyDlg_2", "UI Root");
			// The parent is fetched and refreshed so it shows research changes made while this
			// tree was open.
			royalSocietyDlg.Refresh();
		}
		this._scroll.transform.localPosition = this._initPos;
	}

	public void SetIgnoreParentDlg()
	{
		this._ignoreParentDlg = true;
	}

	public void GenerateTree(string i_title)
	{
		// _Init appends to _nodes without clearing it first, so the list is expected to be empty
		// from an earlier Close_End.
		this._Init();
		this.GetGameObject(MainRoyalTreeDlg.Components.Sprite_FullBackground).transform.position = this._savePos;
		TerritoryBuilding buildInfo_RoyalSociety = NrTSingleton<Territory>.Instance.GetBuildInfo_RoyalSociety();
		if (buildInfo_RoyalSociety.workInfo != null)
		{
			this.OnEffectCandle();
		}
		// Key is group name + "rs" + user UID; 0 is the default for no saved value, and only a
		// positive kind scrolls to a node.
		int savedKind = PlayerPrefs.GetInt(this.GroupKind.ToString() + "rs" + NrTSingleton<User>.Instance.UID, 0);
		if (savedKind > 0)
		{
			this.setPosition(savedKind);
		}
	}

	public override void Refresh()
	{
		// Restyles the nodes already built rather than recreating them, so node objects and lines
		// are reused.
		this.ReleaseEffect();
		this.UpdateData();
	}

	public void UpdateData()
	{
		// Same state rules as _Init, applied to existing objects; lines are looked up by name
		// instead of created (update = true).
		using (List<RSNode>.Enumerator enumerator = this._nodes.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				COM_Node comNode = enumerator.Current._go.GetComponent<COM_Node>();
				// Nodes whose kind has no UI info, or whose UI info is in another group, are
				// skipped and keep their old look.
				Datas.RoyalsocietyUiInfoData royalsocietyUiInfoData = Datas.RoyalsocietyUiInfo.Find(comNode._node.STOCK._kind);
				if (royalsocietyUiInfoData != null)
				{
					if (royalsocietyUiInfoData.Group == this.GroupKind)
					{
						RSNode node = enumerator.Current;
						// Re-links the node and its COM_Node both ways, so Skill_Click reads the
						// same node object this pass styles.
						node._go = enumerator.Current._go;
						COM_Node nodeComponent = node._go.GetComponent<COM_Node>();
						nodeComponent._node = node;
						RSStock rSStock = node.STOCK as RSStock;
						WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(rSStock._workIDX);
						bool isWorking = workInfo != null;
						// At max level or beyond counts as mastered; for example, level 5 with max
						// 5 gives isMaster = true.
						bool isMaster = rSStock._level >= Datas.RoyalsocietyInfo.GetMaxLevel(rSStock._kind);
						bool isPossible = true;
						bool isParentLearned = true;
						bool isLearned = 0 < rSStock._level;
						ICondition[] conditions = node.GetConditions();
						if (conditions != null)
						{
							for (int i = 0; i < conditions.Length; i++)
							{
								// Resource conditions are skipped, so lacking food, iron, oil or
								// silver never greys a node; that check is left to the detail
								// dialog.
								if (!(conditions[i] is Skill.Tree.Condition.Resource.Food_More) && !(conditions[i] is Skill.Tree.Condition.Resource.Iron_More) && !(conditions[i] is Skill.Tree.Condition.Resource.Oil_More) && !(conditions[i] is Skill.Tree.Condition.Resource.Silver_More))
								{
									// Any other failing condition blocks the node. A failed
									// parent-skill or building condition also marks the branch as
									// unmet, which selects the back line sprite in DrawLine.
									if (!conditions[i].IsPossible())
									{
										if (conditions[i] is Skill.Tree.Condition.IsLearningParentSkill_And)
										{
											isParentLearned = false;
										}
										if (conditions[i] is Skill.Tree.Condition.Building.Building_More)
										{
											isParentLearned = false;
										}
										isPossible = false;
									}
								}
							}
						}
						// Children are matched by exact name; a prefab child with another name is
						// left untouched.
						for (int j = 0; j < node._go.transform.childCount; j++)
						{
							Transform child = node._go.transform.GetChild(j);
							if (!(null == child))
							{
								if (child.name == "Label_Tier")
								{
									UILabel tierLabel = child.gameObject.GetComponent<UILabel>();
									// Tier 0 hides the tier label; any other tier shows the text
									// from PublicUIMethod.GetTierString.
									if (royalsocietyUiInfoData.Tier == 0 && tierLabel != null)
									{
										tierLabel.gameObject.SetActive(false);
									}
									else if (tierLabel != null)
									{
										tierLabel.text = string.Format("{0}", PublicUIMethod.GetTierString(royalsocietyUiInfoData.Tier));
										tierLabel.gameObject.SetActive(true);
									}
								}
								else if (child.name == "Label_Reserch")
								{
									UILabel researchLabel = child.gameObject.GetComponent<UILabel>();
									researchLabel.text = string.Format("{0}", NTextManager.Instance.GetText(royalsocietyUiInfoData.Name));
									if (!isPossible)
									{
										researchLabel.color = this._notAlreadyResearchColor;
									}
									else
									{
										researchLabel.color = this._possibleResearchColor;
									}
								}
								else if (child.name == "Sprite_Image")
								{
									UISprite iconSprite = child.gameObject.GetComponent<UISprite>();
									iconSprite.spriteName = royalsocietyUiInfoData.Icon;
									// Icon colour order: blocked first, then working or mastered
									// in white, then level 0, then learned and available.
									if (isPossible)
									{
										if (isWorking || isMaster)
										{
											iconSprite.color = this._masterResearchColor;
										}
										else if (!isLearned)
										{
											iconSprite.color = this._notAlreadyResearchColor;
										}
										else
										{
											iconSprite.color = this._possibleResearchColor;
										}
									}
									else
									{
										iconSprite.color = this._dispossibleResearchColor;
									}
								}
								else if (child.name == "Label_Number")
								{
									UILabel levelLabel = child.gameObject.GetComponent<UILabel>();
									levelLabel.text = string.Format("{0}/{1}", rSStock._level, Datas.RoyalsocietyInfo.GetMaxLevel(rSStock._kind));
									if (!isPossible)
									{
										levelLabel.color = this._dispossibleNumberColor;
									}
									else
									{
										levelLabel.color = this._possibleNumberColor;
									}
								}
								else if (child.name == "Sprite_Level_R")
								{
									// The three badges split the states: R for learned, available
									// and not maxed; G for maxed; B for unlearned or blocked. R
									// never shows together with B or G.
									if (isLearned && isPossible && !isMaster)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
								else if (child.name == "Sprite_Level_G")
								{
									if (isMaster)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
								else if (child.name == "Sprite_Level_B")
								{
									if (!isLearned || !isPossible)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
								else if (child.name == "Fx_Sprite")
								{
									// The working effect follows only whether the stock's work
									// index resolves to a WORK_INFO.
									if (isWorking)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
								else if (child.name == "Fx_Sprite_Complete")
								{
									if (isMaster)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
							}
						}
						// Branch ends are stored as absolute grid cells and turned into offsets
						// from this node. For example, branch (3,4) from a node at (2,3) gives
						// relative (1,1).
						for (int k = 0; k < royalsocietyUiInfoData.TreeBranchLength; k++)
						{
							this.DrawLine(node, royalsocietyUiInfoData.GetTreeBranch(k).Key - royalsocietyUiInfoData.PositionX, royalsocietyUiInfoData.GetTreeBranch(k).Value - royalsocietyUiInfoData.PositionY, isParentLearned, k, true);
						}
					}
				}
			}
		}
	}

	public void OnEnable()
	{
		// Subscribed while the dialog is active, so the top bar follows resource changes;
		// OnDisable removes the handler.
		NrTSingleton<User>.Instance.onChangeResource.Add(new Action<GameDefine.eRESOURCE_TYPE, long, long>(this.OnChangeUserResource));
	}

	public void OnDisable()
	{
		NrTSingleton<User>.Instance.onChangeResource.Remove(new Action<GameDefine.eRESOURCE_TYPE, long, long>(this.OnChangeUserResource));
	}

	private void OnChangeUserResource(GameDefine.eRESOURCE_TYPE resourceType, long changedValue, long totalValue)
	{
		// Guards against events arriving before Init has created the bar.
		if (this._topResourceBar == null)
		{
			return;
		}
		this._topResourceBar.OnChangeResources(resourceType, changedValue, totalValue);
	}

	public void Skill_Click(GameObject i_go)
	{
		if (null == i_go)
		{
			return;
		}
		// The tutorial step is cleared for any non-null object, before checking that it is a node.
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.ROYALSOCIETY, string.Empty, string.Empty);
		COM_Node clickedNode = i_go.GetComponent<COM_Node>();
		if (null == clickedNode)
		{
			return;
		}
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_skill_tree", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		RSStock rSStock = clickedNode._node.STOCK as RSStock;
		WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(rSStock._workIDX);
		// Records the background position at click time so a later tree generation restores the
		// view the user had.
		this._savePos = this.GetGameObject(MainRoyalTreeDlg.Components.Sprite_FullBackground).transform.position;
		// With no work on this node, the choice depends only on level: a mastered node opens the
		// master dialog, any other opens the detail dialog.
		if (workInfo == null)
		{
			// True when any territory work has COMMANDTYPE 13; false for an empty WorkDic.
			Func<bool> hasResearchWork = delegate
			{
				bool result;
				if (NrTSingleton<Territory>.Instance.WorkDic.Count == 0)
				{
					result = false;
				}
				else
				{
					foreach (WORK_INFO work in NrTSingleton<Territory>.Instance.WorkDic.Values)
					{
						if (work.COMMANDTYPE == 13)
						{
							result = true;
							return result;
						}
					}
					result = false;
				}
				return result;
			};
			if (!hasResearchWork())
			{
				if (clickedNode._node.STOCK._level >= Datas.RoyalsocietyInfo.GetMaxLevel(clickedNode._node.STOCK._kind))
				{
					MainRoyalDetailMasterDlg masterDlg = UIFormManager.Instance.GetUIForm<MainRoyalDetailMasterDlg>("MainRoyalDetailMasterDlg_2", "UI Root");
					masterDlg.SetNode(clickedNode._node);
					masterDlg.Open();
				}
				else
				{
					MainRoyalDetailDlg detailDlg = UIFormManager.Instance.GetUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2", "UI Root");
					detailDlg.SetNode(clickedNode._node);
					detailDlg.Open();
				}
			}
			else if (clickedNode._node.STOCK._level >= Datas.RoyalsocietyInfo.GetMaxLevel(clickedNode._node.STOCK._kind))
			{
				MainRoyalDetailMasterDlg masterDlg = UIFormManager.Instance.GetUIForm<MainRoyalDetailMasterDlg>("MainRoyalDetailMasterDlg_2", "UI Root");
				masterDlg.SetNode(clickedNode._node);
				masterDlg.Open();
			}
			else
			{
				MainRoyalDetailDlg detailDlg = UIFormManager.Instance.GetUIForm<MainRoyalDetailDlg>("MainRoyalDetailDlg_2", "UI Root");
				detailDlg.SetNode(clickedNode._node);
				detailDlg.Open();
			}
		}
		else if (workInfo.COMMANDTYPE == 13)
		{
			// Checks by reference whether the node's WORK_INFO is still in WorkDic. If it is not,
			// or COMMANDTYPE differs from 13, the click opens nothing.
			Func<WORK_INFO, bool> containsWork = delegate(WORK_INFO pWorkInfo)
			{
				bool result;
				if (NrTSingleton<Territory>.Instance.WorkDic.Count == 0)
				{
					result = false;
				}
				else
				{
					foreach (WORK_INFO work in NrTSingleton<Territory>.Instance.WorkDic.Values)
					{
						if (work == pWorkInfo)
						{
							result = true;
							return result;
						}
					}
					result = false;
				}
				return result;
			};
			if (containsWork(workInfo))
			{
				// The work dialog receives the work info of the building controller for kind 17,
				// not the node's own workInfo.
				TerritoryBuildingController buildingController_ByKind = TerritoryController.Instance.GetBuildingController_ByKind(17);
				MainRoyalDetailWorkDlg workDlg = UIFormManager.Instance.GetUIForm<MainRoyalDetailWorkDlg>("MainRoyalDetailWorkDlg", "UI Root");
				workDlg.SetNode(clickedNode._node, buildingController_ByKind.BuildingData.workInfo);
				workDlg.Open();
			}
		}
	}

	public void OnEffect(GameObject node)
	{
	}

	public void OnEffectCandle()
	{
	}

	public void setPosition(int kind)
	{
		// Scrolls so the node with this kind sits 140 units from the top. A node at local y = -460
		// gives a panel y of 320 and a clip offset y of -320. Moving the panel and the clip offset
		// by opposite amounts keeps the clip window over the same content. If no node has this
		// kind, nothing moves.
		if (this._nodes.Count > 0)
		{
			for (int i = 0; i < this._nodes.Count; i++)
			{
				if (this._nodes[i].STOCK._kind == kind)
				{
					base.GetGameObject(MainRoyalTreeDlg.Components.ScrollView).transform.localPosition = new Vector3(0f, this._nodes[i]._go.transform.localPosition.y * -1f - 140f, 0f);
					base.GetGameObject(MainRoyalTreeDlg.Components.ScrollView).GetComponent<UIPanel>().clipOffset = new Vector2(0f, this._nodes[i]._go.transform.localPosition.y + 140f);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Depth-first: required kinds are added before the kind that requires them. If C requires B
	/// and B requires A, the list becomes A, B, C. The recursion ends only if the requirement data
	/// contains no cycle.
	/// </summary>
	private void AddKindToList(int kind, ref List<int> kindList)
	{
		// A kind without level-0 info is not added at all, and neither are its parents.
		Datas.RoyalsocietyInfoData royalsocietyInfoData = Datas.RoyalsocietyInfo.Find(kind, 0);
		if (royalsocietyInfoData == null)
		{
			return;
		}
		List<ReqParent> requireResearchReqParent = royalsocietyInfoData.GetRequireResearchReqParent();
		for (int i = 0; i < requireResearchReqParent.Count; i++)
		{
			ReqParent reqParent = requireResearchReqParent[i];
			// A required kind of 0 is treated as no requirement and skipped.
			if (reqParent._kind == 0)
			{
				continue;
			}
			if (!kindList.Contains(reqParent._kind))
			{
				this.AddKindToList(reqParent._kind, ref kindList);
			}
		}
		// Added after its parents, so the list order puts parents ahead of children.
		kindList.Add(kind);
	}

	private void _Init()
	{
		// Resets the scroll and the clip offset to their bind-time values before the new tree is
		// laid out.
		this._scroll.ResetPosition();
		this._scroll.transform.localPosition = this._initPos;
		this._scroll.GetComponent<UIPanel>().clipOffset = this._initOffset;
		this._effect = null;
		float parentOffsetX = 0f;
		this._prefabButton.transform.localPosition = this._prefabButton.transform.localPosition;
		List<int> kindList = new List<int>();
		// Collects every kind in this group together with its required kinds. Those can belong to
		// other groups, which the next loop filters out again.
		for (int i = 0; i < Datas.RoyalsocietyUiInfo.Length; i++)
		{
			Datas.RoyalsocietyUiInfoData royalsocietyUiInfoData = Datas.RoyalsocietyUiInfo.Get(i);
			if (royalsocietyUiInfoData != null)
			{
				if (royalsocietyUiInfoData.Group == this.GroupKind)
				{
					int kind = royalsocietyUiInfoData.Kind;
					if (!kindList.Contains(kind))
					{
						this.AddKindToList(kind, ref kindList);
					}
				}
			}
		}
		// Nodes are created in dependency order, so within the group a required node exists before
		// the nodes that require it.
		for (int j = 0; j < kindList.Count; j++)
		{
			Datas.RoyalsocietyUiInfoData nodeUiData = Datas.RoyalsocietyUiInfo.Find(kindList[j]);
			if (nodeUiData != null)
			{
				if (nodeUiData.Group == this.GroupKind)
				{
					// AddSkill returning null skips the kind: no object, no lines and no entry in
					// _nodes.
					RSNode rSNode = NrTSingleton<User>.Instance._rsSkillTree.AddSkill(nodeUiData.Kind, 0, false, false);
					if (rSNode != null)
					{
						rSNode._go = UnityEngine.Object.Instantiate<GameObject>(this._prefabButton);
						COM_Node nodeComponent = rSNode._go.AddComponent<COM_Node>();
						nodeComponent._node = rSNode;
						UIEventListener.Get(rSNode._go).onClick = new UIEventListener.VoidDelegate(this.Skill_Click);
						rSNode._go.SetActive(true);
						Vector3 localPosition = this._prefabButton.transform.localPosition;
						rSNode._go.transform.parent = this._parent;
						// Grid to local position: x = (PositionX - 2) * 110 puts column 2 at x =
						// 0, and each row is 230 units lower. For example, (3, 2) gives x = 110
						// and y = template y - 460.
						localPosition.x = (nodeUiData.PositionX - 2) * 110f;
						localPosition.y += nodeUiData.PositionY * -230f;
						rSNode._go.transform.localPosition = localPosition;
						rSNode._go.transform.localScale = Vector3.one;
						this._nodes.Add(rSNode);
						RSStock rSStock = rSNode.STOCK as RSStock;
						WORK_INFO workInfo = NrTSingleton<Territory>.Instance.GetWorkInfo(rSStock._workIDX);
						bool isWorking = workInfo != null;
						bool isMaster = rSStock._level >= Datas.RoyalsocietyInfo.GetMaxLevel(rSStock._kind);
						bool isPossible = true;
						bool isParentLearned = true;
						bool isLearned = 0 < rSStock._level;
						ICondition[] conditions = rSNode.GetConditions();
						if (conditions != null)
						{
							for (int k = 0; k < conditions.Length; k++)
							{
								// Resource conditions are ignored here too, so a fresh build and a
								// Refresh agree on which nodes are blocked.
								if (!(conditions[k] is Skill.Tree.Condition.Resource.Food_More) && !(conditions[k] is Skill.Tree.Condition.Resource.Iron_More) && !(conditions[k] is Skill.Tree.Condition.Resource.Oil_More) && !(conditions[k] is Skill.Tree.Condition.Resource.Silver_More))
								{
									if (!conditions[k].IsPossible())
									{
										if (conditions[k] is Skill.Tree.Condition.IsLearningParentSkill_And)
										{
											isParentLearned = false;
										}
										if (conditions[k] is Skill.Tree.Condition.Building.Building_More)
										{
											isParentLearned = false;
										}
										isPossible = false;
									}
								}
							}
						}
						for (int l = 0; l < rSNode._go.transform.childCount; l++)
						{
							Transform child = rSNode._go.transform.GetChild(l);
							if (!(null == child))
							{
								if (child.name == "Label_Tier")
								{
									UILabel tierLabel = child.gameObject.GetComponent<UILabel>();
									if (nodeUiData.Tier == 0 && tierLabel != null)
									{
										tierLabel.gameObject.SetActive(false);
									}
									else if (tierLabel != null)
									{
										tierLabel.text = string.Format("{0}", PublicUIMethod.GetTierString(nodeUiData.Tier));
										tierLabel.gameObject.SetActive(true);
									}
								}
								else if (child.name == "Label_Reserch")
								{
									UILabel researchLabel = child.gameObject.GetComponent<UILabel>();
									researchLabel.text = string.Format("{0}", NTextManager.Instance.GetText(nodeUiData.Name));
									if (!isPossible)
									{
										researchLabel.color = this._notAlreadyResearchColor;
									}
									else
									{
										researchLabel.color = this._possibleResearchColor;
									}
								}
								else if (child.name == "Sprite_Image")
								{
									UISprite iconSprite = child.gameObject.GetComponent<UISprite>();
									iconSprite.spriteName = nodeUiData.Icon;
									if (isPossible)
									{
										if (isWorking || isMaster)
										{
											iconSprite.color = this._masterResearchColor;
										}
										else if (!isLearned)
										{
											iconSprite.color = this._notAlreadyResearchColor;
										}
										else
										{
											iconSprite.color = this._possibleResearchColor;
										}
									}
									else
									{
										iconSprite.color = this._dispossibleResearchColor;
									}
								}
								else if (child.name == "Label_Number")
								{
									UILabel levelLabel = child.gameObject.GetComponent<UILabel>();
									levelLabel.text = string.Format("{0}/{1}", rSStock._level, Datas.RoyalsocietyInfo.GetMaxLevel(rSStock._kind));
									if (!isPossible)
									{
										levelLabel.color = this._dispossibleNumberColor;
									}
									else
									{
										levelLabel.color = this._possibleNumberColor;
									}
								}
								else if (child.name == "Sprite_Level_R")
								{
									if (isLearned && isPossible && !isMaster)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
								else if (child.name == "Sprite_Level_G")
								{
									if (isMaster)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
								else if (child.name == "Sprite_Level_B")
								{
									if (!isLearned || !isPossible)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
								else if (child.name == "Fx_Sprite")
								{
									if (isWorking)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
								else if (child.name == "Fx_Sprite_Complete")
								{
									if (isMaster)
									{
										child.gameObject.SetActive(true);
									}
									else
									{
										child.gameObject.SetActive(false);
									}
								}
							}
						}
						// Lines are created fresh (update = false) and parented under the node,
						// which is how UpdateData later finds them by name.
						for (int m = 0; m < nodeUiData.TreeBranchLength; m++)
						{
							this.DrawLine(rSNode, nodeUiData.GetTreeBranch(m).Key - nodeUiData.PositionX, nodeUiData.GetTreeBranch(m).Value - nodeUiData.PositionY, isParentLearned, m, false);
						}
					}
				}
			}
		}
		// Called once, after every node of the group has been added to the user's tree.
		NrTSingleton<User>.Instance._rsSkillTree.RefreshTable();
		// Recentres the container horizontally at x = 0, keeping its y from Init.
		Vector3 parentPosition = this._parent.transform.localPosition;
		parentPosition.x = 0f;
		parentPosition.x -= parentOffsetX;
		this._parent.transform.localPosition = parentPosition;
	}

	private void _Click_Exit(GameObject sender)
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.DLGCLICK, base.name, sender.name);
		UIFormManager.Instance.CloseUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2");
	}

	private void _Click_Gold()
	{
		NrTSingleton<User>.Instance.SendGS_SHOP_GOLD_LIST_GET_REQ(PackageShop.PAYMENT_LOG_ENTRY_ROUTE.GOLD_BUTTON);
	}

	private void _Click_Food()
	{
		PurchaseResourceDlg.OpenFood(0L, true, null);
	}

	private void _Click_Oil()
	{
		PurchaseResourceDlg.OpenOil(0L, true, null);
	}

	private void _Click_Iron()
	{
		PurchaseResourceDlg.OpenIron(0L, true, null);
	}

	private void _Click_Silver()
	{
		PurchaseResourceDlg.OpenSilver(0L, true, null);
	}

	private void _Clear()
	{
		for (int i = 0; i < this._nodes.Count; i++)
		{
			// Destroys each node object and its recorded lines and empties both lists, so the next
			// GenerateTree starts with no nodes.
			UnityEngine.Object.DestroyImmediate(this._nodes[i]._go);
			this._nodes[i]._go = null;
			for (int j = 0; j < this._nodes[i]._lines.Count; j++)
			{
				UnityEngine.Object.DestroyImmediate(this._nodes[i]._lines[j]);
				this._nodes[i]._lines[j] = null;
			}
			this._nodes[i]._lines.Clear();
		}
		this._nodes.Clear();
	}

	private void DrawLine(RSNode node, int relativeX, int relativeY, bool isLearningParentSkill, int iIndex, bool update = false)
	{
		string prefabName = string.Empty;
		if (this._prefabLine != null)
		{
			prefabName = this._prefabLine.name;
		}
		// The name is template name + "_" + branch index. This name is the only link UpdateData
		// has back to a line.
		string lineName = string.Format("{0}_{1}", prefabName, iIndex);
		GameObject line = null;
		// A build clones a new line. An update searches the node's children for the named line and
		// returns quietly if none is found.
		if (!update)
		{
			line = UnityEngine.Object.Instantiate<GameObject>(this._prefabLine);
			line.name = lineName;
			line.SetActive(true);
		}
		else
		{
			for (int i = 0; i < node._go.transform.childCount; i++)
			{
				Transform child = node._go.transform.GetChild(i);
				if (!(null == child))
				{
					if (child.name == lineName)
					{
						line = child.gameObject;
						break;
					}
				}
			}
		}
		if (null == line)
		{
			return;
		}
		// Transform values are reset from the template before placement, so the Rotate below
		// starts from the template's rotation and does not add to an earlier one.
		line.transform.localPosition = this._prefabLine.transform.localPosition;
		line.transform.localScale = this._prefabLine.transform.localScale;
		line.transform.localRotation = this._prefabLine.transform.localRotation;
		for (int j = 0; j < line.transform.childCount; j++)
		{
			Transform lineChild = line.transform.GetChild(j);
			if (!(null == lineChild))
			{
				if (lineChild.name == "Sprite_Line")
				{
					// Exactly one of the two sprites is active: the front line when the parent
					// requirement is met, the back line otherwise.
					if (isLearningParentSkill)
					{
						lineChild.gameObject.SetActive(true);
					}
					else
					{
						lineChild.gameObject.SetActive(false);
					}
				}
				else if (lineChild.name == "Sprite_Line_Back")
				{
					if (isLearningParentSkill)
					{
						lineChild.gameObject.SetActive(false);
					}
					else
					{
						lineChild.gameObject.SetActive(true);
					}
				}
			}
		}
		// Grid offset to pixels uses 120 per column and -230 per row; relative (1,1) gives (120,
		// -230).
		Vector3 offset = new Vector3(relativeX * 120f, relativeY * -230f, 0f);
		Vector3 localScale = line.transform.localScale;
		// Length is the magnitude scaled by 0.1, so the line sprite's base width is taken as 10
		// units. (120, -230) has length of about 259.4, giving x scale 25.94.
		localScale.x = offset.magnitude * 0.1f;
		// The line is parented to the node first, then its scale and position are set as local
		// values under the node.
		line.transform.parent = node._go.transform;
		line.transform.localScale = localScale;
		// Placed at the midpoint between the node and the branch end; for (120, -230) that is (60,
		// -115).
		line.transform.localPosition = offset * 0.5f;
		// Vector3.Angle returns an unsigned angle in degrees (0 to 180), so it is negated for ends
		// to the right. (120, -230) gives about 152.5°, then -152.5°.
		float angle = Vector3.Angle(Vector3.up, offset);
		if (offset.x > 0f)
		{
			angle = -angle;
		}
		line.transform.Rotate(0f, 0f, angle);
		node._lines.Add(line);
	}

	private void ReleaseEffect()
	{
		// Unlike Close_End, this also nulls each released slot, so a second release does not hand
		// the same instance back again.
		if (this._effect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.UI_EFFECT_2, this._effect);
			this._effect = null;
		}
		for (int i = 0; i < 4; i++)
		{
			if (this._CandleEffect[i])
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.EFFECT_TERRITORY_ROYAL_SOCIETY_BUILDING, this._CandleEffect[i]);
				this._CandleEffect[i] = null;
			}
		}
	}

	/// <summary>
	/// Returns the first node that still has a GameObject, or null when the tree is empty or
	/// cleared.
	/// </summary>
	public GameObject GetFirstItem()
	{
		for (int i = 0; i < this._nodes.Count; i++)
		{
			if (this._nodes[i] == null || this._nodes[i]._go == null)
			{
				continue;
			}
			return this._nodes[i]._go;
		}
		return null;
	}

	/// <summary>
	/// Returns the GameObject of the first node with this kind, or null when no live node matches.
	/// </summary>
	public GameObject GetItem(int kind)
	{
		for (int i = 0; i < this._nodes.Count; i++)
		{
			if (this._nodes[i] == null || this._nodes[i]._go == null || this._nodes[i].STOCK._kind != kind)
			{
				continue;
			}
			return this._nodes[i]._go;
		}
		return null;
	}

	public static void OpenTreeDlg(Datas.RoyalsocietyGroup i_kind, string i_title, bool isPlaySfx = true, bool openRoyalSocietyDlgWhenClose = false)
	{
		// The group must be set before GenerateTree, which builds only nodes whose UI info belongs
		// to GroupKind.
		MainRoyalTreeDlg treeDlg = UIFormManager.Instance.OpenUIForm<MainRoyalTreeDlg>("MainRoyalTreeDlg_2", "UI Root", true);
		treeDlg.GroupKind = i_kind;
		treeDlg.GenerateTree(i_title);
		// Set after the tree is built; it is read only in Close_End, so the order here does not
		// change which nodes are built.
		treeDlg.openRoyalSocietyDlgWhenClose = openRoyalSocietyDlgWhenClose;
		if (isPlaySfx)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_royal society book", AudioManager.ePlayType.FORCE, 0f, 0f, 1f);
		}
	}
}
