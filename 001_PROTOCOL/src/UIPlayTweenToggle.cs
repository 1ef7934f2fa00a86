/*
 * Plays the tween forward for life seconds whenever the game camera starts a forced move, then
 * plays it in reverse. Awake starts it reversed.
 */
using UnityEngine;

public class UIPlayTweenToggle : UIPlayTween {

	public float life = 3f;

	float _moveNameTime = 0f;
	bool _beforeCameraMoveFlag = false;

	void Awake()
	{
		Play(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (GameCameraController.Instance == null)
			return;
		if(!GameCameraController.Instance.IsAvailable)
			return;

		// Only the frame on which IsForceMove turns true restarts the timer.
		if(_beforeCameraMoveFlag == false && GameCameraController.Instance.IsForceMove == true)
		{
			_moveNameTime = Time.time + life;
			Play(true);
		}
		_beforeCameraMoveFlag = GameCameraController.Instance.IsForceMove;

		if(0 < _moveNameTime && _moveNameTime < Time.time)
		{
			Play (false);
			_moveNameTime = 0f;
		}
	}
}
