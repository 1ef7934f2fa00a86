/*
 * Shows a small world-space badge for a fleet or monster, with one of three slots visible
 * depending on which setter ran: a move-type icon, a resource item icon, a monster item icon, or a
 * percentage label. Open records the current world rotation and positions the badge relative to
 * its parent, using a higher offset when a monster setter has already run. Update then puts that
 * rotation back on any frame where it has changed, so the badge keeps its orientation when its
 * parent turns.
 */
using DEFINE;
using Datas;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class FleetStateDlg : UIForm
{
	public enum Components
	{
		Button_Menu1,
		Button_Menu2,
		Button_Menu3,
		Sprite_Menu1,
		Sprite_Menu2,
		Label_Percent,
	}

	/// <summary>
	/// World rotation captured in Open; Update restores it whenever the transform's rotation
	/// differs.
	/// </summary>
	public Quaternion createQuaternan;
	private GameObject parentObject;

	/// <summary>
	/// Set to true only by SetMonsterIcon and SetMResourceIcon and never reset here; Open reads it,
	/// so those setters must run before Open to get the monster placement.
	/// </summary>
	bool _isMonster;

	public override void BindUIControls()
	{
		base.BindUIControls();

		this.BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
	}

	public override void Init()
	{
		base.Init();
		IsStatic = true;
	}

	public override void SetControl()
	{
		base.SetControl();
	}

	public override void Open()
	{
		base.Open();
		createQuaternan = gameObject.transform.rotation;
		gameObject.transform.SetLayersRecursively("C4");
		// Open needs the badge to have a parent, and for non-monster badges it moves that parent
		// rather than only the badge.
		parentObject = gameObject.transform.parent.gameObject;
		if (!_isMonster)
		{
			parentObject.transform.localPosition = new Vector3(0, 0, -0.38f);
		}

		if (_isMonster)
		{
			gameObject.transform.localPosition = new Vector3(0, 1f, 0);
		}
		else
		{
			gameObject.transform.localPosition = new Vector3(0, 0.5f, 0);
		}
		gameObject.transform.localScale = new Vector3(0.006f, 0.006f, 0.006f);
	}

	public override void Close()
	{
		base.Close();
	}

	public void Update()
	{
		// transform.rotation is the world rotation, so this undoes rotation inherited from parents
		// as well as direct changes.
		if (createQuaternan != gameObject.transform.rotation)
		{
			gameObject.transform.rotation = createQuaternan;
		}
	}

	public void SetFleetState(GameDefine.eFIELD_MOVE_GOTO MoveType)
	{
		SetActive(Components.Button_Menu1, true);
		SetActive(Components.Button_Menu2, false);
		SetActive(Components.Button_Menu3, false);
		// Win and lose goods moves share the goods icon; any other move type leaves whatever
		// sprite Sprite_Menu1 already had.
		if (MoveType == GameDefine.eFIELD_MOVE_GOTO.TERR_MOVE_WIN_GOOD)
		{
			SetSprite(Components.Sprite_Menu1, "icon_Move_Goods");
		}
		else if (MoveType == GameDefine.eFIELD_MOVE_GOTO.TERR_MOVE_LOSE_GOOD)
		{
			SetSprite(Components.Sprite_Menu1, "icon_Move_Goods");
		}
		else if (MoveType == GameDefine.eFIELD_MOVE_GOTO.TERR_MOVE_POP)
		{
			SetSprite(Components.Sprite_Menu1, "icon_Move_Population");
		}
	}

	public void SetFleetResource(GameDefine.eRESOURCE_TYPE resourceType)
	{
		SetActive(Components.Button_Menu1, true);
		SetActive(Components.Button_Menu2, false);
		SetActive(Components.Button_Menu3, false);
		// Sprite comes from the item atlas, with the name produced by the resource type's
		// extension method.
		SetSprite(Components.Sprite_Menu1, "Atlas_Item_new", resourceType.GetItemSpriteName());
	}

	public void SetMonsterIcon(ItemInfoData iteminfo)
	{
		_isMonster = true;
		SetActive(Components.Button_Menu1, false);
		SetActive(Components.Button_Menu2, true);
		SetActive(Components.Button_Menu3, false);
		SetSprite(Components.Sprite_Menu2, iteminfo.IconAtlas, iteminfo.Icon);
	}

	public void SetMResourceIcon(int bonusRatio)
	{
		_isMonster = true;
		SetActive(Components.Button_Menu1, false);
		SetActive(Components.Button_Menu2, false);
		SetActive(Components.Button_Menu3, true);
		// For example, a bonusRatio of 15 shows "15%".
		SetText(Components.Label_Percent, string.Format("{0}%", bonusRatio));
	}
}
