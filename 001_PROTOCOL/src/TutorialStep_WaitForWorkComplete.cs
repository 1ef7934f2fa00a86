/*
 * Waits for a specific work of a given command type and kind to finish, with input blocked from
 * OnStep until Release. The step clears only when value1 and value2 are digit strings equal to the
 * command type and kind; a TSChecker_WorkComplete for the command type is set as CompleteChecker.
 */
using UnityEngine;
using DEFINE;

public class TutorialStep_WaitForWorkComplete : TutorialStep
{
    GameDefine.eCOMMAND_TYPE _commandType;
    int _kind;

    public TutorialStep_WaitForWorkComplete(GameDefine.eCOMMAND_TYPE commandtype, int kind, bool ignorePrecondition)
        : base(TutorialStep_Type.WAIT_FOR_WORKCOMPLETE, ignorePrecondition)
    {
        _commandType = commandtype;
        _kind = kind;

        CompleteChecker = new TSChecker_WorkComplete(_commandType);
    }

    public override void OnStep()
    {
        base.OnStep();

        PublicUIMethod.BlockInput(true);
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype) && Valid(value1, value2))
        {
            OnClear();
        }
        return Clear;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    public override void OnClear()
    {
        Clear = true;
        Release();
    }

    public override void Release()
    {
        PublicUIMethod.BlockInput(false);
    }

    /// <summary>
    /// Returns true for an empty string, so callers check IsNullOrEmpty first; a sign such as '-'
    /// fails.
    /// </summary>
    bool isDigit(string value)
    {
        char[] str = value.ToCharArray();
        for (int i = 0; i < str.Length; ++i)
        {
            if (!char.IsDigit(str[i]))
                return false;
        }
        return true;
    }

    /// <summary>
    /// E.g. command type 3 and kind 12 accept value1 "3" and value2 "12"; "-3", "3a" or an empty
    /// value2 return false.
    /// </summary>
    protected override bool Valid(string value1, string value2)
    {
        if(!string.IsNullOrEmpty(value1) && isDigit(value1))
        {
            int v1 = int.Parse(value1);
            if ((int)_commandType == v1)
            {
                if (!string.IsNullOrEmpty(value2) && isDigit(value2))
                {
                    int v2 = int.Parse(value2);
                    if (v2 == _kind)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
