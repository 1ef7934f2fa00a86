/*
 * Replaces the main texture of this object's MeshRenderer material with a language-specific PNG
 * loaded by name from the bundles. Awake captures the material and the current texture name. Start
 * and each later enable reload the texture, and assigning value reloads it only when the name
 * changes.
 */
using UnityEngine;


public class MeshLocalize : MonoBehaviour
{
	private bool _started;
	private string _textureName;
	private Material _matTexture;
	private const string _uiTexturePath = "Assets/Bundles/UI/Atlas/lang/{0}/{1}.png";

	private void Awake()
	{
		var comMeshRenderer = gameObject.GetComponent<MeshRenderer>();
		if (comMeshRenderer != null && comMeshRenderer.material != null)
		{
			_matTexture = comMeshRenderer.material;
			if (_matTexture != null)
			{
				_textureName = _matTexture.mainTexture.name;
			}
		}
	}


	/// <summary>
	/// 로컬라이즈 변경시에 사용하는 Mesh.
	/// </summary>
	public string value
	{
		set
		{
			if (!string.IsNullOrEmpty(value) && _textureName != value)
			{
				_textureName = value;
				OnLocalize();
			}
		}
	}

	private void OnEnable()
	{
		if (_started == true)
			OnLocalize();
    }

	private void Start()
	{
		_started = true;
		OnLocalize();
	}

	private void OnLocalize()
	{
		if (string.IsNullOrEmpty(_textureName) || _matTexture == null)
			return;

		// The lowercased language is the folder and the texture name is the file, so language
		// "ENG" with name "logo" loads Assets/Bundles/UI/Atlas/lang/eng/logo.png; if that load
		// returns nothing, the "kor" folder is tried.
		var comNewTexture = Assets.Bundles.Load<Texture>(string.Format(_uiTexturePath, NrTSingleton<Language>.Instance.GetLanguage().ToLower(), _textureName));
        if (comNewTexture == null && NrTSingleton<Language>.Instance.GetLanguage().ToLower().Equals("kor") == false)
        {
			comNewTexture = Assets.Bundles.Load<Texture>(string.Format(_uiTexturePath, "kor", _textureName));
        }

		if (comNewTexture)
		{
			_matTexture.mainTexture = comNewTexture;
		}
	}
}
