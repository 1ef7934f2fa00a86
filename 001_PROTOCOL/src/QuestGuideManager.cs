/*
 * Turns a quest's guide data into a tutorial guide and manages the world markers that point the
 * player at targets. StartQuestGuide reads the quest's guide rows in order and picks a step
 * builder from the first value of each row. It registers the resulting guide with TutorialManager
 * under kind 50000 and remembers the quest in _lastQuest; StartNpcTalk builds a single NPC talk
 * step under kind 50001 the same way. UI clicks, escape and drags reach the current tutorial step
 * only when it is a quest-guide step. The territory and head-up rings are pooled FX instances,
 * held one at a time, acquired on attach and released on detach.
 */
using UnityEngine;
using Datas;

public class QuestGuideManager : NrTSingleton<QuestGuideManager>
{
    /// <summary>
    /// Numeric values follow declaration order and are the integers stored as the first value of
    /// each guide row: NONE is 0, DLG_CLICK 1, through INVENTORY_ITEM_TYPE_JUMP 11. StartQuestGuide
    /// has no case for NONE or for numbers outside this range, so such rows add no step. Reordering
    /// members changes how existing data is read.
    /// </summary>
    public enum QuestGuideStepType
    {
        NONE,
        DLG_CLICK,
        GRID_CLICK,
        GRID_JUMP_ITEM,
        TREE_NODE_CLICK,
        TREE_NODE_JUMP_ITEM,
        GRID_QUEST_CLICK,
        GRID_JUMP_QUEST_ITEM,
        GRID_MOVE,
        NPC_TALK,

        INVENTORY_ITEM_TYPE_CLICK,
        INVENTORY_ITEM_TYPE_JUMP,
    }

	/// <summary>
	/// Pooled ring instance from FXManager; while it is non-null, AttachTerritoryGuideRing will not
	/// acquire a second one until DetachTerritoryGuideRing releases it.
	/// </summary>
	private GameObject	territoryGuideRing;
    private GameObject  headupGuideRing;
    /// <summary>
    /// Only stored and queried here; this class never acquires it from or releases it to the FX
    /// pool.
    /// </summary>
    private GameObject  fieldObjectGuideRing;
    /// <summary>
    /// Quest whose guide was last built successfully; it is reset at the start of every
    /// StartQuestGuide call, so any failed start leaves it null.
    /// </summary>
    private IQuest _lastQuest;
    /// <summary>
    /// Checked second, between the progress quest and the recommended quest, when GetStartQuest
    /// matches a dialog name.
    /// </summary>
    public IQuest CurGuideEpicQuest;
    #region Functions
    private QuestGuideManager()
    {
    }

    /// <summary>
    /// Each builder below reads a guide row whose value 0 is the step type and checks that the row
    /// has enough values for the indices it reads, returning null otherwise. This one reads [type,
    /// dialog, control] and needs 3 values.
    /// </summary>
    private TutorialStep GetQuestGuideDlgClickStep(Datas.StringList stringList)
    {
        if (stringList == null || stringList.ValuesLength < 3) return null;
        return new QuestGuideStep_DlgClick(stringList.GetValues(1), stringList.GetValues(2), true);
    }
    private TutorialStep GetQuestGuideGridClickStep(Datas.StringList stringList)
    {
        if (stringList == null || stringList.ValuesLength < 4) return null;
        return new QuestGuideStep_GridClick(stringList.GetValues(1), stringList.GetValues(2), stringList.GetValues(3), true);
    }
    /// <summary>
    /// Value 2 is the jump index; int.Parse throws FormatException on non-numeric text, and that
    /// exception escapes from StartQuestGuide.
    /// </summary>
    private TutorialStep GetQuestGuideGridItemJumpStep(Datas.StringList stringList)
    {
        if (stringList == null || stringList.ValuesLength < 3) return null;
        return new QuestGuideStep_GridItemJump(stringList.GetValues(1), int.Parse(stringList.GetValues(2)), true);
    }
    /// <summary>
    /// Tree-node steps take their node kind from the quest's ConditionValue rather than from the
    /// row, so only value 1 is read.
    /// </summary>
    private TutorialStep GetQuestGuideStep_TreeNodeClick(Datas.StringList stringList, int nodeKind)
    {
        if (stringList == null || stringList.ValuesLength < 2) return null;
        return new QuestGuideStep_TreeNodeClick(stringList.GetValues(1), nodeKind, true);
    }
    private TutorialStep GetQuestGuideStep_TreeNodeJump(Datas.StringList stringList, int nodeKind)
    {
        if (stringList == null || stringList.ValuesLength < 2) return null;
        return new QuestGuideStep_TreeNodeJump(stringList.GetValues(1), nodeKind, true);
    }
    /// <summary>
    /// Passes value 1, the quest's ConditionValue and value 2 to the step, in that order.
    /// </summary>
    private TutorialStep GetQuestGuideGridQuestClickStep(Datas.StringList stringList, int conditionValue)
    {
        if (stringList == null || stringList.ValuesLength < 3) return null;
        return new QuestGuideStep_GridQuestClick(stringList.GetValues(1), conditionValue, stringList.GetValues(2), true);
    }
    private TutorialStep GetQuestGuideGridQuestItemJumpStep(Datas.StringList stringList, int conditionValue)
    {
        if (stringList == null || stringList.ValuesLength < 2) return null;
        return new QuestGuideStep_GridQuestItemJump(stringList.GetValues(1), conditionValue, true);
    }
    /// <summary>
    /// Requires 3 values; value 1 is passed as text and value 2 is parsed as an integer.
    /// </summary>
    private TutorialStep GetQuestGuideGridMoveStep(Datas.StringList stringList, int conditionValue)
    {
        if (stringList == null || stringList.ValuesLength < 3) return null;
        return new QuestGuideStep_GridMove(stringList.GetValues(1), int.Parse(stringList.GetValues(2)), true);
    }
    /// <summary>
    /// Row layout: value 1 is the side (LEFT, RIGHT or BOTH; any other text gives None), and values
    /// 2 to 4 go to the constructor. Every value from index 5 on is added as one script line, in
    /// order, so a row of 6 values carries one script and 8 values carry three (indices 5, 6, 7).
    /// Value 0 is not read, which lets StartNpcTalk reuse this for its own row.
    /// </summary>
    private TutorialStep GetQuestGuideNpcStep(Datas.StringList stringList)
    {
        if (stringList == null || stringList.ValuesLength < 6) return null;

        Tutorial_DialogueDlg.CharacterPostion pos = Tutorial_DialogueDlg.CharacterPostion.None;
        string posStr = stringList.GetValues(1);
        if (posStr == "LEFT")
            pos = Tutorial_DialogueDlg.CharacterPostion.Left;
        else if (posStr == "RIGHT")
            pos = Tutorial_DialogueDlg.CharacterPostion.Right;
        else if (posStr == "BOTH")
            pos = Tutorial_DialogueDlg.CharacterPostion.Both;
        
        QuestGuideStep_NpcTalk step = new QuestGuideStep_NpcTalk(pos, stringList.GetValues(2), stringList.GetValues(3), string.Empty, stringList.GetValues(4), true, false);

        for (int i = 5; i < stringList.ValuesLength; ++i)
        {
            step.AddScript(stringList.GetValues(i));
        }

        return step;
    }
	/// <summary>
	/// Needs 5 values: values 1 and 2 are passed as text, and values 3 and 4 are parsed as
	/// integers.
	/// </summary>
	private TutorialStep GetQuestGuideInventoryItemTypeClickStep(Datas.StringList stringList)
	{
		if (stringList == null || stringList.ValuesLength < 5) return null;
		return new QuestGuideStep_InventoryItemTypeClick(stringList.GetValues(1), stringList.GetValues(2), int.Parse(stringList.GetValues(3)), int.Parse(stringList.GetValues(4)), true);
	}
	/// <summary>
	/// Needs 4 values: value 1 is passed as text, and values 2 and 3 are parsed as integers.
	/// </summary>
	private TutorialStep GetQuestGuideInventoryItemTypeJumpStep(Datas.StringList stringList)
	{
		if (stringList == null || stringList.ValuesLength < 4) return null;
		return new QuestGuideStep_InventoryItemTypeJump(stringList.GetValues(1), int.Parse(stringList.GetValues(2)), int.Parse(stringList.GetValues(3)), true);
	}

	/// <summary>
	/// A guide kind of 0 means the quest has no guide, so null is returned without a table lookup.
	/// </summary>
	public Datas.QuestGuideInfoData GetQuestGuideInfo(IQuest quest)
	{
		if (quest == null || quest.QuestGuideKind() == 0)
			return null;

		return Datas.QuestGuideInfo.Find(quest.QuestGuideKind());
	}

	/// <summary>
	/// Checks three candidates in fixed priority: the progress quest, then CurGuideEpicQuest, then
	/// the recommended quest. It returns the first whose guide data names dlgName as its start
	/// dialog, so the progress quest wins when two share a start dialog; it returns null when none
	/// match.
	/// </summary>
	public IQuest GetStartQuest(string dlgName)
	{
		QuestGuideInfoData data = GetQuestGuideInfo(QuestManager.Instance.ProgressQuest);
		if (data != null && !string.IsNullOrEmpty(data.StartDialog) && data.StartDialog.Equals(dlgName))
			return QuestManager.Instance.ProgressQuest;

        data = GetQuestGuideInfo(CurGuideEpicQuest);
        if (data != null && !string.IsNullOrEmpty(data.StartDialog) && data.StartDialog.Equals(dlgName))
            return CurGuideEpicQuest;

        data = GetQuestGuideInfo(QuestManager.Instance.RecommandQuest);
		if (data != null && !string.IsNullOrEmpty(data.StartDialog) && data.StartDialog.Equals(dlgName))
			return QuestManager.Instance.RecommandQuest;

		return null;
	}
    
    /// <summary>
    /// Returns _lastQuest only while a guide of kind 50000 is still registered with
    /// TutorialManager; once that guide is gone it returns null, even though _lastQuest may still
    /// be set.
    /// </summary>
    public IQuest GetPlayingQuestGuide()
    {
        int questTutorialKind = 50000;
        TutorialGuide guide = TutorialManager.Instance.Get(questTutorialKind);
        if(guide != null)
            return _lastQuest;

        return null;
    }

    /// <summary>
    /// Returns false and registers nothing in these cases: the quest is null or not PROCESSING, it
    /// has no guide data, a guide of kind 50000 is still registered, or its first row is empty.
    /// </summary>
    public bool StartQuestGuide(IQuest quest)
	{
   		if (quest == null || quest.CompleteType != QuestList.QuestCompleteType.PROCESSING)
			return false;
		
		_lastQuest = null;

		QuestGuideInfoData guideInfo = quest.GetGuideInfo();
		// Runs before the guide-data check, so the progress quest is reset even when this quest
		// turns out to have no guide.
		if (QuestManager.Instance.IsStartProgressQuestGuide)
			QuestManager.Instance.ResetProgressQuest();

		if (guideInfo == null)
			return false;

		int questTutorialKind = 50000;

		TutorialGuide tutorial = TutorialManager.Instance.Get(questTutorialKind);
		// A registered guide with no steps is completed and looked up again. A new guide can be
		// built only if that second lookup finds nothing, because any remaining guide makes the
		// start fail below.
		if (tutorial != null && tutorial.Steps.Count <= 0)
		{
			TutorialManager.Instance.Complete(questTutorialKind);
			tutorial = TutorialManager.Instance.Get(questTutorialKind);
		}

		if (tutorial != null)
			return false;

		TutorialGuide guide = new TutorialGuide(questTutorialKind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.NO_COMPLETE);

		// Rows are consumed in order until the first empty one, which ends the guide. Example:
		// rows ["1","DlgA","BtnB"], then a valid NPC_TALK row starting with "9", then an empty row
		// give a dialog-click step followed by an NPC talk step.
		for (int i = 0; i < guideInfo.StepLength; ++i)
		{
			StringList stepQuestGuideInfo = guideInfo.GetStep(i);
			if (stepQuestGuideInfo.ValuesLength <= 0)
			{
				// An empty first row leaves nothing to guide, so nothing is registered.
				if (i == 0)
					return false;

				break;
			}

			// Value 0 selects the builder; int.Parse throws FormatException on non-numeric text.
			QuestGuideStepType type = (QuestGuideStepType)int.Parse(stepQuestGuideInfo.GetValues(0));
			switch (type)
			{
				case QuestGuideStepType.DLG_CLICK:
					guide.AddStep(GetQuestGuideDlgClickStep(stepQuestGuideInfo));
					break;
				case QuestGuideStepType.GRID_CLICK:
					guide.AddStep(GetQuestGuideGridClickStep(stepQuestGuideInfo));
					break;
				case QuestGuideStepType.GRID_JUMP_ITEM:
					guide.AddStep(GetQuestGuideGridItemJumpStep(stepQuestGuideInfo));
					break;
				case QuestGuideStepType.TREE_NODE_CLICK:
					guide.AddStep(GetQuestGuideStep_TreeNodeClick(stepQuestGuideInfo, quest.ConditionValue));
					break;
				case QuestGuideStepType.TREE_NODE_JUMP_ITEM:
					guide.AddStep(GetQuestGuideStep_TreeNodeJump(stepQuestGuideInfo, quest.ConditionValue));
					break;
				case QuestGuideStepType.GRID_QUEST_CLICK:
					guide.AddStep(GetQuestGuideGridQuestClickStep(stepQuestGuideInfo, quest.ConditionValue));
					break;
				case QuestGuideStepType.GRID_JUMP_QUEST_ITEM:
					guide.AddStep(GetQuestGuideGridQuestItemJumpStep(stepQuestGuideInfo, quest.ConditionValue));
					break;
				case QuestGuideStepType.GRID_MOVE:
					guide.AddStep(GetQuestGuideGridMoveStep(stepQuestGuideInfo, quest.ConditionValue));
					break;
				case QuestGuideStepType.NPC_TALK:
					guide.AddStep(GetQuestGuideNpcStep(stepQuestGuideInfo));
					break;
				case QuestGuideStepType.INVENTORY_ITEM_TYPE_CLICK:
					guide.AddStep(GetQuestGuideInventoryItemTypeClickStep(stepQuestGuideInfo));
					break;
				case QuestGuideStepType.INVENTORY_ITEM_TYPE_JUMP:
					guide.AddStep(GetQuestGuideInventoryItemTypeJumpStep(stepQuestGuideInfo));
					break;
			}
		}

		// Registration happens only after all rows are processed, and _lastQuest is set only here,
		// so GetPlayingQuestGuide can return a quest only for a fully built guide.
		guide.Priority = 1;
		TutorialManager.Instance.Add(guide.Kind, guide);
		_lastQuest = quest;

		// Reached only after a guide has been registered, so this client log is sent only for
		// successful starts of NORMAL quests within the RecommandIndex limit.
		if (quest != null && quest.Type == QuestList.QuestType.NORMAL && quest.RecommandIndex <= 40)
			PublicMethod.SendClientLog(50326, quest.Kind, 0L, 0L, 0L, 0L, 0L, 0L, 0L);

		return true;
	}
	
	/// <summary>
	/// Passes a null object through OnClick; the dialog-click and grid-click steps treat null as
	/// ending the whole current guide.
	/// </summary>
	public void OnEscape()
	{
		OnClick(null);
	}

	/// <summary>
	/// Forwards the click only when there is a current guide and step and that step is a
	/// quest-guide step; anything else is left untouched.
	/// </summary>
	public void OnClick(GameObject gameObject)
	{
		if (gameObject != null)
		{
			UIForm[] dlgs = gameObject.GetComponentsInParent<UIForm>(true);

			string dlgName = string.Empty;
			string ctlName = string.Empty;

			if (dlgs != null && dlgs.Length > 0)
				dlgName = dlgs[0].name;

			ctlName = gameObject.name;
		}

		TutorialGuide guide = TutorialManager.Instance.CurrentGuide;
		if (guide == null)
			return;

		TutorialStep step = guide.GetCurrentStep();
		if (step == null)
			return;

		if (!step.ValidType(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP))
			return;

		step.OnClick(gameObject);
	}

	/// <summary>
	/// Uses the same filtering as OnClick; a grid-click step relies on this to end the guide when
	/// the player scrolls its grid.
	/// </summary>
	public void OnDrag(GameObject gameObject)
	{
		TutorialGuide guide = TutorialManager.Instance.CurrentGuide;
		if (guide == null)
			return;

		TutorialStep step = guide.GetCurrentStep();
		if (step == null)
			return;

		if (!step.ValidType(TutorialStep.TutorialStep_Type.QUESTGUIDE_STEP))
			return;

		step.OnDrag(gameObject);
	}

    /// <summary>
    /// Does nothing while a ring is already held, so repeated calls keep the first ring on its
    /// first target until it is detached.
    /// </summary>
    public void AttachTerritoryGuideRing(GameObject attachObj)
    {
        if (null == territoryGuideRing)
            territoryGuideRing = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJECT_GUIDE_ARROW_RING, attachObj);
    }

    /// <summary>
    /// Returns the instance to the pool and clears the field so that a later attach can acquire a
    /// fresh one.
    /// </summary>
    public void DetachTerritoryGuideRing()
    {
        if (null != territoryGuideRing)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJECT_GUIDE_ARROW_RING, territoryGuideRing);
            territoryGuideRing = null;
        }
    }

    /// <summary>
    /// True only when a ring is held and is active in the scene hierarchy; a held but inactive ring
    /// reports false.
    /// </summary>
    public bool IsActiveTerritoryGuideRing()
    {
        return territoryGuideRing != null && territoryGuideRing.activeInHierarchy;
    }

    public void SetFieldObjectGuideRing(GameObject obj)
    {
        fieldObjectGuideRing = obj;
    }

    public bool IsActiveFieldObjectGuideRing()
    {
        return fieldObjectGuideRing != null && fieldObjectGuideRing.activeInHierarchy;
    }

    /// <summary>
    /// Skipped if a head-up ring is already held or the target is null. Otherwise the ring takes
    /// the target's layer and its localPosition is set to the target's BoxCollider centre, or to
    /// zero without a collider. Its particle start size is then raised to 10.
    /// </summary>
    public void AttachHeadupGuideRing(GameObject attachObject)
    {
        if (headupGuideRing != null)
            return;
        if (attachObject != null)
        {
            headupGuideRing = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.OBJECT_GUIDE_ARROW, attachObject);

            if (headupGuideRing != null)
            {
                UnityEngine.Transform siteTransform = headupGuideRing.transform;
                siteTransform.SetLayersRecursively(attachObject.layer);
                UnityEngine.Vector3 centerPos = UnityEngine.Vector3.zero;
                BoxCollider bCollider = attachObject.GetComponent<BoxCollider>();
                if (bCollider != null)
                {
                    centerPos = bCollider.center;
                }
                siteTransform.localPosition = centerPos;
                #region guide particle size be 10
                if(headupGuideRing != null)
                {
                    ParticleSystem particleSys = headupGuideRing.GetComponentInChildren<ParticleSystem>();
                    if(particleSys != null)
                    {
                        // MainModule is a struct, but in Unity setting its properties writes
                        // straight into the particle system, so no reassignment is needed.
                        ParticleSystem.MainModule mainModule = particleSys.main;
                        mainModule.startSize = 10;
                    }
                }
                #endregion
            }
        }
    }

    /// <summary>
    /// The start size is put back to 0.25 before release because the pooled instance can be handed
    /// out again and would otherwise keep the enlarged size.
    /// </summary>
    public void DetachHeadupGuideRing()
    {
        if (headupGuideRing != null)
        {
            #region guide particle size be default 0.25
            ParticleSystem particleSys = headupGuideRing.GetComponentInChildren<ParticleSystem>();
            if (particleSys != null)
            {
                ParticleSystem.MainModule mainModule = particleSys.main;
                mainModule.startSize = 0.25f;
            }
            #endregion
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.OBJECT_GUIDE_ARROW, headupGuideRing);
            headupGuideRing = null;
        }
    }

    public bool IsActiveHeadupGuideRing()
    {
        return headupGuideRing != null && headupGuideRing.activeInHierarchy;
    }

	/// <summary>
	/// Builds a one-step guide of kind 50001 from the quest's StartNpcTalk row, and only when no
	/// guide of that kind is registered. Unlike StartQuestGuide, it does not check the quest's
	/// completion state and reports nothing back.
	/// </summary>
	public void StartNpcTalk(Quest quest)
	{
		if (quest == null)
			return;

		QuestGuideInfoData guideInfo = quest.GetGuideInfo();
		if (guideInfo == null)
			return;

		StringList stepQuestGuideInfo = guideInfo.StartNpcTalk;
		if (stepQuestGuideInfo.ValuesLength <= 0)
			return;

		int npcTalkTutorialKind = 50001;

		TutorialGuide talkGuide = TutorialManager.Instance.Get(npcTalkTutorialKind);
		if (talkGuide == null)		//tutorial이 존재하지 않는다면 생성해준다.
		{
			TutorialGuide guide = new TutorialGuide(npcTalkTutorialKind, 0, TutorialGuide.TutorialCondition.NONE, TutorialGuide.TutorialCondition.NO_COMPLETE);
			guide.AddStep(GetQuestGuideNpcStep(stepQuestGuideInfo));
			guide.Priority = 1;
			TutorialManager.Instance.Add(guide.Kind, guide);
		}
	}
	#endregion
}
