/*
 * In a manual battle, forces the acting ship to target a defender of the tutorial start kind. It
 * then waits until the player switches the target to the next defender in the list. OnStep blocks
 * UI input but leaves battle input open and starts CoStep, which reports
 * MANUALBATTLE_CHANGE_TARGET to TutorialManager.OnClear when done. A matching ClearStep marks the
 * step clear and runs the end callback, and Release unblocks input and kills the coroutine.
 */
using Datas;
using System;
using System.Collections;
using UnityEngine;

public class TutorialStep_ManualBattleChangeTarget : TutorialStep
{
	private ReplayScenePhase2Ship m_AttackerShip;

	private ReplayScenePhase2Ship m_EnemyShip;

	private long m_AttackerShipUID;

	private long m_EnemyShipUID;

	private Coroutine _routine;

	private Action m_OnStartCallBack;

	private Action m_OnEndCallBack;

	private BoxCollider m_DummyPosObject;

	public TutorialStep_ManualBattleChangeTarget(Action onStartCallBack = null, Action onEndCallBack = null)
		: base(TutorialStep.TutorialStep_Type.MANUALBATTLE_CHANGE_TARGET, false)
	{
		this.m_OnStartCallBack = onStartCallBack;
		this.m_OnEndCallBack = onEndCallBack;
	}

	public override void OnStep()
	{
		base.OnStep();
		// UI input is blocked while battle input stays open, so the player can still act in the
		// battle.
		PublicUIMethod.BlockInput(true);
		ManualBattleManager.Instance.BlockInput(false);
		_routine = Util.StaticCoroutine.DoCoroutine(CoStep());
		if (this.m_OnStartCallBack != null)
		{
			this.m_OnStartCallBack();
		}
	}

	/// <summary>
	/// Only a matching step type clears the step and fires the end callback; the return reports the
	/// clear flag either way.
	/// </summary>
	public override bool ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		if (ValidType(steptype))
		{
			this.OnClear();
			if (this.m_OnEndCallBack != null)
			{
				this.m_OnEndCallBack();
			}
		}
		return base.Clear;
	}

	public override bool CancelStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
	{
		return false;
	}

	public override void OnClear()
	{
		base.Clear = true;
		this.Release();
	}

	private IEnumerator CoStep()
	{
		// Waits one frame, then polls every frame until an acting ship with a current target
		// exists.
		yield return null;
		ManualBattle instance = ManualBattleManager.Instance.manualBattle;
		ReplayScenePhase2Ship attackerShip = null;
		while (instance.m_CurActionShip == null || instance.m_CurActionShip.m_CurTargetShip == null)
		{
			yield return null;
		}
		attackerShip = instance.m_CurActionShip;
		int iCurIndex = -1;
		ReplayScenePhase2Ship changeTargetShip = null;
		// Takes the first defender whose combat ship kind matches the tutorial start kind; if none
		// matches, iCurIndex stays -1 and no target is forced.
		for (int i = 0; i < instance.m_RealDefenderList.Count; i++)
		{
			if (instance.m_RealDefenderList[i].GetCombatShip().GetKind() == ConstInfo.TutorialStartTargetShipKind)
			{
				changeTargetShip = instance.m_RealDefenderList[i];
				iCurIndex = i;
				break;
			}
		}
		if (changeTargetShip != null)
		{
			instance.SetAttackTarget(attackerShip, changeTargetShip);
		}
		yield return YieldInstructionCache.WaitForSeconds(0.5f);
		// The goal is the defender after the forced one, wrapping to 0. With 3 defenders and the
		// forced one at index 2 the goal is 0, and with none found (-1) it is also 0.
		int iTargetIndex = iCurIndex + 1 >= instance.m_RealDefenderList.Count ? 0 : (iCurIndex + 1);
		// Each frame, any target other than the goal is reset to the forced ship, so only a switch
		// to the goal ends the loop.
		while (iTargetIndex != GetTargetIndex(instance, attackerShip.m_CurTargetShip.GetUID()))
		{
			if (changeTargetShip != null && changeTargetShip.GetUID() != attackerShip.m_CurTargetShip.GetUID())
			{
				instance.SetAttackTarget(attackerShip, changeTargetShip);
			}
			yield return null;
		}
		NrTSingleton<TutorialManager>.Instance.OnClear(TutorialStep.TutorialStep_Type.MANUALBATTLE_CHANGE_TARGET, string.Empty, string.Empty);
	}

	public override void Release()
	{
		PublicUIMethod.BlockInput(false);
		if (_routine != null)
		{
			Util.StaticCoroutine.KillCoroutine(_routine);
			_routine = null;
		}
	}

	/// <summary>
	/// Returns the defender list index of the ship with this UID, or -1 when it is not in the list.
	/// </summary>
	private int GetTargetIndex(ManualBattle manualBattle, long lShipUID)
	{
		for (int i = 0; i < manualBattle.m_RealDefenderList.Count; i++)
		{
			if (manualBattle.m_RealDefenderList[i].GetUID() == lShipUID)
			{
				return i;
			}
		}
		return -1;
	}
}
