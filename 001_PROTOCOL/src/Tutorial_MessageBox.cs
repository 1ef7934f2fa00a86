/*
 * Shows a single localized tutorial message at panel depth 40000 with a fade-in. SetScript takes a
 * text key, stores it, writes the looked-up text into the message label and resets isComplete.
 * Open sets the depth and restarts the fade from fully transparent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tutorial_MessageBox : UIForm
{
	public enum Components
	{
		Label_Message,
	}

    public bool isLockClose = false;

    public bool isComplete = false;

    private string m_script;

    private bool _openComplete = false;
    float _fadeDuration = 0.4f;

	public Tutorial_MessageBox( ) { }
    
    public override void BindUIControls()
	{
		base.BindUIControls();

		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

    public override void Init()
    {
        base.Init();
    }

	public override void Open()
	{
        base.Open();

        SetPanelDepth(40000);

        StartTweenAlpha();
    }

	public override void Close()
	{
		base.Close();
    }

    public void SetScript(string script)
    {
        m_script = script;
        // m_script holds the key, not the displayed text; the label gets the text looked up from
        // that key.
        SetText(Components.Label_Message, ValtaNix.NTextManager.Instance.GetText(m_script));
        isComplete = false;
    }

    private void StartTweenAlpha()
    {
        // A duration of 0 snaps alpha to 0 before the fade to 1 over 0.4 seconds.
        TweenAlpha.Begin(gameObject, 0, 0);
        TweenAlpha.Begin(gameObject, _fadeDuration, 1);
    }
    void OnClose()
    {
    }

    IEnumerator CheckOpenComplete()
    {
        float time = 0;
        while (time < 0.5f)
        {
            time += Time.deltaTime;
            yield return null;
        }
        _openComplete = true;
    }
}
