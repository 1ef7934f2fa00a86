/*
 * Smaller variant; its type alone makes the base Open set _IsSmallDlg.
 */
using UnityEngine;
using ValtaNix;

public class ObtentionSmallDlg : ObtentionDlg
{
    public ObtentionSmallDlg() { }

    public override void Init()
    {
        base.Init();
    }
}
