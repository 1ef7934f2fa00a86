/*
 * Shows both sides of a battle replay (name, level, portrait and effect material for the ally and
 * the enemy), then plays a start or end animation and closes itself. BindUIControls caches the
 * portrait textures and effect renderers that the image methods use, so it must run before Set.
 * Set stores the replay type and both users, and fills the labels and images through SetInfo. It
 * then tints the backgrounds through SetBGColor. StartPlayAnimation then runs the clip chosen by
 * the same replay type as a coroutine.
 */
using ValtaNix;
using System.Collections;
using UnityEngine;

public class ReplayStartDlg : UIForm
{
	/// <summary>
	/// The code passes these values to GetControl, SetText, SetActive and SetSpriteColor to reach
	/// individual child controls.
	/// </summary>
	public enum Components
	{
		Sprite_Bg02,
		Label_OurLevel,
		Label_OurName,
		Texture_OurPortrait,
		Texture_Our_FX,
		Texture_Our_FX_Stay,
		Sprite_Bg01,
		Label_EnemyLevel,
		Label_EnemyName,
		Texture_EnemyPortrait,
		Texture_Enemy_FX,
		Texture_Enemy_FX_Stay,
		Back_Collider
	}

	private const string _textureNPCPath = "Assets/Bundles/UI/Texture/Monster/Monster_{0:D2}.PNG";

	private const string _metarialNPCPath = "Assets/Bundles/Effects/Textures/UI/FX_UI_Replay_Monster_{0:D2}.mat";

	private const string _textureUserPath = "Assets/Bundles/UI/Texture/Lord/Texture_Lord_{0:D2}.png";

	private const string _metarialUserPath = "Assets/Bundles/Effects/Materials/UI/FX_UI_Replay_Rord_{0:D2}.mat";

	private Animator _animator;

	/// <summary>
	/// Portrait and effect renderers cached by BindUIControls; the image methods skip any that are
	/// null.
	/// </summary>
	private UITexture _textureOurImg;

	private UITexture _textureEnemyImg;

	private MeshRenderer _meshRendererOurFX;

	private MeshRenderer _meshRendererOurFXStay;

	private MeshRenderer _meshRendererEnemyFX;

	private MeshRenderer _meshRendererEnemyFXStay;

	private BattleUser _ally;

	private BattleUser _enemy;

	/// <summary>
	/// 0 plays the start clip, 1 the ally-side end clip and 2 the enemy-side end clip; any other
	/// value plays no clip and leaves the backgrounds untouched.
	/// </summary>
	private byte _replayType;

	/// <summary>
	/// SetBGColor uses these background tints: Sprite_Bg02 takes the ally's result colour and
	/// Sprite_Bg01 the enemy's.
	/// </summary>
	private Color32 _colorEnemyVictory = new Color32(86, 42, 36, byte.MaxValue);

	private Color32 _colorOurVictory = new Color32(43, 55, 80, byte.MaxValue);

	private Color32 _colorLose = new Color32(38, 38, 38, byte.MaxValue);

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
		_animator = GetComponent<Animator>();
		_textureOurImg = GetControl<UITexture>(Components.Texture_OurPortrait);
		_textureEnemyImg = GetControl<UITexture>(Components.Texture_EnemyPortrait);
		_meshRendererOurFX = GetControl<MeshRenderer>(Components.Texture_Our_FX);
		_meshRendererOurFXStay = GetControl<MeshRenderer>(Components.Texture_Our_FX_Stay);
		_meshRendererEnemyFX = GetControl<MeshRenderer>(Components.Texture_Enemy_FX);
		_meshRendererEnemyFXStay = GetControl<MeshRenderer>(Components.Texture_Enemy_FX_Stay);
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
	}

	public override void SetControl()
	{
		base.SetControl();
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	/// <summary>
	/// The fields must be assigned before SetInfo, which reads _ally and _enemy directly.
	/// </summary>
	public void Set(byte replayType, BattleUser ally, BattleUser enemy)
	{
		_replayType = replayType;
		_ally = ally;
		_enemy = enemy;
		SetInfo();
		SetBGColor();
	}

	/// <summary>
	/// Lets a caller yield on this until the animation has finished and the dialog has closed.
	/// </summary>
	public IEnumerator StartPlayAnimation()
	{
		yield return StartCoroutine(PlayAnimation());
	}

	public IEnumerator PlayAnimation()
	{
		// Rebind resets the animator so that a reused dialog starts its clip from the beginning.
		_animator.Rebind();
		if (_replayType == 0)
		{
			_animator.Play("FX_UI_ReplayStart", 0);
		}
		else if (_replayType == 1)
		{
			_animator.Play("FX_UI_ReplayEnd_Our", 0);
		}
		else if (_replayType == 2)
		{
			_animator.Play("FX_UI_ReplayEnd_Enemy", 0);
		}
		float time = 0f;
		// Loops once per frame until the elapsed time passes the current state's length; for a
		// 2-second clip at 60 fps that is about 121 frames.
		while (time <= _animator.GetCurrentAnimatorStateInfo(0).length)
		{
			// For the start clip, the game tip is hidden once the clip is half done; the call
			// repeats on every later frame.
			if (_replayType == 0 && _animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.5f)
			{
				BattleReplayGameTip.SetActive(show: false);
			}
			time += Time.deltaTime;
			yield return null;
		}
		Close();
	}

	private void SetInfo()
	{
		// These captured locals are overwritten by each SetUserInfo call, so each side's name,
		// level and image must be applied before the other side's SetUserInfo runs.
		string wrapName = string.Empty;
		int wrapImageID = 0;
		int wrapType = 0;
		System.Action<long, string, string, int> SetUserInfo = delegate(long uid, string name, string guildName, int imageID)
		{
			wrapName = PublicUIMethod.MergeGuildAndLordName(guildName, name);
			wrapImageID = imageID;
			// Names starting with '@' go through Datas.AiNameInfo.Parse before merging and are
			// flagged -1.
			if (name.IndexOf('@') == 0)
			{
				wrapName = PublicUIMethod.MergeGuildAndLordName(guildName, Datas.AiNameInfo.Parse(name));
				wrapType = -1;
			}
			else if (uid == 0L && name == string.Empty)
			{
				// A zero uid with an empty name shows the localized EMPIRE_GUARD text and is
				// flagged -3.
				wrapName = NTextManager.Instance.GetText("EMPIRE_GUARD");
				wrapType = -3;
			}
			else
			{
				wrapType = 0;
			}
		};
		System.Action<Components, string> SetUserName = delegate(Components comp, string name)
		{
			SetActive(comp, true);
			SetText(comp, name);
		};
		System.Action<Components, int> SetUserLevel = delegate(Components comp, int level)
		{
			SetActive(comp, true);
			// The text is the GetLevelString prefix directly followed by the number, e.g. that
			// prefix then 30.
			SetText(comp, string.Format("{0}{1}", PublicUIMethod.GetLevelString(), level));
		};
		SetUserInfo(_ally.m_uid, _ally.m_lordname, _ally.m_guildname, _ally.m_lordImageID);
		SetUserName(Components.Label_OurName, wrapName);
		SetUserLevel(Components.Label_OurLevel, _ally.m_lordlevel);
		// The ally image always uses lord assets; wrapType does not change it.
		SetOurImage(wrapType, wrapImageID);
		SetUserInfo(_enemy.m_uid, _enemy.m_lordname, _enemy.m_guildname, _enemy.m_lordImageID);
		SetUserName(Components.Label_EnemyName, wrapName);
		SetUserLevel(Components.Label_EnemyLevel, _enemy.m_lordlevel);
		SetEnemyImage(wrapType, wrapImageID);
		SetActive(Components.Back_Collider, true);
	}

	private void SetOurImage(int type, int imageId)
	{
		// Only positive IDs load; with 0 or a failed load, the texture already set stays.
		if (_textureOurImg != null && imageId > 0)
		{
			Texture texture = Assets.Bundles.Load<Texture>(string.Format("Assets/Bundles/UI/Texture/Lord/Texture_Lord_{0:D2}.png", imageId));
			if ((bool)texture)
			{
				_textureOurImg.mainTexture = texture;
			}
		}
		if (!(_meshRendererOurFX != null) || !(_meshRendererOurFXStay != null) || imageId <= 0)
		{
			return;
		}
		// Both effect renderers share the one material.
		Material material = Assets.Bundles.Load<Material>(string.Format("Assets/Bundles/Effects/Materials/UI/FX_UI_Replay_Rord_{0:D2}.mat", imageId));
		if ((bool)material)
		{
			_meshRendererOurFX.material = material;
			_meshRendererOurFXStay.material = material;
		}
	}

	private void SetEnemyImage(int type, int imageId)
	{
		// Unlike the ally side, ID 0 is accepted here. Flags -1 and -3 always load monster asset
		// 00 whatever the ID. Flag 0 with ID 7 loads Texture_Lord_07.png.
		if (_textureEnemyImg != null && imageId >= 0)
		{
			Texture texture = null;
			if (type == -1 || type == -3)
			{
				texture = Assets.Bundles.Load<Texture>(string.Format("Assets/Bundles/UI/Texture/Monster/Monster_{0:D2}.PNG", 0));
			}
			else
			{
				texture = Assets.Bundles.Load<Texture>(string.Format("Assets/Bundles/UI/Texture/Lord/Texture_Lord_{0:D2}.png", imageId));
			}
			if ((bool)texture)
			{
				_textureEnemyImg.mainTexture = texture;
			}
		}
		if (!(_meshRendererEnemyFX != null) || !(_meshRendererEnemyFXStay != null) || imageId < 0)
		{
			return;
		}
		Material material = null;
		material = ((type == -1 || type == -3) ? Assets.Bundles.Load<Material>(string.Format("Assets/Bundles/Effects/Textures/UI/FX_UI_Replay_Monster_{0:D2}.mat", 0)) : Assets.Bundles.Load<Material>(string.Format("Assets/Bundles/Effects/Materials/UI/FX_UI_Replay_Rord_{0:D2}.mat", imageId)));
		if ((bool)material)
		{
			_meshRendererEnemyFX.material = material;
			_meshRendererEnemyFXStay.material = material;
		}
	}

	private void SetBGColor()
	{
		// For type 0, both sprites keep their current colours.
		if (_replayType == 1)
		{
			SetSpriteColor(Components.Sprite_Bg01, _colorLose);
			SetSpriteColor(Components.Sprite_Bg02, _colorOurVictory);
		}
		else if (_replayType == 2)
		{
			SetSpriteColor(Components.Sprite_Bg01, _colorEnemyVictory);
			SetSpriteColor(Components.Sprite_Bg02, _colorLose);
		}
	}
}
