/*
 * For each direct child, resolves a type from the child's name, reuses or adds that component as a
 * UIForm and registers it with UIFormManager, then removes itself.
 */
using UnityEngine;

public class UIFormInitializer : MonoBehaviour
{
    void Start()
    {
        System.Type TD;
        UIForm _uiForm = null;
        Transform tempTrans = null;
        for (int i = 0, iCnt = transform.childCount; i < iCnt; ++i)
        {
            tempTrans = transform.GetChild(i);

            // Children whose names do not resolve to a type are skipped.
            TD = System.Type.GetType(tempTrans.name);
            if (TD == null)
                continue;

            Component pc = tempTrans.gameObject.GetComponent(TD);
            if (pc == null)
            {
                _uiForm = tempTrans.gameObject.AddComponent(TD) as UIForm;
                UIFormManager.Instance.UIFormRegister(_uiForm);
            }
            else if (pc.GetType() == TD)
            {
                _uiForm = pc as UIForm;
                UIFormManager.Instance.UIFormRegister(_uiForm);
            }

            _uiForm = null;
        }

        // Removes only this component; the GameObject and forms stay.
        Destroy(this);
    }
}
