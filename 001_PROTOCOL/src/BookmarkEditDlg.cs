/*
 * Lets the user name and categorise a bookmark for a map coordinate and sends it to the game
 * server. Init and SetCoord both run SetInitValue, which takes the coordinate from the User
 * singleton and writes it to the X/Y labels. When the focused field object sits on that
 * coordinate, SetInitValue prefills the name and category from the object's cell occupancy;
 * otherwise it uses a coordinate-based name. The category buttons go through SetBookmarkType,
 * which keeps _eBookmarkType and the highlight sprites in step. OnClickConfirm reads the name, the
 * label coordinates and the category, validates the coordinate and sends a GS_BOOKMARK_SET_REQ
 * FlatBuffers packet.
 */
using System;
using System.Text;
using UnityEngine;
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;
using Datas;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using GameLogic.Field;

public class BookmarkEditDlg : UIForm
{
    public enum Components
    {
        Label_Title,
        Button_Close,
        Coordinate_Input,
        Label_X_Value,
        Label_Y_Value,
        Label_Input_Guide,
        Alliance,
        Enemy,
        Mark,
        Sprite_Alliance_Effect,
        Sprite_Enemy_Effect,
        Sprite_Mark_Effect,
        Button_Confirm,
        Sprite_Dark,
        Label_Y,
        Label_X,
    }

    UIInput _inputCoordinate;

    UILabel _lblXValue;
    UILabel _lblYValue;

    UISprite _sprAllianceEffect;
    UISprite _sprEnemyEffect;
    UISprite _sprMarkEffect;

    /// <summary>
    /// Selected category; Confirm casts its numeric value to a byte for the packet.
    /// </summary>
    private BookmarkInfo.BookmarkType _eBookmarkType;
    private int _iPosX;
    private int _iPosY;

    #region Base CallBack Func ( Controll Event )
    public BookmarkEditDlg() { }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _inputCoordinate = GetControl<UIInput>(Components.Coordinate_Input);

        _lblXValue = GetControl<UILabel>(Components.Label_X_Value);
        _lblYValue = GetControl<UILabel>(Components.Label_Y_Value);

        _sprAllianceEffect = GetControl<UISprite>(Components.Sprite_Alliance_Effect);
        _sprEnemyEffect = GetControl<UISprite>(Components.Sprite_Enemy_Effect);
        _sprMarkEffect = GetControl<UISprite>(Components.Sprite_Mark_Effect);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Close, OnClickClose);

        BindEvent<UIButton>(Components.Alliance, OnClickAlliance);
        BindEvent<UIButton>(Components.Enemy, OnClickEnemy);
        BindEvent<UIButton>(Components.Mark, OnClickMark);
        BindEvent<UIButton>(Components.Button_Confirm, OnClickConfirm);
        BindEvent<UIButton>(Components.Sprite_Dark, OnClickBack);
    }
    #endregion

    #region Base UI Event
    public override void Init()
    {
        base.Init();

        SetInitValue();
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Close_End()
    {
        base.Close_End();
    }
    #endregion

    #region Callback Function
    void OnClickClose()
    {
         PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);    
    
        // Also closes BookmarkDlg, while the dark background (OnClickBack) closes only this form.
        UIFormManager.Instance.CloseUIForm<BookmarkDlg>("BookmarkDlg");
        Close();
    }

    void OnClickBack()
    {
        Close();
    }

    /// <summary>
    /// Category buttons change only the stored type and highlight; the typed name is left as is.
    /// </summary>
    void OnClickMark()
    {
         PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);    
        SetBookmarkType(BookmarkInfo.BookmarkType.Mark);
    }

    void OnClickEnemy()
    {
         PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);    
        SetBookmarkType(BookmarkInfo.BookmarkType.Enemy);
    }

    void OnClickAlliance()
    {
         PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);    
        SetBookmarkType(BookmarkInfo.BookmarkType.Alliance);
    }

    void OnClickConfirm()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

        string strName = string.Empty;
        byte bookmarkType = 0;
        // Always sent as 0; nothing in this form sets a target type.
        byte targetType = 0;
        short posX = 0;
        short posY = 0;


        // The name comes from UIInput.value, not from the label's displayed text.
        if (null != _inputCoordinate && null != _inputCoordinate.label)
        {
            // If the input or its label is missing, the name stays empty and is still sent.
            strName = _inputCoordinate.value;
        }

        if (null != _lblXValue)
        {
            // short.Parse throws on non-numeric text or on values outside -32768..32767; the
            // labels hold what SetInitValue wrote from the int coordinates.
            posX = short.Parse(_lblXValue.text);
        }

        if (null != _lblYValue)
        {
            posY = short.Parse(_lblYValue.text);
        }

        bookmarkType = (byte)_eBookmarkType;

        // An invalid coordinate opens an alarm popup and returns before anything is sent.
        if (PublicMethod.IsValidCoordPosition(posX, posY) == false)
        {
            var dlg = UIFormManager.Instance.OpenUIForm<PopUpAlarmDlg>("PopUpAlarmDlg", "UI Root", true);
            dlg.Set(NTextManager.Instance.GetText("ERROR_COORDINATE_NONVALID"), "Round_Alarm", UICom_AlarmInfo.ALARM_TYPE.NONE, "Atlas_Common", string.Empty);
            return;
        }

        // The packet is built in a deferred function that captures the local name, type and
        // coordinates, and SendBytes receives it with the request and acknowledgement packet IDs.
        Func<object> func = () =>
        {
            FlatBufferBuilder builder = NFlatBufferBuilder.FBB;

            // The name goes in as a byte vector from TKString.StringBytes, created before the
            // table that refers to its offset, as FlatBuffers requires.
            VectorOffset bookmarkNameOffset = GS_BOOKMARK_SET_REQ.CreateBookmarkNameVector(builder, TKString.StringBytes(strName));

            object oRetObject = GS_BOOKMARK_SET_REQ.CreateGS_BOOKMARK_SET_REQ(builder, bookmarkNameOffset, bookmarkType, posX, posY, targetType);
            return oRetObject;
        };
        NFlatBufferBuilder.SendBytes<GS_BOOKMARK_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_BOOKMARK_SET_REQ,
                                                      PROTOCOL.GAME.ID.ePACKET_ID.GS_BOOKMARK_SET_ACK,
                                                      func,
                                                      false);
    }
    #endregion Callback Function

    #region Bookmark
    public void SetCoord( int iPosX, int iPosY )
    {
        _iPosX = iPosX;
        _iPosY = iPosY;

        // SetInitValue replaces these arguments with the User singleton's BookmarkCoordX/Y
        // whenever that singleton exists.
        SetInitValue();
    }

    /// <summary>
    /// 누른 Tab에 대한 Back 이동..
    /// </summary>
    /// <param name="eBookmarkType"></param>
    public void SetBookmarkType( BookmarkInfo.BookmarkType eBookmarkType )
    {
        _eBookmarkType = eBookmarkType;

        // One effect sprite is left active for each of the three known types; any other value is
        // stored but leaves the sprites untouched.
        switch (_eBookmarkType)
        {
            case BookmarkInfo.BookmarkType.Alliance:
                {
                    if (null != _sprAllianceEffect)
                    {
                        _sprAllianceEffect.gameObject.SetActive(true);
                    }

                    if (null != _sprEnemyEffect)
                    {
                        _sprEnemyEffect.gameObject.SetActive(false);
                    }

                    if (null != _sprMarkEffect)
                    {
                        _sprMarkEffect.gameObject.SetActive(false);
                    }
                }
                break;
            case BookmarkInfo.BookmarkType.Enemy:
                {
                    if (null != _sprAllianceEffect)
                    {
                        _sprAllianceEffect.gameObject.SetActive(false);
                    }

                    if (null != _sprEnemyEffect)
                    {
                        _sprEnemyEffect.gameObject.SetActive(true);
                    }

                    if (null != _sprMarkEffect)
                    {
                        _sprMarkEffect.gameObject.SetActive(false);
                    }
                }
                break;
            case BookmarkInfo.BookmarkType.Mark:
                {
                    if (null != _sprAllianceEffect)
                    {
                        _sprAllianceEffect.gameObject.SetActive(false);
                    }

                    if (null != _sprEnemyEffect)
                    {
                        _sprEnemyEffect.gameObject.SetActive(false);
                    }

                    if (null != _sprMarkEffect)
                    {
                        _sprMarkEffect.gameObject.SetActive(true);
                    }
                }
                break;
        }        
    }

    /// <summary>
    /// 내 도시 ( 동맹 도트리 동맹 자원지 포함 )를 누른 상태
    /// </summary>
    void SetInputDefault_Isle()
    {
        // Returns without an input field or a focused field object, and the category is then left
        // unchanged too.
        if (null == _inputCoordinate)
        {
            return;
        }

        FieldObject focus = FieldObject.CurFieldObject;
        if (null == focus)
        {
            return;
        }

        StringBuilder retString = new StringBuilder();
        // Empire NPC isles get the localized level text plus the parsed AI name and the Enemy
        // category; any other isle keeps its raw title and becomes Alliance.
        if (focus.foBuild.IsEmpireNPC)
        {
            string title = Datas.AiNameInfo.Parse(focus.foBuild.title);
            retString.AppendFormat(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), focus.foBuild.level);
            retString.AppendFormat(" {0}", title);
            SetBookmarkType(BookmarkInfo.BookmarkType.Enemy);
        }
        else
        {
            retString.Append(focus.foBuild.title);
            SetBookmarkType(BookmarkInfo.BookmarkType.Alliance);
        }

        // Only the text shown in the input changes; nothing is sent until Confirm.
        _inputCoordinate.value = retString.ToString();
    }

    /// <summary>
    /// 자원지 누른 상태
    /// </summary>
    void SetInputDefault_Resource()
    {
        if (null == _inputCoordinate)
        {
            return;
        }

        FieldObject focus = FieldObject.CurFieldObject;
        if (null == focus)
        {
            return;
        }
        StringBuilder retString = new StringBuilder();

        // 레벨표기 추가
        retString.AppendFormat(NTextManager.Instance.GetText("UI_COMMON_LEVEL_FORMAT"), focus.foBuild.level);
        retString.AppendFormat(" {0}", focus.foBuild.title);
        // Resources are always filed under Mark, named with the level text, a space and the raw
        // title.
        SetBookmarkType(BookmarkInfo.BookmarkType.Mark);

        _inputCoordinate.value = retString.ToString();
    }

    /// <summary>
    /// 터전 몬스터 누른 상태
    /// </summary>
    void SetInputDefault_Monster()
    {
        if (null == _inputCoordinate)
        {
            return;
        }

        FieldObject focus = FieldObject.CurFieldObject;
        if (null == focus)
        {
            return;
        }
        StringBuilder retString = new StringBuilder();
        // Unlike the resource case no level is added, but the format still puts a space before the
        // title.
        retString.AppendFormat(" {0}", focus.foBuild.title);

        SetBookmarkType(BookmarkInfo.BookmarkType.Mark);

        _inputCoordinate.value = retString.ToString();
    }

    /// <summary>
    /// 바바리안 누른 상태
    /// </summary>
    void SetInputDefault_AllyFotress()
    {
        if (null == _inputCoordinate)
        {
            return;
        }

        FieldObject focus = FieldObject.CurFieldObject;
        if (null == focus)
        {
            return;
        }

        StringBuilder retString = new StringBuilder();

        // A uid from 1 to 1999 gets the parsed AI name, with a leading space, and Enemy; uid 0, a
        // negative uid or 2000 and above keeps the raw title and Alliance.
        if (focus.foBuild.uid > 0 && focus.foBuild.uid < 2000)
        {
            string title = Datas.AiNameInfo.Parse(focus.foBuild.title);
            retString.AppendFormat(" {0}", title);
            SetBookmarkType(BookmarkInfo.BookmarkType.Enemy);
        }
        else
        {
            retString.Append(focus.foBuild.title);
            SetBookmarkType(BookmarkInfo.BookmarkType.Alliance);
        }

        _inputCoordinate.value = retString.ToString();
    }

    /// <summary>
    /// 기본 좌표 누른 상태
    /// </summary>
    void SetInputDefault_Coord()
    {
        // Coordinate bookmarks always start as Mark; the name is left alone when the User
        // singleton is null.
        SetBookmarkType(BookmarkInfo.BookmarkType.Mark);
        if (null != NrTSingleton<User>.Instance)
        {
            // == compares string contents, so only an empty stored name gives the coordinate text,
            // e.g. "X : 120  Y : 45"; a null name takes the else branch.
            if (string.Empty == NrTSingleton<User>.Instance.BookmarkName)
            {
                StringBuilder retString = new StringBuilder();
                retString.AppendFormat("X : {0}  Y : {1}", _iPosX, _iPosY);
                _inputCoordinate.value = retString.ToString();
            }
            else
            {
                _inputCoordinate.value = NrTSingleton<User>.Instance.BookmarkName;
            }
        }
    }

    void SetInitValue()
    {
        if (null != NrTSingleton<User>.Instance)
        {
            // Any value SetCoord just stored is overwritten here when the singleton exists.
            _iPosX = NrTSingleton<User>.Instance.BookmarkCoordX;
            _iPosY = NrTSingleton<User>.Instance.BookmarkCoordY;
        }



        if (null != _lblXValue)
        {
            // These labels are what Confirm parses back with short.Parse.
            _lblXValue.text = _iPosX.ToString();
        }

        if (null != _lblYValue)
        {
            _lblYValue.text = _iPosY.ToString();
        }

        FieldObject focus = FieldObject.CurFieldObject;

        // 좌표가 같은 경우에는 오브젝트 타입별로 다른 셋을 적용.
        if (null != focus && 
            focus.foBuild.x == _iPosX && 
            focus.foBuild.y == _iPosY)
        {
            // ISLE, RESOURCE, MONSTER and ALLY_KINGDOM each have their own defaults; any other
            // occupancy, like an unmatched position, gets the coordinate name and Mark.
            switch (focus.foBuild.cell.occupancy)
            {
                case Field.Occupancy.ISLE:
                    SetInputDefault_Isle();
                    break;
                case Field.Occupancy.RESOURCE:
                    SetInputDefault_Resource();
                    break;
                case Field.Occupancy.MONSTER:
                    SetInputDefault_Monster();
                    break;
                case Field.Occupancy.ALLY_KINGDOM:
                    SetInputDefault_AllyFotress();
                    break;
                default:
                    SetInputDefault_Coord();
                    break;
            }
        }
        else
        {
            SetInputDefault_Coord();
        }
    }
    #endregion Bookmark
}
