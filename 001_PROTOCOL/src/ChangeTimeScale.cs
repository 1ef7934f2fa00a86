using UnityEngine;

public class ChangeTimeScale : MonoBehaviour {
	public float timeScale_val = .05f;
	float lastTimeScale = 0.0f;

	public void Slowmotion()
	{
		// time.timeScale = 0> 일지경우 isPlaying = false가 된다.
		// 그래서 Time.timeScale이 바뀔때마다 파티클 시스템이 초기화 되고있는다고 관찰됨
		// 일단은 timeScale을 이전 값으로 리저브해 둔다.
		lastTimeScale = Time.timeScale;

		Time.timeScale = timeScale_val;
	}

	/// <summary>
	/// Zero means nothing is saved, so without a prior Slowmotion this, and OnDestroy, leave
	/// timeScale alone.
	/// </summary>
	public void NormalSpeedTimeScale()
	{
		// 1.0으로 초기화 하지않고 이전값으로 초기화해준다
		if(lastTimeScale != 0.0f)
		{
			Time.timeScale = lastTimeScale;
		}

		lastTimeScale = 0.0f;
	}

	void OnDestroy()
	{
		NormalSpeedTimeScale ();
	}
}
