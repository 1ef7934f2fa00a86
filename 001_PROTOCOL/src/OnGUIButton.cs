/*
 * Draws a column of IMGUI buttons at the left edge, centred vertically. When one is pressed, it
 * sends a territory-select request carrying that slot's uid and then disables itself. Callers fill
 * slots with SetButtonContent and then set enabled to true. The component starts disabled, so
 * OnGUI does not run until then, and it survives scene loads.
 */
using UnityEngine;

using FlatBuffers;
using PROTOCOL.FLATBUFFERS;

public class OnGUIButton : MonoBehaviour 
{

	public int btnCount = 5;

	/// <summary>
	/// Reused as a cursor: OnGUI resets x and y every frame and moves y down for each button.
	/// </summary>
	Rect startRect = new Rect(0f, 0f, 180f, 30f);    // rectangle will be 180 pixels by 30 pixels

	/// <summary>
	/// Parallel arrays indexed by button slot. btnCount must not exceed their length of 5, or OnGUI
	/// indexes out of range.
	/// </summary>
	public string[] m_content = new string[5];
	public long[] m_uid = new long[5];


    // Use this for initialization
	void Start () {

		DontDestroyOnLoad( gameObject );
		enabled = false;
	}
	
    void Update()
    {

    }
	
	void OnGUI () 
	{
		startRect.x = 0;
		// Centres the column vertically, with each button taking its height plus 10 px. For
		// example, 5 buttons of 30 px make a 200 px column that starts 100 px above mid-screen.
		startRect.y = Screen.height * 0.5f - btnCount * (startRect.height + 10) * 0.5f;
		
		for ( int i=0 ; i<btnCount ; i++ )
		{
    	if(GUI.Button (startRect, m_content[i]))
        {
			OnClick( i );

			
		}
			
			startRect.y += startRect.height + 10f;	
		}
	}
	


	/// <summary>
	/// The index must be within the arrays. The uid stored here is what a click on that slot sends.
	/// </summary>
	public void SetButtonContent (int index, long uid, string content)
	{
		m_content[index] = content;
		m_uid[index] = uid;
	}
	
	void OnClick( int i )
	{
		// Indices above 4 match no case, so nothing is sent.
		switch ( i )
		{
		case 0: 
			OnClick_0( );
			break;
		case 1:
			OnClick_1( );
			break;
		case 2:
			OnClick_2( );
			break;
		case 3:
			OnClick_3( );
			break;
		case 4:
			OnClick_4( );
			break;
		}
		
		
	}
	
	void OnClick_0()
	{
		  // The request is passed to SendBytes as a factory together with the matching ACK packet
		  // id. The request's second field is always 0 here.
		  System.Func<object> makeRequest = () => GS_TERRITORY_SELECT_REQ.CreateGS_TERRITORY_SELECT_REQ(NFlatBufferBuilder.FBB, m_uid[0], 0);
		  NFlatBufferBuilder.SendBytes<GS_TERRITORY_SELECT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_ACK, makeRequest, false);

		  // Disabling stops OnGUI, so the buttons disappear after a choice.
		  enabled = false;

		
	}
	
	void OnClick_1()
	{
        // Same request as slot 0 but with slot 1's uid; slots 2 to 4 follow the same pattern.
        System.Func<object> makeRequest = () => GS_TERRITORY_SELECT_REQ.CreateGS_TERRITORY_SELECT_REQ(NFlatBufferBuilder.FBB, m_uid[1], 0);
        NFlatBufferBuilder.SendBytes<GS_TERRITORY_SELECT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_ACK, makeRequest, false);

		  enabled = false;
	}
	
	void OnClick_2()
	{
        System.Func<object> makeRequest = () => GS_TERRITORY_SELECT_REQ.CreateGS_TERRITORY_SELECT_REQ(NFlatBufferBuilder.FBB, m_uid[2], 0);
        NFlatBufferBuilder.SendBytes<GS_TERRITORY_SELECT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_ACK, makeRequest, false);

		  enabled = false;
	}
	
	void OnClick_3()
	{
        System.Func<object> makeRequest = () => GS_TERRITORY_SELECT_REQ.CreateGS_TERRITORY_SELECT_REQ(NFlatBufferBuilder.FBB, m_uid[3], 0);
        NFlatBufferBuilder.SendBytes<GS_TERRITORY_SELECT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_ACK, makeRequest, false);

		  enabled = false;
	}
	
	void OnClick_4()
	{
        System.Func<object> makeRequest = () => GS_TERRITORY_SELECT_REQ.CreateGS_TERRITORY_SELECT_REQ(NFlatBufferBuilder.FBB, m_uid[4], 0);
        NFlatBufferBuilder.SendBytes<GS_TERRITORY_SELECT_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_TERRITORY_SELECT_ACK, makeRequest, false);

		  enabled = false;
	}
}
