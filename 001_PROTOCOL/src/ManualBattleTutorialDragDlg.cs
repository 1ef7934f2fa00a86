/*
 * Shows the targeting drag hint for the manual battle tutorial: sprites and a line placed over an
 * ally ship, with the enemy-side object moving toward an enemy ship. Init caches the three objects
 * and their sprites. InitManualBattleTutorialDragDlg then maps both 3D positions into NGUI space
 * and starts the fade and move tweens.
 */
using UnityEngine;
using DG.Tweening;

public class ManualBattleTutorialDragDlg : UIForm
{	
    #region UI Enum
    public enum Components
	{    	
		AllyObject = 0,
		EnemyObject,
		LineObject,

		Sprite_AllyHand,
		Sprite_EnemyHand,
		Sprite_Line,
		
		DummyPosObject
	}
    #endregion

    #region Member Var
    System.Text.StringBuilder localstr = new System.Text.StringBuilder(32);
	
	Transform	m_AllyTransform;
	Transform	m_EnemyTransform;

	GameObject	m_AllyObject;
	GameObject	m_EnemyObject;
	GameObject	m_LineObject;
	
	UISprite	m_AllySprite;
	UISprite	m_EnemySprite;
	UISprite	m_LineSprite;

    public BoxCollider m_DummyPosObject;
    #endregion

    #region public method

    public override void Init()
	{
		base.Init();
		
		m_AllyObject	= GetGameObject(Components.AllyObject);
		m_EnemyObject	= GetGameObject(Components.EnemyObject);
		m_LineObject	= GetGameObject(Components.LineObject);

		m_AllySprite	= GetControl<UISprite>(Components.Sprite_AllyHand);
		m_EnemySprite	= GetControl<UISprite>(Components.Sprite_EnemyHand);
		m_LineSprite	= GetControl<UISprite>(Components.Sprite_Line);
	}
	
	// UserInterface을 구성하는 UI Control들 바인드
	public override void BindUIControls()
	{
		base.BindUIControls();
		
		BindControl< Components >();
	}
	
	// UserInterface의 UI Event 바인드
	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}
	
	public override void Open()
	{
		base.Open();
	}
	
	public override void Close()
	{
		base.Close();
	}
    #endregion

    // 타게팅 표시
    public void InitManualBattleTutorialDragDlg(Transform allyTransform, Transform enemyTransform, Camera modelCamera)
	{
		// Returns before touching any field if either camera is missing, leaving the previous
		// layout in place.
		if (modelCamera == null)
		{
			return;
		}
		
		Camera ngui_Cam = PublicMethod.GetNGUICamera();
		if (ngui_Cam == null)
		{
			return;
		}
		
		m_AllyTransform		= allyTransform;
		m_EnemyTransform	= enemyTransform;
		
		
		// Each world position is projected to screen pixels with the model camera, then back into
		// world space with the NGUI camera; z is zeroed to put it on the UI plane.
		Vector3 pos0 = modelCamera.WorldToScreenPoint(m_AllyTransform.position);
		Vector3 pos1 = modelCamera.WorldToScreenPoint(m_EnemyTransform.position);
		
		Vector3 NGUI_Pos0 = ngui_Cam.ScreenToWorldPoint(pos0);
		NGUI_Pos0.z = 0.0f;
		
		Vector3 NGUI_Pos1 = ngui_Cam.ScreenToWorldPoint(pos1);
		NGUI_Pos1.z = 0.0f;


		// All three objects start on the ally's position; only the enemy object is moved
		// afterwards.
		m_AllyObject.transform.position		= NGUI_Pos0;
		m_EnemyObject.transform.position	= NGUI_Pos0;
		m_LineObject.transform.position		= NGUI_Pos0;
		
		
		TweenAlpha allyTween = m_AllySprite.GetComponent<TweenAlpha>();
		if (allyTween != null)
		{
			allyTween.ResetToBeginning();
			allyTween.PlayForward();
		}
		
		TweenAlpha enemyTween = m_EnemySprite.GetComponent<TweenAlpha>();
		if (enemyTween != null)
		{
			enemyTween.ResetToBeginning();
			enemyTween.PlayForward();
		}
		
		// Moves the enemy object to the enemy's mapped position over 1 second, and SetLoops(-1)
		// repeats this without end. Positions are computed once, so the hint does not follow the
		// ships if they move.
		m_EnemyObject.transform.DOMove(NGUI_Pos1, 1).SetLoops(-1);


        BoxCollider hDummyPos = GetControl<BoxCollider>(Components.DummyPosObject);
        if (hDummyPos != null)
        {
            // The field is overwritten only when the control is found; otherwise its previous
            // value stays.
            m_DummyPosObject = hDummyPos;
        }
    }
}
