/*
 * Gambling house menu that shows a return button and a dice button. Each Open sends a free-add
 * check request to the server. It also sends an init request when CalcRemainingTime_NextDay
 * reports no time left before the next server midnight. Both requests go through
 * NFlatBufferBuilder.SendBytes: its callback creates the table in the shared builder FBB and
 * returns the offset, which is then sent under the given packet id.
 */
using System;
using PROTOCOL;
using PROTOCOL.GAME;
using FlatBuffers;
using UnityEngine;



public class GamblingHouseDlg : UIForm
{
    public enum Components
    {
        Button_Return,   //오른쪽 상단 닫기 버튼
        Button_Dice,    //주사위
        Button_Dart,    //다트
        Button_Locked1,
        Button_Locked2
    }

    #region Override Method

    public GamblingHouseDlg()
    {
    }

    public override void Init()
    {
        base.Init();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Return, Click_Exit);
        BindEvent<UIButton>(Components.Button_Dice, Click_Dice);
    }


    public override void Open()
    {
        base.Open();

		// Sent on every Open, before the time check. The table is created with the single argument
		// 1.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GAMBLE_FREE_ADD_CHECK_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_GAMBLE_FREE_ADD_CHECK_REQ,
				PROTOCOL.GAME.ID.ePACKET_ID.GS_GAMBLE_FREE_ADD_CHECK_REQ,
				() => {
					Offset<PROTOCOL.FLATBUFFERS.GS_GAMBLE_FREE_ADD_CHECK_REQ> value = PROTOCOL.FLATBUFFERS.GS_GAMBLE_FREE_ADD_CHECK_REQ.CreateGS_GAMBLE_FREE_ADD_CHECK_REQ(
				FlatBuffers.NFlatBufferBuilder.FBB
					,1
				);
					return value;
				}
		);

    	TimeSpan time = CalcRemainingTime_NextDay();
		
		// The init request goes out only when the remaining time is zero or negative; the comment
		// on CalcRemainingTime_NextDay gives the range of that value.
		if (time <= TimeSpan.Zero)
		{
			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GAMBLE_INIT_REQ>(
				PROTOCOL.GAME.ID.ePACKET_ID.GS_GAMBLE_INIT_REQ,
				PROTOCOL.GAME.ID.ePACKET_ID.GS_GAMBLE_INIT_REQ,
				() => {
					Offset<PROTOCOL.FLATBUFFERS.GS_GAMBLE_INIT_REQ> value = PROTOCOL.FLATBUFFERS.GS_GAMBLE_INIT_REQ.CreateGS_GAMBLE_INIT_REQ(
				FlatBuffers.NFlatBufferBuilder.FBB
				);
					return value;
				}
			);
		}
    }

    public override void Close()
    {
        base.Close();
    }

    public override void UIUpdate()
    {
        base.UIUpdate();
    }

    #endregion

	#region public Method

	public override void Refresh()
	{
	}

	/// <summary>
	/// Returns the time left until the next midnight on the server clock. Server time is UTC now
	/// shifted by _serverTimeValue ticks; adding one day and keeping only the date gives the next
	/// midnight. Example: at server time 22:30 the next day's 00:00 is 1h30m away. At exactly 00:00
	/// the result is a full 24 hours, so the value lies above zero and at most one day.
	/// </summary>
	public TimeSpan CalcRemainingTime_NextDay()
	{
		//DateTime 타입은 utc
		DateTime curServerTime = DateTime.UtcNow + new TimeSpan(PublicMethod._serverTimeValue);
		DateTime tomorrow = curServerTime + new TimeSpan(1, 0, 0, 0);

		DateTime newday = new DateTime(
			year: tomorrow.Year,
			month: tomorrow.Month,
			day: tomorrow.Day,
			hour: 0,
			minute: 0,
			second: 0,
			DateTimeKind.Utc);

		TimeSpan rTime = newday - curServerTime;

		return rTime;
	}

    #endregion

	private void Click_Exit()
	{
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	private void Click_Dice()
	{
        PublicSoundMethod.Play_SelectIcon(AudioManager.ePlayType.FORCE);
	}
}
