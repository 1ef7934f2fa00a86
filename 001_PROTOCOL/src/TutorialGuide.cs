/*
 * Runs one tutorial guide as an ordered list of steps with a cursor, currentStepIndex, that points
 * to the step now in play. Start either finishes a guide that is already done, skips it when a
 * cancel checker matches, or sets it RUNNING and plays the current step. Step events from outside
 * come in through OnClear, CancelStep and ProcessNextStepClearing; they move the cursor forward or
 * back, and PlayCurrentStep then plays the step it lands on, skipping steps that report themselves
 * already completed. Depending on CompleteCondition, the guide tells the server it is done either
 * when it starts or when a chosen step clears.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using DG.Tweening;
using PROTOCOL.GAME.ID;

public class TutorialGuide
{
    /// <summary>
    /// Changed only through ChangeState; UpdateState leaves COMPLETE and RUNNING alone once they
    /// are reached.
    /// </summary>
    public enum TutorialState
    {
        LOCK,
        READY,
        RUNNING,
        WAIT,
        COMPLETE,
    }

    public enum StartResult
    {
        START,
        CANCEL,
        COMPLETE
    }

    /// <summary>
    /// Used for both OpenCondition and CompleteCondition. Here only QUEST_OPEN and
    /// START_FORCE_TUTORIAL are read as open conditions, and COMPLETE_ON_START and COMPLETE_ON_STEP
    /// as complete conditions.
    /// </summary>
    public enum TutorialCondition
    {
        NONE = 0,
        QUEST_OPEN = 1,
        QUEST_COMPLETE = 2,
        SHIP_BUILD_COMPLETE = 3,
        QUEST_COMPLETE_ONLY = 4,                 //tutorial_kind이 0이 아니면서 퀘스트로 열리지 않는 타입. 연속 퀘스트가 필요할 때만 사용. 완료 체크 아주 중요.
        COMPLETE_ON_START = 5,                   //시작시 서버 튜토리얼 완료 보냄
        COMPLETE_ON_TUTOEND = 6,                 //끝나는 튜토리얼 스탭 끝나면 완료보냄
        COMPLETE_ON_STEP = 7,
        START_FORCE_TUTORIAL = 8,                //지정된 배속, 스킵불가 스탭의 깊은 연이태 방지
        NO_COMPLETE = 9,                        // COMPLETE_CONDITION_NONE의 시작 버전
    }

    /// <summary>
    /// Kinds of the guides the game makes on the spot (not from the quest tables); they follow the
    /// carrier guides 86 and 87.
    /// </summary>
    public enum TutorialKind
    {
        TUTORIAL_88 = 88,           // a strike with units placed in the dock
    }

    public enum TutorialGuideKind
    {
        FIND_INDICATOR = 89,        // the talk that points to a field object's indicator
    }

    /// <summary>
    /// Parameterless callback type for OnStartFunc.
    /// </summary>
    public delegate void Del();

    public int Kind;
    public int QuestKind; //Quest Kind(tutorial Kind가 달라도 Quest Kind가 같을 수가 있으니까..) 
    public int Priority;
    /// <summary>
    /// A value of -1 means the cursor has run off either end; GetCurrentStep then returns null, so
    /// step events are ignored until Reset sets it back to 0.
    /// </summary>
    public int currentStepIndex = 0;
    public List<TutorialStep> Steps = new List<TutorialStep>();
    /// <summary>
    /// Start is cancelled if any one of these returns true; null entries are skipped.
    /// </summary>
    public List<TutorialStepChecker> CancelChecker = new List<TutorialStepChecker>();
    public TutorialState State;
    public TutorialCondition OpenCondition;
    public TutorialCondition CompleteCondition;
    /// <summary>
    /// When set and its Check returns true, the guide counts as complete whatever the state of its
    /// steps.
    /// </summary>
    public TutorialStepChecker CompleteChecker;

    /// <summary>
    /// Read only when CompleteCondition is COMPLETE_ON_STEP; the default of -1 turns the check off.
    /// </summary>
    public int EndStepIndex = -1;               //끝내야 하는 마지막 튜토리얼 스탭

    public Vector2 Coord;
    public Del OnStartFunc;


    /// <summary>
    /// State is not set here, so a new guide starts at LOCK, the enum's first value. Steps are
    /// added afterwards through AddStep.
    /// </summary>
    public TutorialGuide(int kind, int questkind, TutorialCondition opencondition = TutorialCondition.NONE, TutorialCondition completecondition = TutorialCondition.NONE)
    {
        this.Kind = kind;
        this.QuestKind = questkind;
        this.OpenCondition = opencondition;
        this.CompleteCondition = completecondition;
    }

    #region 완료 전

    /// <summary>
    /// start 는 튜토리얼을 시작함, cancel 은 시작되려 했으나 이미 조건에 달성이 되어있으니 넘어가시오, complete 는 이미 완료되어 정리함..
    /// </summary>
    public StartResult Start()
    {
        // Completion is checked before cancellation. A guide with no steps and no CompleteChecker
        // counts as complete, because CheckAllStepCleared finds no uncleared step.
        if (IsComplete())
        {
            ClearAll();
            NrTSingleton<TutorialManager>.Instance.OnCompleteTutorial(Kind);
            NrTSingleton<TutorialManager>.Instance.Complete(Kind);
            return StartResult.COMPLETE;
        }

        // A cancelled start leaves the state and the steps untouched, so Start can be called again
        // later.
        if (CheckCancel()) return StartResult.CANCEL;

        OnStart();
        return StartResult.START;
    }

    public void OnClear(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        ClearStep(steptype, value1, value2);
    }

    /// <summary>
    /// Index is the step's position in the list, so the third step added gets 2. A null step is
    /// rejected and nothing changes.
    /// </summary>
    public bool AddStep(TutorialStep step)
    {
        if (step == null) return false;

        this.Steps.Add(step);
        step.Parent = this;
        step.Index = Steps.Count - 1;
        return true;
    }

    /// <summary>
    /// Unlike ClearAll, this keeps the Steps list. It releases each step, clears its flag, rewinds
    /// the cursor to 0 and sets WAIT.
    /// </summary>
    public void Reset()
    {
        foreach (TutorialStep o in Steps)
        {
            o.Release();
            o.Clear = false;
        }

        currentStepIndex = 0;
        this.ChangeState(TutorialState.WAIT);
        this.StopUserInputBlock();
    }



    /// <summary>
    /// Only the current step can take the event. Once it clears, input is unblocked. If the guide
    /// is still not complete, the end-step check runs on the old index before the cursor moves:
    /// with EndStepIndex 2 and step 2 clearing, the server is told before the cursor moves on to 3.
    /// </summary>
    public void ClearStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        if (CurrentStepCleared(steptype, value1, value2))
        {
            PublicUIMethod.BlockInput(false);
            if (IsComplete() == false)
            {
                this.CheckStepComplete();
                this.MoveNextAndPlayStep();
            }
        }
    }

    public void OnComplete()
    {
        ClearAll();
    }


    /// <summary>
    /// Steps back one and replays. At index 0 the cursor becomes -1 and nothing plays.
    /// </summary>
    public void CancelStep(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        if (CurrentStepCanceled(steptype, value1, value2))
        {
            this.MovePrevStep();
            this.PlayCurrentStep();
        }
    }

    /// <summary>
    /// The CompleteChecker takes priority; the step flags are consulted only when it is absent or
    /// returns false.
    /// </summary>
    public bool IsComplete()
    {
        bool completeChecker = CheckCompleteChecker();

        if (completeChecker == false)
        {
            completeChecker = CheckAllStepCleared();
        }
        return (completeChecker);
    }

    public bool IsRunning()
    {
        return State == TutorialState.RUNNING;
    }

    /// <summary>
    /// For QUEST_OPEN the guide is WAIT only while the quest manager's recommended quest has this
    /// QuestKind, and LOCK otherwise. For other conditions the state becomes READY only when
    /// QuestKind is 0 and the condition is not START_FORCE_TUTORIAL; in every other case the state
    /// is returned unchanged.
    /// </summary>
    public TutorialState UpdateState()
    {
        if (State == TutorialState.COMPLETE
            || State == TutorialState.RUNNING)
            return State;

        if (this.OpenCondition == TutorialCondition.QUEST_OPEN)
        {
            if (NrTSingleton<QuestManager>.Instance.RecommandQuest != null
                && NrTSingleton<QuestManager>.Instance.RecommandQuest.Kind == this.QuestKind)
            {
                ChangeState(TutorialState.WAIT);
            }
            else
            {
                ChangeState(TutorialState.LOCK);
            }
        }
        else
        {
            if (this.QuestKind == 0 && OpenCondition != TutorialCondition.START_FORCE_TUTORIAL)
                ChangeState(TutorialState.READY);
        }

        return State;
    }


    #endregion

    #region private

    /// <summary>
    /// Steps get OnClear and the list is emptied after the state turns COMPLETE. From then on
    /// CheckAllStepCleared returns true, because no steps remain.
    /// </summary>
    public void ClearAll()
    {
        ChangeState(TutorialState.COMPLETE);
        ClearSteps();
        ClearStartFunc();
        StopUserInputBlock();
    }

    private void ClearSteps()
    {
        for (int i = 0; i < Steps.Count; ++i)
        {
            Steps[i].OnClear();
        }
        Steps.Clear();
    }

    //same state.. 중복방지..
    private void ChangeState(TutorialState newState)
    {
        if (this.State != newState)
        {
            this.State = newState;
        }
    }

    private void ClearStartFunc()
    {
        OnStartFunc = null;
    }

    /// <summary>
    /// The order matters: RUNNING is set first, then the optional server notice, then the start
    /// callback, and only then does the first step play.
    /// </summary>
    private void OnStart()
    {
        this.ChangeState(TutorialState.RUNNING);
        Send_Server_Clear_On_Start();
        StartCallback();
        this.PlayCurrentStep();
    }

    private void Send_Server_Clear_On_Start()
    {
        if (CompleteCondition == TutorialCondition.COMPLETE_ON_START)
            Send_Server_Clear();
    }

    private void StartCallback()
    {
        if (OnStartFunc != null)
        {
            OnStartFunc();
        }
    }
    private void BlockUserInput()
    {
        NrTSingleton<TutorialManager>.Instance.SpotGuide(null, SpotGuide.FOLLOW_TYPE.ONCE, true, null);
        UIFormManager.Instance.BlockEscapeButton(true);
    }

    private void StopUserInputBlock()
    {
        NrTSingleton<TutorialManager>.Instance.StopSpotGuide();
        UIFormManager.Instance.BlockEscapeButton(false);
    }


    /// <summary>
    /// A missing checker counts as not complete.
    /// </summary>
    private bool CheckCompleteChecker()
    {
        return (this.CompleteChecker != null) ? CompleteChecker.Check() : false;
    }

    public bool CheckAllStepCleared()
    {
        bool allclear = true;
        for (int i = 0; i < Steps.Count; ++i)
        {
            if (Steps[i].Clear == false)
            {
                allclear = false;
                break;
            }
        }
        return allclear;
    }

    private bool CheckCancel()
    {
        bool result = false;
        foreach (TutorialStepChecker c in CancelChecker)
        {
            if (c == null)
                continue;
            if (c.Check())
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Sends the server notice only when the step being cleared is exactly EndStepIndex.
    /// </summary>
    private void CheckStepComplete()
    {
        if (CompleteCondition == TutorialCondition.COMPLETE_ON_STEP && EndStepIndex >= 0)
        {
            if (EndStepIndex == currentStepIndex)
                Send_Server_Clear();
        }
    }


    /// <summary>
    /// The three getters return null when the index falls outside the list, for example at -1 or
    /// just past the last step.
    /// </summary>
    public TutorialStep GetCurrentStep()
    {
        TutorialStep curstep = null;
        if (ValidIndex(currentStepIndex))
        {
            curstep = Steps[currentStepIndex];
        }
        return curstep;
    }

    public TutorialStep GetPreviousStep()
    {
        TutorialStep step = null;
        int index = currentStepIndex - 1;
        if (ValidIndex(index))
        {
            step = Steps[index];
        }
        return step;
    }


    public TutorialStep GetNextStep()
    {
        TutorialStep step = null;
        int index = currentStepIndex + 1;
        if (ValidIndex(index))
        {
            step = Steps[index];
        }
        return step;
    }

    /// <summary>
    /// Returns the first step of the given type, or null when there is none.
    /// </summary>
    public TutorialStep GetStep(TutorialStep.TutorialStep_Type stepType)
    {
        foreach (TutorialStep o in Steps)
        {
            if (o.StepType == stepType)
                return o;
        }
        return null;
    }

    private bool ValidIndex(int index)
    {
        return (index >= 0 && index < Steps.Count);
    }

    private void MoveNextAndPlayStep()
    {
        this.MoveNextStep();
        this.PlayCurrentStep();
    }

    /// <summary>
    /// Past the last step the cursor becomes -1 rather than Steps.Count.
    /// </summary>
    private void MoveNextStep()
    {
        if (ValidIndex(currentStepIndex + 1))
        {
            currentStepIndex++;
        }
        else
        {
            currentStepIndex = -1;
        }
    }

    /// <summary>
    /// Before the first step the cursor becomes -1, the same as running past the end.
    /// </summary>
    private void MovePrevStep()
    {
        if (ValidIndex(currentStepIndex - 1))
        {
            currentStepIndex--;
        }
        else
        {
            currentStepIndex = -1;
        }
    }

    private bool CurrentStepCleared(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        TutorialStep curstep = GetCurrentStep();
        if (curstep == null)
            return false;
        return curstep.ClearStep(steptype, value1, value2);
    }

    private bool CurrentStepCanceled(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        TutorialStep curstep = GetCurrentStep();
        if (curstep == null)
            return false;
        return curstep.CancelStep(steptype, value1, value2);
    }

    /// <summary>
    /// Jumps ahead to a later step that accepted the event, calls OnClear on every step before it,
    /// then moves one past it and plays. For example, with the cursor at 1 and step 4 accepting,
    /// steps 0 to 3 are cleared and step 5 plays.
    /// </summary>
    public void ProcessNextStepClearing(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        if (NextStepCleared(steptype, value1, value2))
        {
            ClearPresteps();
            this.MoveNextStep();
            this.PlayCurrentStep();
        }
    }

    /// <summary>
    /// Only later steps marked IgnorePrecondition are tried, in order. The first one whose
    /// ClearStep returns true becomes current, so calling ClearStep here can change that step's
    /// state.
    /// </summary>
    private bool NextStepCleared(TutorialStep.TutorialStep_Type steptype, string value1, string value2)
    {
        for (int i = currentStepIndex + 1; i < Steps.Count; ++i)
        {
            TutorialStep step = Steps[i];
            if (step != null)
            {
                if (step.IgnorePrecondition)
                {
                    if (step.ClearStep(steptype, value1, value2))
                    {
                        currentStepIndex = i;
                        return true;
                    }
                }
            }
        }
        return false;
    }

    private void ClearPresteps()
    {
        for (int i = 0; i < currentStepIndex; ++i)
        {
            TutorialStep step = Steps[i];
            if (step != null)
            {
                step.OnClear();
            }
        }
    }

    /// <summary>
    /// A step that is already completed gets OnClear and play moves on recursively, except at the
    /// last step, where the cursor stays put. A cancelled step sends play back one step,
    /// recursively. Otherwise the step's Clear flag is reset and it starts.
    /// </summary>
    private void PlayCurrentStep()
    {
        TutorialStep curstep = GetCurrentStep();
        if (curstep != null)
        {
            if (curstep.AlreadyCompleted())
            {
                curstep.OnClear();
                if (this.currentStepIndex == Steps.Count - 1)
                {
                }
                else
                {
                    this.MoveNextAndPlayStep();
                }
            }
            else if (curstep.Canceled())
            {
                MovePrevStep();
                PlayCurrentStep();
            }
            else
            {
                curstep.Clear = false;
                curstep.OnStep();
            }
        }
    }

    /// <summary>
    /// Sends GS_TUTORIAL_UPDATE_REQ carrying this guide's Kind and the value 1. The builder lambda
    /// hands construction of the message to SendBytes.
    /// </summary>
    private void Send_Server_Clear()
    {
        System.Func<object> builder = () => PROTOCOL.FLATBUFFERS.GS_TUTORIAL_UPDATE_REQ.CreateGS_TUTORIAL_UPDATE_REQ(FlatBuffers.NFlatBufferBuilder.FBB, this.Kind, 1);
        FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_TUTORIAL_UPDATE_REQ>((ePACKET_ID)333, ePACKET_ID.GS_TUTORIAL_UPDATE_REQ, builder, false);
    }
        #endregion
    }
