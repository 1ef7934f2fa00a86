/*
 * Declares an empty UIForm subclass with no members of its own.
 */
using DEFINE;
using UnityEngine;

public class N3DReplayViewDlg : UIForm
{
}
