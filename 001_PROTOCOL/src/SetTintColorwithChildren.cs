using UnityEngine;

/// <summary>
/// An arrow effect over an enemy ship that fades in and out: its renderers (its own and its
/// children's) share one tint whose alpha goes toward shown or hidden; isForce sets it at once.
/// </summary>
public class SetTintColorwithChildren : MonoBehaviour
{
    public Color tintColor = Color.white;
    public float fadeSpeed = 4f;

    private float _alpha;
    private float _targetAlpha;

    public void SetActive(bool isActive, bool isForce)
    {
        _targetAlpha = isActive ? 1f : 0f;
        if (isActive)
            gameObject.SetActive(true);
        if (isForce)
        {
            _alpha = _targetAlpha;
            ApplyTint();
            if (!isActive)
                gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (Mathf.Approximately(_alpha, _targetAlpha))
            return;
        _alpha = Mathf.MoveTowards(_alpha, _targetAlpha, fadeSpeed * Time.deltaTime);
        ApplyTint();
        if (_alpha <= 0f && _targetAlpha <= 0f)
            gameObject.SetActive(false);
    }

    private void ApplyTint()
    {
        Color color = tintColor;
        color.a = tintColor.a * _alpha;
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; ++i)
        {
            if (renderers[i].material != null)
                renderers[i].material.color = color;
        }
    }
}
