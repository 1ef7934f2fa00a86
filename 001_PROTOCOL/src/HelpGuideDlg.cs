/*
 * Lays guide text over another form's widgets: one label per widget that has a guide entry for the
 * given index, each cloned from a hidden template label. SetGuide first destroys the labels of any
 * earlier call, so it can be called again on the same dialog. The close button records the form's
 * name and index for the current user before closing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// First-visit guide over a form: for each of the form's widgets that has a guide entry for the
/// index, a text (title and description) is put at the widget. A click anywhere closes it, and the
/// guide is then marked as seen for this user, form and index.
/// </summary>
public class HelpGuideDlg : UIForm
{
    public enum Components
    {
        Button_Close,
        Label_Guide,
    }

    private UILabel _template;
    private List<UILabel> _labels = new List<UILabel>();

    private string _dlgName = string.Empty;
    private int _index = 0;

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _template = GetControl<UILabel>(Components.Label_Guide);
        // The template stays hidden; only its clones are shown.
        if (_template != null)
            _template.gameObject.SetActive(false);
    }

    public override void BindUIEvents()
    {
        base.BindUIEvents();

        BindEvent<UIButton>(Components.Button_Close, OnClick_Close);
    }

    public void SetGuide(UIForm guidedForm, Datas.HelpInfoDic helpInfo, int index)
    {
        _dlgName = guidedForm.DlgName();
        _index = index;

        foreach (UILabel label in _labels)
        {
            if (label != null)
                Destroy(label.gameObject);
        }
        _labels.Clear();

        if (_template == null || helpInfo == null)
            return;

        foreach (KeyValuePair<string, Dictionary<int, List<Datas.HelpTooltipInfoData>>> datas in helpInfo.Datas)
        {
            List<Datas.HelpTooltipInfoData> infos;
            // Entries with an empty widget name, no data for this index, or an empty list are
            // skipped.
            if (string.IsNullOrEmpty(datas.Key) || !datas.Value.TryGetValue(index, out infos) || infos.Count == 0)
                continue;

            Transform target = guidedForm.transform.FindChildRecursive(datas.Key);
            // The found child must have exactly the entry's name; a widget that is not found gets
            // no label.
            if (target == null || target.name != datas.Key)
                continue;

            // Only the first entry for the index is shown.
            Datas.HelpTooltipInfoData main = infos[0];

            GameObject labelObject = NGUITools.AddChild(_template.transform.parent.gameObject, _template.gameObject);
            labelObject.name = string.Format("{0}_{1}", _template.name, datas.Key);
            labelObject.SetActive(true);
            // The label is created under the template's parent and placed at the widget's world
            // position.
            labelObject.transform.position = target.position;

            UILabel label = labelObject.GetComponent<UILabel>();
            // The title shows in white and the description in grey on the next line, using NGUI
            // color tags.
            label.text = string.Format("[FFFFFF]{0}[-]\n[AAAAAA]{1}[-]",
                ValtaNix.NTextManager.Instance.GetText(main.Title),
                ValtaNix.NTextManager.Instance.GetText(main.Desc));
            _labels.Add(label);
        }
    }

    private void OnClick_Close()
    {
        PublicSoundMethod.PlayClickCommon();

        // With no SetGuide call before, the name is empty and nothing is recorded, but the dialog
        // still closes.
        if (!string.IsNullOrEmpty(_dlgName))
            NrTSingleton<User>.Instance.GuideData.Show(NrTSingleton<User>.Instance.UID, _dlgName, _index);

        Close();
    }
}
