/*
 * Bounces a guide arrow up and down a set number of times with position tweens, then closes
 * itself. StartBounce runs the coroutine, and Close or StopBounce ends it early.
 */
using UnityEngine;
using System.Collections;

public class N3DGuideArrow : UIForm
{
	public enum Components
	{
		Sprite_GuideArrow,
	}

	private GameObject _arrow;
	private Coroutine _boundRoutine;
	
	/// <summary>
	/// Each bounce is one tween out plus its reverse. It therefore takes twice this value, so 5
	/// bounces at 0.5 s last about 5 seconds.
	/// </summary>
	private float _bounceTime = 0.5f;
	private int   _bounceCount = 5;

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_arrow = GetGameObject(Components.Sprite_GuideArrow);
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
	}

	public override void Close()
	{
		base.Close();
		StopBounce();
	}

	public void SetBounceCount( int count )
	{
		_bounceCount = count;
	}

	public void StartBounce()
	{
		// Takes the count at start time, so SetBounceCount only affects later calls.
		_boundRoutine = StartCoroutine( CoBounce( _bounceCount ) );
	}

	public void StopBounce()
	{
		if( _boundRoutine != null )
			StopCoroutine( _boundRoutine );
	}

	private IEnumerator CoBounce( int count )
	{
		Vector3 pos = _arrow.transform.localPosition;
		// Every run starts the arrow from local y = 200 and tweens it to y = 150 and back.
		pos.y = 200;

		_arrow.transform.localPosition = pos;

		for( int i=0; i<count; ++i )
		{
			TweenPosition tweenPos = TweenPosition.Begin( _arrow, _bounceTime, new Vector3( 0, 150, 0 ) );
			tweenPos.SetOnFinished( () => 
			{
				tweenPos.PlayReverse();
			});

			// Waits for both the forward tween and the reversed tween before starting the next
			// bounce.
			yield return YieldInstructionCache.WaitForSeconds( _bounceTime * 2 );
		}

		// Close also calls StopBounce on this same routine once the loop has finished.
		Close();
	}
}
