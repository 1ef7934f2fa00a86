using System;
using UnityEngine;
using DG.Tweening;
using ScrollGrid;

public partial class MissileFactoryDlg : UIForm
{
    #region " NGUI Control & Attribute "

    public enum Components
    {
        Back_Collider = 0,
        Button_Return = 1,
        Button_DetailInfo = 2,
        Button_ResourceFood = 3,
        Label_Food = 4,
        Resource_Food = 5,
        Button_ResourceIron = 6,
        Label_Iron = 7,
        Resource_Iron = 8,
        Button_ResourceOil = 9,
        Label_Oil = 10,
        Resource_Oil = 11,
        Button_ResourceSilver = 12,
        Label_Silver = 13,
        Resource_Silver = 14,
        Button_Gold = 15,
        Label_Cash = 16,
        Resource_Gold = 17,
        Sprite_Goldbox = 18,
        Label_Have = 19,
        Label_Name = 20,
        Label_Description = 21,
        ScrollView = 22,
        Grid_Item = 23,
        Slider_Hire = 24,
        Input_Recruit = 25,
        Button_ImmBuilt = 26,
        Sprite_ImmBuilt = 27,
        Label_GoldNum = 28,
        Sprite_Gold = 29,
        Label_ImmBuilt = 30,
        Button_Sprite_Plus = 31,
        Button_Sprite_Minus = 32,
        Button_Built = 33,
        Label_Built = 34,
        Label_BuiltTime = 35,
        Sprite_Clock = 36,
        Sprite_Built = 37,
        Label_Alarm = 38,
        SkeletonAnimation = 39,
        Grid_NeedCondiotion = 40,
        DotIndicator = 41,
        Slider_Timeleft = 42,
        Label_TimeLeft = 43,
        Button_360Preview = 44,
        Button_Debuff = 45,
        Debuff_Tooltip = 46,
        Label_Owned = 47,
        Button_ListBook =48,
        Texture_Unit  =49,
        Texture_BG = 50,
        FX_UI_Button_SpeededUp = 51,

        DetailInfo_Aircraft = 52,
        Label_Grade = 53,
        DetailInfo = 54,
        Label_SelectUnitTier = 55,
        Sprite_SelectUnitType = 56,
        Label_SelectUnitType = 57,
    }
    #endregion
}
