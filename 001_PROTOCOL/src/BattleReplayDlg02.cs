/*
 * Drives the battle replay and manual battle HUD: it binds named UI controls, shows both
 * commanders in the top bar, and keeps per-side rows of aircraft squadrons, ships or ground units
 * in step with the battle. InitSideInfo must run first for a phase; it picks the row template,
 * builds baseline Calculate* records for each team and draws the first rows. Later SetSideInfo
 * calls pass turn results through setSquadron, setShip or setUnit, which compare new durability
 * with the stored records to pick each entry's state. setSideInfo then turns the entries into
 * ConvertInfo and lays out pooled SideInfo rows. Damage applies single hits, SetSituationGauge
 * sums each team's totals into the balance bars, and the remaining methods handle pause, speed,
 * retreat, target groups, skill selection and the timer.
 */
using ValtaNix;
using UnityEngine;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DEFINE;
using Datas;
using Vector3 = UnityEngine.Vector3;

public class BattleReplayDlg02 : UIForm
{

    /// <summary>
    /// Keys for the per-team dictionaries. MAX is not a team; it serves as the upper bound that the
    /// gauge summing loops skip.
    /// </summary>
    public enum eTEAM
    {
        ALLY,
        ENEMY,
        MAX,
    }
    /// <summary>
    /// Values match the aircraft table's Grade field, which ConvertInfo casts straight into this
    /// enum. INVALID is the default kept when no table entry is found.
    /// </summary>
    public enum eSQUADRON_RANK
    {
        INVALID = -1,
        NORMAL = 1,
        RARE = 2,
        EPIC = 3,
        LEGENDARY = 4
    }
    /// <summary>
    /// Display state of one row. NORMAL and DAMAGE rows take a 90-unit slot and DEAD rows take
    /// none. ALREADY_DEAD marks an entry that was already at zero before this update, and
    /// setSideInfo does not draw it.
    /// </summary>
    public enum eSTATE
    {
        NORMAL,
        DAMAGE,
        DEAD,
        ALREADY_DEAD,
    }

    /// <summary>
    /// Each member names a UI control bound by BindControl. Several methods step through members
    /// arithmetically, so declaration order is part of the contract: Handfight up to ReplayUI are
    /// hidden on bind, the ShipGroup1..3 buttons, sprites and labels are offset by group index,
    /// Select01..03 and SkillInfoArrow01..03 are indexed by skill index plus one, and the CC sprite
    /// runs are filled from a start member to an end member. Inserting or reordering members shifts
    /// all of these mappings.
    /// </summary>
    public enum Components
    {
        Handfight,
        SubTitle,
        MainMatch,
        Window,
        Pause,
        Transition,
        Result,
        Loading,
        ReplayUI,
        Sprite_AttackerTop_GuildMark,
        Sprite_AttackerTop_Guild_Symbol,
        Label_AttackerTop_Level,
        Label_AttackerTop_Name,
        Sprite_AttackerTop_Img,
        Sprite_DefenderTop_GuildMark,
        Sprite_DefenderTop_Guild_Symbol,
        Label_DefenderTop_Level,
        Label_DefenderTop_Name,
        Sprite_DefenderTop_Img,
        Turn,
        Sprite_icon_infinity,
        Label_Count,
        Situation_Gage,
        Sprite_Situation_Center,
        Label_Situation01,
        Gage_Situation01,
        Label_Situation02,
        Gage_Situation02,
        Unit_Left,
        Unit_Right,
        Unit_Air_Left,
        Unit_Air_Right,
        Unit_Ground_Left,
        Unit_Ground_Right,
        Button_Pause,
        Button_Skip,
        Button_Play,
        Button_ChangeSpeed_Replay,
        Label_Speed_Replay,
        FX_UI_Speed_On_Replay,
        MainInfo,
        Battle_Button,
        ManualBattle_Button,
        P3_HUD,
        Button_Quit,
        Button_StartBattle,
        Sprite_Play,
        Sprite_StartBattle,
        Button_ShipGroup1,
        Button_ShipGroup2,
        Button_ShipGroup3,
        Sprite_ShipGroup1,
        Sprite_ShipGroup2,
        Sprite_ShipGroup3,
        Label_ShipGroup1,
        Label_ShipGroup2,
        Label_ShipGroup3,
        Label_AttackTarget,
        Button_ChangeCameraView,
        Sprite_ChangeCameraView,
        Label_ChangeCameraView,
        NewAttackButton,
        Button_Attack,
        Button_SkillAttack0,
        Button_SkillAttack1,
        Button_SkillAttack2,
        Sprite_SkillAttackIcon,
        Sprite_SkillAttack1Icon,
        Sprite_SkillAttack2Icon,
        Bg_SkillOn00,
        Bg_SkillOn01,
        Bg_SkillOn02,
        Bg_SkillOff00,
        Bg_SkillOff01,
        Bg_SkillOff02,
        Slider_SkillGauge00,
        Slider_SkillGauge01,
        Slider_SkillGauge02,
        Sprite_Skill_Foreground01,
        Sprite_Skill_Foreground,
        FX_UI_Button_SkillAttack0,
        FX_UI_Button_SkillAttack1,
        FX_UI_Button_SkillAttack2,
        Button_AutoBattle,
        Sprite_AutoIcon,
        Button_ChangeSpeed_Manual,
        Label_Speed_Manual,
        FX_UI_Speed_On_Manual,
        Enemy_Select,
        Enemy_ShipInfo,
        Ship_Leaf_02_Label_Tier,
        Ship_Leaf_02_Unit,
        Ship_Leaf_02_Type,
        EnemyShip_Leaf_01_Gauge,
        Label_EnemyShipName,
        Label_EnemyShipDurability,
        Label_EnemyShipSynastry,
        Sprite_Enemy_CC1,
        Sprite_Enemy_CC2,
        Sprite_Enemy_CC3,
        Our_ShipInfo,
        Ship_Leaf_01_Label_Tier,
        OurShip_Leaf_01_Unit,
        OurShip_Leaf_01_Type,
        Label_OurShipName,
        Label_OurShipDurability,
        Sprite_Our_CC1,
        Sprite_Our_CC2,
        Sprite_Our_CC3,
        Sprite_Our_CC4,
        Sprite_Our_CC5,
        Sprite_Our_CC6,
        Texture_Portrait,
        Texture_Portrait01,
        Popup_message,
        SkillIcon,
        Sprite_SkillIcon01,
        Label_Skillname,
        Sprite_Situation01,
        Label_Situation,
        Select01,
        Select02,
        Select03,
        Bg_On01,
        Bg_Off02,
        Skill_Info,
        Label_SkillInfoText01,
        Label_SkillInfoText02,
        Sprite_SkillInfoArrow01,
        Sprite_SkillInfoArrow02,
        Sprite_SkillInfoArrow03
    }

    /// <summary>
    /// Shared scratch builder for panel text. Every use clears it first, and because it is static
    /// all instances of the dialog share it.
    /// </summary>
    private static System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
    private static Color m_TimerWhiteColor = Color.white;
    /// <summary>
    /// The timer text switches to this colour once ten seconds or less remain; InitTopInfo restores
    /// the white colour.
    /// </summary>
    private static Color m_TimerRedColor = new Color32(0xFF, 0x19, 0x19, 0xFF); // red

    /// <summary>
    /// One on-screen row for a squadron, ship or unit group. The row has three child variants
    /// (normal, damage, dead) and one of them is shown at a time. The widget lists below hold the
    /// matching widget from each variant, so every setter writes the same value into all of them
    /// and whichever variant becomes visible is already up to date.
    /// </summary>
    public class SideInfo
    {

        public GameObject go;
        GameObject goNormal;
        GameObject goDamage;
        GameObject goDead;

        /// <summary>
        /// Entries are added in variant order normal, damage, dead. The normal variant adds two
        /// unit sprites, so this list can hold four entries. The setters skip null entries.
        /// </summary>
        List<UISprite> lstSpriteUnit = new List<UISprite>();
        List<UISprite> lstSpriteTankUnit = new List<UISprite>();
        List<UISprite> lstSpriteArmoredUnit = new List<UISprite>();
        List<UISprite> lstSpriteRank = new List<UISprite>();
        List<UILabel> lstLabelHP = new List<UILabel>();
        List<UILabel> lstLabelName = new List<UILabel>();
        List<UILabel> lstLabelLevel = new List<UILabel>();
        List<UIProgressBar> lstProgressBarHP = new List<UIProgressBar>();

        /// <summary>
        /// Identifies the entity the row currently shows; Damage finds rows by comparing against it
        /// through Contain.
        /// </summary>
        private long UID;
        /// <summary>
        /// Current and max durability drive the HP label and bar. setUnitHP keeps the current value
        /// at zero or above.
        /// </summary>
        public int iCurDurability;
        int iMaxDurability;
        public eSTATE state;
        float fOriginPosY;

        /// <summary>
        /// Phase the row was built for; the constructor overwrites this default, and SetData uses
        /// it to choose which fields to fill.
        /// </summary>
        DEFINE.GameDefine.ReplayStep m_CurStep = DEFINE.GameDefine.ReplayStep.PHASE_3;

        /// <summary>
        /// Builds a row over an existing GameObject (a template or a clone of it) and gathers
        /// widgets from each variant child it finds. Init then records the base Y and shows the
        /// normal variant. Init calls normal(), which activates all three variants without null
        /// checks, so the row object must contain Unit_Normal, Unit_Damage and Unit_Dead.
        /// </summary>
        public SideInfo(eTEAM team, DEFINE.GameDefine.ReplayStep step, GameObject rowObject)
        {
            m_CurStep = step;

            go = rowObject;
            go.SetActive(true);

            string sub = (team == eTEAM.ALLY) ? "Left" : "Right";
            // normal
            goNormal = NkUtil.GetChild(go, "Unit_Normal");
            if (goNormal != null)
            {
                // The normal variant contributes two unit sprites, so image and visibility changes
                // reach both of them.
                lstSpriteUnit.Add(NkUtil.GetChild<UISprite>(goNormal, "Sprite_Unit_Normal"));
				lstSpriteUnit.Add(NkUtil.GetChild<UISprite>(goNormal, "Sprite_Unit_DmgAfter"));
                lstSpriteTankUnit.Add(NkUtil.GetChild<UISprite>(goNormal, "Sprite_Unit_Tank01"));
                lstSpriteArmoredUnit.Add(NkUtil.GetChild<UISprite>(goNormal, "Sprite_Unit_Armored01"));
                lstSpriteRank.Add(NkUtil.GetChild<UISprite>(goNormal, "Sprite_Rank"));
                lstLabelHP.Add(NkUtil.GetChild<UILabel>(goNormal, "Label_HP"));
                lstLabelName.Add(NkUtil.GetChild<UILabel>(goNormal, "Label_Name"));
                lstLabelLevel.Add(NkUtil.GetChild<UILabel>(goNormal, "Label_Level"));
                lstProgressBarHP.Add(NkUtil.GetChild<UIProgressBar>(goNormal, "ProgressBar_HP"));
            }
            // damage
            goDamage = NkUtil.GetChild(go, "Unit_Damage");
            if (goDamage != null)
            {
                lstSpriteUnit.Add(NkUtil.GetChild<UISprite>(goDamage, "Sprite_Unit"));
                lstSpriteTankUnit.Add(NkUtil.GetChild<UISprite>(goDamage, "Sprite_Unit_Tank02"));
                lstSpriteArmoredUnit.Add(NkUtil.GetChild<UISprite>(goDamage, "Sprite_Unit_Armored02"));
                lstSpriteRank.Add(NkUtil.GetChild<UISprite>(goDamage, "Sprite_Rank"));
                lstLabelHP.Add(NkUtil.GetChild<UILabel>(goDamage, "Label_HP"));
                lstLabelName.Add(NkUtil.GetChild<UILabel>(goDamage, "Label_Name"));
                lstLabelLevel.Add(NkUtil.GetChild<UILabel>(goNormal, "Label_Level"));
                lstProgressBarHP.Add(NkUtil.GetChild<UIProgressBar>(goDamage, "ProgressBar_HP"));
            }
            // dead
            goDead = NkUtil.GetChild(go, "Unit_Dead");
            if (goDead != null)
            {
                lstSpriteUnit.Add(NkUtil.GetChild<UISprite>(goDead, "Sprite_Unit"));
                lstSpriteTankUnit.Add(NkUtil.GetChild<UISprite>(goDead, "Sprite_Unit_Tank03"));
                lstSpriteArmoredUnit.Add(NkUtil.GetChild<UISprite>(goDead, "Sprite_Unit_Armored03"));
                lstSpriteRank.Add(NkUtil.GetChild<UISprite>(goDead, "Sprite_Rank"));
                lstLabelHP.Add(NkUtil.GetChild<UILabel>(goDead, "Label_HP"));
                lstLabelName.Add(NkUtil.GetChild<UILabel>(goDead, "Label_Name"));
                lstLabelLevel.Add(NkUtil.GetChild<UILabel>(goNormal, "Label_Level"));
                lstProgressBarHP.Add(NkUtil.GetChild<UIProgressBar>(goDead, "ProgressBar_HP"));
            }

            Init();
        }

        public void SetActive(bool active)
        {
            go.SetActive(active);
        }

        /// <summary>
        /// setSideInfo calls this again when bInit is set, so a reused pooled row drops any damage
        /// or dead look left from an earlier update.
        /// </summary>
        public void Init()
        {            
            fOriginPosY = go.transform.localPosition.y;
            normal();
        }

        public void Select(bool bSelect)
        {
        }

        /// <summary>
        /// Chooses the new state from durability before the hit: the row stays alive only when
        /// current durability is strictly greater than the damage. Example: 100 durability and 30
        /// damage plays the damage flash and leaves 70; 100 damage switches to dead and shows 0.
        /// The dead callback runs after the state becomes DEAD but before the HP text changes, so a
        /// layout pass inside the callback already sees this row as dead.
        /// </summary>
        public void Attacked(int damage, System.Action cbDead)
        {
            if (iCurDurability > damage) // damage
            {
                this.damage();
            }
            else // dead
            {
                dead();

                if (cbDead != null)
                {
                    cbDead();
                }
            }

            setUnitHP(iCurDurability - damage);
        }

        /// <summary>
        /// Marks the row NORMAL and shows only the normal variant. This is also the end point of
        /// the damage flash chain.
        /// </summary>
        void normal()
        {
            state = eSTATE.NORMAL;
            goNormal.SetActive(true);
            goDamage.SetActive(false);
            goDead.SetActive(false);
        }

        /// <summary>
        /// Shows the damage variant. If that variant carries a TweenColor, it flashes to white over
        /// half a second and back to clear over another half, and then the row returns to the
        /// normal variant. Without a TweenColor the row stays on the damage variant until another
        /// state change.
        /// </summary>
        void damage()
        {
            state = eSTATE.DAMAGE;
            goNormal.SetActive(false);
            goDamage.SetActive(true);
            goDead.SetActive(false);

            TweenColor tweenColor = goDamage.GetComponentRecursive<TweenColor>();
            if (tweenColor != null)
            {
                TweenColor.Begin(tweenColor.gameObject, 0.5f, Color.white);
                // The fade back to clear is chained from the first tween's completion, so the two
                // steps run one after the other and the return to normal comes last.
                tweenColor.SetOnFinished(() =>
                {
                    TweenColor.Begin(tweenColor.gameObject, 0.5f, Color.clear);
                    tweenColor.SetOnFinished(() =>
                    {
                        normal();
                    });
                });
            }
        }

        /// <summary>
        /// Shows only the dead variant. The row keeps its position; layout passes give it zero
        /// height so later rows move up over it.
        /// </summary>
        void dead()
        {
            state = eSTATE.DEAD;
            goNormal.SetActive(false);
            goDamage.SetActive(false);
            goDead.SetActive(true);
        }

        /// <summary>
        /// Hides all three variants, so the row object stays active but draws nothing.
        /// </summary>
        void already_dead()
        {
            state = eSTATE.ALREADY_DEAD;
            goNormal.SetActive(false);
            goDamage.SetActive(false);
            goDead.SetActive(false);
        }

        /// <summary>
        /// Rows stack downward: a layout offset of posY puts the row at local y = -posY.
        /// bForcedInit snaps the row there at once. Otherwise the row tweens to the target over one
        /// second, and with bRisingAni it first jumps 90 units lower so that it slides up into
        /// place. Example: posY 180 with the rising animation starts at -270 and ends at -180.
        /// </summary>
        public void SetPosY(float posY, bool bForcedInit, bool bRisingAni)
        {
            Vector3 vecSource = new Vector3(go.transform.localPosition.x, -posY - 90f, go.transform.localPosition.z);
            Vector3 vecTarget = new Vector3(go.transform.localPosition.x, -posY, go.transform.localPosition.z);

            if (bForcedInit == true)
            {
                go.transform.localPosition = vecTarget;
            }
            else
            {
                if (bRisingAni == true)
                {
                    go.transform.localPosition = vecSource;
                    TweenPosition.Begin(go, 1.0f, vecTarget);
                }
                else
                {
                    TweenPosition.Begin(go, 1.0f, vecTarget);
                }
            }
        }

        /// <summary>
        /// Copies a converted entry onto the row. UID and HP are always set; the other fields
        /// depend on the phase given at construction: PHASE_1 shows level and name, PHASE_4 image,
        /// rank and name, PHASE_3 the ground unit sprite, rank and name, and PHASE_2 only UID and
        /// HP. The state is stored in every case, but the visible variant is switched only when
        /// bShowAni is true. calculatePosY returns the slot height for the next row and stays 0 for
        /// null data.
        /// </summary>
        public void SetData(ConvertInfo data, bool bShowAni, out float calculatePosY)
        {
            calculatePosY = 0f;
            if (data == null)
            {
                return;
            }

            setUID(data.GetUID());
            setUnitHP(data.GetCurDurability(), data.GetMaxDurability());
            if (m_CurStep == DEFINE.GameDefine.ReplayStep.PHASE_1)
            {
                setUnitLevel(data.GetLevel());
                setUnitName(data.GetName());
            }
            else if (m_CurStep == DEFINE.GameDefine.ReplayStep.PHASE_4)
            {
                setUnitImage(data.GetUnitImageName());
                setUnitRank(data.GetGrade());
                setUnitName(data.GetName());
            }
            else if (m_CurStep == DEFINE.GameDefine.ReplayStep.PHASE_3)
            {
                setGroundUnitImage(data);
                setUnitRank(data.GetGrade());
                setUnitName(data.GetName());
            }

            state = data.GetState();
            // The height comes from the new state even when bShowAni is false and the visible
            // variant is left as it was.
            calculatePosY = getPosY();

            if (bShowAni == true)
            {
                switch (state)
                {
                    case eSTATE.NORMAL: normal(); break;
                    case eSTATE.DAMAGE: damage(); break;
                    case eSTATE.DEAD: dead(); break;
                    case eSTATE.ALREADY_DEAD: already_dead(); break;
                }
            }
        }

        /// <summary>
        /// Slot height used by both layout passes: living rows take 90 units, dead and already-dead
        /// rows take none, so the rows after them move up.
        /// </summary>
        public float getPosY()
        {
            switch (state)
            {
                case eSTATE.NORMAL: return 90f;
                case eSTATE.DAMAGE: return 90f;
            }

            return 0f;
        }

        void setUID(long uid)
        {
            UID = uid;
        }

        /// <summary>
        /// Writes the sprite name into every generic unit sprite of all variants; the tank and
        /// armored sprites are left unchanged.
        /// </summary>
        void setUnitImage(string strImage)
        {
            for (int i = 0; i < lstSpriteUnit.Count; i++)
            {
                if (lstSpriteUnit[i] != null)
                {
                    lstSpriteUnit[i].spriteName = strImage;
                }
            }
        }

        /// <summary>
        /// Hides all three unit sprite groups first and then shows only the group matching the unit
        /// class. The class is read from GetUID because ConvertInfo stores a ground unit's class
        /// number as its UID. Any other class leaves all three groups hidden.
        /// </summary>
        void setGroundUnitImage(ConvertInfo converInfo)
        {
            for (int i = 0; i < lstSpriteUnit.Count; i++)
            {
                if (lstSpriteUnit[i] != null)
                {
                    lstSpriteUnit[i].SetActive(false);
                }
            }
            for (int i = 0; i < lstSpriteTankUnit.Count; i++)
            {
                if (lstSpriteTankUnit[i] != null)
                {
                    lstSpriteTankUnit[i].SetActive(false);
                }
            }
            for (int i = 0; i < lstSpriteArmoredUnit.Count; i++)
            {
                if (lstSpriteArmoredUnit[i] != null)
                {
                    lstSpriteArmoredUnit[i].SetActive(false);
                }
            }

            if (converInfo.GetUID() == (int)DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARMORED)
            {
                for (int i = 0; i < lstSpriteArmoredUnit.Count; i++)
                {
                    if (lstSpriteArmoredUnit[i] != null)
                    {
                        lstSpriteArmoredUnit[i].SetActive(true);
                    }
                }
            }
            else if (converInfo.GetUID() == (int)DEFINE.GameDefine.eUNIT_CLASS_TYPE.TANK)
            {
                for (int i = 0; i < lstSpriteTankUnit.Count; i++)
                {
                    if (lstSpriteTankUnit[i] != null)
                    {
                        lstSpriteTankUnit[i].SetActive(true);
                    }
                }
            }
            else if (converInfo.GetUID() == (int)DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARTILLERY)
            {
                for (int i = 0; i < lstSpriteUnit.Count; i++)
                {
                    if (lstSpriteUnit[i] != null)
                    {
                        lstSpriteUnit[i].SetActive(true);
                    }
                }
            }
        }

        void setUnitRank(eSQUADRON_RANK grade)
        {
            for (int i = 0; i < lstSpriteRank.Count; i++)
            {
                if (lstSpriteRank[i] != null)
                {
                    lstSpriteRank[i].spriteName = string.Empty;
                }
            }
        }

        /// <summary>
        /// Uses the max stored by the two-argument overload, so SetData must have set it before
        /// Attacked calls this. Example: current 1500 of max 2000 writes both numbers through
        /// ThousandSeparateString as "cur/max" into every HP label and sets every bar to 0.75.
        /// </summary>
        void setUnitHP(int curDurability)
        {
            iCurDurability = Mathf.Max(curDurability, 0);
            string strHP = string.Format("{0}/{1}"
                , PublicUIMethod.ThousandSeparateString(iCurDurability), PublicUIMethod.ThousandSeparateString(iMaxDurability));
            for (int i = 0; i < lstLabelHP.Count; i++)
            {
                if (lstLabelHP[i] != null)
                {
                    lstLabelHP[i].text = strHP;
                }
            }
            float hpValue = Mathf.Max(0, iCurDurability / (float)iMaxDurability);
            for (int i = 0; i < lstProgressBarHP.Count; i++)
            {
                if (lstProgressBarHP[i] != null)
                {
                    lstProgressBarHP[i].value = hpValue;                    
                }
            }
        }

        void setUnitHP(int curDurability, int maxDurability)
        {
            iMaxDurability = maxDurability;
            setUnitHP(curDurability);
        }

        /// <summary>
        /// ConvertInfo already resolves names through the text manager or Roman numeral formatting,
        /// so the value is shown exactly as given.
        /// </summary>
        void setUnitName(string nameKey)
        {
            for (int i = 0; i < lstLabelName.Count; i++)
            {
                if (lstLabelName[i] != null)
                {
                    lstLabelName[i].text = nameKey;
                }
            }
        }

        void setUnitLevel(int iLevel)
        {
            for (int i = 0; i < lstLabelLevel.Count; i++)
            {
                if (lstLabelLevel[i] != null)
                {
                    // The level text uses a localized format string, looked up on each call, with
                    // the level number as its only argument.
                    lstLabelLevel[i].text = string.Format(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), iLevel);
                }
            }

        }

        public bool Contain(long uid)
        {
            return UID == uid;
        }
    }

    private static UIAtlas m_Portraits01Atlas = null;
    private static UIAtlas m_PortraitsOriginAtlas = null;
    /// <summary>
    /// Flattens the source types used by the replay (calculated squadrons, ships and units, plus
    /// raw combat and result objects) into one shape for SideInfo.SetData. Fields keep their
    /// defaults when a source has no matching data: empty image and name, rank INVALID, state
    /// NORMAL and level 0.
    /// </summary>
    public class ConvertInfo
    {
        long uid;
        string strUnitImage = string.Empty;
        int curDurability;
        int maxDurability;
        eSQUADRON_RANK grade = eSQUADRON_RANK.INVALID;
        eSTATE state;
        int iLevel;
        string name = string.Empty;

        public ConvertInfo()
        {

        }

        /// <summary>
        /// Tries each supported type with an 'as' cast and fills fields from the first branch that
        /// matches, in the order checked below. An unsupported type leaves every default. Only the
        /// Calculate* sources carry a state, so raw squadrons and ships stay NORMAL, and only the
        /// two squadron branches set a level.
        /// </summary>
        public void Convert<T>(T data)
        {
            BattleReplayDlg02.CalculateSquadron calSquadron = data as BattleReplayDlg02.CalculateSquadron;
            CombatSquadron squadron = data as CombatSquadron;
            BattleReplayDlg02.CalculateShip calShip = data as BattleReplayDlg02.CalculateShip;
            BattleManager.Result.Ship bmShip = data as BattleManager.Result.Ship;
            CombatShip ship = data as CombatShip;
            BattleReplayDlg02.CalculateUnit unit = data as BattleReplayDlg02.CalculateUnit;

            if (calSquadron != null)
            {
                // The sprite name uses the kind modulo 100, zero-padded to three digits. Example:
                // kind 1203 gives 1203 % 100 = 3 and the name Aircraft_group_003.
                strUnitImage = string.Format("Aircraft_group_{0:D3}", calSquadron.GetKind() % 100);
                AircraftInfoData airInfo = AircraftInfo.Find(calSquadron.GetKind(), calSquadron.GetLevel());
                if (airInfo != null)
                {
                    grade = (eSQUADRON_RANK)airInfo.Grade;
                    name = NTextManager.Instance.GetText(airInfo.Code);                    
                }
                uid = calSquadron.GetSquadronUID();
                curDurability = calSquadron.GetCurDurability();
                maxDurability = calSquadron.GetMaxDurability();
                iLevel = calSquadron.GetLevel();
                state = calSquadron.GetState();
            }
            else if (squadron != null)
            {
                List<CombatAircraft> aircraftList = squadron.GetAircraftList();
                if(aircraftList.Count > 0)
                {
                    CombatAircraft aircraft = aircraftList[0];
                    if (aircraft != null)
                    {
                        // Here the full aircraft kind is formatted without the modulo and is taken
                        // from the squadron's first aircraft. An empty aircraft list leaves image,
                        // grade, name and level at their defaults while UID and durability are
                        // still filled.
                        strUnitImage = string.Format("Aircraft_group_{0:D3}", aircraft.GetKind());
                        AircraftInfoData airInfo = AircraftInfo.Find(aircraft.GetKind(), aircraft.GetLevel());
                        if (airInfo != null)
                        {
                            grade = (eSQUADRON_RANK)airInfo.Grade;
                            name = NTextManager.Instance.GetText(airInfo.Code);
                        }
                        iLevel = aircraft.GetLevel();
                    }
                }
                
                uid = squadron.GetSquadronUID();
                curDurability = squadron.GetCurDurability();
                maxDurability = squadron.GetMaxDurability();
            }
            else if (calShip != null)
            {
                uid = calShip.GetUID();
                ShipInfoData shipInfo = ShipInfo.Find(calShip.GetKind());
                if (shipInfo != null)
                {
                    // With a table entry, the image comes from the ship's unit class and the name
                    // is its model index as a Roman numeral.
                    strUnitImage = PublicUIMethod.GetShipUnitClassString(shipInfo.UnitClass);
                    name = PublicUIMethod.ConvertRomanNum(shipInfo.ModelIndex);
                }
                else
                {
                    // Without a table entry, both values are built from the kind alone: kind 512
                    // gives 512 % 100 = 12 and the image Ship_012, and the whole kind 512 becomes
                    // the Roman numeral name.
                    strUnitImage = string.Format("Ship_0{0:D2}", calShip.GetKind() % 100);
                    name = PublicUIMethod.ConvertRomanNum(calShip.GetKind());
                }
                curDurability = calShip.GetCurDurability();
                maxDurability = calShip.GetMaxDurability();
                state = calShip.GetState();
            }
            else if (bmShip != null)
            {
                // Result ships take current durability from the turn result and max durability
                // from the combat ship they wrap.
                uid = bmShip.combatShip.GetUID();
                strUnitImage = PublicUIMethod.GetShipTypeString(bmShip.combatShip.m_eShipClass);
                curDurability = bmShip.durability;
                maxDurability = bmShip.combatShip.GetMaxDurability();
                ShipInfoData shipInfo = ShipInfo.Find(bmShip.combatShip.GetKind());
                if (shipInfo != null)
                {
                    name = PublicUIMethod.ConvertRomanNum(shipInfo.ModelIndex);
                }
                else
                {
                    name = PublicUIMethod.ConvertRomanNum(bmShip.combatShip.GetKind());
                }
            }
            else if (ship != null)
            {
                uid = ship.GetUID();
                strUnitImage = PublicUIMethod.GetShipTypeString(ship.m_eShipClass);
                curDurability = ship.GetCurDurability();
                maxDurability = ship.GetMaxDurability();
                ShipInfoData shipInfo = ShipInfo.Find(ship.GetKind());
                if (shipInfo != null)
                {
                    name = PublicUIMethod.ConvertRomanNum(shipInfo.ModelIndex);
                }
                else
                {
                    name = PublicUIMethod.ConvertRomanNum(ship.GetKind());
                }
                
            }
            else if(unit != null)
            {
                // The unit's class number is stored as its UID. setGroundUnitImage reads it back
                // to pick the sprite group, and SideInfo keys the row by it.
                uid = (int)unit.GetClass();
				if (unit.GetClass() == DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARMORED)
				{
					strUnitImage = "ARMY_Armored";
				}
				else if (unit.GetClass() == DEFINE.GameDefine.eUNIT_CLASS_TYPE.TANK)
				{
					strUnitImage = "ARMY_Tank";
				}
				else if (unit.GetClass() == DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARTILLERY)
				{
					strUnitImage = "Pic_CompletCanon";
				}
                // Ground units report head counts rather than durability, so the counts fill the
                // durability fields and the HP label shows current over maximum count.
                curDurability = unit.GetCurCount();
                maxDurability = unit.GetMaxCount();
                state = unit.GetState();
            }
        }

        public long GetUID() { return uid; }
        public string GetUnitImageName() { return strUnitImage; }
        public int GetCurDurability() { return curDurability; }
        public int GetMaxDurability() { return maxDurability; }
        public eSQUADRON_RANK GetGrade() { return grade; }
        public eSTATE GetState() { return state; }
        public string GetName() { return name; }
        public int GetLevel() { return iLevel; }
    }
      

    /// <summary>
    /// Tracks a squadron as per-aircraft durability maps keyed by aircraft UID. Squadron totals are
    /// sums over the maps, and setSquadron sets the state after each update. The constructor keeps
    /// the dictionaries it is given instead of copying them, so anyone else holding them sees
    /// changes made through SetDurability; Clone builds independent copies.
    /// </summary>
    public class CalculateSquadron : System.ICloneable
    {
        long SquadronUID;
        int Kind;
        short Level;
        eSTATE state;
        Dictionary<long, int> DicAircraftMaxDurability = new Dictionary<long, int>();
        Dictionary<long, int> DicAircraftDurability = new Dictionary<long, int>();

        public CalculateSquadron(long uid, int kind, short level, Dictionary<long, int> dicMax, Dictionary<long, int> dicCur)
        {
            SquadronUID = uid;
            state = eSTATE.NORMAL;
            Kind = kind;
            Level = level;
            DicAircraftMaxDurability = dicMax;
            DicAircraftDurability = dicCur;
        }

        /// <summary>
        /// Copies both maps entry by entry, so the clone can be updated without touching the
        /// original. The clone starts in NORMAL state because the constructor resets it.
        /// </summary>
        public object Clone()
        {
            Dictionary<long, int> DicAircraftDurability = new Dictionary<long, int>();
            var enumerator = this.DicAircraftDurability.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DicAircraftDurability.Add(enumerator.Current.Key, enumerator.Current.Value);
            }
            Dictionary<long, int> DicAircraftMaxDurability = new Dictionary<long, int>();
            var enumeratorMax = this.DicAircraftMaxDurability.GetEnumerator();
            while (enumeratorMax.MoveNext())
            {
                DicAircraftMaxDurability.Add(enumeratorMax.Current.Key, enumeratorMax.Current.Value);
            }
            return new CalculateSquadron(this.SquadronUID, this.Kind, this.Level, DicAircraftMaxDurability, DicAircraftDurability);
        }

        public void SetState(eSTATE s) { state = s; }
        public eSTATE GetState() { return state; }        
        public long GetSquadronUID() { return SquadronUID; }
        public int GetKind() { return Kind; }
        public short GetLevel() { return Level; }

        /// <summary>
        /// Recomputed on every call by summing the map, so an empty squadron totals 0.
        /// </summary>
        public int GetCurDurability()
        {
            int durability = 0;
            var enumerator = DicAircraftDurability.GetEnumerator();
            while (enumerator.MoveNext())
            {
                durability += enumerator.Current.Value;
            }
            return durability;
        }

        public int GetMaxDurability()
        {
            int durability = 0;
            var enumerator = DicAircraftMaxDurability.GetEnumerator();
            while (enumerator.MoveNext())
            {
                durability += enumerator.Current.Value;
            }
            return durability;
        }

        /// <summary>
        /// Negative values are stored as 0. An aircraft UID not yet in the map is added, which also
        /// raises the squadron total.
        /// </summary>
        public void SetDurability(long aircraftUID, int durability)
        {
            durability = System.Math.Max(0, durability);
            if (DicAircraftDurability.ContainsKey(aircraftUID))
            {
                DicAircraftDurability[aircraftUID] = durability;
            }
            else
            {
                DicAircraftDurability.Add(aircraftUID, durability);
            }
        }

        /// <summary>
        /// Returns the live map, and updateSaveData reads current values from it directly.
        /// </summary>
        public Dictionary<long, int> GetAircraft() { return DicAircraftDurability; }

        public bool ContainAircraft(long aircraftUID)
        {
            return DicAircraftDurability.ContainsKey(aircraftUID);
        }
    }

    /// <summary>
    /// Per-ship record of current and max durability plus the display state that setShip assigns;
    /// new records start NORMAL.
    /// </summary>
    public class CalculateShip
    {
        long ShipUID;
        int Kind;
        int CurDurability;
        int MaxDurability;
        eSTATE State;

        public CalculateShip(long uid, int kind, int curDurability, int maxDurability)
        {
            ShipUID = uid;
            Kind = kind;
            CurDurability = curDurability;
            MaxDurability = maxDurability;
            State = eSTATE.NORMAL;
        }

        public void SetState(eSTATE s) { State = s; }
        public eSTATE GetState() { return State; }
        public long GetUID() { return ShipUID; }
        public int GetKind() { return Kind; }
        public int GetCurDurability() { return CurDurability; }
        public int GetMaxDurability() { return MaxDurability; }
        /// <summary>
        /// Clamps at 0, so overkill never leaves a negative durability for the gauges or the next
        /// comparison.
        /// </summary>
        public void SetDurability(int durability)
        {
            CurDurability = System.Math.Max(0, durability);
        }

        public bool Contain(long uid)
        {
            return ShipUID == uid;
        }
    }

    /// <summary>
    /// One record per ground unit class. InitSideInfo and setUnit merge several CombatUnit entries
    /// of the same class into one record with summed counts.
    /// </summary>
    public class CalculateUnit
    {
        DEFINE.GameDefine.eUNIT_CLASS_TYPE ClassType;
        int CurCount;
        int MaxCount;
        eSTATE State;

        public CalculateUnit(DEFINE.GameDefine.eUNIT_CLASS_TYPE classType, int count, int maxCount)
        {
            ClassType = classType;
            InitCount(count, maxCount);
            State = eSTATE.NORMAL;
        }

        public void SetState(eSTATE s) { State = s; }
        public eSTATE GetState() { return State; }
        public DEFINE.GameDefine.eUNIT_CLASS_TYPE GetClass() { return ClassType; }
        public int GetCurCount() { return CurCount; }
        public int GetMaxCount() { return MaxCount; }
        /// <summary>
        /// InitCount sets both counts as given, without clamping, and is used when merging.
        /// SetCount changes only the current count and clamps it at 0.
        /// </summary>
        public void InitCount(int count, int maxCount) { CurCount = count; MaxCount = maxCount; }
        public void SetCount(int count)
        {
            CurCount = System.Math.Max(0, count);
        }

        public bool Contain(DEFINE.GameDefine.eUNIT_CLASS_TYPE classType)
        {
            return ClassType == classType;
        }
    }

    /// <summary>
    /// UID of the ally user; SetSideInfo(PerTurn) uses it to split turn results into ally and
    /// enemy.
    /// </summary>
    long _allyUID;
    /// <summary>
    /// Template row for each team in the current phase; setSideInfo clones it when it needs more
    /// rows.
    /// </summary>
    Dictionary<eTEAM, SideInfo> _dicSideOriginal = new Dictionary<eTEAM, SideInfo>();
    /// <summary>
    /// Pooled rows for each team. They are reused between updates and hidden when not needed.
    /// </summary>
    Dictionary<eTEAM, List<SideInfo>> _dicSide = new Dictionary<eTEAM, List<SideInfo>>();
    /// <summary>
    /// Baseline records for each team from InitSideInfo. setSquadron, setShip and setUnit replace
    /// entries in place, so each update is compared with the previous one.
    /// </summary>
    Dictionary<eTEAM, List<CalculateSquadron>> _dicSquadron = new Dictionary<eTEAM, List<CalculateSquadron>>();
    Dictionary<eTEAM, List<CalculateShip>> _dicShip = new Dictionary<eTEAM, List<CalculateShip>>();
    Dictionary<eTEAM, List<CalculateUnit>> _dicUnit = new Dictionary<eTEAM, List<CalculateUnit>>();

    private bool m_isInfinity = false;
    /// <summary>
    /// -1 marks that no phase is set yet; SetSituationGauge then matches no case and sums nothing.
    /// </summary>
    private DEFINE.GameDefine.ReplayStep Step = (DEFINE.GameDefine.ReplayStep)(-1);

    /// <summary>
    /// Binds every Components member, then hides the controls from Handfight up to but not
    /// including ReplayUI, so those panels start off. It also caches the target count and timer
    /// labels, the three selection animators (index 0 is Select01, the normal attack) and the three
    /// skill info arrows in the same order.
    /// </summary>
    public override void BindUIControls()
    {
		base.BindUIControls();

        BindControl<Components>();

        for (Components i = Components.Handfight; i < Components.ReplayUI; i++)
        {
            GameObject control = GetGameObject(i);
            if (control)
            {
                control.SetActive(false);
            }
        }

        m_LabelSetTargetCount = GetControl<UILabel>(Components.Label_AttackTarget);
        m_LabelTimer = GetControl<UILabel>(Components.Label_Count);

        for (Components i = Components.Select01; i <= Components.Select03; i++)
        {
            m_AttackSelectAnimators.Add(GetControl<Animator>(i));
        }

        m_PopupMessageAnimator = GetControl<Animator>(Components.Popup_message);

        for (Components i = Components.Sprite_SkillInfoArrow01; i <= Components.Sprite_SkillInfoArrow03; i++)
        {
            m_SkillInfoArrows.Add(GetGameObject(i));
        }
    }

    /// <summary>
    /// Set by InitTopInfo; decides whether Escape exits the replay or asks to retreat.
    /// </summary>
    bool m_isManualBattle = false;
    /// <summary>
    /// Wires the button callbacks and caches the widgets used by the skill panel. Both speed
    /// buttons share one handler. Each skill list holds two entries, index 0 for SkillAttack1 and
    /// index 1 for SkillAttack2, matching the skill indices used in SetActionShip. Which speed
    /// button, label and effect are cached depends on whether a replay is playing, so
    /// SetChangeSpeedButtonText updates only that set.
    /// </summary>
    public override void BindUIEvents()
    {
		base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Pause, new EventDelegate.Callback(onClick_Pause));
        BindEvent<UIButton>(Components.Button_Skip, new EventDelegate.Callback(onClick_Skip));
        BindEvent<UIButton>(Components.Button_Play, new EventDelegate.Callback(onClick_ReplayExit));
        BindEvent<UIButton>(Components.Button_ChangeSpeed_Replay, new EventDelegate.Callback(onClick_ChangeSpeed));
        // manual
        BindEvent<UIButton>(Components.Button_Quit, new EventDelegate.Callback(onClick_Retreat));
        BindEvent<UIButton>(Components.Button_StartBattle, new EventDelegate.Callback(onClick_StartManualBattle));
        BindEvent<UIButton>(Components.Button_ShipGroup1, new EventDelegate.Callback(onClick_ShipGroup1));
        BindEvent<UIButton>(Components.Button_ShipGroup2, new EventDelegate.Callback(onClick_ShipGroup2));
        BindEvent<UIButton>(Components.Button_ShipGroup3, new EventDelegate.Callback(onClick_ShipGroup3));
        BindEvent<UIButton>(Components.Button_Attack, new EventDelegate.Callback(OnClick_Attack));
        // The click handlers for the two skill buttons are bound only in the mini game; otherwise
        // skills are chosen through the press handlers that SetActionShip installs.
        if (ManualBattleManager.isMiniGame == true)
        {
            BindEvent<UIButton>(Components.Button_SkillAttack1, new EventDelegate.Callback(OnClick_SkillAttack1));
            BindEvent<UIButton>(Components.Button_SkillAttack2, new EventDelegate.Callback(OnClick_SkillAttack2));
        }
        BindEvent<UIButton>(Components.Button_ChangeCameraView, new EventDelegate.Callback(onClick_ChangeCameraView));
        BindEvent<UIButton>(Components.Button_AutoBattle, new EventDelegate.Callback(onClick_AutoBattle));
        BindEvent<UIButton>(Components.Button_ChangeSpeed_Manual, new EventDelegate.Callback(onClick_ChangeSpeed));

        m_ChangeCameraButton = GetControl<UIButton>(Components.Button_ChangeCameraView);
        m_ChangeCameraSprite = GetControl<UISprite>(Components.Sprite_ChangeCameraView);
        m_ChangeCameraText = GetControl<UILabel>(Components.Label_ChangeCameraView);

        SetActive(Components.Enemy_Select, false);

        m_AutoBattleSprite = GetControl<UISprite>(Components.Sprite_AutoIcon);
        m_AutoBattleAnimator = GetControl<Animator>(Components.Button_AutoBattle);
        
        m_SkillButtons.Clear();
        m_SkillButtons.Add(GetControl<UIButton>(Components.Button_SkillAttack1));
        m_SkillButtons.Add(GetControl<UIButton>(Components.Button_SkillAttack2));
        m_SkillSprites.Clear();
        m_SkillSprites.Add(GetControl<UISprite>(Components.Sprite_SkillAttack1Icon));
        m_SkillSprites.Add(GetControl<UISprite>(Components.Sprite_SkillAttack2Icon));
        m_SkillOnObject.Clear();
        m_SkillOnObject.Add(GetGameObject(Components.Bg_SkillOn01));
        m_SkillOnObject.Add(GetGameObject(Components.Bg_SkillOn02));
        m_SkillOffObject.Clear();
        m_SkillOffObject.Add(GetGameObject(Components.Bg_SkillOff01));
        m_SkillOffObject.Add(GetGameObject(Components.Bg_SkillOff02));
        m_SkillSlider.Clear();
        m_SkillSlider.Add(GetControl<UISlider>(Components.Slider_SkillGauge01));
        m_SkillSlider.Add(GetControl<UISlider>(Components.Slider_SkillGauge02));
        m_SkillButtonAnimator.Clear();
        m_SkillButtonAnimator.Add(GetControl<Animator>(Components.FX_UI_Button_SkillAttack1));
        m_SkillButtonAnimator.Add(GetControl<Animator>(Components.FX_UI_Button_SkillAttack2));
        m_SkillGaugeSprites.Clear();
        m_SkillGaugeSprites.Add(GetControl<UISprite>(Components.Sprite_Skill_Foreground01));
        m_SkillGaugeSprites.Add(GetControl<UISprite>(Components.Sprite_Skill_Foreground));
        // The enabled and disabled icon colours share the first icon's tint and differ only in
        // alpha, 1.0 against 0.31.
        if (m_SkillSprites[0] != null)
        {
            m_SkillSpriteEnableColor = m_SkillSprites[0].color;
            m_SkillSpriteEnableColor.a = 1.0f;
            m_SkillSpriteDisableColor = m_SkillSprites[0].color;
            m_SkillSpriteDisableColor.a = 0.31f;
        }
        // Gauge colours come from the two foreground sprites: the first gives the enabled look and
        // the second the disabled look.
        if (m_SkillGaugeSprites[0] != null)
        {
            m_SkillGaugeEnableColor = m_SkillGaugeSprites[0].color;
            m_SkillGaugeDisableColor = m_SkillGaugeSprites[1].color;
        }

        if(ReplayManager.IsPlayReplay)
        {
            m_ChangeSpeedButton = GetGameObject(Components.Button_ChangeSpeed_Replay);
            m_ChangerSpeedLabel = GetControl<UILabel>(Components.Label_Speed_Replay);
            m_ChangeSpeedEffect = GetGameObject(Components.FX_UI_Speed_On_Replay);
        }
        else
        {
            m_ChangeSpeedButton = GetGameObject(Components.Button_ChangeSpeed_Manual);
            m_ChangerSpeedLabel = GetControl<UILabel>(Components.Label_Speed_Manual);
            m_ChangeSpeedEffect = GetGameObject(Components.FX_UI_Speed_On_Manual);

            m_EnemyShipInfoAni = GetControl<Animator>(Components.Enemy_ShipInfo);
        }        
    }

    /// <summary>
    /// The portrait atlas is static, so it is loaded only once and reused by InitTopInfo for
    /// monster portraits.
    /// </summary>
    public override void Init()
    {
        base.Init();

        if (m_Portraits01Atlas == null)
        {
            m_Portraits01Atlas = AtlasManager.Instance.Get("Atlas_Portraits_New");
        }
    }

    public override void SetControl()
    {
        base.SetControl();
    }

    /// <summary>
    /// Each open starts from a clean HUD: turn gauge hidden, infinite-turn flag cleared, start
    /// button disabled and hidden, retreat button, popup and target count hidden.
    /// </summary>
    public override void Open()
    {
        base.Open();

        HideTurnGauge();
        m_isInfinity = false;

        SetEnableStartBattleButton(false);
        SetActive(Components.Button_StartBattle, false);
        SetActive(Components.Button_Quit, false);
        SetActive(Components.Popup_message, false);
        if (m_LabelSetTargetCount != null)
        {
            m_LabelSetTargetCount.gameObject.SetActive(false);
        }
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// Escape leaves the replay in replay mode and asks to retreat in a manual battle, using the
    /// mode InitTopInfo stored.
    /// </summary>
    public override void onClick_Escape()
    {
        if(m_isManualBattle == false)
        {
            onClick_ReplayExit();
        }
        else
        {
            onClick_Retreat();
        }
    }

    public override void Close_End()
    {
        base.Close_End();
    }

    /// <summary>
    /// Holds the time scale that was in effect before pausing. 0 means not paused, so one button
    /// both pauses and resumes.
    /// </summary>
    float lastTimeScale = 0.0f;
    void onClick_Pause()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if(lastTimeScale == 0.0f)
        {
            lastTimeScale = ReplayBattle.CurTimeScale;
            ReplayBattle.SetTimeScale(0.0f);
        }
        else
        {
            onClick_Resume();
        }        
    }

    void onClick_Resume()
    {
        if(lastTimeScale != 0.0f)
        {
            ReplayBattle.SetTimeScale(lastTimeScale);
            lastTimeScale = 0.0f;
        }
    }

    /// <summary>
    /// Resumes first so a paused time scale is not carried into the next phase, then closes the
    /// dialog and calls the skip hook if one is set.
    /// </summary>
    void onClick_Skip()
    {        
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        onClick_Resume();

        Close();

        if(ReplayManager.SkipPhase != null)
        {
            ReplayManager.SkipPhase();
        }        
    }

    /// <summary>
    /// Does nothing until a replay has started, so Escape before that point has no effect.
    /// </summary>
    public void onClick_ReplayExit()
    {
        if (ReplayManager.IsStartReplay == false)
        {
            return;
        }

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        Close();
        ReplayManager.Instance.CloseReplayProcess();
    }

    /// <summary>
    /// Ignored until a manual battle has started. It only asks for confirmation: the battle ends in
    /// the confirm callbacks, and cancel does nothing.
    /// </summary>
    void onClick_Retreat()
    {
        if (ManualBattleManager.IsStartManualBattle == false)
        {
            return;
        }

        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        MessageBoxDlg messageBoxDlg = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg","UI Root", true);
        if (messageBoxDlg != null)
        {
            
            if (ManualBattleManager.isMiniGame == true)
            {
                messageBoxDlg.Set(
                    NTextManager.Instance.GetText("UI_COMMON_INFO"),
                    NTextManager.Instance.GetText("UI_TUTORIAL_SKIP"),
                    NTextManager.Instance.GetText("UI_TUTORIAL_BUTTON_SKIP"),
                    delegate
                    {
                        // Mini game path: records a funnel event, closes the dialog, flags the
                        // mini game retreat on the manager and ends the process.
                        DradevoTracker.TrackerEventFunnelKpi(105041, "battle skip");
                        Close();
                        ManualBattleManager.Instance.m_bRetreatMiniGame = true;
                        ManualBattleManager.Instance.CloseReplayProcess();
                    },
                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () => { }
                );
            }
            else
            {
                messageBoxDlg.Set(
                                    NTextManager.Instance.GetText("UI_RETREAT_WARNING_TITLE"),
                                    NTextManager.Instance.GetText("UI_RETREAT_WARNING"),
                                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                    delegate
                                    {
                                        // Regular battle path: marks the retreat as user-initiated
                                        // on the battle object before closing and ending the
                                        // process.
                                        ManualBattleManager.Instance.manualBattle.IsUserRetreat = true;
                                        Close();
                                        ManualBattleManager.Instance.CloseReplayProcess();
                                    },
                                    NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CANCEL"), () => { }
                                );
            }
        }
    }

    /// <summary>
    /// The manager toggles first, then the button is redrawn from the new state.
    /// </summary>
    public void onClick_AutoBattle()
    {
        ManualBattleManager.Instance.SetAutoBattle();
        SetAutoBattleButton();
    }

    void onClick_ChangeSpeed()
    {
        ReplayBattle.ChangeSpeed();
        SetChangeSpeedButton();
    }

    /// <summary>
    /// The start button is hidden only when the manager accepts the start; otherwise it stays for
    /// another try.
    /// </summary>
    void onClick_StartManualBattle()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        if (ManualBattleManager.Instance.OnClickStartBattle())
        {
            HideStartBattleButton();
        }
    }

    /// <summary>
    /// Group buttons 1 to 3 select battle groups 0 to 2.
    /// </summary>
    void onClick_ShipGroup1()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        ManualBattleManager.Instance.manualBattle.SelectedManualBattleGroup(0);
    }

    void onClick_ShipGroup2()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        ManualBattleManager.Instance.manualBattle.SelectedManualBattleGroup(1);
    }

    void onClick_ShipGroup3()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        ManualBattleManager.Instance.manualBattle.SelectedManualBattleGroup(2);
    }

    void onClick_ChangeCameraView()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        ManualBattleManager.Instance.m_CurManualBattleSceneData.ToggleCineView();
    }

    /// <summary>
    /// Set in BindUIEvents. The speed button, label and effect belong to either the replay or the
    /// manual set, depending on the mode at bind time.
    /// </summary>
    UISprite m_AutoBattleSprite = null;
    Animator m_AutoBattleAnimator = null;
    GameObject m_ChangeSpeedButton = null;
    UILabel m_ChangerSpeedLabel = null;
    GameObject m_ChangeSpeedEffect = null;
   
    /// <summary>
    /// Chooses the template row for the phase: PHASE_1 uses the air rows, PHASE_2 and PHASE_4 the
    /// ship rows, PHASE_3 the ground rows. The step must be one of these four; with any other value
    /// the dictionary stays empty and the indexers below throw KeyNotFoundException.
    /// </summary>
    public void InitSideObject(DEFINE.GameDefine.ReplayStep step)
    {
        _dicSideOriginal.Clear();
        if (DEFINE.GameDefine.ReplayStep.PHASE_1 == step)
        {
            _dicSideOriginal.Add(eTEAM.ALLY, new SideInfo(eTEAM.ALLY, step, GetGameObject(Components.Unit_Air_Left)));
            _dicSideOriginal.Add(eTEAM.ENEMY, new SideInfo(eTEAM.ENEMY, step, GetGameObject(Components.Unit_Air_Right)));
        }
        else if (DEFINE.GameDefine.ReplayStep.PHASE_2 == step ||
            DEFINE.GameDefine.ReplayStep.PHASE_4 == step)
        {
            _dicSideOriginal.Add(eTEAM.ALLY, new SideInfo(eTEAM.ALLY, step, GetGameObject(Components.Unit_Left)));
            _dicSideOriginal.Add(eTEAM.ENEMY, new SideInfo(eTEAM.ENEMY, step, GetGameObject(Components.Unit_Right)));
        }
        else if(DEFINE.GameDefine.ReplayStep.PHASE_3 == step)
        {
            _dicSideOriginal.Add(eTEAM.ALLY, new SideInfo(eTEAM.ALLY, step, GetGameObject(Components.Unit_Ground_Left)));
            _dicSideOriginal.Add(eTEAM.ENEMY, new SideInfo(eTEAM.ENEMY, step, GetGameObject(Components.Unit_Ground_Right)));
        }

        // The SideInfo constructor activates its object, so the templates are hidden again here;
        // only clones are ever shown.
        _dicSideOriginal[eTEAM.ALLY].go.SetActive(false);
        _dicSideOriginal[eTEAM.ENEMY].go.SetActive(false);
    }

    /// <summary>
    /// Sets the start button's enabled flag and greys its sprite together, so its look matches
    /// whether it can be clicked.
    /// </summary>
    public void SetEnableStartBattleButton(bool isEnable)
    {
        if (isEnable == true)
        {
            UIButton uiButton_Button_StartBattle = GetControl<UIButton>(Components.Button_StartBattle);
            if (uiButton_Button_StartBattle != null)
            {
                uiButton_Button_StartBattle.enabled = true;
            }

            UISprite uiSprite_Sprite_StartBattle = GetControl<UISprite>(Components.Sprite_StartBattle);
            if (uiSprite_Sprite_StartBattle != null)
            {
                uiSprite_Sprite_StartBattle.gray = false;
            }            
        }
        else
        {
            UIButton uiButton_Button_StartBattle = GetControl<UIButton>(Components.Button_StartBattle);
            if (uiButton_Button_StartBattle != null)
            {
                uiButton_Button_StartBattle.enabled = false;
            }

            UISprite uiSprite_Sprite_StartBattle = GetControl<UISprite>(Components.Sprite_StartBattle);
            if (uiSprite_Sprite_StartBattle != null)
            {
                uiSprite_Sprite_StartBattle.gray = true;
            }
        }
    }

    /// <summary>
    /// Buttons shown for the current attacker groups, in group order; ShowShipGroupButtons toggles
    /// only these.
    /// </summary>
    List<UIButton> m_ManualBattleShipGroupButtons = new List<UIButton>();
    /// <summary>
    /// An empty group list returns before anything changes and keeps the earlier buttons. Otherwise
    /// each group fills the button at its index, and the target count label is shown as 0 out of
    /// the ally's ship count.
    /// </summary>
    public void InitEnableManualBattleGroupButton(BattleUser battleUser, List<ManualBattleGroup> attackerGroupList)
    {
        if(attackerGroupList.Count <= 0)
        {
            return;
        }

        m_ManualBattleShipGroupButtons.Clear();
        for(int iIndex=0; iIndex<attackerGroupList.Count; ++iIndex)
        {
            InitManualBattleGroupButton(iIndex, attackerGroupList[iIndex].m_eShipClass);
        }

        if(m_LabelSetTargetCount != null)
        {
            m_LabelSetTargetCount.gameObject.SetActive(true);
        }
        SetAttackerTargetCount(0, battleUser.m_ListShips.Count);
    }

    /// <summary>
    /// Finds the button, label and sprite by offsetting from the ShipGroup1 members, so groups 0 to
    /// 2 map to ShipGroup1 to ShipGroup3. The label gets the localized class name from
    /// GetShipTypeString below, and the sprite gets the class sprite name from PublicUIMethod.
    /// </summary>
    void InitManualBattleGroupButton(int iGroupIndex, DEFINE.GameDefine.eSHIP_CLASS_TYPE eClassType)
    {
        UIButton uiButton_ShipGroup = GetControl<UIButton>(Components.Button_ShipGroup1 + iGroupIndex);
        UILabel uiLabel_LabelShipGroup = GetControl<UILabel>(Components.Label_ShipGroup1 + iGroupIndex);
        UISprite uiSprite_SpriteShipGroup = GetControl<UISprite>(Components.Sprite_ShipGroup1 + iGroupIndex);

        if (uiButton_ShipGroup != null)
        {
            uiButton_ShipGroup.SetActive(true);
            m_ManualBattleShipGroupButtons.Add(uiButton_ShipGroup);
        }

        if (uiLabel_LabelShipGroup != null)
        {
            uiLabel_LabelShipGroup.text = GetShipTypeString(eClassType);
        }

        if (uiSprite_SpriteShipGroup != null)
        {
            uiSprite_SpriteShipGroup.spriteName = PublicUIMethod.GetShipTypeString(eClassType);
        }
    }

    /// <summary>
    /// DEFENCE, DESTROYER and SUPPORT map to class kinds 1, 2 and 3; any other class also falls
    /// back to kind 3.
    /// </summary>
    string GetShipTypeString(DEFINE.GameDefine.eSHIP_CLASS_TYPE eClassType)
    {
        if(eClassType == DEFINE.GameDefine.eSHIP_CLASS_TYPE.DEFENCE)
        {
            return NTextManager.Instance.GetText("UI_MANUAL_BATTLE_CLASS_KIND_1");
        }
        else if(eClassType == DEFINE.GameDefine.eSHIP_CLASS_TYPE.DESTROYER)
        {
            return NTextManager.Instance.GetText("UI_MANUAL_BATTLE_CLASS_KIND_2");
        }
        else if(eClassType == DEFINE.GameDefine.eSHIP_CLASS_TYPE.SUPPORT)
        {
            return NTextManager.Instance.GetText("UI_MANUAL_BATTLE_CLASS_KIND_3");
        }

        return NTextManager.Instance.GetText("UI_MANUAL_BATTLE_CLASS_KIND_3");
    }

    /// <summary>
    /// Only disables: a group with no living ship has its button disabled and greyed, and nothing
    /// here turns a button back on.
    /// </summary>
    public void CheckEnableManualBattleGroupButton(List<ManualBattleGroup> groupList)
    {
        for(int iIndex=0; iIndex<groupList.Count; ++iIndex)
        {
            List<ReplayScenePhase2Ship> aliveShipList = groupList[iIndex].m_GroupShipList.Where(ship => ship.IsAlive()).ToList();
            if(aliveShipList.Count <= 0)
            {
                SetEnableManualBattleGroupButton(iIndex, false);
            }
        }
    }

    void SetEnableManualBattleGroupButton(int iGroupIndex, bool isEnable)
    {
        UIButton uiButton_ShipGroup = GetControl<UIButton>(Components.Button_ShipGroup1 + iGroupIndex);
        UISprite uiSprite_SpriteShipGroup = GetControl<UISprite>(Components.Sprite_ShipGroup1 + iGroupIndex);

        if (uiButton_ShipGroup != null)
        {
            if (isEnable == true)
            {
                uiButton_ShipGroup.enabled = true;
            }
            else
            {
                uiButton_ShipGroup.enabled = false;
            }            
        }

        if (uiSprite_SpriteShipGroup != null)
        {
            if (isEnable == true)
            {
                uiSprite_SpriteShipGroup.gray = false;
            }
            else
            {
                uiSprite_SpriteShipGroup.gray = true;
            }
        }
    }

    /// <summary>
    /// Sets up the top bar for both sides and switches between the replay and manual button sets.
    /// The helper delegates below share wrapName and wrapImageID through closure, so for each side
    /// the detector must run before the label and portrait helpers read those values. The attacker
    /// block finishes before the defender block overwrites them.
    /// </summary>
    public void InitTopInfo(BattleUser ally, BattleUser enemy, bool isManualBattle)
    {
        m_isManualBattle = isManualBattle;
        if(m_isManualBattle)
        {
            SetActive(Components.Battle_Button, false);
            SetActive(Components.ManualBattle_Button, true);
            if (m_LabelTimer != null)
            {
                m_LabelTimer.gameObject.SetActive(true);
            }

            SetActive(Components.Turn, true);

            SetAutoBattleButtonSprite();
        }
        else
        {
            SetActive(Components.Battle_Button, true);
            SetActive(Components.ManualBattle_Button, false);
            if (m_LabelTimer != null)
            {
                m_LabelTimer.gameObject.SetActive(true);
            }
        }

        // Resets the timer warning so the red colour and alarm can fire again in this battle.
        m_isTimerRedColor = false;
        if (m_LabelTimer != null)
        {
            m_LabelTimer.color = m_TimerWhiteColor;
        }

        string wrapName = string.Empty;
        int wrapImageID = 0;
        // By default the name is guild plus lord name, with the lord's image ID. Special names
        // override this: a leading '@' is parsed as an AI name with image -1; UID 0 with "MONSTER"
        // in the name is used as a text key with image -2; UID 0 with an empty name uses the
        // EMPIRE_GUARD text with image -1. wrapImage2Sprite reads IDs 0, -1 and -2 as hidden,
        // fixed sprite and monster portrait.
        System.Action<long, string, string, int> wrapImageDetector =
            delegate (long uid, string name, string guildName, int imageID)
            {
            wrapName = PublicUIMethod.MergeGuildAndLordName(guildName, name);
            wrapImageID = imageID;

            if (name.IndexOf('@') == 0)
            {
                wrapName = PublicUIMethod.MergeGuildAndLordName(guildName, AiNameInfo.Parse(name));
                wrapImageID = -1;
            }
            else if (uid == 0 && name.IndexOf("MONSTER") >= 0)
            {
                wrapName = NTextManager.Instance.GetText(name);
                wrapImageID = -2;
            }
            else if (uid == 0 && name == string.Empty)
            {
                wrapName = NTextManager.Instance.GetText("EMPIRE_GUARD");
                wrapImageID = -1;
            }
            };

        // Each display helper shows its control before writing to it.
        System.Action<Components, string> wrapName2Label =
            delegate (Components comp, string name)
            {
                SetActive(comp, true);
                SetText(comp, name);
            };

        // The level text is the shared level prefix followed directly by the number.
        System.Action<Components, int> wrapLevel2Label =
            delegate (Components comp, int level)
            {
                SetActive(comp, true);
                SetText(comp, string.Format("{0}{1}", PublicUIMethod.GetLevelString(), level));
            };

        // The sprite's original atlas is remembered on first use. Monster portraits (-2) switch to
        // the portraits atlas and every other ID restores the original, so a sprite reused across
        // battles does not keep the wrong atlas.
        System.Action<Components, Components, int, bool> wrapImage2Sprite =
            delegate (Components comp, Components tex, int id, bool isAttack)
            {
                UISprite sprite = GetControl<UISprite>(comp);
                if (sprite != null)
                {
                    if (m_PortraitsOriginAtlas == null)
                        m_PortraitsOriginAtlas = sprite.atlas;

                    if (id == -2)
                    {
                        if (m_Portraits01Atlas != null)
                        {
                            sprite.atlas = m_Portraits01Atlas;
                        }
                    }
                    else
                    {
                        if (sprite.atlas.name.CompareTo(m_PortraitsOriginAtlas.name) != 0)
                        {
                            sprite.atlas = m_PortraitsOriginAtlas;
                        }
                    }
                }

                // 0 hides the portrait. -1 shows a fixed sprite chosen by whether the enemy lord
                // name starts with '@'. -2 shows a monster portrait chosen through MonsterInfo by
                // the enemy's lord level, padded to two digits, with a fixed fallback. Any other
                // ID loads a user profile image.
                if (id == 0)
                {
                    SetActive(comp, false);
                }
                else if (id == -1)
                {
                    SetActive(comp, true);
                    if (enemy.m_lordname.IndexOf('@') == 0)
                    {
                        SetSprite(comp, "Monster_pic_00");
                    }
                    else
                    {
                        SetSprite(comp, "Flag_EastIndiaCompany"); // Flag_EastIndiaCompany
                    }
                }
                else if (id == -2)
                {
                    UISprite uiSprite = GetControl<UISprite>(comp);
                    if (uiSprite != null)
                    {
                        uiSprite.atlas.name = "Atlas_Portraits_New";
                        uiSprite.gameObject.SetActive(true);

                        var monsterInfo = MonsterInfo.Find(enemy.m_lordlevel);
                        if (monsterInfo != null)
                        {
                            SetSprite(comp, string.Format("Monster_pic_{0:d2}", monsterInfo.RecyclerKind));
                        }
                        else
                        {
                            SetSprite(comp, "Monster_pic_01");
                        }
                    }
                }
                else
                {
                    // The sprite and the texture are both hidden until the profile lookup answers,
                    // so a slow load shows neither.
                    SetActive(comp, false);
                    SetActive(tex, false);

                    UserProfile.ProfileImageManager manager = new UserProfile.ProfileImageManager();
                    UserProfile.ProfileImage profileImage;

                    if (isAttack == true)
                    {
                        profileImage = new UserProfile.ProfileImage(ally.m_profilePath, id, null);
                    }
                    else
                    {
                        profileImage = new UserProfile.ProfileImage(enemy.m_profilePath, id, null);
                    }

                    // In the callback, ID 0 or a missing downloaded texture falls back to the
                    // numbered lord sprite; otherwise the downloaded texture is shown in place of
                    // the sprite. isAttack above picks the ally's or the enemy's profile path.
                    manager.GetOtherProfileImage(profileImage, delegate (UserProfile.ProfileImage profile)
                    {
                        if (profile.imageID == 0)
                        {
                            SetActive(comp, true);
                            SetSprite(comp, string.Format("Lord_pic_{0:d2}", profile.imageID));
                        }
                        else if (profile.profileTexutre == null)
                        {
                            SetActive(comp, true);
                            SetSprite(comp, string.Format("Lord_pic_{0:d2}", profile.imageID));
                        }
                        else
                        {
                            SetActive(tex, true);
                            GetControl<UITexture>(tex).mainTexture = profile.profileTexutre;
                        }
                    });
                }

            };

        // Positive IDs show the mark and set its symbol sprite, for example 7 gives Guild_Flag_07;
        // 0 or less hides the mark.
        System.Action<Components, Components, int> wrapGuildFlag2Sprite =
            delegate (Components comp1, Components comp2, int id)
            {
                if (id > 0)
                {
                    SetActive(comp1, true);
                    SetSprite(comp2, string.Format("Guild_Flag_{0:d2}", id));
                }
                else
                {
                    SetActive(comp1, false);
                }
            };

        // Attacker TOP
        wrapImageDetector(ally.m_uid, ally.m_lordname, ally.m_guildname, ally.m_lordImageID);
        wrapName2Label(Components.Label_AttackerTop_Name, wrapName);
        wrapLevel2Label(Components.Label_AttackerTop_Level, ally.m_lordlevel);
        wrapImage2Sprite(Components.Sprite_AttackerTop_Img, Components.Texture_Portrait, wrapImageID, true);
        wrapGuildFlag2Sprite(Components.Sprite_AttackerTop_GuildMark, Components.Sprite_AttackerTop_Guild_Symbol, ally.m_guildFlagID);

        // Defender TOP
        wrapImageDetector(enemy.m_uid, enemy.m_lordname, enemy.m_guildname, enemy.m_lordImageID);
        wrapName2Label(Components.Label_DefenderTop_Name, wrapName);
        wrapLevel2Label(Components.Label_DefenderTop_Level, enemy.m_lordlevel);
        wrapImage2Sprite(Components.Sprite_DefenderTop_Img, Components.Texture_Portrait01, wrapImageID, false);
        wrapGuildFlag2Sprite(Components.Sprite_DefenderTop_GuildMark, Components.Sprite_DefenderTop_Guild_Symbol, enemy.m_guildFlagID);
    }

    public void SetShowTimer(bool bShowTimer)
    {
        if(m_LabelTimer != null)
        {
            m_LabelTimer.gameObject.SetActive(bShowTimer);
        }
    }

    /// <summary>
    /// Hides the turn area, the infinity icon and the timer label together.
    /// </summary>
    public void HideTurnGauge()
    {
        GetGameObject(Components.Turn).SetActive(false);
        GetGameObject(Components.Sprite_icon_infinity).SetActive(false);

        if (m_LabelTimer != null)
        {
            m_LabelTimer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// With vs false, either the infinity icon or the timer label is shown, depending on
    /// isInfinity; with vs true both are hidden. The turn area is shown in every case, and the flag
    /// is kept for SetTurnGage.
    /// </summary>
    public void ShowTurnGage(bool vs, bool isInfinity)
    {
        m_isInfinity = isInfinity;

        if (vs == false)
        {
            GetGameObject(Components.Sprite_icon_infinity).SetActive(m_isInfinity);
            
            if (m_LabelTimer != null)
            {
                m_LabelTimer.gameObject.SetActive(!m_isInfinity);
            }
        }
        else
        {
            GetGameObject(Components.Sprite_icon_infinity).SetActive(false);

            if (m_LabelTimer != null)
            {
                m_LabelTimer.gameObject.SetActive(false);
            }
        }

        GetGameObject(Components.Turn).SetActive(true);
    }

    /// <summary>
    /// Ignored when turns are infinite; otherwise writes the current turn into the timer label.
    /// </summary>
    public void SetTurnGage(int curTurn, int maxTurn)
    {
        if (m_isInfinity)
            return;

        if (m_LabelTimer != null)
        {
            m_LabelTimer.text = curTurn.ToString();
        }
    }
    UILabel m_LabelSetTargetCount = null;
    UILabel m_LabelTimer = null;
    UIButton m_ChangeCameraButton = null;
    UISprite m_ChangeCameraSprite = null;
    UILabel m_ChangeCameraText = null;

    /// <summary>
    /// Recomputes the balance bars from the stored records, not from the rows. It sums current
    /// durability (unit counts in PHASE_3) per team for the data kind of the current Step, writes
    /// each team's total, then tweens the two bar widths and the centre marker. PHASE_2 and PHASE_4
    /// both count ships.
    /// </summary>
    public void SetSituationGauge()
    {
        int allyQuantity = 0;
        int enemyQuantity = 0;
        int totalQuantity = 0;

        // The three summing helpers share one shape: walk each team's records, skip nulls, and add
        // the current value to that team and to the total.
        System.Action wrapSquadron =
            delegate ()
        {
            var enumerator = _dicSquadron.GetEnumerator();
            while (enumerator.MoveNext())
            {
                eTEAM team = enumerator.Current.Key;
                // Keys at or above MAX are not teams and are skipped, so only ally and enemy
                // totals count.
                if (team >= eTEAM.MAX)
                    continue;

                var enumeratorInList = enumerator.Current.Value.GetEnumerator();
                while (enumeratorInList.MoveNext())
                {
                    CalculateSquadron squadron = enumeratorInList.Current;
                    if (squadron == null)
                        continue;

                    if (team == eTEAM.ALLY)
                    {
                        allyQuantity += squadron.GetCurDurability();
                        totalQuantity += squadron.GetCurDurability();
                    }
                    else if (team == eTEAM.ENEMY)
                    {
                        enemyQuantity += squadron.GetCurDurability();
                        totalQuantity += squadron.GetCurDurability();
                    }
                }
            }
        };

        System.Action wrapShip =
            delegate ()
        {
            var enumerator = _dicShip.GetEnumerator();
            while (enumerator.MoveNext())
            {
                eTEAM team = enumerator.Current.Key;
                if (team >= eTEAM.MAX)
                    continue;

                var enumeratorInList = enumerator.Current.Value.GetEnumerator();
                while (enumeratorInList.MoveNext())
                {
                    CalculateShip ship = enumeratorInList.Current;
                    if (ship == null)
                        continue;

                    if (team == eTEAM.ALLY)
                    {
                        allyQuantity += ship.GetCurDurability();
                        totalQuantity += ship.GetCurDurability();
                    }
                    else if (team == eTEAM.ENEMY)
                    {
                        enemyQuantity += ship.GetCurDurability();
                        totalQuantity += ship.GetCurDurability();
                    }
                }
            }
        };

        System.Action wrapUnit =
            delegate ()
        {
            var enumerator = _dicUnit.GetEnumerator();
            while (enumerator.MoveNext())
            {
                eTEAM team = enumerator.Current.Key;
                if (team >= eTEAM.MAX)
                    continue;

                var enumeratorInList = enumerator.Current.Value.GetEnumerator();
                while (enumeratorInList.MoveNext())
                {
                    CalculateUnit unit = enumeratorInList.Current;
                    if (unit == null)
                        continue;

                    if (team == eTEAM.ALLY)
                    {
                        allyQuantity += unit.GetCurCount();
                        totalQuantity += unit.GetCurCount();
                    }
                    else if (team == eTEAM.ENEMY)
                    {
                        enemyQuantity += unit.GetCurCount();
                        totalQuantity += unit.GetCurCount();
                    }
                }
            }
        };

        switch (Step)
        {
            case DEFINE.GameDefine.ReplayStep.PHASE_1: wrapSquadron(); break;
            case DEFINE.GameDefine.ReplayStep.PHASE_2: wrapShip(); break;
            case DEFINE.GameDefine.ReplayStep.PHASE_3: wrapUnit(); break;
            case DEFINE.GameDefine.ReplayStep.PHASE_4: wrapShip(); break;
        }

        // Negative totals are shown as 0.
        System.Action<Components, int> wrapQuantity =
            delegate (Components labelComp, int cur)
        {
            int curDurability = cur;
            if (curDurability < 0)
            {
                curDurability = 0;
            }

            SetActive(labelComp, true);
            SetText(labelComp, PublicUIMethod.ThousandSeparateString(curDurability));
        };

        // Each bar's width is its team's share of the combined width, tweened over half a second.
        System.Action<Components, int, int, int> wrapUnitGage =
            delegate (Components spriteComp, int cur, int max, int width)
        {
            float fRatio = cur / (float)max;

            UISprite uiSprite_SpriteComp = GetControl<UISprite>(spriteComp);
            if (uiSprite_SpriteComp != null)
            {
                TweenWidth tweenWidth = uiSprite_SpriteComp.gameObject.GetComponent<TweenWidth>();
                if(tweenWidth == null)
                {
                    uiSprite_SpriteComp.gameObject.AddComponent<TweenWidth>();
                }

                TweenWidth.Begin(uiSprite_SpriteComp, 0.5f, (int)(width * fRatio));
            }
        };

        // The marker moves from the middle by the ally's share minus one half, times the full
        // width. Example: ally 300 and enemy 100 give a total of 400; with a combined width of 400
        // the ally bar becomes 300, the enemy bar 100, and the marker moves to 400 × (0.75 − 0.5)
        // = 100. A zero total keeps the marker centred.
        System.Action<Components, int, int, int> wrapCenterGage =
            delegate (Components comp, int cur, int max, int width)
        {
            float fRatio = 0;
            if (max > 0)
            {
                fRatio = cur / (float)max;
            }
            else
            {
                fRatio = 0.5f;
            }

            GameObject markerObject = GetGameObject(comp);
            if (markerObject != null)
            {
                TweenPosition tweenPosition = markerObject.GetComponent<TweenPosition>();
                if (tweenPosition == null)
                {
                    markerObject.AddComponent<TweenPosition>();
                }

                Vector3 vector_LocalPosition = markerObject.transform.localPosition;

                TweenPosition.Begin(markerObject, 0.5f, new Vector3(width*(fRatio-0.5f), vector_LocalPosition.y, vector_LocalPosition.z));
            }
        };

        // Both bar sprites are updated before their local x positions are read. The absolute x
        // offsets from the centre add up to the width the two bars share.
        GetControl<UISprite>(Components.Gage_Situation01).Update();
        GetControl<UISprite>(Components.Gage_Situation02).Update();
        GameObject allyUnit = GetGameObject(Components.Gage_Situation01);
        GameObject enemyUnit = GetGameObject(Components.Gage_Situation02);
        int allyUnitWidth = (int)System.Math.Abs(allyUnit.transform.localPosition.x);
        int enemyUnitWidth = (int)System.Math.Abs(enemyUnit.transform.localPosition.x);
        int totalUnitWidth = allyUnitWidth + enemyUnitWidth;

        wrapQuantity(Components.Label_Situation01, allyQuantity);
        wrapUnitGage(Components.Gage_Situation01, allyQuantity, totalQuantity, totalUnitWidth);
        wrapQuantity(Components.Label_Situation02, enemyQuantity);
        wrapUnitGage(Components.Gage_Situation02, enemyQuantity, totalQuantity, totalUnitWidth);
        wrapCenterGage(Components.Sprite_Situation_Center, allyQuantity, totalQuantity, totalUnitWidth);
    }
    
    /// <summary>
    /// Starts a phase. It sets Step, picks the template rows, rebuilds the baseline records for
    /// both teams from the users' squadrons, ships and units, and then draws the first rows with
    /// bInit set so that they snap into place without animation. If either user is null the rows
    /// are hidden and nothing else is rebuilt.
    /// </summary>
    public void InitSideInfo(DEFINE.GameDefine.ReplayStep step, BattleUser ally, BattleUser enemy)
    {
        Step = step;
        InitSideObject(Step);

        if (ally == null || enemy == null)
        {
            HideSideInfo();
            return;
        }

        // Stored for SetSideInfo(PerTurn), which splits turn results into ally and enemy by this
        // UID.
        _allyUID = ally.m_uid;

        _dicSquadron.Clear();
        // For each squadron, builds current and max maps from its aircraft keyed by aircraft UID,
        // and takes the kind and level from the first aircraft.
        System.Action<eTEAM, List<CombatSquadron>> wrapSquadron =
            delegate (eTEAM team, List<CombatSquadron> lstSquadron)
            {
                int kind = 0;
                short level = 0;
                List<CalculateSquadron> lstCalSquad = new List<CalculateSquadron>();
                for (int i = 0; i < lstSquadron.Count; ++i)
                {
                    Dictionary<long, int> dicAircraft = new Dictionary<long, int>();
                    Dictionary<long, int> dicMaxAircraft = new Dictionary<long, int>();
                    List<CombatAircraft> listAircraft = lstSquadron[i].GetAircraftList();
                    if (listAircraft.Count > 0)
                    {
                        kind = listAircraft[0].GetKind();
                        level = listAircraft[0].GetLevel();
                        for (int j = 0; j < listAircraft.Count; ++j)
                        {
                            dicAircraft.Add(listAircraft[j].GetUID(), listAircraft[j].GetCurDurability());
                            dicMaxAircraft.Add(listAircraft[j].GetUID(), listAircraft[j].GetMaxDurability());
                        }
                    }
                    lstCalSquad.Add(new CalculateSquadron(lstSquadron[i].GetSquadronUID(), kind, level, dicMaxAircraft, dicAircraft));
                }
                _dicSquadron.Add(team, lstCalSquad);
            };

        wrapSquadron(eTEAM.ALLY, ally.m_ListSquadron);
        wrapSquadron(eTEAM.ENEMY, enemy.m_ListSquadron);

        _dicShip.Clear();
        System.Action<eTEAM, List<CombatShip>> wrapShip =
                    delegate (eTEAM team, List<CombatShip> lstShip)
                    {
                        List<CalculateShip> lstCalShip = new List<CalculateShip>();
                        for (int i = 0; i < lstShip.Count; ++i)
                        {
                            lstCalShip.Add(new CalculateShip(lstShip[i].GetUID(), lstShip[i].GetKind(), lstShip[i].GetCurDurability(), lstShip[i].GetMaxDurability()));
                        }
                        _dicShip.Add(team, lstCalShip);
                    };
                
        wrapShip(eTEAM.ALLY, ally.m_ListShips);
        wrapShip(eTEAM.ENEMY, enemy.m_ListShips);

        _dicUnit.Clear();
        // Units of the same class merge into one record with summed counts. Example: two TANK
        // entries with 5 of 10 and 3 of 6 become one TANK record with 8 of 16.
        System.Action<eTEAM, List<CombatUnit>> wrapUnit =
                    delegate (eTEAM team, List<CombatUnit> lstUnit)
                    {
                        List<CalculateUnit> lstCalUnit = new List<CalculateUnit>();
                        for (int i = 0; i < lstUnit.Count; ++i)
                        {
                            bool isOverlap = false;
                            for (int wrapTemp = 0; wrapTemp < lstCalUnit.Count; ++wrapTemp)
                            {
                                if (lstCalUnit[wrapTemp].Contain((DEFINE.GameDefine.eUNIT_CLASS_TYPE)lstUnit[i].GetUnitClass()))
                                {
                                    int curCount = lstCalUnit[wrapTemp].GetCurCount() + lstUnit[i].GetUnitCount();
                                    int maxCount = lstCalUnit[wrapTemp].GetMaxCount() + lstUnit[i].GetMaxUnitCount();
                                    lstCalUnit[wrapTemp].InitCount(curCount, maxCount);
                                    isOverlap = true;
                                    break;
                                }
                            }
                            if (isOverlap == false)
                            {
                                lstCalUnit.Add(new CalculateUnit((DEFINE.GameDefine.eUNIT_CLASS_TYPE)lstUnit[i].GetUnitClass(), lstUnit[i].GetUnitCount(), lstUnit[i].GetMaxUnitCount()));
                            }
                        }
                        _dicUnit.Add(team, lstCalUnit);
                    };

        wrapUnit(eTEAM.ALLY, ally.m_ListUnits);
        wrapUnit(eTEAM.ENEMY, enemy.m_ListUnits);

        // Rows from an earlier phase are hidden and dropped from the pool before drawing; their
        // GameObjects stay in the scene hidden.
        HideSideInfo();
        _dicSide.Clear();
        // Every phase draws with bInit true and bShowAni false, so the first frame shows the
        // stored states without flashes.
        switch (step)
        {
            case DEFINE.GameDefine.ReplayStep.PHASE_1: SetSideInfo(ally.m_ListSquadron, enemy.m_ListSquadron, true, false); break;
            case DEFINE.GameDefine.ReplayStep.PHASE_2: SetSideInfo(ally.m_ListShips, enemy.m_ListShips, true, false); break;
            case DEFINE.GameDefine.ReplayStep.PHASE_3: SetSideInfo(ally.m_ListUnits, enemy.m_ListUnits, true, false); break;
            case DEFINE.GameDefine.ReplayStep.PHASE_4: SetSideInfo(ally.m_ListShips, enemy.m_ListShips, true, false); break;
        }
    }
    
    /// <summary>
    /// Draws one turn result. A null result hides every row. The ally and enemy halves come from
    /// the stored ally UID, and perTurn.phase is reduced by one before matching, so result phase
    /// numbers run one ahead of the ReplayStep values.
    /// </summary>
    public void SetSideInfo(BattleManager.Result.PerTurn perTurn, bool bInit = false, bool bShowAni = false)
    {
        if (perTurn == null)
        {
            HideSideInfo();
            return;
        }
        BattleManager.Result.User user = perTurn.GetAlly(_allyUID);
        BattleManager.Result.User opponentUser = perTurn.GetEnemy(_allyUID);
        switch ((DEFINE.GameDefine.ReplayStep)(perTurn.phase - 1))
        {
            case DEFINE.GameDefine.ReplayStep.PHASE_1:
                SetSideInfo(user.aircrafts, opponentUser.aircrafts, bInit, bShowAni);
                break;
            case DEFINE.GameDefine.ReplayStep.PHASE_2:
                // Turns 0 to 2: each side shows its aircraft if it has any, else its ships. Turns
                // 3 and 4: when both sides have aircraft, the ally shows ships and the enemy shows
                // aircraft; otherwise both show ships. Later turns show ships on both sides.
                bool bUserAircraft = user.aircrafts.Count > 0;
                bool bOpponentUserAircraft = opponentUser.aircrafts.Count > 0;
                switch (perTurn.turn)
                {
                    case 0:
                    case 1:
                    case 2:
                        if (bUserAircraft == true)
                        {
                            if (bOpponentUserAircraft == true)
                            {
                                // al: Squadron, en: Squadron
                                SetSideInfo(user.aircrafts, opponentUser.aircrafts, bInit, bShowAni);
                            }
                            else
                            {
                                // al: Squadron, en: Ship
                                SetSideInfo(user.aircrafts, opponentUser.ships, bInit, bShowAni);
                            }
                        }
                        else
                        {
                            if (bOpponentUserAircraft == true)
                            {
                                // al: Ship, en: Squadron
                                SetSideInfo(user.ships, opponentUser.aircrafts, bInit, bShowAni);
                            }
                            else
                            {
                                // al: Ship, en: Ship
                                SetSideInfo(user.ships, opponentUser.ships, bInit, bShowAni);
                            }
                        }
                        break;
                    case 3:
                    case 4:
                        if (bUserAircraft == true && bOpponentUserAircraft == true)
                        {
                            // al: Ship, en: Squadron
                            SetSideInfo(user.ships, opponentUser.aircrafts, bInit, bShowAni);
                        }
                        else
                        {
                            // al: Ship, en: Ship
                            SetSideInfo(user.ships, opponentUser.ships, bInit, bShowAni);
                        }
                        break;
                    default: // al: Ship, en: Ship
                        SetSideInfo(user.ships, opponentUser.ships, bInit, bShowAni);
                        break;
                }
                break;
            case DEFINE.GameDefine.ReplayStep.PHASE_3:
                // Turn results give ground forces as three counts per side, so each count is
                // wrapped into a CombatUnit of its class (armored, artillery, tank) and goes
                // through the generic path.
                List<CombatUnit> userCombatUnits = new List<CombatUnit>();
                List<CombatUnit> opponentUserCombatUnits = new List<CombatUnit>();
				System.Action<List<CombatUnit>, DEFINE.GameDefine.eUNIT_CLASS_TYPE, int> wrapUnits =
					 delegate (List<CombatUnit> lstUnit, DEFINE.GameDefine.eUNIT_CLASS_TYPE classType, int count)
					 {
						 CombatUnit unit = new CombatUnit();
						 unit.m_baseClass = (int)classType;
						 unit.m_i32Count = count;
						 lstUnit.Add(unit);
					 };
				wrapUnits(userCombatUnits, DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARMORED, user.armored);
				wrapUnits(userCombatUnits, DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARTILLERY, user.artillery);
				wrapUnits(userCombatUnits, DEFINE.GameDefine.eUNIT_CLASS_TYPE.TANK, user.tank);
				wrapUnits(opponentUserCombatUnits, DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARMORED, opponentUser.armored);
				wrapUnits(opponentUserCombatUnits, DEFINE.GameDefine.eUNIT_CLASS_TYPE.ARTILLERY, opponentUser.artillery);
				wrapUnits(opponentUserCombatUnits, DEFINE.GameDefine.eUNIT_CLASS_TYPE.TANK, opponentUser.tank);
				SetSideInfo(userCombatUnits, opponentUserCombatUnits, bInit, bShowAni);
                break; 
        }
    }

    /// <summary>
    /// Handles each side on its own and skips a side whose list is null or empty. The first
    /// element's type decides the path: aircraft are merged into squadron records, ships into ship
    /// records and ground units into unit records, each only when that team has baseline records.
    /// Anything else is drawn straight from the raw list. InitSideInfo must have run so that all
    /// three dictionaries have both team keys, because the indexers throw otherwise.
    /// </summary>
    public void SetSideInfo<T1, T2>(List<T1> lstAllyObject, List<T2> lstEnemyObject, bool bInit, bool bShowAni)
    {
        if (lstAllyObject != null && lstAllyObject.Count > 0)
        {
            eTEAM team = eTEAM.ALLY;
            var convertAircraft1 = lstAllyObject[0] as BattleManager.Result.Aircraft;
            var convertAircraft2 = lstAllyObject[0] as CombatAircraft;
            var convertShip1 = lstAllyObject[0] as BattleManager.Result.Ship;
            var convertShip2 = lstAllyObject[0] as CombatShip;
            var convertUnit = lstAllyObject[0] as CombatUnit;
            if (_dicSquadron[team].Count > 0 && (convertAircraft1 != null || convertAircraft2 != null))
            {
                // The new list receives only the records touched by this update, so entries
                // missing from the result are not drawn.
                List<CalculateSquadron> lstCalSquad = new List<CalculateSquadron>();
                setSquadron(_dicSquadron[team], lstAllyObject, lstCalSquad);
                setSideInfo(team, 0, lstCalSquad, bInit, bShowAni);
            }
            else if (_dicShip[team].Count > 0 && (convertShip1 != null || convertShip2 != null))
            {
                List<CalculateShip> lstCalShip = new List<CalculateShip>();
                setShip(_dicShip[team], lstAllyObject, lstCalShip);
                setSideInfo(team, 0, lstCalShip, bInit, bShowAni);
            }
            else if (_dicUnit[team].Count > 0 && convertUnit != null)
            {
                List<CalculateUnit> lstCalUnit = new List<CalculateUnit>();
                setUnit(_dicUnit[team], lstAllyObject, lstCalUnit);
                setSideInfo(team, 0, lstCalUnit, bInit, bShowAni);
            }
            else
            {
                setSideInfo(team, 0, lstAllyObject, bInit, bShowAni);
            }
        }

        if (lstEnemyObject != null && lstEnemyObject.Count > 0)
        {
            eTEAM team = eTEAM.ENEMY;
            var convertAircraft1 = lstEnemyObject[0] as BattleManager.Result.Aircraft;
            var convertAircraft2 = lstEnemyObject[0] as CombatAircraft;
            var convertShip1 = lstEnemyObject[0] as BattleManager.Result.Ship;
            var convertShip2 = lstEnemyObject[0] as CombatShip;
            var convertUnit = lstEnemyObject[0] as CombatUnit;
            if (_dicSquadron[team].Count > 0 && (convertAircraft1 != null || convertAircraft2 != null))
            {
                List<CalculateSquadron> lstCalSquad = new List<CalculateSquadron>();
                setSquadron(_dicSquadron[team], lstEnemyObject, lstCalSquad);
                setSideInfo(team, 0, lstCalSquad, bInit, bShowAni);
            }
            else if (_dicShip[team].Count > 0 && (convertShip1 != null || convertShip2 != null))
            {
                List<CalculateShip> lstCalShip = new List<CalculateShip>();
                setShip(_dicShip[team], lstEnemyObject, lstCalShip);
                setSideInfo(team, 0, lstCalShip, bInit, bShowAni);
            }
            else if (_dicUnit[team].Count > 0 && convertUnit != null)
            {
                List<CalculateUnit> lstCalUnit = new List<CalculateUnit>();
                setUnit(_dicUnit[team], lstEnemyObject, lstCalUnit);
                setSideInfo(team, 0, lstCalUnit, bInit, bShowAni);
            }
            else
            {
                setSideInfo(team, 0, lstEnemyObject, bInit, bShowAni);
            }
        }
    }

    /// <summary>
    /// Lays out one team's rows from the top. Each entry is converted, ALREADY_DEAD entries are
    /// skipped, and the next pooled row takes the entry; when the pool runs out a clone of the
    /// template is added. The running offset grows by each row's height, and no new row starts once
    /// it reaches 900, which is ten living rows. Leftover pooled rows are hidden and the gauges are
    /// recomputed.
    /// </summary>
    void setSideInfo<T>(eTEAM team, int selectGroupIndex, List<T> lst, bool bInit, bool bShowAni)
    {
        // Both team lists are created here if missing, so HideSideInfo and Damage find both keys
        // after the first draw.
        if (!_dicSide.ContainsKey(eTEAM.ALLY))
        {
            _dicSide.Add(eTEAM.ALLY, new List<SideInfo>());
        }

        if (!_dicSide.ContainsKey(eTEAM.ENEMY))
        {
            _dicSide.Add(eTEAM.ENEMY, new List<SideInfo>());
        }


        float calPosY = 0;
        float height = 0.0f;
        int index = 0;
        // Becomes true after the first DEAD entry is placed. That entry keeps its slot, and every
        // later row slides up from 90 units lower, unless bInit snaps it. Example: A normal, B
        // dead, C normal puts A at 0 and B at -90 with height 0; C also targets -90 and rises from
        // -180.
        bool firstDead = false;
        
        for (int i = 0; i < lst.Count; ++i)
        {
            if(calPosY >= 900.0f)
            {
                break;
            }
            ConvertInfo convertInfo = new ConvertInfo();
            convertInfo.Convert(lst[i]);

            if (convertInfo.GetState() == eSTATE.ALREADY_DEAD)
            {
                continue;
            }

            if (index >= _dicSide[team].Count)
            {
                // New rows are cloned from the template under the template's own parent, so they
                // share its layout space.
                GameObject rowObject = NGUITools.AddChild(_dicSideOriginal[team].go.transform.parent.gameObject, _dicSideOriginal[team].go);
                SideInfo info = new SideInfo(team, Step, rowObject);
                _dicSide[team].Add(info);
            }

            if (bInit == true)            
            {
                _dicSide[team][index].Init();
            }

            _dicSide[team][index].SetActive(true);
            _dicSide[team][index].Select(i == selectGroupIndex);

            // The position is set before SetData from the offset of the rows above; the row's own
            // height is added afterwards.
            _dicSide[team][index].SetPosY(calPosY, bInit, firstDead);
            _dicSide[team][index].SetData(convertInfo, bShowAni, out height);
            if (convertInfo.GetState() == eSTATE.DEAD)
            {
                firstDead = true;
            }
            calPosY += height;            
            ++index;
        }

        // Pooled rows beyond this update's entries are hidden but kept for later reuse.
        for(; index<_dicSide[team].Count; ++index)
        {
            _dicSide[team][index].SetActive(false);
        }
        SetSituationGauge();
    }

    /// <summary>
    /// Re-stacks every pooled row of both teams from their stored states after a row dies, so the
    /// rows below a destroyed entry slide up. Here the dead flag is set before positioning, so the
    /// dead row and every row after it start 90 units lower and rise into place.
    /// </summary>
    void refreshSideInfoY()
    {
        var enumerator = _dicSide.GetEnumerator();
        while (enumerator.MoveNext())
        {
            float calPosY = 0;
            bool firstDead = false;

            eTEAM team = enumerator.Current.Key;
            List<SideInfo> lst = enumerator.Current.Value;

            for (int index = 0; index < lst.Count; ++index)
            {
                if (lst[index].state == eSTATE.DEAD)
                {
                    firstDead = true;
                }

                lst[index].SetPosY(calPosY, false, firstDead);
                calPosY += lst[index].getPosY();
            }
        }
    }

    public void ShowMainInfo()
    {
        SetActive(Components.MainInfo, true);
    }

    public void HideMainInfo()
    {
        SetActive(Components.MainInfo, false);
    }

    public void ShowSkirmishHUD()
    {
        SetActive(Components.P3_HUD, true);
    }

    public void HideSkirmishHUD()
    {
        SetActive(Components.P3_HUD, false);
    }

    /// <summary>
    /// Hides the rows but keeps them pooled for reuse.
    /// </summary>
    public void HideSideInfo()
    {
        var enumerator = _dicSide.GetEnumerator();
        while (enumerator.MoveNext())
        {
            List<SideInfo> lst = enumerator.Current.Value;
            for (int i = 0; i < lst.Count; ++i)
            {
                if (lst[i] != null)
                    lst[i].SetActive(false);
            }
        }
    }

    public void ShowSideInfo()
    {
        var enumerator = _dicSide.GetEnumerator();
        while (enumerator.MoveNext())
        {
            List<SideInfo> lst = enumerator.Current.Value;
            for (int i = 0; i < lst.Count; ++i)
            {
                if (lst[i] != null)
                    lst[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Applies one hit by UID. It searches both teams' rows and stops at the first row whose UID
    /// matches, updates the stored record, plays the hit on the row with refreshSideInfoY as the
    /// death callback, and recomputes the gauges. An unknown UID changes nothing.
    /// </summary>
    public void Damage(long uid, int damage)
    {
        var enumerator = _dicSide.GetEnumerator();
        while (enumerator.MoveNext())
        {
            eTEAM team = enumerator.Current.Key;
            List<SideInfo> lst = enumerator.Current.Value;
            for (int i = 0; i < lst.Count; ++i)
            {
                SideInfo info = lst[i];
                if (info.Contain(uid) == true)
                {
                    // The stored record is updated before the row animates, so the gauge
                    // recomputed below already includes this hit.
                    updateSaveData(uid, damage);
                    info.Attacked(damage, refreshSideInfoY);
                    SetSituationGauge();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Writes the hit into the stored records so that the next gauge sum and result comparison see
    /// it. Squadrons are checked first, by aircraft UID inside each squadron, then ships by ship
    /// UID; only the first match changes, and the setters clamp at 0. Ground unit records are not
    /// touched.
    /// </summary>
    private void updateSaveData(long uid, int damage)
    {
        var enumerator = _dicSquadron.GetEnumerator();
        while (enumerator.MoveNext())
        {
            List<CalculateSquadron> lst = enumerator.Current.Value;
            for (int i = 0; i < lst.Count; ++i)
            {
                CalculateSquadron squadron = lst[i];
                if (squadron.ContainAircraft(uid))
                {
                    int currDurability = squadron.GetAircraft()[uid];
                    squadron.SetDurability(uid, currDurability - damage);
                    return;
                }
            }
        }

        var enumeratorShip = _dicShip.GetEnumerator();
        while (enumeratorShip.MoveNext())
        {
            List<CalculateShip> lstCalShip = enumeratorShip.Current.Value;
            for (int i = 0; i < lstCalShip.Count; ++i)
            {
                CalculateShip calShip = lstCalShip[i];
                if (calShip.Contain(uid))
                {
                    int currDurability = calShip.GetCurDurability();
                    calShip.SetDurability(currDurability - damage);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Merges a turn's aircraft into squadron records. Each aircraft is matched to the baseline
    /// squadrons that contain its UID. The first time a squadron is touched, its baseline record
    /// itself goes into the after list, and further aircraft of that squadron update the same
    /// object. Nulls and items that are not aircraft are skipped.
    /// </summary>
    void setSquadron<T>(List<CalculateSquadron> lstBeforeSquadron, List<T> lstAircraft, List<CalculateSquadron> lstAfterSquadron)
    {
        var enumerator = lstAircraft.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current == null)
                continue;
            var convertType1 = enumerator.Current as BattleManager.Result.Aircraft;
            var convertType2 = enumerator.Current as CombatAircraft;
            if (convertType1 == null && convertType2 == null)
                continue;

            long aircraftUID = 0;
            int aircraftCurDurability = 0;
            if (convertType1 != null)
            {
                aircraftUID = convertType1.aircraft.GetUID();
                aircraftCurDurability = convertType1.durability;
            }
            else if (convertType2 != null)
            {
                aircraftUID = convertType2.GetUID();
                aircraftCurDurability = convertType2.GetCurDurability();
            }                
                        
            for (int i = 0; i < lstBeforeSquadron.Count; ++i)
            {
                if (lstBeforeSquadron[i].ContainAircraft(aircraftUID) == false)
                {
                    continue;
                }

                // Looked up by squadron UID, so several aircraft from one squadron reach a single
                // after-list entry.
                CalculateSquadron convertSquadron = lstAfterSquadron.Find(
                    (CalculateSquadron calculateSquadron) =>
                    {
                        return calculateSquadron.GetSquadronUID() == lstBeforeSquadron[i].GetSquadronUID();
                    }
                );
                if (convertSquadron == null)
                {
                    convertSquadron = lstBeforeSquadron[i];
                    lstAfterSquadron.Add(convertSquadron);
                }

                int before = convertSquadron.GetCurDurability();
                convertSquadron.SetDurability(aircraftUID, aircraftCurDurability);
                int after = convertSquadron.GetCurDurability();
                // State rule shared with setShip and setUnit: a drop from a positive value gives
                // DEAD if it ends at 0, else DAMAGE; no drop gives ALREADY_DEAD at 0, else NORMAL.
                // Example: 50 to 20 is DAMAGE, 20 to 0 is DEAD, and 0 to 0 on a later turn is
                // ALREADY_DEAD, which setSideInfo does not draw.
                if (before > after && before > 0)
                {
                    if (after <= 0)
                    {
                        convertSquadron.SetState(eSTATE.DEAD);
                    }
                    else
                    {
                        convertSquadron.SetState(eSTATE.DAMAGE);
                    }
                }
                else
                {
                    if (after <= 0)
                    {
                        convertSquadron.SetState(eSTATE.ALREADY_DEAD);
                    }
                    else
                    {
                        convertSquadron.SetState(eSTATE.NORMAL);
                    }
                }
                // Written back so that the next update compares against these values.
                lstBeforeSquadron[i] = convertSquadron;
            }
        }
    }

    /// <summary>
    /// Same merge for ships, matched by ship UID. On the first touch the baseline is copied into a
    /// new record, and the write-back below puts that record into the baseline list, so both lists
    /// then share the updated object.
    /// </summary>
    void setShip<T>(List<CalculateShip> lstBeforeShip, List<T> lstShip, List<CalculateShip> lstAfterShip)
    {
        var enumerator = lstShip.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (enumerator.Current == null)
                continue;
            var convertType1 = enumerator.Current as BattleManager.Result.Ship;
            var convertType2 = enumerator.Current as CombatShip;
            if (convertType1 == null && convertType2 == null)
                continue;

            long shipUID = 0;
            int shipCurDurability = 0;
            int shipCurCapGunpowder = 0;
            int shipCurSkillGauge = 0;
            if (convertType1 != null)
            {
                shipUID = convertType1.combatShip.GetUID();
                shipCurDurability = convertType1.durability;
                shipCurCapGunpowder = convertType1.capGunpowder;
                shipCurSkillGauge = convertType1.skillGauge;
            }
            else if (convertType2 != null)
            {
                shipUID = convertType2.GetUID();
                shipCurDurability = convertType2.GetCurDurability();
                shipCurCapGunpowder = convertType2.GetCurCapGunpowder();
                shipCurSkillGauge = convertType2.GetCurSkillGauge();
            }

            for (int i = 0; i < lstBeforeShip.Count; ++i)
            {
                if (lstBeforeShip[i].GetUID() != shipUID)
                {
                    continue;
                }

                CalculateShip convertShip = lstAfterShip.Find(
                    (CalculateShip calculateShip) =>
                    {
                        return calculateShip.GetUID() == lstBeforeShip[i].GetUID();
                    }
                );
                if (convertShip == null)
                {
                    convertShip = new CalculateShip(lstBeforeShip[i].GetUID(), lstBeforeShip[i].GetKind(), lstBeforeShip[i].GetCurDurability(), lstBeforeShip[i].GetMaxDurability());
                    lstAfterShip.Add(convertShip);
                }

                int before = convertShip.GetCurDurability();
                convertShip.SetDurability(shipCurDurability);
                int after = convertShip.GetCurDurability();
                if (before > after && before > 0)
                {
                    if (after <= 0)
                    {
                        convertShip.SetState(eSTATE.DEAD);
                    }
                    else
                    {
                        convertShip.SetState(eSTATE.DAMAGE);
                    }
                }
                else
                {
                    if (after <= 0)
                    {
                        convertShip.SetState(eSTATE.ALREADY_DEAD);
                    }
                    else
                    {
                        convertShip.SetState(eSTATE.NORMAL);
                    }
                }
                lstBeforeShip[i] = convertShip;
            }
        }
    }

    /// <summary>
    /// First sums the turn's units per class into temporary records, so a result that splits a
    /// class over several entries is compared as one total. It then applies the shared state rule
    /// against the baseline record of that class. Only the current count is replaced; the maximum
    /// stays from the baseline.
    /// </summary>
    void setUnit<T>(List<CalculateUnit> lstBeforeUnit, List<T> lstUnit, List<CalculateUnit> lstAfterUnit)
    {
        List<CalculateUnit> tmpUnit = new List<CalculateUnit>();
        for (int i = 0; i < lstUnit.Count; ++i)
        {
            var convert = lstUnit[i] as CombatUnit;
            if (convert == null)
                continue;
            bool isOverlap = false;
            for (int wrapTemp = 0; wrapTemp < tmpUnit.Count; ++wrapTemp)
            {
                if (tmpUnit[wrapTemp].Contain((DEFINE.GameDefine.eUNIT_CLASS_TYPE)convert.GetUnitClass()))
                {
                    int curCount = tmpUnit[wrapTemp].GetCurCount() + convert.GetUnitCount();
                    int maxCount = tmpUnit[wrapTemp].GetMaxCount() + convert.GetMaxUnitCount();
                    tmpUnit[wrapTemp].InitCount(curCount, maxCount);
                    isOverlap = true;
                    break;
                }
            }
            if (isOverlap == false)
            {
                tmpUnit.Add(new CalculateUnit((DEFINE.GameDefine.eUNIT_CLASS_TYPE)convert.GetUnitClass(), convert.GetUnitCount(), convert.GetMaxUnitCount()));
            }
        }

        for (int i = 0; i < tmpUnit.Count; ++i)
        {
            CalculateUnit inputUnit = tmpUnit[i];
            if (inputUnit == null)
                continue;

            for (int j = 0; j < lstBeforeUnit.Count; ++j)
            {
                if (lstBeforeUnit[j].Contain(inputUnit.GetClass()) == false)
                {
                    continue;
                }

                CalculateUnit convertUnit = lstAfterUnit.Find(
                    (CalculateUnit calculateUnit) =>
                    {
                        return calculateUnit.Contain(lstBeforeUnit[j].GetClass());
                    }
                );
                if (convertUnit == null)
                {
                    convertUnit = new CalculateUnit(lstBeforeUnit[j].GetClass(), lstBeforeUnit[j].GetCurCount(), lstBeforeUnit[j].GetMaxCount());
                    lstAfterUnit.Add(convertUnit);
                }

                int before = convertUnit.GetCurCount();
                convertUnit.SetCount(inputUnit.GetCurCount());
                int after = convertUnit.GetCurCount();
                if (before > after && before > 0)
                {
                    if (after <= 0)
                    {
                        convertUnit.SetState(eSTATE.DEAD);
                    }
                    else
                    {
                        convertUnit.SetState(eSTATE.DAMAGE);
                    }
                }
                else
                {
                    if (after <= 0)
                    {
                        convertUnit.SetState(eSTATE.ALREADY_DEAD);
                    }
                    else
                    {
                        convertUnit.SetState(eSTATE.NORMAL);
                    }
                }
                lstBeforeUnit[j] = convertUnit;
            }
        }
    }

    /// <summary>
    /// Redraws the auto button and, when auto battle is now on, hides the attack panel. In a manual
    /// battle against monster level 2 or lower it also sends a client log entry.
    /// </summary>
    public void SetAutoBattleButton()
    {
        SetAutoBattleButtonSprite();

        if (ManualBattleManager.Instance.manualBattle.m_isAutoBattle == true)
        {
            ShowAttackButton(false);
        }

        if (ManualBattle.m_isManualBattle == true)
        {
            int i = ManualBattleManager.Instance.manualBattle.m_MonsterLevel;
            if (i <= 2)
            {
                PublicMethod.SendClientLog(50320, ManualBattle.m_isManualBattle ? 0 : 1, 0, 0, 0, 0, 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// On: full alpha and the animator runs. Off: alpha 0.16, and the animator is rebound to its
    /// default pose and then stopped.
    /// </summary>
    void SetAutoBattleButtonSprite()
    {
        if (ManualBattleManager.Instance.GetAutoBattle())
        {
            if (m_AutoBattleSprite != null)
            {
                Color defaultColor = m_AutoBattleSprite.color;
                Color autoColor = new Color(defaultColor.r, defaultColor.g, defaultColor.b, 1f);
                m_AutoBattleSprite.color = autoColor;
            }

            if (m_AutoBattleAnimator != null)
            {
                m_AutoBattleAnimator.enabled = true;
            }
        }
        else
        {
            if (m_AutoBattleSprite != null)
            {
                Color defaultColor = m_AutoBattleSprite.color;
                Color autoColor = new Color(defaultColor.r, defaultColor.g, defaultColor.b, 0.16f);
                m_AutoBattleSprite.color = autoColor;
            }

            if (m_AutoBattleAnimator != null)
            {
                m_AutoBattleAnimator.Rebind();
                m_AutoBattleAnimator.enabled = false;
            }
        }
    }

    /// <summary>
    /// Redraws the speed text; in a manual battle against monster level 2 or lower it also logs the
    /// current speed.
    /// </summary>
    public void SetChangeSpeedButton()
    {
        SetChangeSpeedButtonText();

        if (ManualBattle.m_isManualBattle == true)
        {
            int i = ManualBattleManager.Instance.manualBattle.m_MonsterLevel;
            if (i <= 2)
            {
                PublicMethod.SendClientLog(50321, (int)ReplayBattle.ReplaySpeed, 0, 0, 0, 0, 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// x1 hides the speed effect; x2 and x4 show it. Other speed values leave the label unchanged.
    /// </summary>
    void SetChangeSpeedButtonText()
    {
        if(m_ChangerSpeedLabel == null)
        {
            return;
        }

        if (ReplayBattle.ReplaySpeed == ReplayBattle.eREPLAY_SPEED.eSPEED_1X)
        {
            m_ChangerSpeedLabel.text = "x1";
            m_ChangeSpeedEffect.SetActive(false);
        }
        else if (ReplayBattle.ReplaySpeed == ReplayBattle.eREPLAY_SPEED.eSPEED_2X)
        {
            m_ChangerSpeedLabel.text = "x2";
            m_ChangeSpeedEffect.SetActive(true);
        }
        else if (ReplayBattle.ReplaySpeed == ReplayBattle.eREPLAY_SPEED.eSPEED_4X)
        {
            m_ChangerSpeedLabel.text = "x4";
            m_ChangeSpeedEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Hiding the speed control also resets the time scale through ReplayBattle.InitTimeScale;
    /// showing it leaves the scale as it is.
    /// </summary>
    public void SetActiveChangeSpeed(bool bActive)
    {
        if(m_ChangeSpeedButton != null)
        {
            m_ChangeSpeedButton.SetActive(bActive);
        }

        SetChangeSpeedButtonText();

        if(bActive == false)
        {
            ReplayBattle.InitTimeScale();
        }
    }

    void Update()
    {
        UpdateTimer();
        RepositionTargetSelectUI();
    }

    /// <summary>
    /// Limits the ten-second warning to one showing per battle; InitTopInfo clears it.
    /// </summary>
    bool m_isTimerRedColor = false;
    /// <summary>
    /// Does nothing when there is no manager instance, in battle tests and in the mini game. While
    /// the battle asks for the timer, the label is enabled and shows the remaining time clamped at
    /// 0; at ten seconds or less it turns red and opens the time limit alarm once. Otherwise the
    /// label component is disabled while its GameObject stays active.
    /// </summary>
    void UpdateTimer()
    {
        if (ManualBattleManager.Instance != null)
        {
            if (ManualBattleManager.isBattleTest == true || ManualBattleManager.isMiniGame == true)
            {
                return;
            }

            if (ManualBattleManager.Instance.manualBattle.m_bShowTimer)
            {
                if (m_LabelTimer != null)
                {
                    if (m_LabelTimer.enabled == false)
                    {
                        m_LabelTimer.enabled = true;
                    }
                }

                // The remaining time is truncated to whole seconds before display.
                int iLeftPlayTime = (int)ManualBattleManager.Instance.manualBattle.m_lLeftPlayTime;
                if (iLeftPlayTime < 0)
                {
                    iLeftPlayTime = 0;
                }

                if (m_LabelTimer != null)
                {
                    m_LabelTimer.text = PublicMethod.ConvertTimeDigitString(iLeftPlayTime, false);
                }
                if (m_isTimerRedColor == false && iLeftPlayTime <= 10)
                {
                    m_isTimerRedColor = true;
                    
                    if (m_LabelTimer != null)
                    {
                        m_LabelTimer.color = m_TimerRedColor;
                    }
                    
                    PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg","UI Root", true);
                    if (popUpAlarmDlg != null)
                    {
                        popUpAlarmDlg.Set(NTextManager.Instance.GetText("UI_TIMELIMIT_WARNING"), "Round_Alarm");
                    }
                }
            }
            else
            {
                if (m_LabelTimer != null)
                {
                    if (m_LabelTimer.enabled == true)
                    {
                        m_LabelTimer.enabled = false;
                    }
                }
            }
        }
    }

    void RepositionTargetSelectUI()
    {
    }

    /// <summary>
    /// Shows the start button, and the retreat button outside the mini game, then prepares the
    /// group buttons and the target count.
    /// </summary>
    public void ShowStartButton(BattleUser ally, BattleUser enemy, List<ManualBattleGroup> attackerGroupList)
    {
        SetActive(Components.Button_StartBattle, true);
        if (ManualBattleManager.isMiniGame == false)
        {
            SetActive(Components.Button_Quit, true);
        }        
        CheckShowAutoBattle(enemy);

        InitEnableManualBattleGroupButton(ally, attackerGroupList);        
    }

    public void HideStartBattleButton()
    {
        SetActive(Components.Button_StartBattle, false);

        if (m_LabelSetTargetCount != null)
        {
            m_LabelSetTargetCount.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The button is shown disabled; ChangeCameraViewButtonEnable turns it on later.
    /// </summary>
    public void ShowChangeCameraViewButton()
    {
        if (m_ChangeCameraButton != null)
        {
            m_ChangeCameraButton.SetActive(true);
        }

        SetTextChangeCameraButton();

        ChangeCameraViewButtonEnable(false);
    }

    /// <summary>
    /// Disabling also greys the sprite, so its look follows the enabled flag.
    /// </summary>
    public void ChangeCameraViewButtonEnable(bool bEnable)
    {
        if (m_ChangeCameraButton != null)
        {
            m_ChangeCameraButton.enabled = bEnable;
        }           
        
        if(m_ChangeCameraSprite != null)
        {
            m_ChangeCameraSprite.gray = !bEnable;
        }               
    }

    void CheckShowAutoBattle(BattleUser enemy)
    {
    }

    /// <summary>
    /// Uses the FULL text once every slot is taken. Example: 3 of 3 picks the full format and 2 of
    /// 3 the normal one; both receive count and maximum as arguments.
    /// </summary>
    public void SetAttackerTargetCount(int iCount, int iMaxCount)
    {
        if(m_LabelSetTargetCount == null)
        {
            return;
        }

        if (iCount == iMaxCount)
        {
            m_LabelSetTargetCount.text = string.Format(NTextManager.Instance.GetText("UI_MANUAL_BATTLE_SELECTED_SHIP_FULL"), iCount, iMaxCount);
        }
        else
        {
            m_LabelSetTargetCount.text = string.Format(NTextManager.Instance.GetText("UI_MANUAL_BATTLE_SELECTED_SHIP"), iCount, iMaxCount);
        }
    }

    /// <summary>
    /// The label depends on whether the cine camera is active in the current scene data.
    /// </summary>
    public void SetTextChangeCameraButton()
    {
        if(m_ChangeCameraText == null)
        {
            return ;
        }

        if (ManualBattleManager.Instance.m_CurManualBattleSceneData.m_bActiveCineCam)
        {
            m_ChangeCameraText.text = NTextManager.Instance.GetText("UI_MANUAL_BATTLE_SELECT_TARGET");
        }
        else
        {
            m_ChangeCameraText.text = NTextManager.Instance.GetText("UI_MANUAL_BATTLE_START");
        }
    }

    public void ShowShipGroupButtons(bool bShow)
    {
        for(int iIndex=0; iIndex<m_ManualBattleShipGroupButtons.Count; ++iIndex)
        {
            m_ManualBattleShipGroupButtons[iIndex].SetActive(bShow);
        }
    }

    bool m_bShowTargetInfo = false;
    Transform m_EnemyTargetTransform = null;
    Animator m_EnemyShipInfoAni = null;
    /// <summary>
    /// Shows or hides the attack buttons together with the enemy panel; our panel is always hidden
    /// here. When shown, both panels are refilled from m_CurActionShip and m_CurTargetShip, so
    /// SetActionShip must have set them first.
    /// </summary>
    public void ShowAttackButton(bool bShow)
    {
        m_bShowTargetInfo = bShow;
        SetActive(Components.NewAttackButton, m_bShowTargetInfo);
        SetActive(Components.Enemy_ShipInfo, m_bShowTargetInfo);
        SetActive(Components.Our_ShipInfo, false);

        if (m_bShowTargetInfo == true)
        {
            SetTargetShipInfo();
            SetActionShipInfo();            
        }
    }

    ReplayScenePhase2Ship m_CurActionShip = null;
    ReplayScenePhase2Ship m_CurTargetShip = null;
    List<UIButton> m_SkillButtons = new List<UIButton>();
    List<UISprite> m_SkillSprites = new List<UISprite>();
    List<GameObject> m_SkillOnObject = new List<GameObject>();
    List<GameObject> m_SkillOffObject = new List<GameObject>();
    List<UISlider> m_SkillSlider = new List<UISlider>();
    List<Animator> m_SkillButtonAnimator = new List<Animator>();
    List<UISprite> m_SkillGaugeSprites = new List<UISprite>();
    private Color m_SkillSpriteEnableColor = new Color();
    private Color m_SkillSpriteDisableColor = new Color();
    private Color m_SkillGaugeEnableColor = new Color();
    private Color m_SkillGaugeDisableColor = new Color();
    /// <summary>
    /// Prepares the attack panel for the ship about to act. A ship without a target changes
    /// nothing. Each skill is checked against the current target and the real attacker list: it is
    /// enabled with a full gauge when activation succeeds, otherwise disabled with its current
    /// gauge rate. The skill widget lists hold two entries, so the ship is expected to have at most
    /// two skills.
    /// </summary>
    public void SetActionShip(ReplayScenePhase2Ship actionShip)
    {
        if(actionShip == null || actionShip.m_CurTargetShip == null)
        {
            return;
        }

        // Resets the selection to the normal attack, with no info shown, before the new ship and
        // target are stored.
        SelectSkillAttack(-1, false);
        m_CurActionShip = actionShip;
        m_CurTargetShip = actionShip.m_CurTargetShip;

        DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE bulletType = GetNormalAttackBulletType(m_CurActionShip, m_CurTargetShip);
        if(bulletType == DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.CANNON)
        {
            SetSprite(Components.Sprite_SkillAttackIcon, "ShipnormalAttack_cannon");
        }
        else if(bulletType == DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.TORPEDO)
        {
            SetSprite(Components.Sprite_SkillAttackIcon, "ShipnormalAttack_torpedo");            
        }

        GameObject goSkillAttack0 = GetGameObject(Components.Button_SkillAttack0);
        if(goSkillAttack0 != null)
        {
            // The normal attack button reacts to press and release rather than click; assigning
            // the handler replaces any earlier one.
            UIEventListener.Get(goSkillAttack0.gameObject).onPress = OnPress_NormalAttack;
        }

        // The ally list is rebuilt from the battle's real attacker list for the activation checks.
        List<CEachCombatObject> allyShipList = new List<CEachCombatObject>();
        List<ReplayScenePhase2Ship> phaseShipList = ManualBattleManager.Instance.manualBattle.m_RealAttackerList;
        for(int iIndex=0; iIndex<phaseShipList.Count; ++iIndex)
        {
            allyShipList.Add(phaseShipList[iIndex].GetCombatShip());
        }

        List<CombatSkill> combatSkillList = actionShip.GetCombatShip().GetSkillList();
        for(int iIndex=0; iIndex<combatSkillList.Count; ++iIndex)
        {
            CombatSkill combatSkill = combatSkillList[iIndex];
            if(combatSkill != null)
            {
                List<CEachCombatObject> enemyShipList = new List<CEachCombatObject>();
                enemyShipList.Add(actionShip.m_CurTargetShip.GetCombatShip());

                // Skill display data is looked up at level 1; a skill without an entry is left out
                // and its button is not touched.
                ShipSkillInfoData shipSkillInfo = ShipSkillInfo.Find((int)combatSkill.GetKind(), 1);                
                if(shipSkillInfo == null)
                {
                    continue;
                }

                if (combatSkill.IsActivation(enemyShipList, allyShipList) == CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE)
                {
                    SetEnableSkillButton(iIndex, true, shipSkillInfo, 1.0f);                    
                }
                else
                {
                    SetEnableSkillButton(iIndex, false, shipSkillInfo, combatSkill.GetSkillGaugeRate());
                }

                // Press handlers are assigned only to the buttons at index 0 and 1 that have a
                // skill.
                UIButton uiButton_SkillAttack = m_SkillButtons[iIndex];
                if(uiButton_SkillAttack != null)
                {
                    if(iIndex == 0)
                    {
                        UIEventListener.Get(uiButton_SkillAttack.gameObject).onPress = OnPress_SkillAttack1;
                    }
                    else if(iIndex == 1)
                    {
                        UIEventListener.Get(uiButton_SkillAttack.gameObject).onPress = OnPress_SkillAttack2;
                    }                    
                }
            }
        }
    }

    /// <summary>
    /// The index must be 0 or 1. The button is always shown; enabled sets icon, tint, gauge colour,
    /// on and off backgrounds and effect together, and the slider shows the gauge rate.
    /// </summary>
    void SetEnableSkillButton(int iIndex, bool bEnable, ShipSkillInfoData shipSkillInfo, float fSkillGaugeRate)
    {
        if(m_SkillButtons[iIndex] == null)
        {
            return;
        }

        m_SkillButtons[iIndex].SetActive(true);
        m_SkillButtons[iIndex].enabled = bEnable;

        if (m_SkillSprites[iIndex] != null)
        {
            m_SkillSprites[iIndex].spriteName = shipSkillInfo.Icon;
            m_SkillSprites[iIndex].gray = !bEnable;
            if (bEnable == true)
            {
                m_SkillSprites[iIndex].color = m_SkillSpriteEnableColor;
            }
            else
            {
                m_SkillSprites[iIndex].color = m_SkillSpriteDisableColor;
            }
        }

        if (m_SkillGaugeSprites[iIndex] != null)
        {
            if (bEnable == true)
            {
                m_SkillGaugeSprites[iIndex].color = m_SkillGaugeEnableColor;
            }
            else
            {
                m_SkillGaugeSprites[iIndex].color = m_SkillGaugeDisableColor;
            }
        }

        if (bEnable == true)
        {
            if (m_SkillOnObject[iIndex] != null)
            {
                m_SkillOnObject[iIndex].SetActive(true);
            }

            if (m_SkillOffObject[iIndex] != null)
            {
                m_SkillOffObject[iIndex].SetActive(false);
            }

            if (m_SkillButtonAnimator[iIndex] != null)
            {
                m_SkillButtonAnimator[iIndex].gameObject.SetActive(true);
            }
        }
        else
        {
            if (m_SkillOnObject[iIndex] != null)
            {
                m_SkillOnObject[iIndex].SetActive(false);
            }

            if (m_SkillOffObject[iIndex] != null)
            {
                m_SkillOffObject[iIndex].SetActive(true);
            }

            if (m_SkillButtonAnimator[iIndex] != null)
            {
                m_SkillButtonAnimator[iIndex].gameObject.SetActive(false);
            }
        }

        if(m_SkillSlider[iIndex] != null)
        {
            m_SkillSlider[iIndex].value = fSkillGaugeRate;
        }
    }

    /// <summary>
    /// Confirms the current selection for the acting ship. With a skill selected it checks
    /// activation against the target again; on failure an alarm names the reason (not enough gauge,
    /// or an invalid target together with the target's class) and the action is not confirmed. A
    /// missing skill also returns. Otherwise the skill fires through the ship's skill headup, or
    /// the normal attack is flagged, and only then is the wait flag cleared.
    /// </summary>
    public void OnClick_Attack()
    {
        if (ManualBattleManager.Instance.manualBattle.m_CurActionShip == null)
        {
            return;
        }

        ReplayScenePhase2Ship actionShip = ManualBattleManager.Instance.manualBattle.m_CurActionShip;
        // m_iSelectSkillIndex is set by SelectSkillAttack; -1 means the normal attack.
        int iIndex = actionShip.m_iSelectSkillIndex;

        if (iIndex >= 0)
        {
            CombatSkill combatSkill = actionShip.GetCombatShip().GetSkill(iIndex);
            if (combatSkill != null)
            {                
                List<CEachCombatObject> enemyShipList = new List<CEachCombatObject>();
                enemyShipList.Add(actionShip.m_CurTargetShip.GetCombatShip());

                List<CEachCombatObject> allyShipList = new List<CEachCombatObject>();
                List<ReplayScenePhase2Ship> phaseShipList = ManualBattleManager.Instance.manualBattle.m_RealAttackerList;
                for (int iIndexTemp = 0; iIndexTemp < phaseShipList.Count; ++iIndexTemp)
                {
                    allyShipList.Add(phaseShipList[iIndexTemp].GetCombatShip());
                }

                CombatSkill.eSKILL_ACTIVATE_CONDITION eSkillActivate = combatSkill.IsActivation(enemyShipList, allyShipList);                                
                if (eSkillActivate != CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE)
                {
                    PopUpAlarmDlg popUpAlarmDlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg","UI Root", true);
                    if (popUpAlarmDlg != null)
                    {
                        if (eSkillActivate == CombatSkill.eSKILL_ACTIVATE_CONDITION.eLACK_SKILLGAUGE)
                        {
                            popUpAlarmDlg.Set(NTextManager.Instance.GetText("ERROR_SHIP_SKILL_NOT_ENOUGH_POINT"), "Round_Alarm");
                        }
                        else if (eSkillActivate == CombatSkill.eSKILL_ACTIVATE_CONDITION.eNOT_VALID_TARGET)
                        {
                            popUpAlarmDlg.Set(string.Format(NTextManager.Instance.GetText("ERROR_SHIP_SKILL_TARGET_CHANGE"), GetShipTypeString(actionShip.m_CurTargetShip.m_eShipClass)), "Round_Alarm");
                        }
                    }                    
                    return;
                }
            }
            else
            {
                return;
            }

            if(actionShip.m_iSelectSkillIndex >= 0)
            {
                actionShip.m_SkillHeadup.OnClick_Skill();
            }
        }
        else
        {
            ManualBattleManager.Instance.manualBattle.m_bSelectSkill = false;
            actionShip.m_bSelectNormalAttack = true;
        }

        ManualBattleManager.Instance.manualBattle.m_bSelectBehaviorWait = false;

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE);
    }

    /// <summary>
    /// Pressing selects the normal attack and shows its info; releasing starts the delayed hide of
    /// the info panel.
    /// </summary>
    public void OnPress_NormalAttack(GameObject button, bool state)
    {
        if (state == true)
        {
            SelectSkillAttack(-1, true);
        }
        else
        {
            onHover_HideSkillInfo(button, false);
        }        
    }

    public void OnClick_NormalAttack()
    {
        SelectSkillAttack(-1, true);
        onHover_HideSkillInfo(null, false);
    }

    /// <summary>
    /// Same press and release pattern for the first skill, index 0; the second handler below uses
    /// index 1.
    /// </summary>
    public void OnPress_SkillAttack1(GameObject button, bool state)
    {
        if(state == true)
        {
            SelectSkillAttack(0, true);
        }
        else
        {
            onHover_HideSkillInfo(button, false);
        }
    }

    public void OnPress_SkillAttack2(GameObject button, bool state)
    {
        if (state == true)
        {
            SelectSkillAttack(1, true);
        }
        else
        {
            onHover_HideSkillInfo(button, false);
        }
    }

    /// <summary>
    /// Re-selects only when skill 0 is not already selected, then starts the delayed hide.
    /// </summary>
    public void OnClick_SkillAttack1()
    {
        if (ManualBattleManager.Instance.manualBattle.m_CurActionShip == null)
        {
            return;
        }

        if (ManualBattleManager.Instance.manualBattle.m_CurActionShip.m_iSelectSkillIndex != 0)
        {
            SelectSkillAttack(0, true);
            onHover_HideSkillInfo(null, false);
        }
    }

    public void OnClick_SkillAttack2()
    {
        if (ManualBattleManager.Instance.manualBattle.m_CurActionShip == null)
        {
            return;
        }

        if (ManualBattleManager.Instance.manualBattle.m_CurActionShip.m_iSelectSkillIndex != 1)
        {
            SelectSkillAttack(1, true);
            onHover_HideSkillInfo(null, false);
        }
    }

    /// <summary>
    /// Stores the index on the acting ship (-1 normal attack, 0 or 1 a skill), moves the selection
    /// highlight and sets the backgrounds. Bg_On01 stays on for the normal attack and for a skill
    /// that can activate; a skill that cannot activate, or is missing, shows Bg_Off02. With
    /// isShowSkillInfo the matching info panel opens; otherwise it is hidden at once.
    /// </summary>
    public void SelectSkillAttack(int iIndex, bool isShowSkillInfo)
    {
        if (ManualBattleManager.Instance.manualBattle.m_CurActionShip == null)
        {
            return;
        }

        ManualBattleManager.Instance.manualBattle.m_CurActionShip.m_iSelectSkillIndex = iIndex;
        StartSelectAnimation(iIndex);
        
        bool bGray = true;
        ShipSkillInfoData shipSkillInfoData = null;
        // Indices below -1 skip the lookup and keep the on background.
        if (iIndex >= -1)
        {
            if (iIndex == -1)
            {
                bGray = true;
            }
            else
            {
                ReplayScenePhase2Ship actionShip = ManualBattleManager.Instance.manualBattle.m_CurActionShip;
                CombatSkill combatSkill = actionShip.GetCombatShip().GetSkill(iIndex);
                if (combatSkill != null)
                {
                    List<CEachCombatObject> enemyShipList = new List<CEachCombatObject>();
                    enemyShipList.Add(actionShip.m_CurTargetShip.GetCombatShip());

                    List<CEachCombatObject> allyShipList = new List<CEachCombatObject>();
                    List<ReplayScenePhase2Ship> phaseShipList = ManualBattleManager.Instance.manualBattle.m_RealAttackerList;
                    for (int iIndexTemp = 0; iIndexTemp < phaseShipList.Count; ++iIndexTemp)
                    {
                        allyShipList.Add(phaseShipList[iIndexTemp].GetCombatShip());
                    }

                    CombatSkill.eSKILL_ACTIVATE_CONDITION eSkillActivate = combatSkill.IsActivation(enemyShipList, allyShipList);
                    if (eSkillActivate != CombatSkill.eSKILL_ACTIVATE_CONDITION.eACTIVATE)
                    {
                        bGray = false;
                    }

                    shipSkillInfoData = combatSkill.m_SkillInfoData;
                }
                else
                {
                    bGray = false;
                }
            }
        }

        if (bGray == true)
        {
            SetActive(Components.Bg_On01, true);
            SetActive(Components.Bg_Off02, false);          
        }
        else
        {
            SetActive(Components.Bg_On01, false);
            SetActive(Components.Bg_Off02, true);
        }

        bool bDelayedHide = false;
        bDelayedHide = true;
        if (isShowSkillInfo == true)
        {
            if (shipSkillInfoData != null)
            {
                ShowSkillInfo(iIndex, shipSkillInfoData, bDelayedHide);
            }
            else if (iIndex == -1)
            {
                ShowNormalAttackInfo(bDelayedHide);
            }
        }
        else
        {
            HideSkillInfo();
        }

        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_slider", AudioManager.ePlayType.FORCE);
    }

    public void ShowRetreatButton()
    {
        SetActive(Components.Button_Quit, true);
    }

    public void SetMiniGameUI()
    {
        SetActive(Components.Button_Quit, false);
        SetActive(Components.Button_ChangeSpeed_Manual, false);
        SetActive(Components.Button_AutoBattle, false);
    }

    /// <summary>
    /// Fills the enemy panel: tier and ship sprite from the ship table by model index, class icon,
    /// durability bar, class name, durability text, matchup text and up to three CC icons, then
    /// replays the panel animation. The ship table must have an entry for the target's kind.
    /// </summary>
    void SetTargetShipInfo()
    {
        RepositionTargetSelectUI();

        ShipInfoData shipInfoData = ShipInfo.Find(m_CurTargetShip.GetCombatShip().GetKind());
        int iModelIndex = shipInfoData.ModelIndex;
        SetText(Components.Ship_Leaf_02_Label_Tier, PublicUIMethod.GetTierString(iModelIndex));
        SetSprite(Components.Ship_Leaf_02_Unit, PublicUIMethod.GetShipSpriteName(iModelIndex));
        SetSprite(Components.Ship_Leaf_02_Type, PublicUIMethod.GetShipUnitClassString((int)m_CurTargetShip.GetCombatShip().m_eShipClass));

        UIProgressBar uiProgressBar_EnemyShip_Leaf_01_Gauge = GetControl<UIProgressBar>(Components.EnemyShip_Leaf_01_Gauge);
        if(uiProgressBar_EnemyShip_Leaf_01_Gauge != null)
        {
            // The bar is current over max durability; for example 600 of 2400 gives 0.25.
            uiProgressBar_EnemyShip_Leaf_01_Gauge.value = m_CurTargetShip.m_iCurDurability / (float)m_CurTargetShip.GetCombatShip().GetMaxDurability();
        }
        
        SetText(Components.Label_EnemyShipName, PublicUIMethod.GetShipTypeString_Common((int)m_CurTargetShip.GetCombatShip().m_eShipClass));

        stringBuilder.Clear();
        stringBuilder.AppendFormat(NTextManager.Instance.GetText("UI_GUILD_FORT_ENDURANCE_FORMAT"), m_CurTargetShip.m_iCurDurability, m_CurTargetShip.GetCombatShip().GetMaxDurability());
        SetText(Components.Label_EnemyShipDurability, stringBuilder.ToString());

        DEFINE.GameDefine.eSHIP_CLASS_TYPE goodType = 0;
        DEFINE.GameDefine.eSHIP_CLASS_TYPE badType = 0;
        // The matchup is judged from the acting ship's class: a target class equal to its good
        // class shows GOOD, equal to its bad class shows BAD, otherwise NORMAL.
        CombatShip.GetDealAdvantageClass(m_CurActionShip.GetCombatShip().m_eShipClass, out goodType, out badType);
        
        stringBuilder.Clear();
        if (m_CurTargetShip.GetCombatShip().m_eShipClass == goodType)
        {
            stringBuilder.AppendFormat(NTextManager.Instance.GetText("UI_DAMEGE_INFO"), NTextManager.Instance.GetText("UI_DAMEGE_GOOD"));            
        }
        else if (m_CurTargetShip.GetCombatShip().m_eShipClass == badType)
        {
            stringBuilder.AppendFormat(NTextManager.Instance.GetText("UI_DAMEGE_INFO"), NTextManager.Instance.GetText("UI_DAMEGE_BAD"));
        }
        else
        {
            stringBuilder.AppendFormat(NTextManager.Instance.GetText("UI_DAMEGE_INFO"), NTextManager.Instance.GetText("UI_DAMEGE_NORMAL"));
        }
        SetText(Components.Label_EnemyShipSynastry, stringBuilder.ToString());

        SetCCInfo(m_CurTargetShip.GetCombatShip().GetActiveBuff(), m_CurTargetShip.GetCombatShip().GetCCDefence(), Components.Sprite_Enemy_CC1, Components.Sprite_Enemy_CC3);
        if(m_EnemyShipInfoAni != null)
        {
            m_EnemyShipInfoAni.Rebind();
            m_EnemyShipInfoAni.Play("FX_UI_BattleReplay_ShipInfo_01");
        }
    }

    /// <summary>
    /// Fills our panel in the same way, with up to six CC slots and no matchup line.
    /// </summary>
    void SetActionShipInfo()
    {
        ShipInfoData shipInfoData = ShipInfo.Find(m_CurActionShip.GetCombatShip().GetKind());
        int iModelIndex = shipInfoData.ModelIndex;
        SetText(Components.Ship_Leaf_01_Label_Tier, PublicUIMethod.GetTierString(iModelIndex));
        SetSprite(Components.OurShip_Leaf_01_Unit, PublicUIMethod.GetShipSpriteName(iModelIndex));
        SetSprite(Components.OurShip_Leaf_01_Type, PublicUIMethod.GetShipUnitClassString((int)m_CurActionShip.GetCombatShip().m_eShipClass));

        SetText(Components.Label_OurShipName, PublicUIMethod.GetShipTypeString_Common((int)m_CurActionShip.GetCombatShip().m_eShipClass));

        stringBuilder.Clear();
        stringBuilder.AppendFormat(NTextManager.Instance.GetText("UI_GUILD_FORT_ENDURANCE_FORMAT"), m_CurActionShip.m_iCurDurability, m_CurActionShip.GetCombatShip().GetMaxDurability());
        SetText(Components.Label_OurShipDurability, stringBuilder.ToString());
        SetCCInfo(m_CurActionShip.GetCombatShip().GetActiveBuff(), m_CurActionShip.GetCombatShip().GetCCDefence(), Components.Sprite_Our_CC1, Components.Sprite_Our_CC6);
    }

    /// <summary>
    /// Fills slots in order from the start member, one for each flooding, electrical or fire entry
    /// in the CC list; other kinds take no slot. The slots left up to the end member are hidden.
    /// Example: fire and flooding on the enemy panel fill CC1 and CC2 and hide CC3.
    /// </summary>
    void SetCCInfo(CombatActiveBuff activeBuffInfo, CombatCrowdControlDefence ccInfo, Components ccSpriteStartIndex, Components ccSpriteEndIndex)
    {
        int curSpriteCount = 0;
        var enumerator = ccInfo.GetCCList().GetEnumerator();
        while (enumerator.MoveNext())
        {
            switch (enumerator.Current.Key)
            {
                case DEFINE.GameDefine.eCROWD_CONTROL_KIND.FLOODING:
                    {
                        UISprite uiSprite_Sprite_Our_CC = GetControl<UISprite>(ccSpriteStartIndex + curSpriteCount);
                        if (uiSprite_Sprite_Our_CC != null)
                        {
                            uiSprite_Sprite_Our_CC.SetActive(true);
                            uiSprite_Sprite_Our_CC.enabled = true;
                            uiSprite_Sprite_Our_CC.spriteName = "icon_effect_flooding";
                            ++curSpriteCount;
                        }
                    }
                    break;
                case DEFINE.GameDefine.eCROWD_CONTROL_KIND.ELECTRICAL:
                    {
                        UISprite uiSprite_Sprite_Our_CC = GetControl<UISprite>(ccSpriteStartIndex + curSpriteCount);
                        if (uiSprite_Sprite_Our_CC != null)
                        {
                            uiSprite_Sprite_Our_CC.SetActive(true);
                            uiSprite_Sprite_Our_CC.enabled = true;
                            uiSprite_Sprite_Our_CC.spriteName = "icon_effect_electrical";
                            ++curSpriteCount;
                        }
                    }
                    break;
                case DEFINE.GameDefine.eCROWD_CONTROL_KIND.FIRE:
                    {
                        UISprite uiSprite_Sprite_Our_CC = GetControl<UISprite>(ccSpriteStartIndex + curSpriteCount);
                        if (uiSprite_Sprite_Our_CC != null)
                        {
                            uiSprite_Sprite_Our_CC.SetActive(true);
                            uiSprite_Sprite_Our_CC.enabled = true;
                            uiSprite_Sprite_Our_CC.spriteName = "icon_effect_fire";
                            ++curSpriteCount;
                        }
                    }
                    break;
            }

        }

        for (Components i = ccSpriteStartIndex + curSpriteCount; i <= ccSpriteEndIndex; ++i)
        {
            UISprite uiSprite_Sprite_Our_CC = GetControl<UISprite>(i);
            if (uiSprite_Sprite_Our_CC != null)
            {
                uiSprite_Sprite_Our_CC.SetActive(false);
                uiSprite_Sprite_Our_CC.enabled = false;
            }
        }
    }

    /// <summary>
    /// Enabling runs SetActionShip again for the current ship, which refreshes each skill button's
    /// state; disabling turns off both skill buttons along with the attack button.
    /// </summary>
    public void SetEnableAttackButton(bool bEnable)
    {
        UIButton uiButton_Attack = GetControl<UIButton>(Components.Button_Attack);
        if(uiButton_Attack != null)
        {
            uiButton_Attack.enabled = bEnable;
        }

        if(bEnable)
        {
            SetActionShip(m_CurActionShip);
        }
        else
        {
            UIButton uiButton_SkillAttack1 = GetControl<UIButton>(Components.Button_SkillAttack1);
            if (uiButton_SkillAttack1 != null)
            {
                uiButton_SkillAttack1.enabled = bEnable;
            }

            UIButton uiButton_SkillAttack2 = GetControl<UIButton>(Components.Button_SkillAttack2);
            if (uiButton_SkillAttack2 != null)
            {
                uiButton_SkillAttack2.enabled = bEnable;
            }
        }
    }
    
    Animator m_PopupMessageAnimator = null;
    /// <summary>
    /// Restarts the popup animation from its first frame and fills in the fixed air raid icon and
    /// text.
    /// </summary>
    public void ShowSituationPopupMessage()
    {
        SetActive(Components.Popup_message, true);

        if (m_PopupMessageAnimator != null)
        {
            m_PopupMessageAnimator.Rebind();
            m_PopupMessageAnimator.Play("FX_UI_BattleReplay_PopupMassage");
        }

        SetActive(Components.SkillIcon, false);
        SetSprite(Components.Sprite_SkillIcon01, "Situation_Icon_Airraid");
        SetText(Components.Label_Skillname, NTextManager.Instance.GetText("UI_BATTLE_AIRSTRIKE"));
    }

    /// <summary>
    /// A null skill shows nothing; otherwise the popup uses the skill's icon and localized name.
    /// </summary>
    public void ShowSkillPopupMessage(ShipSkillInfoData skillInfoData)
    {
        if (skillInfoData == null)
        {
            return;
        }

        SetActive(Components.Popup_message, true);

        if (m_PopupMessageAnimator != null)
        {
            m_PopupMessageAnimator.Rebind();
            m_PopupMessageAnimator.Play("FX_UI_BattleReplay_PopupMassage");
        }

        SetActive(Components.SkillIcon, false);
        SetSprite(Components.Sprite_SkillIcon01, skillInfoData.Icon);
        SetText(Components.Label_Skillname, NTextManager.Instance.GetText(skillInfoData.SkillName));
    }

    /// <summary>
    /// Torpedo when either the attacker or the target is SUPPORT class, cannon otherwise.
    /// </summary>
    DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE GetNormalAttackBulletType(ReplayScenePhase2Ship attackerShip, ReplayScenePhase2Ship targetShip)
    {
        if(attackerShip.GetCombatShip().m_eShipClass == DEFINE.GameDefine.eSHIP_CLASS_TYPE.SUPPORT)
        {
            return DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.TORPEDO;
        }
        else if(targetShip.GetCombatShip().m_eShipClass == DEFINE.GameDefine.eSHIP_CLASS_TYPE.SUPPORT)
        {
            return DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.TORPEDO;
        }
        return DEFINE.GameDefine.eREPLAY_SHIP_BULLET_TYPE.CANNON;
    }

    List<Animator> m_AttackSelectAnimators = new List<Animator>();
    /// <summary>
    /// Index -1, 0 and 1 highlight Select01, Select02 and Select03. The other highlights are
    /// hidden, and the chosen one's animation restarts.
    /// </summary>
    void StartSelectAnimation(int iIndex)
    {
        for(Components i=Components.Select01; i<=Components.Select03; ++i)
        {
            if(i == Components.Select01+iIndex+1)
            {
                SetActive(i, true);

                if(m_AttackSelectAnimators[iIndex+1] != null)
                {
                    m_AttackSelectAnimators[iIndex + 1].Rebind();
                    m_AttackSelectAnimators[iIndex + 1].Play("FX_UI_ManulBattleButton_Select");
                }
            }
            else
            {
                SetActive(i, false);
            }
        }
    }

    /// <summary>
    /// Picks text from the attacker and target classes: a SUPPORT attacker uses the submarine
    /// texts, a SUPPORT target the torpedo texts, and otherwise the cannon texts. Each uses DESC2
    /// when the target's class is the attacker's good class and DESC1 otherwise. The first arrow
    /// points at the normal attack button, and any pending hide is cancelled so the panel stays.
    /// </summary>
    void ShowNormalAttackInfo(bool isDelayedHide)
    {
        SetActive(Components.Skill_Info, true);

        ReplayScenePhase2Ship actionShip = ManualBattleManager.Instance.manualBattle.m_CurActionShip;
        ReplayScenePhase2Ship targetShip = actionShip.m_CurTargetShip;
        DEFINE.GameDefine.eSHIP_CLASS_TYPE goodType = 0;
        DEFINE.GameDefine.eSHIP_CLASS_TYPE badType = 0;
        CombatShip.GetDealAdvantageClass(actionShip.m_eShipClass, out goodType, out badType);

        if(actionShip.m_eShipClass == DEFINE.GameDefine.eSHIP_CLASS_TYPE.SUPPORT)
        {
            SetText(Components.Label_SkillInfoText01, NTextManager.Instance.GetText("UI_MANUAL_BATTLE_NORMAL_SUBMARINE"));
            if (goodType == targetShip.m_eShipClass)
            {
                SetText(Components.Label_SkillInfoText02, NTextManager.Instance.GetText("UI_MANUAL_BATTLE_NORMAL_SUBMARINE_DESC2"));
            }
            else
            {
                SetText(Components.Label_SkillInfoText02, NTextManager.Instance.GetText("UI_MANUAL_BATTLE_NORMAL_SUBMARINE_DESC1"));
            }
        }
        else if(targetShip.m_eShipClass == DEFINE.GameDefine.eSHIP_CLASS_TYPE.SUPPORT)
        {
            SetText(Components.Label_SkillInfoText01, NTextManager.Instance.GetText("UI_MANUAL_BATTLE_NORMAL_SHIPATTACK_TORP"));
            if (goodType == targetShip.m_eShipClass)
            {
                SetText(Components.Label_SkillInfoText02, NTextManager.Instance.GetText("UI_MANUAL_BATTLE_NORMAL_SHIPATTACK_TORP_DESC2"));
            }
            else
            {
                SetText(Components.Label_SkillInfoText02, NTextManager.Instance.GetText("UI_MANUAL_BATTLE_NORMAL_SHIPATTACK_TORP_DESC1"));
            }
        }
        else
        {
            SetText(Components.Label_SkillInfoText01, NTextManager.Instance.GetText("UI_MANUAL_BATTLE_NORMAL_SHIPATTACK_CANNON"));
            if (goodType == targetShip.m_eShipClass)
            {
                SetText(Components.Label_SkillInfoText02, NTextManager.Instance.GetText("UI_MANUAL_BATTLE_NORMAL_SHIPATTACK_CANNON_DESC2"));
            }
            else
            {
                SetText(Components.Label_SkillInfoText02, NTextManager.Instance.GetText("UI_MANUAL_BATTLE_NORMAL_SHIPATTACK_CANNON_DESC1"));
            }
        }

        for(int iIndexTemp=0; iIndexTemp<m_SkillInfoArrows.Count; ++iIndexTemp)
        {
            if(iIndexTemp == 0)
            {
                m_SkillInfoArrows[iIndexTemp].SetActive(true);
            }
            else
            {
                m_SkillInfoArrows[iIndexTemp].SetActive(false);
            }
        }

        m_isShowSkillInfo = true;
        if (m_HideSkillInfoCoroutine != null)
        {
            StopCoroutine(m_HideSkillInfoCoroutine);
            m_HideSkillInfoCoroutine = null;
        }
    }

    /// <summary>
    /// Null data hides the panel. Otherwise it shows the name and description and points arrow
    /// iIndex + 1 at the button, so skill 0 uses the second arrow. Any pending hide is cancelled.
    /// </summary>
    void ShowSkillInfo(int iIndex, ShipSkillInfoData skillInfoData, bool isDelayedHide)
    {
        if(skillInfoData == null)
        {
            SetActive(Components.Skill_Info, false);
            return;
        }
        
        SetActive(Components.Skill_Info, true);

        SetText(Components.Label_SkillInfoText01, NTextManager.Instance.GetText(skillInfoData.SkillName));
        SetText(Components.Label_SkillInfoText02, NTextManager.Instance.GetText(skillInfoData.Desc));

        for(int iIndexTemp=0; iIndexTemp<m_SkillInfoArrows.Count; ++iIndexTemp)
        {
            if(iIndexTemp == iIndex+1)
            {
                m_SkillInfoArrows[iIndexTemp].SetActive(true);
            }
            else
            {
                m_SkillInfoArrows[iIndexTemp].SetActive(false);
            }
        }

        m_isShowSkillInfo = true;
        if (m_HideSkillInfoCoroutine != null)
        {
            StopCoroutine(m_HideSkillInfoCoroutine);
            m_HideSkillInfoCoroutine = null;
        }
    }

    /// <summary>
    /// True while the info panel is up and not yet scheduled to hide; release handlers act only
    /// when it is set.
    /// </summary>
    bool m_isShowSkillInfo = false;
    Coroutine m_HideSkillInfoCoroutine = null;
    List<GameObject> m_SkillInfoArrows = new List<GameObject>();
    /// <summary>
    /// Waits three seconds before hiding, so the panel stays readable after the button is released.
    /// </summary>
    IEnumerator DelayedHideSkillInfo()
    {
        yield return YieldInstructionCache.WaitForSeconds(3.0f);
        HideSkillInfo();
    }

    /// <summary>
    /// Also clears the coroutine reference, so a later stop does not target a finished coroutine.
    /// </summary>
    void HideSkillInfo()
    {
        SetActive(Components.Skill_Info, false);
        m_isShowSkillInfo = false;
        m_HideSkillInfoCoroutine = null;
    }

    /// <summary>
    /// Acts only while the panel is up. It clears the flag, stops any pending hide so only one
    /// timer runs, and starts the three-second hide.
    /// </summary>
    void onHover_HideSkillInfo(GameObject button, bool bHover)
    {
        if(m_isShowSkillInfo == false)
        {
            return;
        }

        bool bDelayedHide = false;
        bDelayedHide = true;

        m_isShowSkillInfo = false;
        if (m_HideSkillInfoCoroutine != null)
        {
            StopCoroutine(m_HideSkillInfoCoroutine);
            m_HideSkillInfoCoroutine = null;
        }

        if (bDelayedHide == true)
        {
            m_HideSkillInfoCoroutine = StartCoroutine(DelayedHideSkillInfo());
        }
        else
        {
            HideSkillInfo();
        }
    }
}
