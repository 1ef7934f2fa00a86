/*
 * Guides the player to open a territory building's menu. With onlymove set, it only focuses the
 * building and clears after 0.6 seconds. Otherwise it shows a BuildingIndicator for the building
 * and waits for MainBuildSelectDlg to become visible. If the dialog does not appear, it clicks the
 * building itself, or resets the current guide when the building is missing. Both paths end by
 * reporting BUILDINGMENU with the building kind, which ClearStep matches against _buildingkind.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialStep_BuildingMenuGuide : TutorialStep
{
    private int _buildingkind = 0;
    private bool _onlymove = false;
    Coroutine _routine = null;

    public TutorialStep_BuildingMenuGuide(int buildingKind, bool ignorePrecondition = false, bool onlymove = false)
        : base(TutorialStep_Type.BUILDINGMENU, ignorePrecondition)
    {
        this._buildingkind = buildingKind;
        _onlymove = onlymove;
    }

    public override void OnStep()
    {
        base.OnStep();

        _routine = Util.StaticCoroutine.DoCoroutine(this.CoStep());
    }

    public override bool ClearStep(TutorialStep_Type steptype, string value1, string value2)
    {
        if (ValidType(steptype) && IsSame(value1, _buildingkind))
        {
            this.OnClear();
        }

        return this.Clear;
    }

    public override void OnClear()
    {
        this.Release();
        this.Clear = true;
    }

    public override bool CancelStep(TutorialStep_Type steptype, string value1, string value2)
    {
        return false;
    }

    /// <summary>
    /// Release resets Clear to false, which is why OnClear sets Clear only after calling it.
    /// </summary>
    public override void Release()
    {
        Clear = false;
        if (null != _routine)
        {
            Util.StaticCoroutine.KillCoroutine(_routine);
            _routine = null;
        }
    }

    bool isDigit(string value)
    {
        char[] c = value.ToCharArray();
        for (int i = 0; i < c.Length; i++)
        {
            if (!char.IsDigit(c[i]))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Kind 0 falls back to FindUpgradableBuilding; if no building is found nothing is focused, but
    /// CoStep still reports the clear.
    /// </summary>
    void OnlyMove()
    {
        TerritoryBuildingController bc = null;
        if(_buildingkind == 0)
        {
            bc = TerritoryController.Instance.FindUpgradableBuilding();
        }
        else
        {
            bc = TerritoryController.Instance.GetBuildingController_ByKind(_buildingkind);
        }
        
        if (null != bc)
        {
            bc.Focus(0.6f);
        }
    }

    IEnumerator CoStep()
    {
        if(_onlymove)
        {
            OnlyMove();
            yield return YieldInstructionCache.WaitForSeconds(0.6f);
            TutorialManager.Instance.OnClear(TutorialStep_Type.BUILDINGMENU, _buildingkind.ToString());
        }
        else
        {
            BuildingIndicator helper = new BuildingIndicator(_buildingkind);
            helper.Help();

            yield return YieldInstructionCache.WaitForSeconds(0.6f);

            UIForm dlg = null;

            // Time adds up frame deltas, so the dialog gets about 0.5 s of frames after the 0.6 s
            // indicator delay; a dialog that exists but is hidden counts as not open.
            float time = 0.0f;

            while (null == dlg && time < 0.5f)
            {
                time += Time.deltaTime;

                dlg = UIFormManager.Instance.FindUIForm<MainBuildSelectDlg>("MainBuildSelectDlg");
                if (null != dlg)
                {
                    if(!dlg.Visible)
                    {
                        dlg = null;
                    }
                }

                yield return null;
            }

            if (null == dlg)	//0.5f안에 열리지 않으면
            {
                // Clicking the building controller directly is the fallback way of opening its
                // menu.
                TerritoryBuildingController controll = TerritoryController.Instance.GetBuildingController_ByKind(_buildingkind);

                if (controll != null)
                {
                    controll.OnClick();
                }
                else
                {
                    TutorialManager.Instance.ResetCurrentGuide();
                }
            }

            // Reached even after ResetCurrentGuide, so the clear report is always sent.
            TutorialManager.Instance.OnClear(TutorialStep_Type.BUILDINGMENU, _buildingkind.ToString());
        }
    }
}
