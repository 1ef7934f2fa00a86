/*
 * Sends the onboarding funnel events one button at a time: install, initialization, download,
 * policy, auth, in game, tutorial and a KPI event. Each button only logs and calls the matching
 * DradevoTracker method. Nothing here enforces an order, so steps are reported in whatever order
 * the buttons are pressed. Back returns to the event scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Welmeza;

public class DradevoTrackerFunnel : MonoBehaviour {
	void Start () {
		
	}

	void Update () {
		
	}

	public void InstallGame()
	{
		Debug.Log("InstallGame!");
		DradevoTracker.TrackerEventFunnelInstallGame();
	}

	public void InitializationStart()
	{
		Debug.Log("InitializationStart!");
		DradevoTracker.TrackerEventFunnelInitializeStart();
	}
	
	public void DownloadStart()
	{
		Debug.Log("DownloadStart!");
		DradevoTracker.TrackerEventFunnelDownloadStart();
	}
	
	public void DownloadEnd()
	{
		Debug.Log("DownloadEnd!");
		DradevoTracker.TrackerEventFunnelDownloadEnd();
	}
	
	public void InitializationEnd()
	{
		Debug.Log("InitializationEnd!");
		DradevoTracker.TrackerEventFunnelInitializeEnd();
	}
	
	public void PolicyStart()
	{
		Debug.Log("PolicyStart!");
		DradevoTracker.TrackerEventFunnelPolicyStart();
	}
	
	public void PolicyEnd()
	{
		Debug.Log("PolicyEnd!");
		DradevoTracker.TrackerEventFunnelPolicyEnd();
	}
	
	public void AuthStart()
	{
		Debug.Log("AuthStart!");
		DradevoTracker.TrackerEventFunnelAuthStart();
	}
	
	public void AuthEnd()
	{
		Debug.Log("AuthEnd!");
		DradevoTracker.TrackerEventFunnelAuthEnd();
	}
	
	public void InGame()
	{
		Debug.Log("InGame!");
		DradevoTracker.TrackerEventFunnelInGame();
	}
	
	public void TutorialStart()
	{
		Debug.Log("TutorialStart!");
		DradevoTracker.TrackerEventFunnelTutorialStart();
	}

	public void TutorialEnd()
	{
		Debug.Log("TutorialEnd!");
		DradevoTracker.TrackerEventFunnelTutorialEnd();
	}

	public void Kpi()
	{
		Debug.Log("Kpi!");
		// Sends a fixed KPI id, 100001, with a fixed label string, without reading any input.
		DradevoTracker.TrackerEventFunnelKpi(100001, "목표달설 1");
	}

	public void Back()
	{
		Debug.Log("Back!");
		SceneManager.LoadScene("DradevoTrackerEvent");
	}
}
