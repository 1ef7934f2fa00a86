/*
 * Lays out the nodes of a tree view on a fixed grid and styles each node's labels, icon and level
 * marks by its progress. Node positions and connecting lines both use the same column and row
 * spacing, so lines meet the nodes they join. DrawLine creates a new line object on each call,
 * parents it to the given button and returns it to the caller.
 */
using UnityEngine;

public class UITreeNode : MonoBehaviour
{
    /// <summary>
    /// Horizontal and vertical distance between grid cells; columns are counted from _centerIndex,
    /// so column 4 sits at x = 0.
    /// </summary>
    Vector2 _spacing = new Vector2(75, 230);
    int _centerIndex = 4;
	
	string _labelNumber = "Label_Number";
	string _labelName = "Label_Reserch";
	Color32 _masterResearchColor = Color.white;
	Color32 _possibleResearchColor = new Color32 (193, 225, 252, 255);
	Color32 _notAlreadyResearchColor = new Color32(179,207,231,255);
	Color32 _dispossibleResearchColor = new Color32 (179, 207, 231, 96);
	
	Color32 _possibleNumberColor = new Color32 (255, 222, 69, 255);
	Color32 _dispossibleNumberColor = new Color32 (148,148,148,255);
	
    public void SetNodeTransform(Transform parent, GameObject button, float posX, float posY)
    {
        button.transform.parent = parent;

        Vector3 localPos = Vector3.zero;
        // Column 6, row 2 gives (6 - 4) * 75 = 150 and 2 * -230 = -460, so rows grow downward.
        localPos.x = (posX - _centerIndex) * _spacing.x;
        localPos.y = posY * -_spacing.y;

        button.transform.localPosition = localPos;

        button.transform.localScale = Vector3.one;

    }
	
	public void SetLabelInfo(GameObject button, int curLevel, int MaxLevel, string name, bool isPossible)
	{
		Transform tfNumber = button.transform.FindChildRecursive (_labelNumber);
		UILabel lbNumber = tfNumber.GetComponent<UILabel> ();
		if(lbNumber)
		{
			if(isPossible)
				lbNumber.color = _possibleNumberColor;
			else
				lbNumber.color = _dispossibleNumberColor;
			
			// Progress reads as current level over maximum, for example "3/5".
			lbNumber.text = string.Format ("{0}/{1}", curLevel, MaxLevel);
		}
		
		Transform tfName = button.transform.FindChildRecursive (_labelName);
		UILabel lbName = tfName.GetComponent<UILabel> ();
		if(lbName)
		{
			if(isPossible)
				lbName.color = _possibleResearchColor;
			else
				lbName.color = _notAlreadyResearchColor;
			
			lbName.text = string.Format ("{0}", name);
		}
	}
	
	public void SetSpriteInfo(GameObject button, string iconName, int curLevel, int MaxLevel, bool isPossible)
	{
		UISprite _spriteIcon = button.transform.FindChildRecursive ("Sprite_Image").GetComponent<UISprite>();
		UISprite _spriteCheckR = button.transform.FindChildRecursive ("Sprite_Level_R").GetComponent<UISprite>();
		UISprite _spriteCheckG = button.transform.FindChildRecursive ("Sprite_Level_G").GetComponent<UISprite>();
		UISprite _spriteCheckB = button.transform.FindChildRecursive ("Sprite_Level_B").GetComponent<UISprite>();
		Transform tfSpriteComplete = button.transform.FindChildRecursive ("Fx_Sprite_Complete");
		
		// All three level marks are hidden first, so exactly one ends up shown by the branches
		// below.
		_spriteCheckR.gameObject.SetActive (false);
		_spriteCheckG.gameObject.SetActive (false);
		_spriteCheckB.gameObject.SetActive(false);
		
		_spriteIcon.spriteName = iconName;

		// Checked before isPossible, so a node at or above its maximum level counts as complete
		// even when isPossible is false. This branch does not set the icon color.
		if(curLevel >=MaxLevel)
		{
			_spriteIcon.gray = false;
			_spriteCheckG.gameObject.SetActive (true);
			tfSpriteComplete.gameObject.SetActive(true);
		}
		else if(!isPossible)
		{
			_spriteIcon.color = _dispossibleResearchColor;
			_spriteCheckB.gameObject.SetActive (true);
		}
		else
		{
			if(curLevel>0)
			{	
				_spriteIcon.color = _possibleResearchColor;
				_spriteCheckR.gameObject.SetActive (true);
			}
			else
			{
				_spriteIcon.color = _notAlreadyResearchColor;
				_spriteCheckB.gameObject.SetActive (true);
			}
		}
	}
	
	public UnityEngine.GameObject DrawLine(UINode node, GameObject _prefabLine, GameObject treeButton, int relativeX, int relativeY, bool isLearningParentSkill)
	{
		GameObject lineObject = GameObject.Instantiate (_prefabLine) as GameObject;
		lineObject.SetActive (true);

		// With no node the line keeps the prefab's child visibility; otherwise the solid line
		// shows when the parent skill is learned and the back line shows when it is not.
		if (node != null) {
			//트리 연결선 그리기
			for (int i = 0; i < lineObject.transform.childCount; i++) {
				Transform child = lineObject.transform.GetChild (i);
				if (null == child)
					continue;

				if (child.name == "Sprite_Line")
				{
					if(isLearningParentSkill)
					{
						child.gameObject.SetActive(true);
					}
					else
					{
						child.gameObject.SetActive(false);
					}
				}
				else if(child.name == "Sprite_Line_Back")
				{
					if(isLearningParentSkill)
					{
						child.gameObject.SetActive(false);
					}
					else
					{
						child.gameObject.SetActive(true);
					}
				}
			}
		}
		
		// The offset to the target uses the node spacing. For relativeX 1 and relativeY 1 it is
		// (75, -230), with length about 241.9.
		Vector3 pos = new Vector3 (relativeX * _spacing.x, relativeY * -_spacing.y, 0);

		Vector3 scale = lineObject.transform.localScale;
		// Length scales the x axis by 0.13, so the example above gets an x scale of about 31.4.
		scale.x = pos.magnitude * 0.13f;

		lineObject.transform.parent = treeButton.transform;
		lineObject.transform.localScale = scale;
		// The line is centered halfway along the offset, at (37.5, -115) for the example.
		lineObject.transform.localPosition = pos * 0.5f;

		// Vector3.Angle returns an unsigned angle from up, about 162 degrees for the example. A
		// positive z rotation turns counter-clockwise, so the sign is flipped for targets to the
		// right, giving -162.
		float angle = Vector3.Angle (Vector3.up, pos);
		
		if (pos.x > 0) {
			angle = -angle;
		}
		lineObject.transform.Rotate (0, 0, angle);
		
		return lineObject;
	}
}
