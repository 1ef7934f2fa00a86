/*
 * Drives one reward box on a battle score bar. The caller sets tbIndex, rewardType and arriveScore
 * and then calls setGridData. setGridData finds the child objects by name, shows the score, and
 * picks the box look: rewardType 1 shines, 2 shows a vacant box, and any other value keeps the
 * default box. A negative tbIndex hides the box and collapses its frame. Otherwise, a click opens
 * BattleRewardDlg with this row and whether the quest for tbIndex is completed.
 */
using UnityEngine;
using PROTOCOL;
using PROTOCOL.GAME;
using PROTOCOL.FLATBUFFERS;

public class GridItem_BattleScorelist : MonoBehaviour
{
	public int tbIndex;
	public byte rewardType;
	public int arriveScore;

	private GameObject fx_shine;

	private GameObject buttonRewardFrame;
	private UISprite sprReward;
	private UILabel rewardNum;


	private void Destory()
	{
		removeEff();
	}

	/// <summary>
	/// Must run before removeEff or setEff, since those two use the fields assigned here.
	/// </summary>
	public void setGridData()
	{
		fx_shine = NkUtil.GetChild(gameObject, "FX_Shine");

		sprReward = NkUtil.GetChild(gameObject, "Sprite_Reward").GetComponent<UISprite>();
		rewardNum = NkUtil.GetChild(gameObject, "Label_Reward_Num").GetComponent<UILabel>();

		buttonRewardFrame = NkUtil.GetChild(gameObject, "Button_Reward_Frame");

		sprReward.spriteName = "item_reward_box_3";

		if (1 == rewardType)
		{
			setEff();
		}
		else if (2 == rewardType)
		{
			sprReward.spriteName = "Item_Vacant_Box";
		}
		rewardNum.text = arriveScore.ToString("N0");
		// The shine is set again from rewardType, so it is on only for type 1 whatever state it
		// had before.
		fx_shine.SetActive(1 == rewardType);

		if (tbIndex < 0)
		{
			sprReward.gameObject.SetActive(false);
			rewardNum.gameObject.SetActive(false);
			UISprite frame = buttonRewardFrame.GetComponent<UISprite>();
			if (frame != null)
			{
				// A negative tbIndex shrinks the frame sprite to zero size, and no click handler
				// is attached.
				frame.width = 0;
				frame.height = 0;
			}
		}
		else
			UIEventListener.Get(buttonRewardFrame).onClick = OnClick_RewardBtn;
	}

	public void removeEff()
	{
		fx_shine.SetActive(false);
		sprReward.spriteName = "Item_Vacant_Box";
	}

	public void setEff()
	{
		fx_shine.SetActive(true);
	}

	private void OnClick_RewardBtn(GameObject o)
	{
		if (tbIndex < 0)
		{
			return;
		}

		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		bool bCompleted = false;
		// The box counts as completed when a quest with this tbIndex appears in the completed
		// list.
		IQuest quest = NrTSingleton<QuestManager>.Instance.NormalQuestList.Get(QuestList.QuestCompleteType.COMPLETED, tbIndex);
		if (null != quest)
			bCompleted = true;

		BattleRewardDlg dlg = UIFormManager.Instance.GetUIForm<BattleRewardDlg>("BattleRewardDlg", "UI Root");
		// The row itself is passed to the dialog along with the table key and completion flag.
		dlg.setTableKey(tbIndex, bCompleted, this);
		dlg.Open();
	}
}
