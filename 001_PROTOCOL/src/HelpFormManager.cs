/*
 * Attaches help to a UI form's widgets from HelpTooltipInfo tables keyed by form, widget name and
 * index. SetHelpPopup wires click handlers that open HelpPopupDlg, and SetHelpToolTip wires hover
 * handlers through GuideToolTip. SetHelpGuide opens HelpGuideDlg for guides the user has not yet
 * seen, and SetSpriteTooltip gives a sprite an item tooltip. The form-wide methods find widgets by
 * exact name, may add a padded BoxCollider so a widget receives events, and may place a
 * question-mark icon from a bundled prefab at a pivot-chosen edge.
 */
using Datas;

using System;
using System.Collections.Generic;

using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;


public class HelpFormManager {
    /// <summary>
    /// The tooltip set a row asks for (SetHelpToolTip's index): TOP is the first set, index 1, the
    /// one UIForm.BindHelp shows by default.
    /// </summary>
    public enum Direction {
        TOP = 1,
    }

    static UIWidget GetWidget(Transform transform, string widgetName) {
        if(string.IsNullOrEmpty(widgetName)) {
            return null;
        }
        var widgetTransform = transform.FindChildRecursive(widgetName);
        if (widgetTransform == null) {
            return null;
        }
        // The found transform must carry exactly widgetName; any other name counts as not found.
        if(widgetName != widgetTransform.name) {
            return null;
        }
        UIWidget widget = widgetTransform.GetComponent<UIWidget>();
        if (widget == null) {
            return null;
        }
        return widget;
    }

    static UIWidget MakeHelpIcon(UIWidget QuestionPrefab, HelpTooltipInfoData main, UIWidget widget) {
        if (QuestionPrefab == null) {
            Debug.LogError("물음표 프리팹이 없습니다.");
        }
        UIWidget HelpIcon = GameObject.Instantiate(QuestionPrefab, widget.transform) as UIWidget;
        // Only BIG forces 54 by 54; other sizes keep the prefab's own size.
        if(main.HelpIconSize== Datas.eHelpButtonSize.BIG) {
            HelpIcon.width = 54;
            HelpIcon.height = 54;
        }
        Vector2 offset = NGUIMath.GetPivotOffset2(HelpTooltipInfo.GetNguiPivot( main.HelpIconPivot));
        Vector2 widgetOffset = widget.localSize * 0.5f;
        Vector2 halfSize = HelpIcon.localSize * 0.5f;
        
        Datas.Vector2 XtraOffset = main.HELPICONXtraOffset;
        // The pivot offset times half the widget size reaches the chosen edge, and subtracting
        // half the icon size pulls the icon inside. For offset (1, 1), a 200 by 100 widget and a
        // 54 by 54 icon, (100, 50) - (27, 27) gives (73, 23), plus the table's extra offset.
        HelpIcon.transform.localPosition = (Vector3)(offset * widgetOffset + offset * -halfSize + new Vector2(XtraOffset.X, XtraOffset.Y));
        return HelpIcon;
    }

    static void MakeWidgetCollider(UIWidget widget) {
        if (widget.GetComponent<BoxCollider>() == null) {
            BoxCollider collider = widget.gameObject.AddComponent<BoxCollider>();
            // The box is 20 units larger than the widget on each axis. A widget that already has a
            // collider is left untouched.
            collider.size = widget.localSize + new Vector2(20, 20);
            collider.center = (Vector3)((NGUIMath.GetPivotOffset2(widget.pivot) * -Vector2.one) * widget.localSize * 0.5f);
        }
    }

    // 팝업 도움말 설정(index별 하나의 팝업)
    internal static void SetHelpPopup(UIWidget widget, string formName, string widgetName, int index) {
        // The rows are looked up once and captured by the handler, so every click reuses this
        // list.
        List<HelpTooltipInfoData> helpInfo = HelpTooltipInfo.FindPopup(formName, widgetName, index);
        UIEventListener.VoidDelegate OnClicked = delegate (GameObject go) {
            HelpPopupDlg dlg = UIFormManager.Instance.OpenUIForm<HelpPopupDlg>("HelpPopupDlg");
            if (dlg) {
                dlg.SetHelpPopup(helpInfo);
            }
        };
        // Added with +=, so calling again for the same widget runs the handler twice per click.
        UIEventListener.Get(widget.gameObject).onClick += OnClicked;
    }

    // 팝업 도움말 설정(폼에 대한 팝업 전체)
    internal static void SetHelpPopup(GameObject uiForm, int index, string formName, int depth = 0) {
        HelpInfoDic helpInfo = HelpTooltipInfo.FindPopup(formName);
        if (helpInfo == null) {
            return;
        }
        UIWidget QuestionPrefab = Assets.Bundles.Load<GameObject>("Assets/Bundles/Main/Help/Button_Question.prefab").GetComponent<UIWidget>();

        foreach (KeyValuePair<string, Dictionary<int, List<HelpTooltipInfoData>>> datas in helpInfo.Datas) {
            string widgetName = datas.Key;
            if (string.IsNullOrEmpty(widgetName)) {
                continue;
            }

            // A widget with no rows for this index is logged and skipped.
            if (!datas.Value.ContainsKey(index)) {
                Debug.LogError(widgetName + "에 Index " + index + " 없습니다.");
                continue;
            }

            // Sorts the stored list in place by Sort, so [0] is the lowest-sorted row, and the
            // table keeps that order for later callers.
            datas.Value[index].Sort((x, y) => x.Sort.CompareTo(y.Sort));
            HelpTooltipInfoData main = datas.Value[index][0];
            List<HelpTooltipInfoData> infos = datas.Value[index];
            UIWidget widget = GetWidget(uiForm.transform, widgetName);
            if (widget == null) {
                continue;
            }
            widget.Update();

            UIEventListener.VoidDelegate OnClicked = delegate (GameObject go) {
                HelpPopupDlg dlg = UIFormManager.Instance.OpenUIForm<HelpPopupDlg>("HelpPopupDlg");
                if (dlg) {
                    dlg.SetHelpPopup(infos);
                    // A positive depth lifts the popup panel 1000 above the given depth; 0 keeps
                    // the popup's default depth.
                    if(depth > 0) {
                        dlg.SetPanelDepth(depth + 1000);
                    }
                }
            };

            // The icon and the widget itself can both get this handler, and each opens the popup.
            if (main.HelpIconVisible) {
                UIWidget HelpIcon = MakeHelpIcon(QuestionPrefab, main, widget);
                // 이벤트 설정
                UIEventListener.Get(HelpIcon.gameObject).onClick += OnClicked;
            }

            // 버튼 기능이 있으면 버튼 만든다
            if (main.WidgetMakeButton) {
                MakeWidgetCollider(widget);
                UIEventListener.Get(widget.gameObject).onClick += OnClicked;
            }
        }
    }
    // 팝업 도움말 설정(폼에 대한 팝업 전체)
    internal static void SetHelpPopup(UIForm uiForm, int index) {
        SetHelpPopup(uiForm.gameObject, index, uiForm.DlgName(), uiForm.GetPanelDepth());
    }

    internal static void SetHelpGuide(UIForm uiForm, int index) {
        // No guide opens while a quest guide or a tutorial guide is running.
        if (NrTSingleton<QuestGuideManager>.Instance.GetPlayingQuestGuide() != null) {
            return;
        }

        if (NrTSingleton<TutorialManager>.Instance.CurrentGuide != null) {
            return;
        }

        HelpInfoDic helpInfo = HelpTooltipInfo.FindGuide(uiForm.DlgName());
        if (helpInfo == null) {
            return;
        }

        // Opens only when GuideData has no record of this user, form and index; the record is not
        // written here.
        if (NrTSingleton<User>.Instance.GuideData.IsNotWatched(NrTSingleton<User>.Instance.UID, uiForm.DlgName(), index)) {
            HelpGuideDlg dlg = UIFormManager.Instance.OpenUIForm<HelpGuideDlg>("HelpGuideDlg");
            if (dlg) {
                dlg.SetGuide(uiForm, helpInfo, index);
                dlg.SetPanelDepth(uiForm.GetPanelDepth() + 1000);
            }
        }
    }

    // 이건 한번만 호출.
    public static void SetHelpToolTip(UIForm form, int index) {
        SetHelpToolTip(form.DlgName(), form.transform, index);
    }
    /// <summary>
    /// Each call adds another onTooltip handler per matched widget, which is why the form overload
    /// is called once.
    /// </summary>
    public static void SetHelpToolTip(string formName, Transform targetTransform, int index) {
        HelpInfoDic helpInfo = HelpTooltipInfo.FindTooltip(formName);
        if (helpInfo == null) {
            return;
        }
        // Index 0 or below selects no tooltip set; TOP (1) is the first.
        if (index <= 0) {
            return;
        }
        if (targetTransform == null) {
            Debug.LogErrorFormat("{0}의 targetTransform이 잘못되었습니다.", formName);
            return;
        }
        UIWidget QuestionPrefab = Assets.Bundles.Load<GameObject>("Assets/Bundles/Main/Help/Button_Question.prefab").GetComponent<UIWidget>();

        foreach (KeyValuePair<string, Dictionary<int, List<HelpTooltipInfoData>>> datas in helpInfo.Datas) {
            string widgetName = datas.Key;

            if (!datas.Value.ContainsKey(index)) {
                continue;
            }

            HelpTooltipInfoData main = datas.Value[index][0];

            UIWidget widget = GetWidget(targetTransform, widgetName);
            if (widget == null) {
                continue;
            }

            // 여러 개의 아이템일 경우에도 잘 설정되도록 update 필수
            widget.Update();

            // 버튼 기능이 있으면 버튼 만든다
            if (main.WidgetMakeButton) {
                MakeWidgetCollider(widget);
            }

            // 콜라이더 붙인 다음에 이벤트 설정
            GuideToolTip tipInstance = new GuideToolTip(datas.Value[index], widget);
            UIEventListener.Get(widget.gameObject).onTooltip += tipInstance.OnTooltip;

            if (main.HelpIconVisible) {
                UIWidget HelpIcon = MakeHelpIcon(QuestionPrefab, main, widget);
                // 이벤트 설정
                UIEventListener.Get(HelpIcon.gameObject).onTooltip += tipInstance.OnTooltip;
            }
        }
    }

    internal static void SetSpriteTooltip(UISprite sprite, int kind) {
        // Adds the same padded collider as MakeWidgetCollider, but only when the sprite has none.
        if (sprite.GetComponent<BoxCollider>() == null) {
            BoxCollider collider = sprite.gameObject.AddComponent<BoxCollider>();
            collider.size = sprite.localSize + new Vector2(20, 20);
            collider.center = (Vector3)((NGUIMath.GetPivotOffset2(sprite.pivot) * -Vector2.one) * sprite.localSize * 0.5f);
        }
        ItemToolTip tipInstance = new ItemToolTip(kind, sprite);
        // Assigned with = rather than +=, so a repeat call replaces the sprite's earlier tooltip
        // handler instead of stacking it.
        UIEventListener.Get(sprite.gameObject).onTooltip = tipInstance.OnTooltip;
    }
}
