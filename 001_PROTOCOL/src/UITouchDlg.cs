using UnityEngine;

/// <summary>
/// 터치 시작
/// 명찰 터치해서 이름 설정하느데서 접하는 다이얼로그. 
/// </summary>
public class UITouchDlg : UIForm {
	public enum Components
	{
		Label_Guide,//안내 글
	}
	UILabel _labelGuide = null;
	Animator _animator = null;

	/// <summary>
	/// 바인딩
	/// </summary>
	public override void BindUIControls()
	{		
		base.BindUIControls();
		
		BindControl<Components>();	

		_labelGuide = GetControl<UILabel>(Components.Label_Guide);
		_animator = GetGameObject(Components.Label_Guide).GetComponent<Animator>();
	}


	public override void Init()
	{
		base.Init();

		IsStatic = true;
		ignoreOpenCheck = true; // 따로 창을 전환해줘야 하는 요소가 되니까.

	}
	
	public override void Open()
	{
		base.Open();
	}
	
	public override void Close()
	{
		base.Close();
		

	}
	
	public override void Close_End()
	{
		base.Close_End();
	}

	public void HideUI( bool bImm = false )
	{
		// Fades only when the guide label is bound and bImm is false; otherwise it closes at once.
		if ( null != _labelGuide && false == bImm )
		{
			//Animation에 SpringScale 간섭 제거
			_animator.Rebind();
			// Resetting the animator first stops its scale animation from fighting the fade. Close
			// runs only after the 0.5 s fade to zero alpha ends.
			TweenAlpha.Begin( gameObject, 0.5f, 0.0f ).SetOnFinished( () => {
				Close();	
			} );
		}
		else
		{
			Close();
		}
	}
}
