/*
 * Lets a guild member write a notice title and body, optionally mail it to the whole guild, and
 * register it with the server. The body input is checked on every keystroke through the UIInput
 * onValidate hook, and again on register, by the same line and length rule in Check_ContentLimit.
 * Click_Regist checks for empty fields and filtered words. It then sends the guild mail when
 * m_bGroup is on, sends the notice request, and closes through Click_Exit. Open must run before
 * Click_Exit, because it captures the label texts that Click_Exit puts back.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.GAME;

using System;

using UnityEngine;

using FlatBuffers;

using PROTOCOL.FLATBUFFERS;

public class GuildNoticeWriteDlg : UIForm
{
#region drag
    /// <summary>
    /// Whether the notice is also mailed to every guild member. OnClick_GroupIt flips it, Refresh
    /// shows it through Sprite_Bar_choice, and Click_Regist reads it. Open does not reset it, so
    /// the choice carries over from one opening to the next.
    /// </summary>
    private bool m_bGroup = false;
#endregion

    private const int MAX_CHAR_PER_LINE = 35;       // 한 줄에 최대 글자수
    private const int MAX_NOTICE_LINE = 4;          // 최대 줄수    

    /// <summary>
    /// Label texts captured in Open and written back by Click_Exit, so the labels show what they
    /// showed at open once the dialog is closed that way.
    /// </summary>
    private string m_orgTitle = string.Empty;
    private string m_orgText = string.Empty;
    
    public GuildNoticeWriteDlg()
    {              
    }

    public enum Components
    {
        // Label,
        Label_Title,
        // Button,
        Back_Collider,       
        Button_Exit,  
        Button_Regist,  
        Button_No, 

        Label_GuildNoticeInput,
        Label_GuildNoticeContentInput,

        Group,
        Sprite_Bar_Inert,
        Sprite_Bar_choice,

        Input_GuildNoticeTitle,
        Input_GuildNoticeContent
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();
        BindEvent<UIButton>(Components.Button_Regist, new EventDelegate.Callback(Click_Regist));
        BindEvent<UIButton>(Components.Button_Exit, new EventDelegate.Callback(OnClick_Return));
        BindEvent<UIButton>(Components.Button_No, new EventDelegate.Callback(OnClick_Return));
        BindEvent<UIButton>(Components.Back_Collider, new EventDelegate.Callback(OnClick_EmptySpace));        
        BindEvent<UIButton>(Components.Sprite_Bar_Inert, new EventDelegate.Callback(this.OnClick_Group));

        // Only the body gets the validator; the title has no line or length rule here.
        GetControl<UIInput>(Components.Input_GuildNoticeContent).onValidate = InputCallback;
    }

    public override void Init()
    {
        base.Init();
    }
  
    public override void Open()
    {
        base.Open();

        // Read before anything else touches the labels; Click_Exit restores these texts along with
        // a fixed gray color.
        m_orgTitle = GetControl<UILabel>(Components.Label_GuildNoticeInput).text;
        m_orgText = GetControl<UILabel>(Components.Label_GuildNoticeContentInput).text;

        SetText(Components.Label_Title, NTextManager.Instance.GetText("UI_MAIL_SEND_FORM_GUILD"));
        Refresh();
    }
    public override void Refresh()
    {
        base.Refresh();

        // Keeps the toggle mark in step with m_bGroup, which keeps its value between openings.
        SetActive(Components.Sprite_Bar_choice, m_bGroup);     
    }

    /// <summary>
    /// Returning '\0' makes the input drop the typed character; returning addedChar lets it
    /// through.
    /// </summary>
    public char InputCallback(string text, int charIndex, char addedChar)
    {
        // 입력받은 문자는 버퍼에 아직 적용되지 않은 상태, 입력받은 문자가 들어감 상태를 미리 계산후 문제가 없는지 체크.
        string temp = text.Insert(charIndex, addedChar.ToString());
        // Validates the text as it would be after the insert, so a key that would break the limit
        // is refused before it lands. Example: four lines with a newline typed at the end gives
        // five parts and is refused.
        if (!Check_ContentLimit(temp)) // 제약조건 체크
            return '\0';

        return addedChar;
    }

    /// <summary>
    /// Rounds every line up to whole 35-character rows and allows at most 140, which is four rows.
    /// Example: lines of 10 and 40 characters cost 35 and ((39/35)+1)*35 = 70, total 105, allowed.
    /// One unbroken line of 141 characters costs ((140/35)+1)*35 = 175 and is refused, while 140
    /// characters cost exactly 140 and pass.
    /// </summary>
    private bool Check_ContentLimit(string content)
    {
        // 공지 글자수는 4줄(길드페이지 떠다니는 말풍선) 이하로 작성빋아야 한다.
        string[] tempArr = content.Split('\n');     // 줄바꿈으로 나눔
        // Split gives one more part than there are newlines, so four newlines fail here. Only this
        // branch shows a popup; the length branch below refuses silently.
        if (tempArr.Length > MAX_NOTICE_LINE)       // 4줄 초과
        {
            PublicUIMethod.SetPopUpAlarmMsg(NTextManager.Instance.GetText("ERROR_GUILD_NOTICE_LINE_LIMIT"));
            return false;
        }
        
        // 입력받은 글자수가 최대 글자수(MAX_CHAR_PER_LINE) 넘어가면 다음줄로 넘김. 이걸 반영하여 길이 계산
        int length = 0;
        for (int i = 0; i < tempArr.Length; ++i)
        {
            // An empty or short line still counts as a full row, so empty input costs 35.
            if (tempArr[i].Length <= MAX_CHAR_PER_LINE)
            {
                length += MAX_CHAR_PER_LINE;  // 최대 길이를 넘지 않았다면 하나의 줄을 모두 차지하는 길이가 length에 더해짐.
            }
            else            
            {
                length += (((tempArr[i].Length - 1) / MAX_CHAR_PER_LINE) + 1) * MAX_CHAR_PER_LINE;  // 최대길이를 넘었다면 넘은 글자 수를 고려.
            }
        }       
        
        // 140 equals MAX_NOTICE_LINE times MAX_CHAR_PER_LINE, so wrapped long lines and extra
        // short lines draw on the same budget.
        if (length > 140) // 140자 제한
        {
            return false;
        }
        return true;
    }

    private void Click_Regist()   // 확인 버튼 누름.
    {
        string noticeTitle = GetControl<UIInput>(Components.Input_GuildNoticeTitle).value;
        string noticeContents = GetControl<UIInput>(Components.Input_GuildNoticeContent).value;

        // 공지사항 입력창, 공지사항 본문 입력창이 하나라도 비어있으면 메시지박스 출력후 리턴
        if (string.IsNullOrEmpty(noticeTitle) || string.IsNullOrEmpty(noticeContents))
        {
            // UI_COMMON_WARNING : 내용 입력 확인
            // UI_COMMON_MESSAGE_INPUT_CONTENTS : 수신인 정보나 내용이 비어있을때 표시되는 메시지
            PublicUIMethod.SetMessageBox(NTextManager.Instance.GetText("UI_COMMON_WARNING"),
                                         NTextManager.Instance.GetText("UI_COMMON_MESSAGE_INPUT_CONTENTS"),
                                         NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"),
                                         null, null, null, MessageBoxDlg.DlgTypeFlag.OneButton);
            return;
        }

        // Repeats the rule on the whole final value rather than one insert at a time.
        if (!Check_ContentLimit(GetControl<UIInput>(Components.Input_GuildNoticeContent).value))         // 한번 더 체크
        {
            return;
        }

        // 공지사항 입력창이나 본문 입력창에 입력되어있는 내용이 필터링에 걸리는지 체크
        string replacedStr;
        // replacedStr is not used; only pass or fail matters. The title is checked before the
        // body, so only the first failing field is reported.
        if (!PublicMethod.CheckNickNameFilteringText(noticeTitle, out replacedStr))      
        {
            // 공지사항 제목 필터링 체크
            MessageBoxDlg msgBoxUI = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);
                 
            // 비속어 사용으로 인한 저장 요청 실패
            // UI_COMMON_WARNING : 확인    ERROR_ENTER_BLACKLIST : 사용할 수 없는 낱말이나 문구가 포함되어 있습니다.
            msgBoxUI.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_ENTER_BLACKLIST"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null);

            return;
        }

        if (!PublicMethod.CheckNickNameFilteringText(noticeContents, out replacedStr))
        {
            // 공지사항 본문 필터링 체크
            MessageBoxDlg msgBoxUI = UIFormManager.Instance.OpenUIForm<MessageBoxDlg>("MessageBoxDlg", "UI Root", true);

            // 비속어 사용으로 인한 저장 요청 실패
            // UI_COMMON_WARNING : 확인    ERROR_ENTER_BLACKLIST : 사용할 수 없는 낱말이나 문구가 포함되어 있습니다.
            msgBoxUI.Set(NTextManager.Instance.GetText("UI_COMMON_WARNING"), NTextManager.Instance.GetText("ERROR_ENTER_BLACKLIST"), NTextManager.Instance.GetText("UI_COMMON_CONFIRM_CHECK"), null);

            return;
        }
             
        // 길드원 전체 체크하고 확인 눌렀을때
        if (m_bGroup)
        {
            SendMail_ToGuild(noticeTitle, noticeContents);
        }

        // 공지사항 등록
        RegistNotice(noticeTitle, noticeContents);                
        Click_Exit();
    }

    private void OnClick_Return()   // UI 전체 취소
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Click_Exit();        
    }   

    /// <summary>
    /// Puts back the label texts captured in Open, grays them, and closes. OnClick_EmptySpace
    /// closes without this step.
    /// </summary>
    private void Click_Exit()
    {
        GetControl<UILabel>(Components.Label_GuildNoticeInput).text = m_orgTitle;
        GetControl<UILabel>(Components.Label_GuildNoticeInput).color = new Color(0.608f, 0.608f, 0.608f, 1);

        GetControl<UILabel>(Components.Label_GuildNoticeContentInput).text = m_orgText;
        GetControl<UILabel>(Components.Label_GuildNoticeContentInput).color = new Color(0.608f, 0.608f, 0.608f, 1);

        Close();
    }

    private void OnClick_EmptySpace()
    {
        Close();
    }

    private void OnClick_Group()
    {
        m_bGroup = !m_bGroup;
        SetActive(Components.Sprite_Bar_choice, m_bGroup);     
    }

    private void SendMail_ToGuild(string title, string contents)
    {           
        // The builder is read once here and captured by the delegate, whereas RegistNotice reads
        // NFlatBufferBuilder.FBB inside its delegate.
        FlatBufferBuilder fbb = NFlatBufferBuilder.FBB;
        Func<object> func = delegate {

            // No receiver UIDs or receiver name are given; sendFlag is set to 1 instead, and the
            // bookmark parameters are sent empty.
            long[] receiverUIDs = new long[0];
            FlatBuffers.VectorOffset receiverUIDVector = GS_MAIL_PERSONAL_SEND_REQ.CreateReceiverUIDVector(fbb, receiverUIDs);
            FlatBuffers.VectorOffset titleVector = GS_MAIL_PERSONAL_SEND_REQ.CreateTitleVector(fbb, TKString.StringBytes(title));
            FlatBuffers.VectorOffset contentsVector = GS_MAIL_PERSONAL_SEND_REQ.CreateContentsVector(fbb, TKString.StringBytes(contents));
            FlatBuffers.VectorOffset receiverNameVector = GS_MAIL_PERSONAL_SEND_REQ.CreateReceiverNameVector(fbb, TKString.StringBytes(string.Empty));
            FlatBuffers.VectorOffset bookmarkParamsVector = GS_MAIL_PERSONAL_SEND_REQ.CreateBookmarkparamsVector(fbb, TKString.StringBytes(string.Empty));
            sbyte sendFlag = 1;
            // Every vector is built before the table that refers to it, as FlatBuffers needs child
            // offsets to exist before a table is started.
            object obj = GS_MAIL_PERSONAL_SEND_REQ.CreateGS_MAIL_PERSONAL_SEND_REQ(fbb, receiverUIDVector, titleVector, contentsVector, receiverNameVector, sendFlag, bookmarkParamsVector);

            return obj;
        };

        NFlatBufferBuilder.SendBytes<GS_MAIL_PERSONAL_SEND_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_PERSONAL_SEND_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_MAIL_PERSONAL_SEND_REQ, func, false);
    }

    private void RegistNotice(string title, string contents)
    {
        Func<object> func = delegate {

            FlatBuffers.VectorOffset titleVector = GS_GUILD_NOTICE_BOARD_SET_REQ.CreateTitleVector(NFlatBufferBuilder.FBB, TKString.StringBytes(title));
            FlatBuffers.VectorOffset contentsVector = GS_GUILD_NOTICE_BOARD_SET_REQ.CreateContentsVector(NFlatBufferBuilder.FBB, TKString.StringBytes(contents));
            object obj = GS_GUILD_NOTICE_BOARD_SET_REQ.CreateGS_GUILD_NOTICE_BOARD_SET_REQ(NFlatBufferBuilder.FBB, titleVector, contentsVector);

            return obj;
        };

        NFlatBufferBuilder.SendBytes<GS_GUILD_NOTICE_BOARD_SET_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_NOTICE_BOARD_SET_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_NOTICE_BOARD_SET_REQ, func, true);
    }    
}
