using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Vertical list of JCGridItem rows under this object, laid out from the top (y = 0) downward.
/// </summary>
public class JCUIGrid : MonoBehaviour
{
    /// <summary>
    /// Puts the active rows of list one under the other in list order, each its GridHeight apart
    /// (its measured height when GridHeight is 0); inactive rows take no room. Returns the total
    /// height.
    /// </summary>
    public float ResetPosition(IEnumerable<JCGridItem> list)
    {
        float offsetY = 0f;
        if (list == null)
            return offsetY;

        foreach (JCGridItem item in list)
        {
            if (item == null || item.gameObject.activeSelf == false)
                continue;

            Transform trans = item.transform;
            trans.localPosition = new Vector3(trans.localPosition.x, -offsetY, trans.localPosition.z);

            float height = item.GridHeight;
            if (height <= 0f)
                height = NGUIMath.CalculateRelativeWidgetBounds(trans, trans).size.y;

            offsetY += height;
        }

        return offsetY;
    }
}
