/*
 * Replaces a UITexture's image with the version for the current language, falling back to the
 * "kor" folder when none is found. The name comes from the texture assigned at Awake or from the
 * value setter, which reloads only on a change. When User.IsChina() is true, a sibling UISprite
 * switches to its "_zho" sprite if the atlas has it.
 */
using UnityEngine;
using ValtaNix;

/// <summary>
/// Localize the widget on enable, allowing you to chain Localization calls together.
/// </summary>

public class UITextureLocalize : MonoBehaviour
{
	/// <summary>
	/// {0} is the lowercased language code and {1} the texture name.
	/// </summary>
	const string _uiTexturePath = "Assets/Bundles/Atlas/UI/lang/{0}/{1}.png";

	bool _started = false;
	string _textureName;
	UITexture _uiTexture = null;

	void Awake()
	{
		_uiTexture = GetComponent<UITexture>();
		if(_uiTexture && _uiTexture.mainTexture != null)
			_textureName = _uiTexture.mainTexture.name;
	}

	/// <summary>
	/// Set the value of the text.
	/// </summary>

	public string value { set { if (!string.IsNullOrEmpty(value) && _textureName != value) {_textureName = value; OnLocalize();}}}

	void OnEnable()
	{
		if (_started)
			OnLocalize();
	}

	void Start()
	{
		_started = true;
		OnLocalize();
	}

	void OnLocalize()
	{
		if (_uiTexture == null)
			_uiTexture = GetComponent<UITexture>();

		if (!string.IsNullOrEmpty(this._textureName) && _uiTexture != null)
		{
			var tex = Assets.Bundles.Load<Texture>(string.Format(_uiTexturePath, NrTSingleton<Language>.Instance.GetLanguage().ToLower(), this._textureName));
			if (tex == null && NrTSingleton<Language>.Instance.GetLanguage().ToLower() != "kor")
			{
				tex = Assets.Bundles.Load<Texture>(string.Format(_uiTexturePath, "kor", this._textureName));
			}

			if (tex)
				_uiTexture.mainTexture = tex;
		}

		//중국어 지역일때 다르게 보여줘야 하는 sprite 사용
		if (User.IsChina())
		{
			UISprite sprite = GetComponent<UISprite>();

			if (sprite != null)
			{
				// The suffix check stops repeated calls from appending "_zho" twice.
				if (sprite.spriteName.EndsWith("_zho") == false)
				{
					var orgSpriteName = sprite.spriteName;
					sprite.spriteName = orgSpriteName + "_zho";

					if (sprite.GetAtlasSprite() == null)
					{
						//없으면 원래대로
						sprite.spriteName = orgSpriteName;
					}
				}
			}
		}
	}

}
