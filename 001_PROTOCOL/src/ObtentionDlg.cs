/*
 * Presents a newly crafted or reforged piece of equipment. SetEquipInfo (crafting) or
 * SetEquipReforgeInfo (reforging) copies the item into _equipInfo, may attach a grade-tinted box
 * effect, updates the tier barometer and starts RefreshTextInfo. RefreshTextInfo runs RefeshIcon
 * alongside itself, and the two reveal the name, the icon and up to six option rows on timed
 * delays. Open has to fill the label arrays and BindUIControls has to build the barometer before
 * either setter is called. Confirm can save a JPEG capture and post a guild chat message.
 * Close_End returns every pooled effect to FXManager.
 */
using UnityEngine;
using System.Collections;
using System;
using PROTOCOL;
using ValtaNix;
using System.IO;
using Datas;
using PROTOCOL.BASE;
using CHAT;
using Vector3 = UnityEngine.Vector3;

public class ObtentionDlg : UIForm
{
    public enum Components
    {
        Back_Collider,
        Label_Label,
        Label_Name,
        Button_Close,

        Label_ContentsName1,
        Label_ContentsName2,
        Label_ContentsName3,
        Label_ContentsName4,
        Label_ContentsName5,
        Label_ContentsName6,
        Label_ContentsNum1,
        Label_ContentsNum2,
        Label_ContentsNum3,
        Label_ContentsNum4,
        Label_ContentsNum5,
        Label_ContentsNum6,

        FX_Equipment,

        Button_Confirm,
        Sprite_Box_Check,
        Sprite_Grade,

        Label_Boast,
        Label_FBook,
        Sprite_Box2_Check,
        Button_GuildChat,
        Button_FaceBook,

        Label_Tier01,
        Label_Tier02,
        Label_Tier03,
        Label_Tier04,
        Label_Tier05,
        Label_Tier06,
        Sprite_01,
        Sprite_02,
        Sprite_03,
        Sprite_04,
        Sprite_05,
        Sprite_06,
        Sprite_01_glow,
        Sprite_02_glow,
        Sprite_03_glow,
        Sprite_04_glow,
        Sprite_05_glow,
        Sprite_06_glow,

        ObtentionAquireDirect,
        Sprite_WindowBack1,

        FB_CaptureBox,
        Check_Box_Facebook,

        Ani_Obtention,

        Sprite_Equipment,
        TierInfo,
        Label_MasterPoint
    }

    /// <summary>
    /// Pooled box effect, acquired only while null and released in Close_End.
    /// </summary>
    GameObject _obtentionBoxEffect;     // 흰색 New Ribbon
    GameObject _equipmentMountingEffect;
    /// <summary>
    /// A single highlight instance that RefreshTextInfo moves from row to row as the options are
    /// revealed.
    /// </summary>
    GameObject _HighlightEffect;      // 장비 옵션 하이라이팅 이펙트

    /// <summary>
    /// Colour controller taken from the box effect; ChangeColorToGarde only acts when both it and
    /// the effect exist.
    /// </summary>
    MaterialColorControl mcc;
    UnityEngine.GameObject _objAquireDirect = null;

    /// <summary>
    /// Six row labels matching ContentsName1–6 and ContentsNum1–6, filled in Open; index i is
    /// paired with the option arrays of _equipInfo.
    /// </summary>
    UILabel[] _lblContentsName = new UILabel[6];
    UILabel[] _lblContentsNum = new UILabel[6];

    /// <summary>
    /// Whether Confirm saves a capture; Open resets it to false and ToggleFBook flips it.
    /// </summary>
    bool _fbToggle = false;

    PROTOCOL.COMMON.EQUIPMENT_INFO _equipInfo = new PROTOCOL.COMMON.EQUIPMENT_INFO();
    /// <summary>
    /// Material part names passed to MaterialColorControl.SetColor when tinting the box effect.
    /// </summary>
    string[] ShaderComponents = { "Quad01", "Quad02", "QuadSmall" };

    /// <summary>
    /// Confirm posts a guild chat message only while this is true. Workshop data overwrites it in
    /// SetEquipInfo, SetEquipReforgeInfo sets it to false and ToggleBoast flips it.
    /// </summary>
    bool _boast = true;
    bool _sharefbook = true;

    bool _IsSmallDlg = false;

    TierBarometer _tierbarometer;
    PROTOCOL.COMMON.EQUIPMENT_HIGHTIER_EFFECT _equipmentEffect;

    public ObtentionDlg() { }

    public override void Open()
    {
        base.Open();

        _lblContentsName[0] = GetControl<UILabel>(Components.Label_ContentsName1);
        _lblContentsName[1] = GetControl<UILabel>(Components.Label_ContentsName2);
        _lblContentsName[2] = GetControl<UILabel>(Components.Label_ContentsName3);
        _lblContentsName[3] = GetControl<UILabel>(Components.Label_ContentsName4);
        _lblContentsName[4] = GetControl<UILabel>(Components.Label_ContentsName5);
        _lblContentsName[5] = GetControl<UILabel>(Components.Label_ContentsName6);

        _lblContentsNum[0] = GetControl<UILabel>(Components.Label_ContentsNum1);
        _lblContentsNum[1] = GetControl<UILabel>(Components.Label_ContentsNum2);
        _lblContentsNum[2] = GetControl<UILabel>(Components.Label_ContentsNum3);
        _lblContentsNum[3] = GetControl<UILabel>(Components.Label_ContentsNum4);
        _lblContentsNum[4] = GetControl<UILabel>(Components.Label_ContentsNum5);
        _lblContentsNum[5] = GetControl<UILabel>(Components.Label_ContentsNum6);

        // The cast gives a non-null result when the runtime type is ObtentionSmallDlg or derives
        // from it.
        _IsSmallDlg = (null != this as ObtentionSmallDlg) ? true : false;

        _fbToggle = false;
        GetGameObject(Components.Sprite_Box2_Check).SetActive(_fbToggle);
        GetGameObject(Components.Label_FBook).SetActive(User.UseFacebook());
    }

    public override void Init()
    {
        base.Init();
    }

    public override void BindUIControls()
    {
        base.BindUIControls();
        BindControl<Components>();

        _objAquireDirect = GetGameObject(Components.ObtentionAquireDirect);

        var _sp_Equipment = GetControl<UISprite>(Components.Sprite_Equipment);
        if (null != _sp_Equipment)
        {
            _sp_Equipment.enabled = false;
        }

        // Six barometer entries in the order Sprite_01 to Sprite_06; the second slot of each entry
        // is left null.
        _tierbarometer = new TierBarometer(GetGameObject(Components.TierInfo));
        _tierbarometer.Add(GetControl<UISprite>(Components.Sprite_01), null, GetControl<UISprite>(Components.Sprite_01_glow), GetControl<UILabel>(Components.Label_Tier01));
        _tierbarometer.Add(GetControl<UISprite>(Components.Sprite_02), null, GetControl<UISprite>(Components.Sprite_02_glow), GetControl<UILabel>(Components.Label_Tier02));
        _tierbarometer.Add(GetControl<UISprite>(Components.Sprite_03), null, GetControl<UISprite>(Components.Sprite_03_glow), GetControl<UILabel>(Components.Label_Tier03));
        _tierbarometer.Add(GetControl<UISprite>(Components.Sprite_04), null, GetControl<UISprite>(Components.Sprite_04_glow), GetControl<UILabel>(Components.Label_Tier04));
        _tierbarometer.Add(GetControl<UISprite>(Components.Sprite_05), null, GetControl<UISprite>(Components.Sprite_05_glow), GetControl<UILabel>(Components.Label_Tier05));
        _tierbarometer.Add(GetControl<UISprite>(Components.Sprite_06), null, GetControl<UISprite>(Components.Sprite_06_glow), GetControl<UILabel>(Components.Label_Tier06));
    }

    public override void BindUIEvents()
    {
        BindEvent<UIButton>(Components.Button_Confirm, Click_Confirm);
        BindEvent<UIButton>(Components.Button_Close, Click_Close);
        BindEvent<UIButton>(Components.Back_Collider, OnClick_EmptySpace);

        // UIEventListener replaces any earlier onClick handler and passes the clicked GameObject,
        // which is why these handlers take a GameObject.
        UIEventListener.Get(GetGameObject(Components.Button_GuildChat)).onClick = Click_Boast;
        UIEventListener.Get(GetGameObject(Components.Button_FaceBook)).onClick = Click_FBook;
    }

    public void SetEquipInfo(PROTOCOL.COMMON.EQUIPMENT_INFO equipInfo)
    {
        SetText(Components.Label_Label, ValtaNix.NTextManager.Instance.GetText("UI_WORKSHOP_COMPLETE_CRAFTING_POPUP_TITLE"));

        _equipInfo.Set(equipInfo);

        // Grade 1 gets no box effect; for other grades the effect is reused across calls, and mcc
        // is looked up again each time.
        if (1 != equipInfo._grade)
        {
            if (null == _obtentionBoxEffect)
            {
                if (!_IsSmallDlg)
                {
                    _obtentionBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.CRAFTOBJ_2339_BOX_REWARD, GetGameObject(Components.Ani_Obtention), new Vector3(1.01f, 1.01f, 1.01f), null);
                }
                else
                {
                    _obtentionBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.CRAFTOBJ_2339_BOX_REWARD, GetGameObject(Components.Ani_Obtention), new Vector3(1.01f, 1.01f, 1.01f), null);
                }
            }
            mcc = _obtentionBoxEffect.GetComponentInChildren<MaterialColorControl>();
            ChangeColorToGarde();
        }

        if (null != _objAquireDirect)
        {
            _objAquireDirect.SetActive(true);
        }
        else
        {
            // Obtention으로 바로 가는 경우 Invention이나 Reformation 화면을 한번 거쳤기 때문에 Obtention 화면을 일부러 끄지 않아도 됨
        }

        AudioManager.Instance.PlayUI(this.gameObject, "ui_workshop_produce", AudioManager.ePlayType.FORCE, 0f, 0f, 1.0f);

        _equipInfo.SetSlotCount();
        var workShopInfo = Datas.WorkshopInfo.Find(_equipInfo);
        // With no workshop entry, _boast and _sharefbook keep their previous values (true at
        // construction) and the labels are left as they were.
        if (workShopInfo != null)
        {
            _boast = WorkshopInfo.PossibleGuildNotice(workShopInfo, _equipInfo._grade);
            _sharefbook = WorkshopInfo.PossibleFacebookNotice(workShopInfo, _equipInfo._grade);

            SetActive(Components.Label_Boast, _boast);
            if (User.UseFacebook())
            {
                SetActive(Components.Label_FBook, _sharefbook);
            }
        }

        SetTier(equipInfo._grade);

        StartCoroutine(RefreshTextInfo());
    }

    /// <summary>
    /// Tints the box effect with the grade colour of _equipInfo, so _equipInfo must be set first;
    /// without an effect or controller it does nothing.
    /// </summary>
    public void ChangeColorToGarde()
    {
        if (null != _obtentionBoxEffect && null != mcc)
        {
            mcc.SetColor(ShaderComponents, PublicUIMethod.GetEquipmentGradeColor(_equipInfo._grade));
        }
    }

    /// <summary>
    /// At time 0 it hides the name, the option rows and the confirm button, tints the grade sprite
    /// and attaches the mount effect once. It then shows the name and confirm button again. After
    /// 1.2 s it fills in the name with a material prefix and grade colour and sets the icon. If the
    /// appearance entry is missing, it logs an error and leaves the icon alone, but the grade
    /// effect is still attached.
    /// </summary>
    IEnumerator RefeshIcon()
    {
        var sprEquip = GetControl<UISprite>(Components.Sprite_Equipment);
        if (null != sprEquip)
        {
            sprEquip.enabled = false;
        }

        GetControl<UILabel>(Components.Label_Name).gameObject.SetActive(false);

        for (int i = 0; i < 6; ++i)
        {
            if (null == _lblContentsName[i] || null == _lblContentsNum[i])
            { continue; }

            _lblContentsName[i].gameObject.SetActive(false);
            _lblContentsNum[i].gameObject.SetActive(false);
        }

        GetControl<UIButton>(Components.Button_Confirm).gameObject.SetActive(false);

        GetControl<UISprite>(Components.Sprite_Grade).color = PublicUIMethod.GetEquipmentGradeColor(_equipInfo._grade);

        if (_equipmentMountingEffect == null)
        {
            _equipmentMountingEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.CRAFTOBJ_2335_EQUIPMENT_MOUNT, GetGameObject(Components.Sprite_Grade), false);
        }

        GetControl<UILabel>(Components.Label_Name).gameObject.SetActive(true);
        UILabel effectName = GetControl<UILabel>(Components.Label_Name);
        effectName.text = NTextManager.Instance.GetText(string.Empty);

        GetControl<UIButton>(Components.Button_Confirm).gameObject.SetActive(true);

        yield return YieldInstructionCache.WaitForSeconds(1.2f);

        GetControl<UILabel>(Components.Label_Name).gameObject.SetActive(true);

        var appearanceInfo = CraftEquipmentAppearanceInfo.Find(_equipInfo._image);
        if (appearanceInfo == null)
        {
            NDream.WDebug.FLogError("appearanceInfo == null");
        }
        else
        {
            effectName = GetControl<UILabel>(Components.Label_Name);
            effectName.text = PublicUIMethod.AddPrefixToEquipmentByMaterialKind(_equipInfo.GetMaterialKind(), NTextManager.Instance.GetText(appearanceInfo.Name));
            effectName.color = PublicUIMethod.GetEquipmentGradeColor(_equipInfo._grade);

            SetSprite(Components.FX_Equipment, appearanceInfo.IconAtlas, appearanceInfo.Icon);

            GetControl<UISprite>(Components.FX_Equipment).Invalidate(false);
        }

        GameObject equipEffectParent = GetGameObject(Components.FX_Equipment);
        if (equipEffectParent != null)
        {
            // The effect is passed by ref so it is kept in _equipmentEffect and freed by
            // ReleaseEquipmentEffect in Close_End.
            PublicUIMethod.GetEquipmentEffectAcquire(equipEffectParent, _equipInfo._grade, ref _equipmentEffect);
        }
    }

    /// <summary>
    /// Runs in parallel with RefeshIcon and waits 1.5 s, then reveals the rows in order, waiting
    /// 1.2 s after each row that is filled. For example, with options in slots 0 and 2 only, slot 0
    /// appears at 1.5 s, and at 2.7 s slot 1 is hidden and slot 2 appears with no extra delay. Rows
    /// skipped by any continue add no wait.
    /// </summary>
    IEnumerator RefreshTextInfo()
    {
        StartCoroutine(RefeshIcon());

        ItemInfoData itemInfo = null;

        yield return YieldInstructionCache.WaitForSeconds(1.5f);

        for (int i = 0; i < 6; ++i)
        {
            // A material kind of 0 or less marks an empty option slot, whose row is hidden.
            if (_equipInfo._optMaterialKind[i] <= 0)
            {
                if (null == _lblContentsName[i] || null == _lblContentsNum[i])
                { continue; }

                _lblContentsName[i].gameObject.SetActive(false);
                _lblContentsNum[i].gameObject.SetActive(false);

                continue;
            }

            itemInfo = ItemInfo.GetFromCraftMaterialKind(_equipInfo._optMaterialKind[i]);
            if (itemInfo == null)
            {
                NDream.WDebug.FLogError("materialInfo == null");
                continue;
            }

            _lblContentsName[i].gameObject.SetActive(true);
            _lblContentsNum[i].gameObject.SetActive(true);

            // Only one highlight exists at a time: the previous one is released and a new one is
            // acquired on the current row.
            if (_HighlightEffect == null)
            {
                _HighlightEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.CRAFTOBJ_2340_HIGHTLIGHT, _lblContentsNum[i].gameObject, false);
            }
            else
            {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.CRAFTOBJ_2340_HIGHTLIGHT, _HighlightEffect);
                _HighlightEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.CRAFTOBJ_2340_HIGHTLIGHT, _lblContentsNum[i].gameObject, false);
            }

            CraftEquipmentMaterialInfoData materialInfo = CraftEquipmentMaterialInfo.Find(itemInfo.Value1);
            // When no material entry is found, the row stays visible with the highlight on it, but
            // its text is not updated.
            if (materialInfo == null)
                continue;

            _lblContentsName[i].text = string.Format(NTextManager.Instance.GetText(materialInfo.BuffDesc));

            // 아티팩트는 여기서 _equipInfo._slotCount 갱신
            _equipInfo.SetSlotCount();
            // The buff is chosen by the refreshed slot count, so the same material can print a
            // different buff depending on the item's slots.
            BuffInfoData buffinfo = materialInfo.GetBuffInfo(_equipInfo._slotCount);

            if (buffinfo != null)
            {
                var define = Datas.StatDefine.Find(buffinfo.GetStatKind(0));
                double value1 = buffinfo.MakeQuantity(_equipInfo._grade, false);
                double value2 = define.GetPrintedValue(value1, buffinfo.TargetType);

                double quantity = 0;
                string suffix = string.Empty;

                // Percentage buffs divide the stored percentage by 100 and add a percent suffix.
                // For example, 1250 becomes 12.5 before GetPrintedValue; other buffs use the raw
                // _optValue with no suffix.
                if (buffinfo.IsPercentage())
                {
                    quantity = _equipInfo._optPercentage[i] / 100.0f;
                    suffix = PublicUIMethod.GetPercentString();
                }
                else
                {
                    quantity = _equipInfo._optValue[i];
                    suffix = string.Empty;
                }

                quantity = define.GetPrintedValue(quantity, buffinfo.TargetType);

                _lblContentsNum[i].text = PublicUIMethod.GetBuffString(quantity, suffix);
            }
            else
            {
                _lblContentsNum[i].text = string.Empty;
            }

            yield return YieldInstructionCache.WaitForSeconds(1.2f);
        }
    }

    /// <summary>
    /// When Facebook is in use and the toggle is on, it copies the capture rectangle into an RGB24
    /// texture and resizes it to the capture collider's size. It then writes it as JPEG to
    /// persistentDataPath under a name built from the current ticks and a random number from 0 to
    /// 999. It then always runs _excute_confirm.
    /// </summary>
    public void Click_Confirm()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "select_lordlevel_3_2", AudioManager.ePlayType.FORCE, 0f, 0f, 1.0f);

        if (User.UseFacebook() && _fbToggle)
        {
            Rect rect = GetPanelRect();
            Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
            screenShot.ReadPixels(rect, 0, 0);
            screenShot.Apply();

            BoxCollider facebookBox = GetControl<BoxCollider>(Components.FB_CaptureBox);
            var resizedTexture = SocialManager.Instance.ResizeTexture(screenShot, (int)facebookBox.size.x, (int)facebookBox.size.y);

            string contextText = string.Format("fbobtain{0}{1}.jpg", DateTime.Now.Ticks, UnityEngine.Random.Range(0, 1000));
            byte[] btScreenShot = resizedTexture.EncodeToJPG();
            string destination = Path.Combine(UnityEngine.Application.persistentDataPath, contextText);
            File.WriteAllBytes(destination, btScreenShot);
        }

        _excute_confirm();
    }

    /// <summary>
    /// Builds a screen rectangle centred on the capture collider's centre. The collider's size goes
    /// through WorldToScreenPoint and is scaled by the root transform's local scale to give the
    /// width and height, and the rectangle is offset by half of each.
    /// </summary>
    Rect GetPanelRect()
    {
        BoxCollider facebookBox = GetControl<BoxCollider>(Components.FB_CaptureBox);
        Vector3 boxSize = UICamera.mainCamera.WorldToScreenPoint(facebookBox.size);
        Vector3 boxPosition = facebookBox.transform.TransformPoint(facebookBox.center);
        var w = boxSize.x * this.transform.root.localScale.x;
        var h = boxSize.y * this.transform.root.localScale.y;

        boxPosition = UICamera.mainCamera.WorldToScreenPoint(boxPosition);
        Rect rect = new Rect(boxPosition.x - w / 2, boxPosition.y - h / 2, w, h);
        return rect;
    }

    /// <summary>
    /// Plays the click sound, posts the guild chat message only while _boast is true, then closes.
    /// </summary>
    void _excute_confirm()
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1.0f);

        if (_boast)
        {
            Boast();
        }

        Close();
    }

    public void Click_Close()
    {
        PublicSoundMethod.PlayClickCommon(AudioManager.ePlayType.FORCE);
        Close();
    }

    void OnClick_EmptySpace()
    {
        Close();
    }

    public void Click_Boast(GameObject obj)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1.0f);
        ToggleBoast();
    }

    public void Click_FBook(GameObject obj)
    {
        AudioManager.Instance.PlayUI(UICamera.mainCamera.gameObject, "ui_common_click", AudioManager.ePlayType.FORCE, 0f, 0f, 1.0f);
        ToggleFBook();
    }

    public override void Close()
    {
        base.Close();
    }
    /// <summary>
    /// Returns each pooled effect to FXManager under the same kind it was acquired with; the
    /// equipment grade effect is released after base.Close_End.
    /// </summary>
    public override void Close_End()
    {
        if (_obtentionBoxEffect != null)
        {
            if (!_IsSmallDlg)
            {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.CRAFTOBJ_2339_BOX_REWARD, _obtentionBoxEffect);
            }
            else
            {
                FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.CRAFTOBJ_2339_BOX_REWARD, _obtentionBoxEffect);
            }
        }

        if (_equipmentMountingEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.CRAFTOBJ_2335_EQUIPMENT_MOUNT, _equipmentMountingEffect);
        }

        if (_HighlightEffect != null)
        {
            FXManager.Instance.ReleaseInstance(Recycler.KIND_OBJ.CRAFTOBJ_2340_HIGHTLIGHT, _HighlightEffect);
        }

        base.Close_End();
        PublicUIMethod.ReleaseEquipmentEffect(ref _equipmentEffect);
    }

    public override void Show()
    {
        base.Show();
    }

    /// <summary>
    /// A grade higher than beforegrade counts as success: it shows the success title and the tinted
    /// box effect. Otherwise it shows the failure title and no effect is acquired. The step
    /// arguments are not read here.
    /// </summary>
    public void SetEquipReforgeInfo(PROTOCOL.COMMON.EQUIPMENT_INFO equipInfo, int beforegrade, int stepnumber, int stepnumber_max)
    {
        _equipInfo.Set(equipInfo);
        if (equipInfo._grade > beforegrade)
        {
            if (null == _obtentionBoxEffect)
            {
                if (!_IsSmallDlg)
                {
                    _obtentionBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.CRAFTOBJ_2339_BOX_REWARD, GetGameObject(Components.Ani_Obtention), new Vector3(1.01f, 1.01f, 1.01f), null);
                }
                else
                {
                    _obtentionBoxEffect = FXManager.Instance.AcquireInstance(Recycler.KIND_OBJ.CRAFTOBJ_2339_BOX_REWARD, GetGameObject(Components.Ani_Obtention), new Vector3(1.01f, 1.01f, 1.01f), null);
                }
            }

            mcc = _obtentionBoxEffect.GetComponentInChildren<MaterialColorControl>();
            ChangeColorToGarde();

            SetText(Components.Label_Label, ValtaNix.NTextManager.Instance.GetText("UI_ENCHANT_SUCCESS"));
        }
        else
        {
            SetText(Components.Label_Label, ValtaNix.NTextManager.Instance.GetText("UI_ENCHANT_FAIL"));
        }

        if (null != _objAquireDirect)
        {
            _objAquireDirect.SetActive(true);
        }
        else
        {
            // Obtention으로 바로 가는 경우 Invention이나 Reformation 화면을 한번 거쳤기 때문에 Obtention 화면을 일부러 끄지 않아도 됨
        }

        SetActive(Components.Label_Boast, false);
        if (User.UseFacebook())
        {
            SetActive(Components.Label_FBook, false);
        }

        // Reforge results start with both sharing options off, so Confirm sends no chat message
        // unless the player toggles it on.
        _boast = false;
        _sharefbook = false;

        SetTier(equipInfo._grade);

        StartCoroutine(RefreshTextInfo());
    }

    /// <summary>
    /// Keeps the check sprite matching _boast after each flip.
    /// </summary>
    void ToggleBoast()
    {
        _boast = !_boast;
        GetGameObject(Components.Sprite_Box_Check).SetActive(_boast);
    }

    void ToggleFBook()
    {
        _fbToggle = !_fbToggle;
        GetGameObject(Components.Sprite_Box2_Check).SetActive(_fbToggle);
    }

    /// <summary>
    /// Does nothing when the player has no guild (GUILDID 0) or when the appearance entry is
    /// missing. Otherwise it fills the localized template with the grade colour text and the item
    /// name and sends it through ChatManager together with the equipment data.
    /// </summary>
    void Boast()
    {
        if (NrTSingleton<User>.Instance.GUILDID == 0)
            return;

        var appearanceInfo = CraftEquipmentAppearanceInfo.Find(_equipInfo._image);
        if (appearanceInfo == null)
        {
            NDream.WDebug.FLogError("appearanceInfo == null");
            return;
        }

        string chatContent = string.Format(NTextManager.Instance.GetText("UI_CHAT_SYSTEM_TWO_TIER_GRADE_ENCHANT"), PublicUIMethod.GetEquipmentGradeColorForText(_equipInfo._grade), NTextManager.Instance.GetText(appearanceInfo.Name));
        NrTSingleton<ChatManager>.Instance.SendEquipmentChat(_equipInfo, chatContent, 1, true);
    }

    /// <summary>
    /// Forwards the grade to the barometer built in BindUIControls, so that binding must already
    /// have happened.
    /// </summary>
    void SetTier(short grade)
    {
        _tierbarometer.UpdateTier(grade);
    }
}
