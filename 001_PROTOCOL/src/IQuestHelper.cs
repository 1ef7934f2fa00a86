/*
 * Base for quest helpers. Each helper stores the stage type it starts in (null for none) and
 * implements Help; it may override End for cleanup, and Valid, which returns false by default.
 */
using UnityEngine;

abstract public class IQuestHelper
{
    protected static GameObject _dummy = null;

    public System.Type StartStage
    {
        get;    set;
    }

    public IQuestHelper(System.Type startStage)
    {
        this.StartStage = startStage;
    }

    public abstract void Help();

    public virtual void End()
    {
    }

    public virtual bool Valid(int value1, int value2, int value3)
    {
        return false;
    }
}
