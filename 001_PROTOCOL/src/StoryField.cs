/*
 * Scene component that keeps the current story ID, step and camera ID, and stops its running
 * coroutine when a story step starts or the story stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoryField : MonoBehaviour
{
    private static StoryField _instance;

    /// <summary>
    /// Finds the component in the scene on first access and caches it. It returns null while none
    /// exists, and the setter can replace or clear the cache.
    /// </summary>
    public static StoryField Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<StoryField>();
                if (_instance == null)
                    return null;
            }
            return _instance;
        }
        set { _instance = value; }
    }

    int m_StoryID;
    int m_StoryStep;
    int m_CameraID;

    Coroutine m_currentRoutine;
    StoryScript m_storyScript = new StoryScript();

    private StoryField() { }

    public void StartStoryStep(int StoryID, int StoryStep, int StoryProgress)
    {
        if (m_currentRoutine != null)
        {
            StopCoroutine(m_currentRoutine);
            m_currentRoutine = null;
        }
    }

    public void StopStory()
    {
        if (m_currentRoutine != null)
        {
            StopCoroutine(m_currentRoutine);
            m_currentRoutine = null;
        }
    }

    public IEnumerator DELAYTIME(int waitTime, int StoryID, int StoryStep)
    {
        // Waits waitTime seconds through the shared WaitForSeconds cache.
        yield return YieldInstructionCache.WaitForSeconds(waitTime);
    }

    public void ShowStoryDialog(int StoryID, int StoryStep, int StoryProgress, bool reEnter)
    {
        // Nothing is stored for a non-positive story ID or for progress of 100 or more; otherwise
        // the ID and step are kept and the camera ID resets to 0.
        if (StoryID <= 0)
            return;

        if (StoryProgress >= 100)
            return;

        m_StoryID = StoryID;
        m_StoryStep = StoryStep;
        m_CameraID = 0;
    }

    StoryScript GetStoryInitScript(int StoryID, int StoryStep, bool InitDialog)
    {
        // The shared script is reset before the ID check, so even a rejected call clears it.
        m_storyScript.Reset();
        if (StoryID <= 0)
            return null;

        return null;
    }

    public void OnCloseDialog()
    {
    }
}
