/*
 * Handles a click on the warehouse building by playing the shared click sound and then opening the
 * warehouse city dialog. It pushes that dialog onto the UI stack, unless the user's quotes-refresh
 * request returns true.
 */
using UnityEngine;

public class TerritoryBuildingEvent_WareHouse : MonoBehaviour 
{

	//건물 클릭
	void OnClick()
	{
		//클릭 이펙트
		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click",  AudioManager.ePlayType.FORCE,0.0f,0.0f,1.0f);

		if ( NrTSingleton<User>.Instance.RequestQuotesRefresh () == true )
		{
			//호출 제한 걸림
			return;
		}
	
		// The dialog is pushed only after it is opened, so closing follows the UI stack order.
		WareHouseCityInfoDlg dlg = UIFormManager.Instance.OpenUIForm<WareHouseCityInfoDlg>( "WareHouseMainDlg", "UI Root", true );
		//스택 넣어주기
		UIFormManager.Instance.Push_UI( dlg );
	}
}
