/*
 * Positions a UI line segment. The start and end setters shift y by 395, and SetEndPosition moves
 * this object to the end point and turns its sprite toward the direction from start to end.
 * DrawLine instead feeds its arguments unchanged to a LineRenderer.
 */
using UnityEngine;

public class UILineRenderer : MonoBehaviour 
{
  private UISprite lineSprite = null;
  private LineRenderer lineRenderer = null;

  public Vector3 startPosition = Vector3.zero;
  public Vector3 endPosition = Vector3.zero;

  void Start () 
  {
    lineSprite = GetComponent<UISprite>();
    lineRenderer = GetComponent<LineRenderer>();
    if (null == lineRenderer)
    {
      // Adds a LineRenderer if none is attached, so DrawLine always has one after Start.
      lineRenderer = gameObject.AddComponent<LineRenderer>();
    }
  }

  void Update () 
  {
    
  }

  public void SetStartPosition(Vector3 position)
  {
    position.y += 395.0f;
    startPosition = position;
  }

  public void SetEndPosition(Vector3 position)
  {
    position.y += 395.0f;
    endPosition = position;

    transform.localPosition = new Vector3(position.x, position.y, 0);

    if (null == lineSprite)
    {
      return;
    }

    // A zero vector counts as unset, so the sprite is not rotated until both ends are non-zero.
    if ((Vector3.zero == startPosition) ||
        (Vector3.zero == endPosition))
    {
      return;
    }

    Quaternion rot = Quaternion.LookRotation(endPosition - startPosition);
    // Zeroing x and y keeps only the z and w parts of the look rotation before applying it to the
    // sprite.
    rot.x = 0.0f;
    rot.y = 0.0f;
    lineSprite.transform.localRotation = rot;
    lineSprite.transform.localScale = new Vector3(4.0f, 4.0f, 4.0f);
  }

  public void DrawLine(Vector3 startPosition, Vector3 endPosition)
  {
    if (null == lineRenderer)
    {
      return;
    }

    lineRenderer.SetWidth(4.0f, 4.0f);
    // The alpha of this color is 0.
    Color32 color = new Color32(255, 209, 40, 0);
    lineRenderer.material.color = color;
    lineRenderer.SetColors(color, color);
    lineRenderer.SetPosition(0, startPosition);
    lineRenderer.SetPosition(1, endPosition);
  }
}
