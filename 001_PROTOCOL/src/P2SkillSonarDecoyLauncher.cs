using UnityEngine;

/// <summary>
/// The sonar skill's decoy: on enable it leaves launchPoint and flies to sonarTatgetMaster (the
/// enemy fleet's root) over flightTime; once it arrives the skill shows its buff effects.
/// </summary>
public class P2SkillSonarDecoyLauncher : MonoBehaviour
{
    public Transform launchPoint;
    public Transform sonarTatgetMaster;
    public Transform decoy;
    public float flightTime = 1.5f;

    private float _elapsed;
    private bool _showBuffEffect;

    void OnEnable()
    {
        _elapsed = 0f;
        _showBuffEffect = false;
        if (decoy != null && launchPoint != null)
            decoy.position = launchPoint.position;
    }

    void Update()
    {
        if (_showBuffEffect)
            return;
        _elapsed += Time.deltaTime;
        float t = flightTime <= 0f ? 1f : Mathf.Clamp01(_elapsed / flightTime);
        if (decoy != null && launchPoint != null && sonarTatgetMaster != null)
            decoy.position = Vector3.Lerp(launchPoint.position, sonarTatgetMaster.position, t);
        if (t >= 1f)
            _showBuffEffect = true;
    }

    public bool GetShowBuffEffect()
    {
        return _showBuffEffect;
    }
}
