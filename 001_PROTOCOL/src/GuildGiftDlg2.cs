/*
 * Shows a guild gift popup where each present from GuildPresent appears as a floating box sprite,
 * lets the player pick one box or open them all, and sends the open request to the game server.
 * Open hides the territory gift box, sets the labels and calls InitGiftBox, which queues the
 * presents, names each box Sprite_Gift_Box_{idx} and routes its clicks to OnClick. OnClick reads
 * the present index back from the clicked box's name, shows that gift in the selection panel and
 * destroys the box. Click_Select plays the open effect, and half a second later OpenGiftBox sends
 * a request for that one present, while RefreshGiftBoxShow removes an opened box and spawns the
 * next queued present from a hidden template. The _bNoExit flag blocks clicks and Close while a
 * request is pending, and SetNoExit clears it after ten seconds at the latest.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ValtaNix;

public class GuildGiftDlg2 : UIForm
{
	public enum Components
	{
		Button_x,
		Label_Title1,
		Label_SelectTitle2,
		Label_Detail1,
		Button_All,
		Button_Select,
		Label_All,
		Sprite_Gift_Box_1,
		Gift_Box,
		Back_Collider,
		Select,
		Label_Time,
		Label_SelectTitle,
		Sprite_SelectGift,
		Sprite_GiftOpen,
		Window,
	}

	/// <summary>
	/// Number of box slots InitGiftBox builds; any presents beyond twenty stay in AllItemQueue and
	/// are spawned one at a time by RefreshGiftBoxShow.
	/// </summary>
	private const int MAX_GIFT_ITEM = 20;
	/// <summary>
	/// Inactive clone of the first box, made once in InitGiftBox and used as the template
	/// RefreshGiftBoxShow instantiates; Close destroys it.
	/// </summary>
	private GameObject Sprite_Gift_Box;
	private CamController_Object _camController;
	public InputBlockDlg _inputBlockDlg;
	/// <summary>
	/// True while an open request is pending or the open animation runs; while set, box clicks,
	/// Click_Select, Click_All and Close all return early.
	/// </summary>
	private bool _bNoExit;
	/// <summary>
	/// Count of boxes still on display; the setter clamps negatives to zero (setting -1 stores 0),
	/// so GuildGiftDlg3.Close can test for exactly zero.
	/// </summary>
	public int DisplayGuildGiftBoxCnt
	{
		set
		{
			_displayGuildGiftBoxCnt = value;
			if (_displayGuildGiftBoxCnt < 0)
			{
				_displayGuildGiftBoxCnt = 0;
			}
		}
		get
		{
			return _displayGuildGiftBoxCnt;
		}
	}
	private int _displayGuildGiftBoxCnt;

	/// <summary>
	/// Presents that have not been given a box yet; InitGiftBox fills it and each box created
	/// dequeues one entry.
	/// </summary>
	private Queue<GuildPresentItem> AllItemQueue = new Queue<GuildPresentItem>();
	/// <summary>
	/// Present index of the box the player clicked, parsed from the box name; zero means nothing is
	/// selected and stops UIUpdate from refreshing the timer.
	/// </summary>
	private long _selectgiftidx;

	//////////////////////////////////////////////////////////////////////
	// <Init part>

	public override void Init()
	{
		base.Init();
	}

	public override void BindUIControls()
	{
		base.BindUIControls();
		BindControl<Components>();
	}

	public override void BindUIEvents()
	{
		base.BindUIEvents();
		// Register Event
		BindEvent<UIButton>(Components.Button_All, Click_All);
		BindEvent<UIButton>(Components.Button_x, Click_x);
		BindEvent<UIButton>(Components.Back_Collider, Click_Back);
		BindEvent<UIButton>(Components.Button_Select, Click_Select);
	}

	public override void Open()
	{
		// The territory scene's gift box is hidden while this popup is up; Close shows it again.
		if (TerritoryController.Instance != null)
		{
			TerritoryController.Instance.HideGuildGiftBox();
		}
		if (null != _inputBlockDlg)
		{
			_inputBlockDlg.Close();
			_inputBlockDlg = null;
		}
		base.Open();
		// Start in list mode: the selection panel is hidden, and the open-all button appears only
		// if the VIP check in ShowButton_All passes.
		SetActive(Components.Select, false);
		SetActive(Components.Button_Select, false);
		ShowButton_All(true);

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_giftpopup_1", AudioManager.ePlayType.FORCE);
		// Control Title
		SetText(Components.Label_Title1, NTextManager.Instance.GetText("UI_GUILD_GIFT_TITLE"));
		SetText(Components.Label_All, NTextManager.Instance.GetText("UI_GUILD_GIFT_BUTTON_GET_ALL"));
		SetText(Components.Label_Detail1, NTextManager.Instance.GetText("UI_GUILD_GIFT_NOTICE"));
		SetText(Components.Label_SelectTitle2, NTextManager.Instance.GetText("UI_GUILD_GIFT_TITLE"));

		InitGiftBox();
	}
	//////////////////////////////////////////////////////////////////////
	// <private Function part>
	private void OnClick(GameObject ob)
	{

		// Box clicks are ignored while a request is pending or once the result dialog exists.
		if (_bNoExit)
			return;

		if (UIFormManager.Instance.FindUIForm<GuildGiftDlg3>("GuildGiftDlg3"))
			return;

		SetActive(Components.Select, true);
		SetActive(Components.Button_Select, true);
		SetActive(Components.Sprite_SelectGift, true);
		ShowButton_All(false);
		// Boxes are named Sprite_Gift_Box_{idx}, so removing every non-digit leaves the present
		// index; for example, Sprite_Gift_Box_57 gives 57.
		string e = Regex.Replace(ob.name, @"\D", string.Empty);
		_selectgiftidx = long.Parse(e);
		GuildPresentItem presentitem = NrTSingleton<GuildPresent>.Instance.GetItem(_selectgiftidx);
		if (null != presentitem)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_giftpopup_2", AudioManager.ePlayType.FORCE);
			Datas.ItemInfoData presentItemInfo = Datas.ItemInfo.Find(presentitem.ItemKind);
			if (null != presentItemInfo)
			{
				SetText(Components.Label_SelectTitle, NTextManager.Instance.GetText(presentItemInfo.Name));
				SetSprite(Components.Sprite_SelectGift, presentItemInfo.IconAtlas, presentItemInfo.Icon);
			}
			// Each selection takes the next value from the shared depth counter, so the selection
			// panel draws above every box created so far.
			GetControl<UISprite>(Components.Sprite_SelectGift).depth = _defaultpresentdepth;
			GetControl<UISprite>(Components.Sprite_GiftOpen).depth = _defaultpresentdepth;
			GetControl<UIPanel>(Components.Select).depth = _defaultpresentdepth;
			_defaultpresentdepth++;
			SetActive(Components.Sprite_GiftOpen, false);

			if (null != ob)
			{
				// The clicked box leaves the field once its gift is shown in the selection panel.
				Destroy(ob);
			}
		}
	}

	public override void UIUpdate()
	{
		base.UIUpdate();

		// The countdown for the selected present refreshes every frame; its deadline is the
		// receive time plus 86400 seconds, one day.
		if (_selectgiftidx != 0)
		{
			GuildPresentItem presentitem = NrTSingleton<GuildPresent>.Instance.GetItem(_selectgiftidx);
			if (null != presentitem)
			{
				SetText(Components.Label_Time, PublicMethod.leftGameTimeToUTCString(presentitem.ReceiveTime + 86400));
			}
		      
		}

	}

	void Click_Select()
	{
		if (_bNoExit)
			return;

		// The closed gift icon is swapped for the open one, whose sprite name is the item icon
		// with _Open appended.
		SetActive(Components.Sprite_SelectGift, false);
		SetActive(Components.Sprite_GiftOpen, true);

		GuildPresentItem presentitem = NrTSingleton<GuildPresent>.Instance.GetItem(_selectgiftidx);
		if (null != presentitem)
		{
			AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_giftpopup_3", AudioManager.ePlayType.FORCE);
			Datas.ItemInfoData presentItemInfo = Datas.ItemInfo.Find(presentitem.ItemKind);
			if (null != presentItemInfo)
			{
				SetSprite(Components.Sprite_GiftOpen, presentItemInfo.IconAtlas, presentItemInfo.Icon+"_Open");
			}

			// Only one click effect is kept; any earlier one goes back to the recycler before a
			// new one is attached to the open sprite.
			if (null != _objBoxOpenEffect)
			{
				FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.VFX_UI_GIFT_CLICK, _objBoxOpenEffect);
				_objBoxOpenEffect = null;
			}

			_objBoxOpenEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.VFX_UI_GIFT_CLICK, GetControl<UISprite>(Components.Sprite_GiftOpen).gameObject, false);


			// The request is delayed half a second so the opening effect can play, and _bNoExit
			// blocks other input meanwhile. Unity's Invoke looks up OpenGiftBox by name, so
			// renaming that method breaks this call.
			Invoke("OpenGiftBox", 0.5f);
			_bNoExit = true;
		}
	}

	/// <summary>
	/// Returns to list mode, then sends the request for the selected present unless the result
	/// dialog is already visible.
	/// </summary>
	private void OpenGiftBox()
	{
		SetActive(Components.Select, false);
		ShowButton_All(true);


		GuildGiftDlg3 giftDlg3 = UIFormManager.Instance.FindUIForm<GuildGiftDlg3>("GuildGiftDlg3");
		if (giftDlg3 != null && giftDlg3.Visible)
		{
			return;
		}


		Send_GS_GUILD_PRESENT_OPEN_REQ(false);

	}

	public override void Close()
	{
		// Close is refused while _bNoExit is set, so the X button and the back collider do nothing
		// until the flag is cleared by SetNoExit or by the ten-second timer.
		if (_bNoExit)
			return;

		base.Close();
		ResetCamController();
		if (Sprite_Gift_Box != null)
		{
			Destroy(Sprite_Gift_Box);
		}
		if (TerritoryController.Instance != null)
		{
			TerritoryController.Instance.ShowGuildGiftBox();
		}

		if (null != _objBoxOpenEffect)
		{
			FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.VFX_UI_GIFT_CLICK, _objBoxOpenEffect);
			_objBoxOpenEffect = null;
		}
	}

	public void ResetCamController()
	{
		if (_camController != null)
		{
			_camController.Reset();
		}
	}

	void Click_x()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
		Close();
	}

	void Click_Back()
	{
		PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);

		Click_x();
	}

	public void SetCamController(CamController_Object camcontroller)
	{
		_camController = camcontroller;
	}

	/// <summary>
	/// A nonzero deleteidx removes the box for that opened present. If presents are still queued,
	/// one more box is spawned from the template with its icon, box effect, bob tween and click
	/// handler.
	/// </summary>
	public void RefreshGiftBoxShow(long deleteidx)
	{
		if (deleteidx != 0)
		{
			string name = string.Format("Sprite_Gift_Box_{0}", deleteidx);
			Transform t = GetGameObject(Components.Gift_Box).transform.Find(name);
			if (null != t)
			{
				Destroy(t.gameObject);
			}
		}

		// The template is active only while it is instantiated, so the clone starts active; the
		// template is hidden again at the end.
		Sprite_Gift_Box.gameObject.SetActive(true);
		if (AllItemQueue.Count > 0)
		{
			GameObject _gotable = GetGameObject(Components.Gift_Box);
			if (null != _gotable)
			{
				GameObject NewGiftBox = GameObject.Instantiate(Sprite_Gift_Box);
				NewGiftBox.transform.parent = _gotable.transform;

				float xMin = -334;
				float xMax = 134;
				// The new box gets a random local position inside x -334..134 and y -121..56, the
				// same area InitGiftBox uses.
				float x = Random.Range(xMin, xMax);
				float yMin = -121;
				float yMax = 56;
				float y = Random.Range(yMin, yMax);
				float z = 0;
				// The present index goes into the box name so that OnClick and later deletes can
				// find the box.
				long giftidx = (AllItemQueue.Dequeue()).Idx;
				NewGiftBox.name = string.Format("Sprite_Gift_Box_{0}", giftidx);
				NewGiftBox.transform.localScale = Sprite_Gift_Box.transform.localScale;
				NewGiftBox.transform.localPosition = new Vector3(x, y, z);
				GuildPresentItem presentitem = NrTSingleton<GuildPresent>.Instance.GetItem(giftidx);
				if (null != presentitem)
				{
					Datas.ItemInfoData presentItemInfo = Datas.ItemInfo.Find(presentitem.ItemKind);
					if (null != presentItemInfo)
					{
						NewGiftBox.GetComponent<UISprite>().atlas = AtlasManager.Instance.Get(presentItemInfo.IconAtlas);
						NewGiftBox.GetComponent<UISprite>().spriteName = presentItemInfo.Icon;
						NewGiftBox.GetComponent<UISprite>().depth = _defaultpresentdepth;
						_defaultpresentdepth++;
					}
				}
				FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.GIFT_BOX, NewGiftBox, false);
				AttachTweenPosition(NewGiftBox);
				UIEventListener.Get(NewGiftBox).onClick += new UIEventListener.VoidDelegate(OnClick);
			}
		}
		Sprite_Gift_Box.gameObject.SetActive(false);
	}

	/// <summary>
	/// Box slots built by InitGiftBox; slot 0 is the scene's own Sprite_Gift_Box_1 object, and a
	/// non-null slot 0 marks the boxes as already built.
	/// </summary>
	private GameObject[] _gameobj_Giftbox = new GameObject[MAX_GIFT_ITEM];
	private GameObject _objBoxOpenEffect;
	/// <summary>
	/// Shared draw-depth counter starting at 10000; every box and every selection takes the next
	/// value, so later ones draw on top.
	/// </summary>
	private int _defaultpresentdepth=10000;

	public void InitGiftBox()
	{
		// Boxes are built only once per dialog instance, and reopening keeps the existing ones.
		if (null != _gameobj_Giftbox[0])
		{
			return;
		}

		AllItemQueue.Clear();

		for (int i = 0; i < NrTSingleton<GuildPresent>.Instance.GetItemCount(); i++)
		{
			AllItemQueue.Enqueue(NrTSingleton<GuildPresent>.Instance.GetItem(i));
		}

		DisplayGuildGiftBoxCnt = AllItemQueue.Count;

		GameObject _gotable = GetGameObject(Components.Gift_Box);
		if (null != _gotable)
		{
			// The scene's first box is reused for the first present instead of being cloned.
			long giftidx = (AllItemQueue.Dequeue()).Idx;
			_gameobj_Giftbox[0] = GetGameObject(Components.Sprite_Gift_Box_1);
			_gameobj_Giftbox[0].name = string.Format("Sprite_Gift_Box_{0}", giftidx);
			_gameobj_Giftbox[0].GetComponent<UISprite>().depth = _defaultpresentdepth;
			_defaultpresentdepth++;

			// The template is cloned once from the renamed first box and kept inactive.
			if (Sprite_Gift_Box == null)
			{
				Sprite_Gift_Box = GameObject.Instantiate(_gameobj_Giftbox[0]);
				Sprite_Gift_Box.gameObject.SetActive(false);
			}

			// While presents remain, up to 19 more boxes are cloned from slot 0, each at a random
			// position with the next depth; any leftover presents stay queued.
			for (int i = 1; i < MAX_GIFT_ITEM; i++)
			{
				if (AllItemQueue.Count != 0)
				{
					_gameobj_Giftbox[i] = GameObject.Instantiate(_gameobj_Giftbox[0]);
					_gameobj_Giftbox[i].transform.parent = _gotable.transform;

					float xMin = -334;
					float xMax = 134;
					float x = Random.Range(xMin, xMax);
					float yMin = -121;
					float yMax = 56;
					float y = Random.Range(yMin, yMax);
					float z = 0;
					giftidx = (AllItemQueue.Dequeue()).Idx;
					_gameobj_Giftbox[i].name = string.Format("Sprite_Gift_Box_{0}", giftidx);
					_gameobj_Giftbox[i].transform.localScale = _gameobj_Giftbox[0].transform.localScale;
					_gameobj_Giftbox[i].transform.localPosition = new Vector3(x, y, z);
					_gameobj_Giftbox[i].GetComponent<UISprite>().depth = _defaultpresentdepth;
					_defaultpresentdepth++;
				}
			}
		}

		for (int i = 0; i < MAX_GIFT_ITEM; i++)
		{
			if (null != _gameobj_Giftbox[i])
			{
				UIEventListener.Get(_gameobj_Giftbox[i]).onClick += OnClick;
			}
		}

		// A slot is shown, with that item's icon, bob tween and box effect, when its position is
		// below the present count; the rest are hidden. For example, with 3 presents, slots 0..2
		// show and 3..19 hide.
		for (int i = 0; i < MAX_GIFT_ITEM; i++)
		{
			if ((i + 1) <= NrTSingleton<GuildPresent>.Instance.GetItemCount())
			{
				_gameobj_Giftbox[i].gameObject.SetActive(true);
				GuildPresentItem presentitem = NrTSingleton<GuildPresent>.Instance.GetItem(i);
				if (null != presentitem)
				{
					Datas.ItemInfoData presentItemInfo = Datas.ItemInfo.Find(presentitem.ItemKind);
					if (null != presentItemInfo)
					{
						_gameobj_Giftbox[i].GetComponent<UISprite>().atlas = AtlasManager.Instance.Get(presentItemInfo.IconAtlas);
						_gameobj_Giftbox[i].GetComponent<UISprite>().spriteName = presentItemInfo.Icon;
						AttachTweenPosition(_gameobj_Giftbox[i]);
						FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.GIFT_BOX, _gameobj_Giftbox[i].GetComponent<UISprite>().gameObject, false);
					}
				}
			}
			else if (null != _gameobj_Giftbox[i])
			{
				_gameobj_Giftbox[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The open-all request goes out only if some present is still in the unopened state and the
	/// user's VIP level reaches GuildgiftAllVipLevel; otherwise the click only plays the sound.
	/// </summary>
	void Click_All()
	{
		if (_bNoExit)
			return;

		AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "event_giftpopup_3", AudioManager.ePlayType.FORCE);

		if (NrTSingleton<GuildPresent>.Instance.GetStateItemCount(GUILDPRESENT_OPEN_STATE.GUILD_PRESENT_OPEN_STATE_NO) == 0)
		{
			return;
		}

		if (NrTSingleton<User>.Instance.vipInfo == null || NrTSingleton<User>.Instance.vipInfo.Level < Datas.ConstInfo.GuildgiftAllVipLevel)
			return;

		_bNoExit = true;
		Send_GS_GUILD_PRESENT_OPEN_REQ(true);
	}

	/// <summary>
	/// Builds a GS_GUILD_PRESENT_OPEN_REQ flatbuffer, where index 0 asks to open all presents and
	/// any other value is the selected present. The single path returns without sending or locking
	/// if that present no longer exists, and it clears the selection after sending.
	/// </summary>
	private void Send_GS_GUILD_PRESENT_OPEN_REQ(bool bOpenAll)
	{
		if (bOpenAll)
		{
			System.Func<object> body = delegate ()
			{
				return PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ.CreateGS_GUILD_PRESENT_OPEN_REQ(FlatBuffers.NFlatBufferBuilder.FBB, 0);
			};

			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, body);
		}
		else
		{
			GuildPresentItem presentitem = NrTSingleton<GuildPresent>.Instance.GetItem(_selectgiftidx);
			if (null == presentitem)
			{
				return;
			}

			System.Func<object> body = delegate ()
			{
				return PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ.CreateGS_GUILD_PRESENT_OPEN_REQ(FlatBuffers.NFlatBufferBuilder.FBB, presentitem.Idx);
			};

			FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ>(PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, body);

			_selectgiftidx = 0;
		}

		// Input stays locked until the lock is cleared, with a ten-second fallback.
		SetNoExit(true);
	}

	/// <summary>
	/// Any pending ClearNoExit is cancelled first, so each true call restarts the ten-second
	/// window, and false unlocks at once.
	/// </summary>
	public void SetNoExit(bool noExit)
	{
		CancelInvoke("ClearNoExit");
		if (noExit)
		{
			_bNoExit = true;

			Invoke("ClearNoExit", 10);
		}
		else
		{
			_bNoExit = false;
		}
	}

	private void ClearNoExit()
	{
		_bNoExit = false;
	}

	/// <summary>
	/// Makes a box bob up and down in ping-pong from its current local position up by a random 10
	/// to 30 units over one second. A random start delay of 0.1 to 1 second keeps the boxes out of
	/// step.
	/// </summary>
	private void AttachTweenPosition(GameObject boxObject)
	{
		boxObject.AddComponent<TweenPosition>();
		boxObject.GetComponent<TweenPosition>().from = boxObject.transform.localPosition;
		boxObject.GetComponent<TweenPosition>().to = new Vector3(boxObject.transform.localPosition.x, boxObject.transform.localPosition.y + Random.Range(10f, 30f), boxObject.transform.localPosition.z);
		boxObject.GetComponent<TweenPosition>().delay = Random.Range(0.1f, 1.0f);
		boxObject.GetComponent<TweenPosition>().duration = 1;
		boxObject.GetComponent<TweenPosition>().style = UITweener.Style.PingPong;
	}

	private void ShowButton_All(bool bShow)
	{
		// Button_All becomes active only when bShow is true and the user has VIP info at or above
		// GuildgiftAllVipLevel.
		bool visibleall = false;
		// 모두버튼은 해당 VIP이상만 사용가능합니다.
		if (null == NrTSingleton<User>.Instance || null == NrTSingleton<User>.Instance.vipInfo || NrTSingleton<User>.Instance.vipInfo.Level < Datas.ConstInfo.GuildgiftAllVipLevel)
		{
			visibleall = false;
		}
		else
		{
			visibleall = true;
		}

		if (bShow && visibleall)
		{
            SetActive(Components.Button_All, true);
		}
		else
		{
			SetActive(Components.Button_All, false);
		}
	}
}
