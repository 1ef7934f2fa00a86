/*
 * Shows one field work's details: command type, destination cell, start and completion times, and
 * one line per ship. SetFieldWorkInfo must be called before Open, because Open reads
 * _fieldWorkInfo without a null check. Init caches the four content labels.
 */
using UnityEngine;
using System;



public class FieldWorkDetailDlg : UIForm
{
    public enum Components
    {
        Button_Return,  
        Label_MoveType,
        Label_CommandType,
        Label_StartTime,
        Label_CompleteTime,
        Label_DestPosition,
        Label_Detail,
        Label_Contetns1,
        Label_Contetns2,
        Label_Contetns3,
        Label_Contetns4,
        Button_Close,
    }
    private FieldWorkInfo _fieldWorkInfo;
    
    // Contents
    private UILabel _Label_DetailInfo;
    /// <summary>
    /// Holds the Label_Contetns1 to 4 controls in enum order, filled by Init.
    /// </summary>
    private UILabel[] _Label_Contetns = new UILabel[4];


    public override void Init()
    {
        base.Init();
        
        _Label_DetailInfo = GetControl <UILabel>(Components.Label_Detail);

        GetControl<UIButton>(Components.Button_Close);

        int i = 0;
        // This walks the enum from Label_Contetns1 to Label_Contetns4, so those four members must
        // stay consecutive and in order.
        for ( Components j = Components.Label_Contetns1; j <= Components.Label_Contetns4; j++ )
        {
            _Label_Contetns[i] = GetControl<UILabel>(j);
            i++;
        }
    }
    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();
    }

    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_Close, new EventDelegate.Callback(Close));
        BindEvent<UIButton>(Components.Button_Return, new EventDelegate.Callback(Close));
    }
    public override void Close()
    {
        base.Close();
    }
    public override void Open()
    {
        base.Open();

        // 기본 Label text 세팅
        _Label_Contetns[0].text = _fieldWorkInfo.commandType.ToString();
        _Label_Contetns[1].text = "(" + _fieldWorkInfo.end_cell_X.ToString() + ", " + _fieldWorkInfo.end_cell_Y.ToString() + ")";
        _Label_Contetns[2].text = _fieldWorkInfo.startTime.ToString();
        _Label_Contetns[3].text = _fieldWorkInfo.compleateTime.ToString();

        // Detail Label text 세팅
        _Label_DetailInfo.text = string.Empty;
        // Writes one line per ship ID with its index and ship kind, for example "0번 배의 KIND :
        // ..."; an empty list leaves the label blank.
        for (int i = 0; i < _fieldWorkInfo.ShipID.Count; i++)
        {
            _Label_DetailInfo.text += i.ToString() + "번 배의 KIND : " + NrTSingleton<Territory>.Instance.GetShipInfo(_fieldWorkInfo.ShipID[i]).ShipKind.ToString() +"\n";
        }
    }

    public void SetFieldWorkInfo(FieldWorkInfo info)
    {
        _fieldWorkInfo = info;
    }


}
