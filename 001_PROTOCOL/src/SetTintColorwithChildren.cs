using UnityEngine;

/// <summary>
/// Shows and hides an effect (the enemy plate arrow) by its tint: every renderer below it takes
/// tintColor on its material's tint property. Shown, the tint fades up to tintColor over fadeTime;
/// hidden, it fades out and then turns the object off. Forced, either happens at once.
/// </summary>
public class SetTintColorwithChildren : MonoBehaviour
{
    public const string TINT_PROPERTY = "_TintColor";

    public Color tintColor = Color.white;
    public float fadeTime = 0.2f;

    private float _alpha = 1f;
    private float _targetAlpha = 1f;

    public void SetActive(bool isActive, bool isForce)
    {
        _targetAlpha = isActive ? 1f : 0f;
        if (isActive)
            gameObject.SetActive(true);

        if (isForce || fadeTime <= 0f)
        {
            _alpha = _targetAlpha;
            ApplyTint();
            if (!isActive)
                gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (_alpha == _targetAlpha)
            return;

        _alpha = Mathf.MoveTowards(_alpha, _targetAlpha, Time.deltaTime / fadeTime);
        ApplyTint();
        if (_alpha == 0f && _targetAlpha == 0f)
            gameObject.SetActive(false);
    }

    private void ApplyTint()
    {
        Color color = tintColor;
        color.a = tintColor.a * _alpha;
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
        {
            if (renderer.material != null)
                renderer.material.SetColor(TINT_PROPERTY, color);
        }
    }
}
