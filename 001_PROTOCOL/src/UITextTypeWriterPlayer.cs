/*
 * Plays the configured text on textAnim at its default speeds, and does nothing when textAnim is
 * unassigned.
 */
using UnityEngine;

public class UITextTypeWriterPlayer : MonoBehaviour
{
    public UITextTypeWriter textAnim;
    public string            text = string.Empty;

    public void PlayTextAnimationbyComp()
    {
        if (textAnim != null)
        {
            textAnim.PlayText(text);
        }
    }
}
