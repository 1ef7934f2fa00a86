/*
 * Writes one _Blend value into the material of each listed renderer, skipping null entries. Each
 * renderer gets its own material instance.
 */
using UnityEngine;

public class FieldRampartRendererController : MonoBehaviour
{
	public Renderer[] m_RampartRenderList;

	public void SetBlend(float fValue)
	{
		for (int i = 0; i < m_RampartRenderList.Length; i++)
		{
			if (!(m_RampartRenderList[i] == null))
			{
				Material material = m_RampartRenderList[i].material;
				if (material != null)
				{
					material.SetFloat("_Blend", fValue);
				}
			}
		}
	}
}
