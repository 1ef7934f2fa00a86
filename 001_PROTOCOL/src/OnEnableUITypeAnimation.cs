/*
 * Plays the dialogue string through the UITextTypeWriter each time this object is enabled.
 */
using UnityEngine;

public class OnEnableUITypeAnimation : MonoBehaviour
{    
    public UITextTypeWriter typeAnimComp = null;
    public string dialogue;
    // Start is called before the first frame update
    void Start()
    {
        typeAnimComp = this.gameObject.GetComponent<UITextTypeWriter>();
    }

    private void OnEnable()
    {
        // On the first enable this runs before Start, so only a reference assigned in the
        // Inspector is used then.
        if (typeAnimComp != null)
        {
            typeAnimComp.PlayText(dialogue);
        }
    }
}
