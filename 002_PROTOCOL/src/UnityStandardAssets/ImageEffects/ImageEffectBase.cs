// The parts of Unity's Standard Assets image effects that the project's Vortex names and that are
// not in the project: the base of an image effect (its shader, and a material made from it on
// first use), and the shared distortion pass, which hands the effect's values to that material
// and draws the source into the destination with it.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ImageEffectBase : MonoBehaviour
    {
        public Shader shader;

        private Material m_Material;

        protected Material material
        {
            get
            {
                if (m_Material == null)
                    m_Material = new Material(shader);
                return m_Material;
            }
        }
    }

    public static class ImageEffects
    {
        /// <summary>The angle goes in radians; center and radius share one vector.</summary>
        public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
        {
            material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
            material.SetFloat("_Angle", angle * Mathf.Deg2Rad);
            Graphics.Blit(source, destination, material);
        }
    }
}
