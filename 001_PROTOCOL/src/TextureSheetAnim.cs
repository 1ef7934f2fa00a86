/*
 * Animates a flipbook by setting the main texture's tile scale and offset each frame, left to
 * right with the top row first.
 */
using UnityEngine;

/// <summary>
/// 애니메이션을 돌려주고 싶으면, 이 컴포넌트 추가해서 uvTileY, uvTileX
/// </summary>
public class TextureSheetAnim : MonoBehaviour
{
    private int index;
    private Vector2 size;
    private Vector2 offset;
    private Renderer renderer;
    public int uvTileX = 4;
    public int uvTileY = 4;
    public float thefps = 30;

    private void Start()
    {
        renderer = GetComponent<Renderer>();
    }

    void Update()
    {
        // The frame comes from global Time.time. For example, a 4×4 sheet at 30 fps and t = 1.5 s
        // gives 45 % 16 = 13, which is column 1, row 3 from the top, offset (0.25, 0).
        int index = (int)(Time.time * thefps);
        index = index % (uvTileX*uvTileY);
        size = new Vector2(1f / uvTileX, 1f / uvTileY);
        float u = index % uvTileX;
        float v = index / uvTileX;
        offset = new Vector2(u * size.x, 1-size.y-v * size.y);
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
