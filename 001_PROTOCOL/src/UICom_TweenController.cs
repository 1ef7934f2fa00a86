/*
 * Runs a panel's NGUI UITweeners as one open or close transition. Awake records each tweener's
 * authored delay and duration and the longest delay plus duration. PlayTweener rescales these by
 * fOpenSpeed or fCloseSpeed, starts every tweener, shows the blocking collider and starts
 * CoStartPlayTweener. After the total time, that coroutine forces each tweener to its end factor
 * and sets the state flags. SkipTweener jumps straight to the same end state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// GUI transition 관리용 
/// </summary>
public class UICom_TweenController : MonoBehaviour
{
	public enum PlayDirection
	{
		NONE = 0,
		FORWARD,											// 열기
		REVERSE,											//	닫기
		END
	}

	public enum PlayState
	{
		NONE = 0,
		PLAYING,											// 플레이중
		PLAY_END											// 플레이 끝
	}

	private struct TweenAnimData								//	애니메이션 재생정보
	{
		public float fDelay;										// 딜레이 시간
		public float fDuration;										// 트윈 시간

		public TweenAnimData(float _delay, float _duration)
		{
			this.fDelay = _delay;
			this.fDuration = _duration;
		}
	}

	private float fMaxPlayTime;									// 최대 재생중인 트윈 시간(딜레이 포함)
	
	[SerializeField]
	private List<UITweener> listTweener = new List<UITweener>();
	
	private bool bAnimationEnd = true;							// 애니메이션 끝

	[SerializeField]
	public GameObject objBlocking;								// 애니메이션 실행중 blocking용 콜리젼 오브젝트

	private PlayState eOpening = PlayState.NONE;				// 열리는 중
	private PlayState eClosing = PlayState.NONE;				// 닫히는 중

	[HideInInspector]
	public float fOpenSpeed = 1.0f;								// 창 열리는 속도 (커지면 빨라진다)
	[HideInInspector]
	public float fCloseSpeed = 1.5f;							// 창 닫히는 속도 (커지면 빨라진다)
	
	/// <summary>
	/// Index-aligned with listTweener as it stood in Awake. PlayTweener overwrites each tweener's
	/// delay and duration, so scaling from these stored originals keeps repeated plays from
	/// compounding.
	/// </summary>
	private List<TweenAnimData> listTweenData = new List<TweenAnimData>();		// 트윈 애니메이션 데이터 리스트

	private Coroutine coPlayTweener = null;						// 실행중인 트윈 완료 코루틴

	public PlayState IsOpening
	{
		get { return this.eOpening; }
	}

	public PlayState IsClosing
	{
		get { return this.eClosing; }
	}

	/// <summary>
	/// 스크립트가 로드된 후 
	/// </summary>
	void Awake()
	{
		// A null tweener gets a zero entry so the indices stay aligned. fMaxPlayTime only grows
		// here, starting from 0.
		this.listTweenData.Clear();

		int iCount = this.listTweener.Count;

		for(int i = 0 ; i < iCount ; ++i)
		{
			if(null == this.listTweener[i])
			{
				this.listTweenData.Add(new TweenAnimData(0.0f, 0.0f));
				continue;
			}
			
			this.listTweenData.Add(new TweenAnimData(this.listTweener[i].delay, this.listTweener[i].duration));
			this.fMaxPlayTime = (this.fMaxPlayTime < (this.listTweener[i].delay + this.listTweener[i].duration) ? (this.listTweener[i].delay + this.listTweener[i].duration) : this.fMaxPlayTime);
		}
	}

	/// <summary>
	/// 자식 오브젝트로부터 UITweener 스크립트를 찾아서 리스트에 셋한다. (에디터 전용)
	/// </summary>
	public void FindUITweeners()
	{
		UITweener[] vTweeners = GetComponentsInChildren<UITweener>();

		this.listTweener.Clear();
		this.listTweener.AddRange(vTweeners);
	}

	/// <summary>
	/// 게임 오브젝트가 활성화 된 후
	/// </summary>
	public void OnEnable()
	{
		// Each activation rewinds and enables every tweener, so a reactivated panel starts from
		// the beginning.
		if (null == this.listTweener) {
			return;
		}

		int iCount = this.listTweener.Count;

		for (int i = 0; i < iCount; i++)
		{
			if (null == this.listTweener[i])
			{
				continue;
			}

			this.listTweener[i].ResetToBeginning();
			this.listTweener[i].enabled = true;
		}
	}


	/// <summary>
	/// 트위닝 스크립트들 Play.
	/// </summary>
	/// <param name="ePlayDir"></param>
	public void PlayTweener(PlayDirection ePlayDir)
	{
		// An empty list returns before any state changes, so the flags and bAnimationEnd keep
		// their earlier values.
		if (this.listTweener.Count <= 0) 
		{
			return;
		}

		// Activating an inactive object can trigger OnEnable, which rewinds all tweeners before
		// they are configured below.
		gameObject.SetActive(true);


		this.bAnimationEnd = false;
		if (null != this.objBlocking) 
		{
			this.objBlocking.SetActive(true);
		}
	
        
		int iCount = this.listTweener.Count;
		// Speeds act as divisors. fOpenSpeed 1 keeps the authored times, while fCloseSpeed 1.5
		// scales them by about 0.667.
		float openTime =  1.0f / fOpenSpeed;
		float closeTime =  1.0f / fCloseSpeed;

		float fMaxOpenPlayTime = fMaxPlayTime * openTime;
		float fMaxClosePlayTime = fMaxPlayTime * closeTime;


		// Any direction other than FORWARD, including NONE and END, is handled as closing.
		float fAniPlayTime = (ePlayDir == PlayDirection.FORWARD) ? fMaxOpenPlayTime : fMaxClosePlayTime;
		
		if (ePlayDir == PlayDirection.FORWARD) 
		{
			eOpening = PlayState.PLAYING;
			eClosing = PlayState.NONE;
		}
		else 
		{
			eOpening = PlayState.NONE;
			eClosing = PlayState.PLAYING;
		}

		
		for (int i = 0; i < iCount; i++) 
		{
			if(null == this.listTweener[i])
			{
				continue;
			}
						
			if (ePlayDir == PlayDirection.FORWARD) 
			{
				this.listTweener[i].delay = this.listTweenData[i].fDelay * openTime;
				this.listTweener[i].duration = this.listTweenData[i].fDuration * openTime;
								
				this.listTweener[i].tweenFactor = 0.0f;
				this.listTweener[i].PlayForward();
			}
			else 
			{
				// Closing mirrors the opening timeline. With fMaxPlayTime 0.6 and closeTime 0.667,
				// the total is 0.4. A tweener with delay 0.1 and duration 0.2 gets span 0.2, delay
				// 0.2 and duration about 0.133. It runs from 0.2 to about 0.333, the mirror of its
				// scaled forward run from about 0.067 to 0.2.
				float duration = (this.listTweenData[i].fDelay + this.listTweenData[i].fDuration) * closeTime;
				float delay = 0.0f < fAniPlayTime - duration ? fAniPlayTime - duration : 0.0f;
 
				this.listTweener[i].delay = delay;
				this.listTweener[i].duration = this.listTweenData[i].fDuration * closeTime;

				this.listTweener[i].tweenFactor = 1.0f;
				this.listTweener[i].PlayReverse();
			}
			                  
			this.listTweener[i].ResetToBeginning();
			this.listTweener[i].enabled = true;
		}



		// Stopping the previous completion keeps a close started mid-open from having the earlier
		// coroutine later overwrite factors and flags.
		if (null != this.coPlayTweener)
		{
			this.StopCoroutine(this.coPlayTweener);
		}
		this.coPlayTweener = this.StartCoroutine(this.CoStartPlayTweener(ePlayDir, fAniPlayTime, iCount));
	}

	// 트위닝 스킵(무조건 Play End처리) #모션 관련
	public void SkipTweener(PlayDirection ePlayDir)
	{
		gameObject.SetActive(true);

		// Nulling the handle also stops PlayTweener from stopping a coroutine that has already
		// been cancelled here.
		if (null != this.coPlayTweener)
		{
			this.StopCoroutine(this.coPlayTweener);
			this.coPlayTweener = null;
		}

		int iCount = this.listTweener.Count;
		for(int i = 0 ; i < iCount ; ++i) 
		{
			if(null == this.listTweener[i])
			{
				continue;
			}

			this.listTweener[i].enabled = true;
			
			// The factor is set after choosing the direction so each tweener sits at the end point
			// of that direction. Any non-FORWARD value counts as closing.
			if(ePlayDir == PlayDirection.FORWARD) 
			{
				this.listTweener[i].PlayForward();
				this.listTweener[i].tweenFactor = 1.0f;				
			}
			else 
			{
				this.listTweener[i].PlayReverse();
				this.listTweener[i].tweenFactor = 0.0f;				
			}	
		}

		if(ePlayDir == PlayDirection.FORWARD) 
		{
			eOpening = PlayState.PLAY_END;
			eClosing = PlayState.NONE;
		}
		else 
		{
			eOpening = PlayState.NONE;
			eClosing = PlayState.PLAY_END;
		}

		if (null != this.objBlocking) 
		{
			this.objBlocking.SetActive(false);
		}

		this.bAnimationEnd = true;
	}


	/// <summary>
	/// 트위닝 끝났는가?
	/// </summary>
	/// <returns></returns>
	public bool IsAnimationEnd()
	{
		return bAnimationEnd;
	}

	/// <summary>
	/// iTweenerCnt is the count when play started. Only the played direction's flag becomes
	/// PLAY_END; the other was already set by PlayTweener.
	/// </summary>
	IEnumerator CoStartPlayTweener(PlayDirection ePlayDir, float fAniPlayTime, int iTweenerCnt)
	{
		// 트위닝 끝날 때 까지 기다림
		yield return YieldInstructionCache.WaitForSeconds(fAniPlayTime);
				
		// 트위닝 완료
		for (int i = 0; i < iTweenerCnt; i++) 
		{
			if(null == this.listTweener[i])
			{
				continue;
			}

			if (ePlayDir == PlayDirection.FORWARD) 
			{
				this.listTweener[i].tweenFactor = 1.0f;
			}
			else 
			{
				this.listTweener[i].tweenFactor = 0.0f;
			}
		}

		if (null != this.objBlocking) 
		{
			this.objBlocking.SetActive(false);
		}
		
		bAnimationEnd = true;
		
		if (ePlayDir == PlayDirection.FORWARD) 
		{
			eOpening = PlayState.PLAY_END;
		}
		else 
		{
			eClosing = PlayState.PLAY_END;
		}
	}


}
