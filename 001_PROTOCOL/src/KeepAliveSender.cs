/*
 * Sends a periodic keep-alive packet to the game server while activity is on. Update must be
 * called regularly and does nothing until SetActivity(true), which also restarts the timer. When a
 * send is due and is_ack_receive is false, activity is switched off and the flag is reset to true
 * instead of sending, so a later SetActivity(true) starts clean.
 */
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using FlatBuffers;
using PROTOCOL.GAME.ID;
using System;

public class KeepAliveSender : NrTSingleton<KeepAliveSender>
{
	
	private bool	is_ack_receive = true;

	public bool IsAckReceive
	{
		get
		{
			return is_ack_receive;
		}

		set
		{
			is_ack_receive = value;
		}
	}

	private bool activity;

	long last_send_keepalive;

	/// <summary>
	/// Compared with differences of PublicMethod.GetTick(): with a last send at 10000, now = 70000
	/// gives 60000, which is not greater, so the next send waits until now reaches 70001.
	/// </summary>
	public const int SEND_KEEPALIVE_TICK = 60000;

	private KeepAliveSender()
	{

	}



	public bool Initialize()
	{
		return true;
	}

	public void SetActivity(bool _acitivty)
	{
		activity = _acitivty;
		if (activity)
		{
			last_send_keepalive = PublicMethod.GetTick();
		}
	}

	public void Update()
	{
		if (!activity)
		{
			return;
		}
		long now = PublicMethod.GetTick();
		if (now - last_send_keepalive <= SEND_KEEPALIVE_TICK)
		{
			return;
		}

		send_keepalive();

		// The tick is read again after sending, so the interval counts from the end of
		// send_keepalive, including runs where it only switched activity off.
		last_send_keepalive = PublicMethod.GetTick();
	}

	private void send_keepalive()
	{
		if (!IsAckReceive)
		{
			activity = false;
			IsAckReceive = true;
		}
		else
		{
			// Nothing is sent and the timer still restarts when NetFB reports no connection.
			if (NetFB.Instance.isConnected == true)
			{
				Func<object> make_body_fb = () =>
				{
					return GS_KEEP_ALIVE_REQ.CreateGS_KEEP_ALIVE_REQ(NFlatBufferBuilder.FBB, 0);
				};

				NFlatBufferBuilder.SendBytes<GS_KEEP_ALIVE_REQ>((ePACKET_ID)ePROTOCOL_CATEGORIES.EPC_GS_CORE, ePACKET_ID.GS_KEEP_ALIVE_ACK, make_body_fb);
			}
		}

	}

	/// <summary>
	/// Sends one keep-alive immediately, skipping both the timer and the ack check; it does not
	/// touch last_send_keepalive.
	/// </summary>
	public void SendKeepAliveReq()
	{
		if (NetFB.Instance.isConnected == true)
		{
			Func<object> make_body_fb = () =>
			{
				return GS_KEEP_ALIVE_REQ.CreateGS_KEEP_ALIVE_REQ(NFlatBufferBuilder.FBB, 0);
			};

			NFlatBufferBuilder.SendBytes<GS_KEEP_ALIVE_REQ>((ePACKET_ID)ePROTOCOL_CATEGORIES.EPC_GS_CORE, ePACKET_ID.GS_KEEP_ALIVE_ACK, make_body_fb);
		}
	}

}
