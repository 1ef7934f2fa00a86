/*
 * Plays the VIP level-up celebration for the player's current tier. Open closes the alarm popup,
 * hides the main select dialog, mutes the background music and fills the tier mark and up to three
 * benefit slots for buffs unlocked at exactly this tier. It then runs PlayAnimation, which closes
 * the dialog once the animator state finishes. Close restores the music, stops the animator,
 * releases effects and calls the callback given to SetCallback. The slot arrays share an index:
 * slot i holds a buff object, its label and its effect.
 */
using DG.Tweening;
using Recycler;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VIPLevelUpDlg : UIForm
{
	public enum Components
	{
		Buff01,
		Buff02,
		Buff03,
		Label_Buff01,
		Label_Buff02,
		Label_Buff03,
		Label_BuffNum01,
		Label_BuffNum02,
		Label_BuffNum03,
		VIPMark,
		Sprite_VIPMark,
		Label_LordLevelNum,
		Label_InfoText,
		END,
	};

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();

		_animator = GetComponent<Animator>();

		if (_animator == null)
		{
			NDream.WDebug.FLogError("Animator is missing");
		}
			
		// (int)Components.Label_Buff01 is 3, so this loop walks the three slots. The arithmetic
		// relies on Buff01..Buff03 and Label_Buff01..Label_Buff03 staying consecutive and in this
		// order in the enum.
		for (int i = 0; i < (int)Components.Label_Buff01; ++i)
		{
			_objBuff[i]		= GetGameObject((Components)((int)Components.Buff01 + i));
			_lblBuff[i]		= this.GetControl<UILabel>((Components)((int)Components.Label_Buff01 + i));
		}
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
	}

	public override void Open()
	{
		base.Open();

		UIFormManager.Instance.CloseUIForm<PopUpAlarmDlg>("PopUpAlarmDlg");

		PublicUIMethod.HideMainSelectDlg();

		AudioManager.Instance.SetVolume_AMB_BGM(0);

		SetLevel();
		StartCoroutine(PlayAnimation());
	}

	public override void Close()
	{
		base.Close();

		// The volume ramp runs as a coroutine on GameMain rather than on this form, so it is not
		// tied to this dialog's own coroutines.
		GameMain.Instance.StartCoroutine(AudioManager.Instance.Increasing_VolumBGM(1.0f));

		StopAnimation();
		ReleaseEffect();

		// The callback fires on every Close, after the effects are released. It stays set for
		// later openings until SetCallback replaces it.
		if (_closeCallback != null)
		{
			_closeCallback();
		}
	}

	public void SetCallback(EVENT.EndCallback callback)
	{
		_closeCallback = callback;
	}

	/// <summary>
	/// A missing vipInfo counts as level 0, which leaves the mark as it was and matches only buffs
	/// whose OpenLevel is 0. All three slots are cleared first, so text from an earlier opening
	/// never shows.
	/// </summary>
	void SetLevel()
	{
		int nLevel = 0;

		if (NrTSingleton<User>.Instance.vipInfo != null)
		{
			nLevel = NrTSingleton<User>.Instance.vipInfo.Level;
		}
		if (nLevel > 0)
		{
			SetActive(Components.Sprite_VIPMark, true);
			var data = Datas.VipInfo.Find(nLevel);
			if (data != null)
			{
				SetSprite(Components.Sprite_VIPMark, data.VipLevelMark);
				SetText(Components.Label_LordLevelNum, nLevel.ToString("D2"));
				SetText(Components.Label_InfoText, ValtaNix.NTextManager.Instance.GetText("UI_VIP_LEVELUP_COMPLETE"));
			}
		}
		
		for (int i = 0; i < (int)Components.Label_Buff01; ++i)
		{
			SetActive((Components)((int)Components.Buff01		+ i), false);
            SetText(  (Components)((int)Components.Label_Buff01 + i), string.Empty);
            SetText(  (Components)((int)Components.Label_BuffNum01 + i), string.Empty);
		}

		// 레벨 참조 버프들 담기
		List<Datas.VipUiInfoData> buffDatas = new List<Datas.VipUiInfoData>();
		for (int i = 0; i < Datas.VipUiInfo.Length; i++)
		{
			var uiData = Datas.VipUiInfo.Get(i);
			if (nLevel == uiData.OpenLevel)
			{
				buffDatas.Add(uiData);
			}
		}

		// Holds the full match count, which may exceed three. PlayAnimation compares slot indices
		// against it.
		_OpenBuffCnt = buffDatas.Count;

		if (buffDatas.Count == 0)
			return;
 
		// Only the first three matches get a slot, and values are shown without sign. BP and
		// percentage quantities are scaled by 0.01, so a percentage quantity of -1250 shows as
		// 12.5% and a BP quantity of 3000 shows as 30. Other quantities show as whole numbers.
		for (int i = 0; i<buffDatas.Count && i < (int)Components.Label_Buff01; i++)
		{
			if (buffDatas[i] == null)
				continue;
 
			Datas.BuffInfoData kindData = Datas.BuffInfo.Find(buffDatas[i].Kind);
            if (kindData == null)
                continue;

			Datas.BuffInfo.LVDATA levelData = BuffInfoDataExtensions.GetLevelData(kindData, NrTSingleton<User>.Instance.vipInfo.Level);
 
			string strRes = string.Empty;
			if (BuffInfoDataExtensions.IsBPValue(kindData))
			{
				double dRes = (levelData.quantity * 0.01f);
				dRes = Math.Abs(dRes);
				strRes = string.Format("{0:N0}", dRes);
			}
			else
			if (BuffInfoDataExtensions.IsPercentage(kindData))
			{
				double dRes = (levelData.quantity * 0.01f);
				dRes = Math.Abs(dRes);
				strRes = string.Format("{0:F1}%", dRes);
			}
			else
			{
				double dRes = levelData.quantity;
				dRes = Math.Abs(dRes);
				strRes = string.Format("{0:N0}", dRes);
			}

            SetText((Components)((int)Components.Label_Buff01 + i), ValtaNix.NTextManager.Instance.GetText(buffDatas[i].Instruction));
			SetText((Components)((int)Components.Label_BuffNum01 + i), strRes);
		}
	}

	/// <summary>
	/// Loops until the elapsed time exceeds the length of the animator's current layer-0 state,
	/// which is read again each frame. A slot below _OpenBuffCnt gets its level-up effect and sound
	/// the first time its label is active in the hierarchy. It never gets them twice, because its
	/// effect entry is then non-null.
	/// </summary>
	IEnumerator PlayAnimation()
	{
		_animator.Rebind();
		_animator.Play("VIPLevelUpDlg", 0, 0f);
		AudioManager.Instance.PlaySFX(gameObject, "event_viplelevelup", AudioManager.ePlayType.OVERLAP);

		var time		= 0f;
		while( time <= _animator.GetCurrentAnimatorStateInfo(0).length )
		{
			for( int i = 0; i < 3; i++ )
			{
				if( null == _uiEffect[i] && null != _objBuff[i] && null != _lblBuff[i] && i < _OpenBuffCnt && _lblBuff[i].gameObject.activeInHierarchy )
				{
					_uiEffect[i] = FXManager.Instance.AcquireInstance(KIND_OBJ.OBJ_FX_EVENT_UI_LEVEL_UP, _lblBuff[i].gameObject, false, gameObject.layer);
					AudioManager.Instance.PlaySFX(_lblBuff[i].gameObject, "alarm_quest_recommend", AudioManager.ePlayType.OVERLAP);
				}
			}
			time += Time.deltaTime;
			yield return null;
		}

		_animator.Rebind();
		Close();
	}

	IEnumerator CoAttachUIEffect(int iCnt)
	{
		for (int i=0; i<3; ++i)
		{
			yield return YieldInstructionCache.WaitForSeconds(1.3f);
			if (null == _objBuff[i])
			{
				continue;
			}
			if (null == _uiEffect[i])
			{
				_uiEffect[i] = FXManager.Instance.AcquireInstance(KIND_OBJ.OBJ_FX_EVENT_UI_LEVEL_UP, _objBuff[i], false, gameObject.layer);
			}
		}

		yield return null;
	}

	void AttachEffect()
	{
		if (null == _effect)
		{
			_effect = FXManager.Instance.AcquireInstance(KIND_OBJ.OBJ_FX_EVENT_UI_VIP_LEVEL_UP, GetGameObject(Components.VIPMark), false, this.gameObject.layer);
		}
		if (null == _festivalEffect)
		{
			_festivalEffect = FXManager.Instance.AcquireInstance(KIND_OBJ.OBJ_FX_EVENT_UI_VIP_LEVEL_UP_BACK, this.gameObject, false, this.gameObject.layer);
			AudioManager.Instance.PlaySFX(_festivalEffect, "Event_Fireworks", AudioManager.ePlayType.OVERLAP);
		}
	}

	/// <summary>
	/// Each effect goes back to FXManager under the kind it was acquired with, and its field is
	/// nulled, so repeated calls do nothing further.
	/// </summary>
	void ReleaseEffect()
	{
		if (_effect != null)
		{
			FXManager.Instance.ReleaseInstance(KIND_OBJ.OBJ_FX_EVENT_UI_VIP_LEVEL_UP, _effect);
			_effect = null;
		}
		if( null != _festivalEffect )
		{
			FXManager.Instance.ReleaseInstance(KIND_OBJ.OBJ_FX_EVENT_UI_VIP_LEVEL_UP_BACK, _festivalEffect );
			_festivalEffect = null;
		}

		for (int i=0; i<_uiEffect.Length; ++i)
		{
			if (null != _uiEffect[i])
			{
				FXManager.Instance.ReleaseInstance(KIND_OBJ.OBJ_FX_EVENT_UI_LEVEL_UP, _uiEffect[i]);
				_uiEffect[i] = null;
			}
		}
	}

	void DetachEffect()
	{
	}

	void StopAnimation()
	{
		_animator.Rebind();
    }

	private Animator _animator;

	private GameObject[]	_objBuff = new GameObject[3];
	private UILabel[]		_lblBuff = new UILabel[3];

	private GameObject[]	_uiEffect = new GameObject[3];
    private GameObject _effect;
    private EVENT.EndCallback _closeCallback;
	private GameObject _festivalEffect;
	private int _OpenBuffCnt = 0;
};
