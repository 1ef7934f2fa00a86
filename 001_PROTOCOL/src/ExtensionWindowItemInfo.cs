/*
 * Empty info type that is passed to ExtensionWindowItem.SetInfo.
 */
using UnityEngine;

public class ExtensionWindowItemInfo
{
}
