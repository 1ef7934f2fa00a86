/*
 * Runs a tutorial step in which the player drags from an attacking ship onto an enemy in manual
 * battle. OnStep blocks general UI input but leaves manual battle input open, then shows the drag
 * guide. The guide returns a box collider that marks the spot and fills in both ships. CoStep
 * waits a frame, positions and sizes the marker and starts a tracking spot guide. It then polls
 * every frame until the attacker has a target and reports MANUALBATTLE_DRAG as cleared to the
 * tutorial manager. ClearStep with a matching type releases input, stops the guide and runs the
 * end callback; cancelling is always refused.
 */
using System;
using System.Collections;
using UnityEngine;

public class TutorialStep_ManualBattleDragGuide : TutorialStep
{
	public TutorialStep_ManualBattleDragGuide(int iAttackerIndex, int iDefenderIndex, int iPosX, int iPosY, int iSizeX, int iSizeY, Action onStartCallBack = null, Action onEndCallBack = null)
	: base(TutorialStep_Type.MANUALBATTLE_DRAG, false)
	{
		this.m_iAttackerIndex = iAttackerIndex;
		this.m_iDefenderIndex = iDefenderIndex;
		this.m_iPosX = iPosX;
		this.m_iPosY = iPosY;
		this.m_iSizeX = iSizeX;
		this.m_iSizeY = iSizeY;
		this.m_OnStartCallBack = onStartCallBack;
		this.m_OnEndCallBack = onEndCallBack;
	}

	public override void OnStep()
	{
		base.OnStep();

		PublicUIMethod.BlockInput(true);
		ManualBattleManager.Instance.BlockInput(false);

		this.m_DummyPosObject = ManualBattleManager.Instance.manualBattle.ShowFirstTutorialDragDlg(this.m_iAttackerIndex, this.m_iDefenderIndex, ref this.m_AttackerShip, ref this.m_EnemyShip);
		// The UIDs are cached so that CheckAttackerShip and CheckEnemyShip can compare by id
		// alone.
		this.m_AttackerShipUID = this.m_AttackerShip.GetUID();
		this.m_EnemyShipUID = this.m_EnemyShip.GetUID();

		Util.StaticCoroutine.DoCoroutine(this.CoStep());

		if (this.m_OnStartCallBack != null)
		{
			this.m_OnStartCallBack();
		}
	}

	public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		bool result;
		// Only a matching step type clears the step, stops the spot guide and runs the end
		// callback. Any other type just returns the current Clear flag.
		if (base.ValidType(steptype))
		{
			this.OnClear();

			if (this.m_DummyPosObject != null)
			{
				NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
			}

			if (this.m_OnEndCallBack != null)
			{
				this.m_OnEndCallBack.Invoke();
			}
		}
		result = this.Clear;
		return result;
	}

	public override bool CancelStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		// This step never agrees to be cancelled.
		return false;
	}

	public override void OnClear()
	{
		this.Clear = true;
		this.Release();
	}

	private IEnumerator CoStep()
	{
		// Waiting one frame lets the dialog finish showing before the marker is moved.
		yield return null;

		if(this.m_DummyPosObject != null)
		{
			// The marker is placed in local coordinates from the constructor values, with its
			// depth fixed at 10.
			this.m_DummyPosObject.transform.localPosition = new Vector3(this.m_iPosX, this.m_iPosY, 0f);
			this.m_DummyPosObject.size = new Vector3(this.m_iSizeX, this.m_iSizeY, 10f);
			NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.TRACKING, true, this.m_DummyPosObject.gameObject);
		}

		// Polls each frame; if the attacker never gets a target, the step stays open.
		while (this.m_AttackerShip.m_CurTargetShip == null)
		{
			yield return null;
		}

		if(this.m_DragDlg != null)
		{
			this.m_DragDlg.Close();
		}

		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.MANUALBATTLE_DRAG, string.Empty, string.Empty);
		yield break;
	}

	public override void Release()
	{
		// Restores UI input. The drag dialog is looked up by name and closed only if it is
		// visible.
		PublicUIMethod.BlockInput(false);

		ManualBattleTutorialDragDlg dlg = UIFormManager.Instance.FindUIForm<ManualBattleTutorialDragDlg>("ManualBattleTutorialDragDlg");
		if (dlg != null && dlg.Visible)
		{
			dlg.Close();
		}
		if (this._routine != null)
		{
			Util.StaticCoroutine.KillCoroutine(this._routine);
			this._routine = null;
		}
	}

	public bool CheckAttackerShip(long targetShipUID)
	{
		// True when the UID belongs to the attacker chosen in OnStep; before OnStep runs, both
		// stored UIDs are 0.
		return this.m_AttackerShipUID == targetShipUID;
	}

	public bool CheckEnemyShip(long targetShipUID)
	{
		return this.m_EnemyShipUID == targetShipUID;
	}

	private int m_iAttackerIndex;
	private int m_iDefenderIndex;

	private int m_iSizeX = 1;
	private int m_iSizeY = 1;

	private GameObject m_AllyObject;
	private GameObject m_EnemyObject;

	private ReplayScenePhase2Ship m_AttackerShip;
	private ReplayScenePhase2Ship m_EnemyShip;

	private long m_AttackerShipUID;
	private long m_EnemyShipUID;
	
	public ManualBattleTutorialDragDlg m_DragDlg;

	private Coroutine _routine;
	
	private Action m_OnStartCallBack;
	private Action m_OnEndCallBack;

	private BoxCollider m_DummyPosObject;
	
	private int m_iPosX;
	private int m_iPosY;
}
