/*
 * Scene data for intro stage 1. Awake registers the instance statically, and the OnUpdate
 * coroutine runs the intro: it switches to the intro cameras, hides the main UI, starts a tutorial
 * if none is active and waits for it to finish. Then it sends one move command per allied isle to
 * the IntroStage state, waits the departure time, clears the intro field and deactivates this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using GameLogic.Field;
using UnityEngine;
using DEFINE;

//IntroStage1의 데이터를 관리한다.
public class IntroStageScene1Data : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and never cleared, so the last instance to wake is the one stored.
    /// </summary>
    public static IntroStageScene1Data Instance = null;

    /// <summary>
    /// Paired by index with m_EndMovePath: isle i is where fleet i starts, and end path i is where
    /// it goes.
    /// </summary>
    public Transform[] m_AlianceIsle;
    public Transform m_AlianceFortress;
    public Transform m_AlianceDepot;
    public Transform[] m_EndMovePath;

    public Camera[] m_CameraLayers;

    /// <summary>
    /// Used both as the second argument of each AddFleetCommand and as the wait in OnUpdate before
    /// the field is cleared.
    /// </summary>
    public int m_CarrierDeparutreDurationTime = 7;

    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
    }

    void AlianceCarrierDeparture()
    {
        //! 여기서 메시지를 담아서 Stage로 보낸다!        
        Framework.CFSM.CoState state = GameMain.Instance.Stages.FindeState(System.Type.GetType("IntroStage"));
        IntroStage introstage = state as IntroStage;
        if (introstage == null)
            return;
       

        if (m_AlianceIsle != null)
        {
            if (m_EndMovePath != null)
            {
                // Runs for the shorter of the two arrays: 5 isles and 3 end paths give 3 commands.
                for (int iter = 0; iter < m_AlianceIsle.Length; ++iter)
                {
                    if (iter >= m_EndMovePath.Length)
                        break;
                    Vector3 start = m_AlianceIsle[iter].position;
                    Vector3 end = m_EndMovePath[iter].position;
                    FleetObjectInfo fleetInfo = new FleetObjectInfo();

                    // Slots 0 to 4 each get five ships, three aircraft and a carrier level; slots
                    // 1 and 2 build the same fleet, and any later slot sends an empty
                    // FleetObjectInfo.
                    switch (iter)
                    {
                        case 0:
                            #region 출발 연합군 함대 정보
                            fleetInfo.AddShip(10);
                            fleetInfo.AddShip(10);
                            fleetInfo.AddShip(9);
                            fleetInfo.AddShip(9);
                            fleetInfo.AddShip(9);
                            fleetInfo.AddAircraft(7);
                            fleetInfo.AddAircraft(7);
                            fleetInfo.AddAircraft(7);
                            fleetInfo.SetCarrierLevel(4);
                            #endregion
                            break;
                        case 1:
                            #region 출발 연합군 함대 정보
                            fleetInfo.AddShip(1);
                            fleetInfo.AddShip(1);
                            fleetInfo.AddShip(4);
                            fleetInfo.AddShip(4);
                            fleetInfo.AddShip(4);
                            fleetInfo.AddAircraft(2);
                            fleetInfo.AddAircraft(2);
                            fleetInfo.AddAircraft(2);
                            fleetInfo.SetCarrierLevel(2);
                            #endregion
                            break;
                        case 2:
                            #region 출발 연합군 함대 정보
                            fleetInfo.AddShip(1);
                            fleetInfo.AddShip(1);
                            fleetInfo.AddShip(4);
                            fleetInfo.AddShip(4);
                            fleetInfo.AddShip(4);
                            fleetInfo.AddAircraft(2);
                            fleetInfo.AddAircraft(2);
                            fleetInfo.AddAircraft(2);
                            fleetInfo.SetCarrierLevel(2);
                            #endregion
                            break;
                        case 3:
                            #region 출발 연합군 함대 정보
                            fleetInfo.AddShip(12);
                            fleetInfo.AddShip(12);
                            fleetInfo.AddShip(12);
                            fleetInfo.AddShip(11);
                            fleetInfo.AddShip(11);
                            fleetInfo.AddAircraft(10);
                            fleetInfo.AddAircraft(10);
                            fleetInfo.AddAircraft(10);
                            fleetInfo.SetCarrierLevel(4);
                            #endregion
                            break;
                        case 4:
                            #region 출발 연합군 함대 정보
                            fleetInfo.AddShip(4);
                            fleetInfo.AddShip(4);
                            fleetInfo.AddShip(5);
                            fleetInfo.AddShip(6);
                            fleetInfo.AddShip(8);
                            fleetInfo.AddAircraft(2);
                            fleetInfo.AddAircraft(2);
                            fleetInfo.AddAircraft(2);
                            fleetInfo.SetCarrierLevel(2);
                            #endregion
                            break;
                    }

                    // Only x and z are sent, each truncated toward zero by the int cast, so 12.7
                    // becomes 12 and -3.4 becomes -3.
                    introstage.AddFleetCommand(iter,
                        m_CarrierDeparutreDurationTime, (GameDefine.eFIELD_COMMAND_TYPE)(int)GameDefine.eFIELD_COMMAND_TYPE.MOVE,
                        FleetState.Move,
                        176,    // 연합군의 항모 아이디
                        fleetInfo,
                        (int)start.x,
                        (int)start.z,
                        (int)end.x,
                        (int)end.z,
                        -1);
                }
            }
        }
    }

    /// <summary>
    /// The order matters: the cameras and UI switch first, the tutorial must end before the fleets
    /// depart, and the field is cleared only after they have had the departure time to move.
    /// </summary>
    public IEnumerator OnUpdate()
    {		
        GameCameraController.Instance.ChangeMainCamera(m_CameraLayers);//! 인트로 전용 카메라로 전환

        PublicUIMethod.MainUI(false, false, PublicUIMethod.MAIN_UI_STATE.FREE);

        //!튜토리얼을 담는다.
        PlayTutorial();

        // Checked once per frame; if no guide is active, the loop exits at once.
        while (NrTSingleton<TutorialManager>.Instance.CurrentGuide != null)
        {
            //! 튜토리얼 조건을 충족 되었는지 감시한다!
            yield return null;
        }


        PublicUIMethod.MainUI(false, false, PublicUIMethod.MAIN_UI_STATE.FREE);//! 튜토리얼과 함께 미니맵이 올라오므로 버튼관련 풀어준다.


        // Runs before the wait, so the commands are sent before the departure time starts
        // counting.
        AlianceCarrierDeparture();
        yield return Framework.CFSM.CFSM.WaitForSec(m_CarrierDeparutreDurationTime);

        // After the wait, the intro field is cleared and this object is switched off.
        FieldMapManager.Get(FieldType.FIELD_INTRO).fManager.ClearAll();
        gameObject.SetActive(false);
        yield return null;
    }

    /// <summary>
    /// Forces tutorial 78 only when no guide is active; a guide that is already running is left
    /// alone, and OnUpdate waits for it instead.
    /// </summary>
    void PlayTutorial()
    {
        TutorialGuide tuto = NrTSingleton<TutorialManager>.Instance.CurrentGuide;
        if (tuto == null)//환경설정에서 진입시...ㅜ
        {
            NrTSingleton<TutorialManager>.Instance.AddTutorialForce(78);
            NrTSingleton<TutorialManager>.Instance.ForceStartTutorial(78);
        }

    }
}
