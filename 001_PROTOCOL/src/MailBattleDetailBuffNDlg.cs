using System.Collections.Generic;
using System.Text;
using JsonBattle;
using ValtaNix;

/// <summary>
/// The buffs of a battle or recon report, opened from the report mails: the buffs of the player's
/// side and those of the other side, one line each with the buffed stat and its value. A battle
/// gap report (an invest or a lost resource battle) hides the other side's buffs, as its detail
/// rows hide their contents.
/// </summary>
public class MailBattleDetailBuffNDlg : UIForm
{
	public enum Components
	{
		Back_Collider,
		Button_Return,
		Label_Title,
		Label_MyBuffName,
		Label_MyBuffValue,
		Label_EnemyBuffName,
		Label_EnemyBuffValue,
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		BindEvent<UIButton>(Components.Button_Return, OnClick_Return);
		BindEvent<UIButton>(Components.Back_Collider, OnClick_Return);
	}

	/// <summary>
	/// A battle report: the leaders' buffs of both sides, seen from the side isAttacker names.
	/// </summary>
	public void Open(MailContents_Battle contents, bool isAttacker, bool isBattleGap)
	{
		BATTLE_RESULT mySide = contents.LeaderInfo(isAttacker);
		BATTLE_RESULT enemySide = contents.LeaderInfo(!isAttacker);

		SetBuffs(mySide.Buffs, enemySide.Buffs, isBattleGap);
		Open();
	}

	/// <summary>
	/// A recon report: the scouting lord's buffs, and those found at the scouted base when isEnemy.
	/// </summary>
	public void Open(JsonRecon reconInfo, bool isEnemy)
	{
		List<JsonBuff> enemyBuffs = null;
		if (isEnemy && reconInfo.EnemyBase != null && reconInfo.EnemyBase.Count > 0)
			enemyBuffs = reconInfo.EnemyBase[0].Buffs;

		SetBuffs(reconInfo.User.Buffs, enemyBuffs, false);
		Open();
	}

	private void SetBuffs(List<JsonBuff> myBuffs, List<JsonBuff> enemyBuffs, bool hideEnemy)
	{
		SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_MAIL_BUFF_DETAIL"));
		SetBuffLines(myBuffs, Components.Label_MyBuffName, Components.Label_MyBuffValue);
		SetBuffLines(hideEnemy ? null : enemyBuffs, Components.Label_EnemyBuffName, Components.Label_EnemyBuffValue);
	}

	/// <summary>
	/// One line per buff whose buff and stat are in the tables: the stat's name and the value
	/// printed as the stat prints it (a percentage buff with the percent sign).
	/// </summary>
	private void SetBuffLines(List<JsonBuff> buffs, Components nameLabel, Components valueLabel)
	{
		StringBuilder names = new StringBuilder();
		StringBuilder values = new StringBuilder();

		if (buffs != null)
		{
			foreach (JsonBuff buff in buffs)
			{
				if (buff == null)
					continue;

				Datas.BuffInfoData buffInfo = Datas.BuffInfo.Find(buff.Kind);
				if (buffInfo == null)
					continue;

				Datas.StatDefineData statDefine = Datas.StatDefine.Find(buffInfo.GetStatKind(0));
				if (statDefine == null)
					continue;

				bool isPercentage = buffInfo.IsPercentage();
				double value = isPercentage ? buff.Percentage : buff.Value;
				value = statDefine.GetPrintedValue(value, buffInfo.TargetType);

				names.AppendLine(NTextManager.Instance.GetText(statDefine.Name));
				values.AppendLine(PublicUIMethod.GetBuffString(value, isPercentage ? PublicUIMethod.GetPercentString() : string.Empty));
			}
		}

		SetText(nameLabel, names.ToString());
		SetText(valueLabel, values.ToString());
	}

	private void OnClick_Return()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}
}
