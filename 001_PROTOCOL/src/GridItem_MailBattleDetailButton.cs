/*
 * Shows one participant header row in a battle report: side box, lord name, portrait and battle
 * power, plus an arrow button that expands that participant's units. GridData is built either from
 * a battle result or from a recon entry. OnData chooses the name and portrait by the form of Name,
 * and the power display by side, battleGap and power. A click hands this row's GameObject to the
 * delegate stored in the data. SetOpen switches the arrow sprites to match the expanded state.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Datas;
using ValtaNix;

/// <summary>
/// GridItem_MailBattleDetailButton 에서 사용하는 UI 리스트
/// </summary>
public class GridItem_MailBattleDetailButton : GridItem_MailBattleDetailBase
{
	/// <summary>
	/// 바인딩 할 객체들
	/// </summary>
	private enum Components
	{
		Button_Arrow_GuildMenu,
		Sprite_Arrow_GuildSetting_Off,
		Sprite_Arrow_GuildSetting_On,
		Texture_Lord,
		Sprite_Lord,
        Sprite_Lordbg,
		Label_Lord_Name,
		Sprite_Unknown,
		Right,
		Label_Fighting_Power_01,
		Sprite_Our_Forces_Box,
		Sprite_Enemy_Troops_Box,
	}

	/// <summary>
	/// 넘어오는 데이터 셋
	/// </summary>
	public class GridData : GridItemData
	{
		public long uid;                                                // grid item aircraft에 넘겨줄 유저 ID(인덱스로 사용)
		public bool Friend;                                             // 전투참가인지 참가 아닌지 확인용
		public string Name;                                            // 라벨에 표시할 길드네임+닉네임
		public string GuildName;
		public short ImageID;                                           // 로드 이미지 숏타입
		public UIEventListener.VoidDelegate del;                        // 델리게이트(유닛 셋팅의 토글을 여는 용도로 사용)
		public bool isRecon;                                            // 정찰부대 구분
		public bool battleGap;
		public long BattlePower;
		public long LostBattlePower;
		public string ProfilePath = string.Empty;

		/// <summary>
		/// Battle-result form: carries battleGap and lost power, and leaves isRecon false.
		/// </summary>
		public GridData(long uid, bool friend, bool battleGap, JsonBattle.BATTLE_RESULT result, UIEventListener.VoidDelegate del)
		{
			this.uid = uid;
			this.Friend = friend; 
			this.Name = result.LordName;
			this.GuildName = result.GuildName;
			this.ImageID = (short)result.LordImage;
			this.ProfilePath = result.ProfilePath;
			this.del = del;
			this.isRecon = false;
			this.BattlePower = result.BattlePower;
			this.LostBattlePower = result.LostBattlePower;
			this.battleGap = battleGap;
		}
		/// <summary>
		/// Recon form: sets isRecon and leaves battleGap false and LostBattlePower zero. OnData
		/// therefore never takes the hidden-power branch for it and shows only BattlePower.
		/// </summary>
		public GridData(long uid, bool friend, JsonBattle.RECON_USER recon, UIEventListener.VoidDelegate del)
		{
			this.uid = uid;
			this.Friend = friend;
			this.Name = recon.LordName;
			this.GuildName = recon.GuildName;
			this.ImageID = (short)recon.LordImage;
			this.ProfilePath = recon.ProfilePath;
			this.del = del;
			this.isRecon = true;
			this.BattlePower = recon.BattlePower;
		}
	}

	// 선언부
	private GridData mData;                                                         // 출력에 필요한 데이터
	private UISprite spriteArrowOn;                                                 // 클릭했을시 나오는 아이콘
	private UISprite spriteArrowOff;                                                // 클릭안했을시 나오는 아이콘
	private UITexture textureLord;                                                  // 프로필 이미지(텍스쳐 바인딩)
	private UISprite spriteLord;                                                    // 프로필 이미지(스프라이트 바인딩)
    private UISprite spriteLordBg;
	private UILabel labelLord;                                                      // 닉네임을 표시하는 라벨
	private UILabel labelPower;                                                     // 전투력 표시하는 라벨
	private UISprite spriteBoxFriend;                                               // 내가 참전한 박스
	private UISprite spriteBoxEnemy;                                                // 적이 참전한 박스
	private UIButton button;                                                        // 선택시 참여유저의 부대 정보를 보여줄 버튼
	private GameObject right;                                                       // 전투력이 걸릴 오브젝트
	private GameObject Unknown;                                                     // 알수없는 전투력 표시

	public override void BindControls()
	{
		base.BindControls();									// BindControls 는 이 위치에서 처리

		// 자동 바인딩
		BindControl<Components>();

		GridHeight = 100f;  // ※ 높이

		spriteArrowOn = GetControl<UISprite>(Components.Sprite_Arrow_GuildSetting_On);
		spriteArrowOff = GetControl<UISprite>(Components.Sprite_Arrow_GuildSetting_Off);
		textureLord = GetControl<UITexture>(Components.Texture_Lord);               
		spriteLord = GetControl<UISprite>(Components.Sprite_Lord);                                  
        spriteLordBg = GetControl<UISprite>(Components.Sprite_Lordbg);
        labelLord = GetControl<UILabel>(Components.Label_Lord_Name);                      
		labelPower = GetControl<UILabel>(Components.Label_Fighting_Power_01);                 
		spriteBoxFriend = GetControl<UISprite>(Components.Sprite_Our_Forces_Box);
		spriteBoxEnemy = GetControl<UISprite>(Components.Sprite_Enemy_Troops_Box);
		button = GetControl<UIButton>(Components.Button_Arrow_GuildMenu);
		right = GetGameObject(Components.Right);
		Unknown = GetGameObject(Components.Sprite_Unknown);

		// The unknown-power marker starts hidden; OnData turns it on only for enemy rows with
		// battleGap set.
		Unknown.SetActive(false);
	}

	protected override void BindEvents()
	{
		base.BindEvents();

		BindEvent<UIButton>(Components.Button_Arrow_GuildMenu, this.OnClickButton);
    }

	protected override void OnData(GridItemData data)
	{
		base.OnData(data);

		mData = data as GridData;
		// Exactly one of the two side boxes is visible, chosen by Friend.
		spriteBoxFriend.SetActive(mData.Friend);
		spriteBoxEnemy.SetActive(!mData.Friend);

		// A null or empty name shows the localized guard name and the empire flag, with the
		// portrait background turned off.
		if (string.IsNullOrEmpty(mData.Name))
		{
			labelLord.text = NTextManager.Instance.GetText("EMPIRE_GUARD");
			spriteLord.spriteName = PublicUIMethod.GetEmpireFlagImage();
            spriteLordBg.enabled = false;
		}
		else if (mData.Name.IndexOf('@') == 0)
		{
			// A name starting with '@' is parsed by AiNameInfo and formatted together with the
			// guild name under the boss image.
			var specialNameData = AiNameInfo.Parse(mData.Name);
			labelLord.text = string.Format(NTextManager.Instance.GetText("UI_BATTLE_REPORT_SPECIFIC_USER_NAME_FORM"), mData.GuildName, specialNameData);
			spriteLord.spriteName = PublicUIMethod.GetEmpireBossImage();
			spriteLordBg.enabled = true;
		}
		else
        {
			// Ordinary players get the merged guild and lord name, and the portrait is set from
			// ProfilePath and ImageID.
			labelLord.text = PublicUIMethod.MergeGuildAndLordName(mData.GuildName, mData.Name);
			UserProfile.ProfileImageManager.SetPortrait(this.textureLord, this.spriteLord, mData.ProfilePath, mData.ImageID);
			spriteLordBg.enabled = true;
		}

		// Enemy rows with battleGap disable the button and swap the power area for the unknown
		// marker.
		if (!mData.Friend && mData.battleGap)
		{
			// 우리편이 아닌데, 참가 불가 메시지 뛰운상태
			button.isEnabled = false;
			Unknown.SetActive(true);
			right.SetActive(false);
		}
		else if (mData.BattlePower > 0)
		{
			button.SetActive(true);
			// The shown power adds back the lost power, so 1200 remaining and 300 lost show 1500,
			// thousand-separated.
			this.labelPower.text = string.Format(PublicUIMethod.ThousandSeparateString(mData.BattlePower + mData.LostBattlePower));
		}
		else
		{
			// Zero or negative power shows a dash.
			this.labelPower.text = "-";
		}
	}

	private void OnClickButton()
	{
		// Passes this row's GameObject to the delegate from the data, so the data must carry a
		// delegate before the button is clicked.
		mData.del(this.gameObject);
    }

	/// <summary>
	/// 데이터 반환
	/// </summary>
	/// <returns></returns>
	public GridData GetData()
	{
		return this.mData;
	}

	/// <summary>
	/// 인덱스 반환
	/// </summary>
	/// <returns></returns>
	public override long UID()
	{
		return this.mData.uid;
	}

	/// <summary>
	/// 버튼 on,off 처리
	/// </summary>
	/// <param name="isOpen"></param>
	public void SetOpen(bool isOpen)
	{
		// The on and off arrows are always set opposite, so exactly one is visible.
		spriteArrowOn.SetActive(isOpen);
		spriteArrowOff.SetActive(!isOpen);
	}
}
