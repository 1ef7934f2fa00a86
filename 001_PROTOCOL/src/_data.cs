/// <summary>
/// Fills rows of an infinity grid from present and item data. GridItem_Resourcelist takes a
/// GuildPresentItem through SetGridData and looks up its item in Datas.ItemInfo. It then draws one
/// of two layouts, depending on whether the present is still closed. Its open button sends an open
/// request carrying the present's Idx, and Update refreshes a countdown while the present stays
/// closed. GridItem_ResourcePackage does the same item lookup for a kind and count carried by
/// GridItem_ResourcePackageInfo, while GridItem_RessptRequestInfo only holds per-user values handed
/// to its constructor plus a derived asset label.
/// </summary>
public class GridItem_Resourcelist : InfinityGridItem
    {
        /// <summary>
        /// Starts as an empty object and is replaced on every SetGridData call; UpdateUI,
        /// OnClick_Open and Update all read it.
        /// </summary>
        public GuildPresentItem _info = new GuildPresentItem();
        /// <summary>
        /// Names of the bound child controls; BindControls hands this enum to BindControl, and
        /// every GetControl, SetText and SetActive call below addresses a control through one of
        /// these values.
        /// </summary>
        public enum Components
        {
            Item_Time,
            Item_Name,
            Label_Description,
            Label_Description1,
            Label_Description2,
            Label_Description3,
            Icon_GiftItem_1,
            Icon_GiftItem_2,
            Label_ItemName,
            Label_Open,
            Label_Close2,
            Button_Open,
            Button_Close2
        }
        public GridItem_Resourcelist()
            : base()
        {

        }
        public override void BindControls()
        {
            base.BindControls();

            this.BindControl<Components>();
        }

        protected override void BindEvents()
        {
            base.BindEvents();
            this.BindEvent<UIButton>(Components.Button_Open, OnClick_Open);
            this.BindEvent<UIButton>(Components.Button_Close2, OnClick_Close);
        }

        public override void SetGridData(object[] obj)
        {
            base.SetGridData(obj);

            // The payload is read from index 1, so callers must pass at least two elements; a
            // value that is not a GuildPresentItem returns here without redrawing any control.
            _info = obj[1] as GuildPresentItem;
            if(null == _info)
                return;
            UpdateUI();
        }
        public void UpdateUI()
        {
            // Both layouts need this entry for the item name, icon atlas and icon, so a failed
            // lookup logs an error and leaves the row as it was.
            Datas.ItemInfoData itemInfoData = Datas.ItemInfo.Find(_info.ItemKind);
            if (null == itemInfoData)
            {
                NDream.WDebug.FLogError("null == ItemInfo");
                return;
            }
            SetText(Components.Label_ItemName, ValtaNix.NTextManager.Instance.GetText(itemInfoData.Name));


            // A closed present shows the open button, the first gift icon with the item's own icon
            // and the time row; any other status shows the close button, the second gift icon and
            // the reward list.
            if (_info.OpenStatus == GUILDPRESENT_OPEN_STATE.GPOS_CLOSED)
            {
                GetControl<UIButton>(Components.Button_Open).gameObject.SetActive(true);
                GetControl<UIButton>(Components.Button_Close2).gameObject.SetActive(false);
                GetControl<UISprite>(Components.Icon_GiftItem_1).gameObject.SetActive(true);
                GetControl<UISprite>(Components.Icon_GiftItem_2).gameObject.SetActive(false);
                SetActive(Components.Item_Time, true);
                SetActive(Components.Item_Name, false);
                SetText(Components.Label_Open, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_GIFT_OPEN"));

                // The icon is set only when its atlas is found; otherwise the sprite keeps
                // whatever it showed before.
                UIAtlas atlas = AtlasManager.Instance.Get(itemInfoData.IconAtlas);
                if (atlas != null)
                {
                    SetSprite(Components.Icon_GiftItem_1, atlas, itemInfoData.Icon);
                }
            }
            else
            {
                GetControl<UIButton>(Components.Button_Open).gameObject.SetActive(false);
                GetControl<UIButton>(Components.Button_Close2).gameObject.SetActive(true);
                GetControl<UISprite>(Components.Icon_GiftItem_1).gameObject.SetActive(false);
                GetControl<UISprite>(Components.Icon_GiftItem_2).gameObject.SetActive(true);
                SetActive(Components.Item_Time, false);
                SetActive(Components.Item_Name, true);
                // The three reward labels are blanked first so that any label not written below
                // stays empty.
                GetControl<UILabel>(Components.Label_Description).text = string.Empty;
                GetControl<UILabel>(Components.Label_Description1).text = string.Empty;
                GetControl<UILabel>(Components.Label_Description2).text = string.Empty;
                SetText(Components.Label_Close2, ValtaNix.NTextManager.Instance.GetText("UI_GUILD_GIFT_CLOSE"));

                // The opened icon is derived from the closed icon's name: every non-digit
                // character is removed, and the remaining digits are parsed and incremented, so
                // Gift_Icon_3 gives 3, then 4, then Gift_Icon_4. Digits from anywhere in the name
                // are joined, and the name must hold at least one digit, because int.Parse throws
                // on the empty string that would be left otherwise.
                string number = System.Text.RegularExpressions.Regex.Replace(itemInfoData.Icon, @"\D", string.Empty);
                int updateNumber = int.Parse(number);
                updateNumber = updateNumber + 1;
                string newIconName = string.Format("Gift_Icon_{0}", updateNumber);

                UIAtlas atlas = AtlasManager.Instance.Get(itemInfoData.IconAtlas);
                if (atlas != null)
                {
                    SetSprite(Components.Icon_GiftItem_2, atlas, newIconName);
                }
                   

                // 아이템 갯수가 1개
                if (_info.GetOpenReceiveItemCount() == 1)
                {
                    // Only the first reward is looked up, and it goes to the middle label; an
                    // unknown kind leaves that label blank from the clearing above.
                    Datas.ItemInfoData itemInfo1Data = Datas.ItemInfo.Find(_info.OpenItemKind1);
                    if (itemInfo1Data != null)
                    {
                        GetControl<UILabel>(Components.Label_Description1).text = string.Format("{0}X{1}", _info.OpenItemCount1, ValtaNix.NTextManager.Instance.GetText(itemInfo1Data.Name));
                    }
                }
                else
                {
                    // Any count other than 1, zero included, takes this path: up to three rewards
                    // fill the three labels in order, each written as count, X, then name, so
                    // count 5 with name text N gives 5XN. A reward whose kind is not found gets an
                    // empty label.
                    Datas.ItemInfoData itemInfo1Data = Datas.ItemInfo.Find(_info.OpenItemKind1);
                    if (itemInfo1Data != null)
                    {
                        GetControl<UILabel>(Components.Label_Description).text = string.Format("{0}X{1}", _info.OpenItemCount1, ValtaNix.NTextManager.Instance.GetText(itemInfo1Data.Name));
                    }
                    else
                    {
                        GetControl<UILabel>(Components.Label_Description).text = string.Empty;
                    }

                    Datas.ItemInfoData itemInfo2Data = Datas.ItemInfo.Find(_info.OpenItemKind2);
                    if (itemInfo2Data != null)
                    {
                        GetControl<UILabel>(Components.Label_Description1).text = string.Format("{0}X{1}", _info.OpenItemCount2, ValtaNix.NTextManager.Instance.GetText(itemInfo2Data.Name));
                    }
                    else
                    {
                        GetControl<UILabel>(Components.Label_Description1).text = string.Empty;
                    }

                    Datas.ItemInfoData itemInfo3Data = Datas.ItemInfo.Find(_info.OpenItemKind3);
                    if (itemInfo3Data != null)
                    {
                        GetControl<UILabel>(Components.Label_Description2).text = string.Format("{0}X{1}", _info.OpenItemCount3, ValtaNix.NTextManager.Instance.GetText(itemInfo3Data.Name));
                    }
                    else
                    {
                        GetControl<UILabel>(Components.Label_Description2).text = string.Empty;
                    }
                }
            }
        }

        void OnClick_Open()
        {
            // Only a closed present sends the request; its body is built from _info.Idx on the
            // shared builder FBB inside a delegate handed to SendBytes. Nothing here changes
            // OpenStatus or redraws the row, which changes only when SetGridData is called again.
            if(_info.OpenStatus == GUILDPRESENT_OPEN_STATE.GPOS_CLOSED)
            {
                System.Func<object> createSerialFcn = delegate
                {
                    object res_obj = PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ.CreateGS_GUILD_PRESENT_OPEN_REQ(FlatBuffers.NFlatBufferBuilder.FBB, _info.Idx);
                    return res_obj;
                };
                FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_GUILD_PRESENT_OPEN_REQ>(
                PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, PROTOCOL.GAME.ID.ePACKET_ID.GS_GUILD_PRESENT_OPEN_REQ, createSerialFcn, true);
            }
        }

        void OnClick_Close()
        {
        }


        public void Update()
        {
            // Refreshes the countdown only for closed presents, and other statuses leave
            // Label_Description3 as last written. The deadline passed to leftUTCDueDay is
            // ReceiveTime plus 86400. A negative result clears the label; otherwise the
            // TimeToString text is placed into the UI_GUILD_GIFT_TIME_NOTICE format.
            if(_info.OpenStatus == GUILDPRESENT_OPEN_STATE.GPOS_CLOSED)
            {
                long leftTime = PublicMethod.leftUTCDueDay(_info.ReceiveTime + 86400);
                if (leftTime < 0L)
                {
                    SetText(Components.Label_Description3, string.Empty);

                }
                else
                {
                    SetText(Components.Label_Description3, string.Format(ValtaNix.NTextManager.Instance.GetText("UI_GUILD_GIFT_TIME_NOTICE"), PublicMethod.TimeToString(leftTime)));
                }
            }
        }
    }
/// <summary>
/// Carries one item kind and count to a GridItem_ResourcePackage row, which reads it from index 1
/// of the SetGridData array.
/// </summary>
public class GridItem_ResourcePackageInfo : InfinityGridItemInfo
    {
        public int _kind;
        public int _count;
        public GridItem_ResourcePackageInfo(int kind, int count)
        {
            _kind = kind;
            _count = count;
        }
    }
    public class GridItem_ResourcePackage : InfinityGridItem
    {
        private GridItem_ResourcePackageInfo _info;
        public enum Components
        {
            Label_Item_Name,
            Label_Item_Number,
            Sprite_ItemIcon
        }
        public GridItem_ResourcePackage()
            : base()
        {

        }
        public override void BindControls()
        {
            base.BindControls();

            this.BindControl<Components>();
        }

        protected override void BindEvents()
        {
            base.BindEvents();
        }

        public override void SetGridData(object[] obj)
        {
            base.SetGridData(obj);

            // As in the present row, index 1 holds the payload, and any other type returns before
            // UpdateUI.
            _info = obj[1] as GridItem_ResourcePackageInfo;
            if (null == _info)
                return;
            UpdateUI();
        }
        public void UpdateUI()
        {
            Datas.ItemInfoData itemInfo = Datas.ItemInfo.Find(_info._kind);
            if (null == itemInfo)
            {
                NDream.WDebug.FLogError("null == ItemInfo");
                return;
            }
            SetText(Components.Label_Item_Name, ValtaNix.NTextManager.Instance.GetText(itemInfo.Name));
            // Kinds from 80000 up to 89999 show no count, and every other kind shows _count. For
            // example, kind 90000 with count 3 shows 3, while kind 85000 shows an empty label.
            if (_info._kind >= 80000 && _info._kind < 90000)
            {
                SetText(Components.Label_Item_Number, string.Empty);
            }
            else
            {
                SetText(Components.Label_Item_Number, string.Format("{0}", _info._count));
            }

            // As with the present icons, a missing atlas leaves the sprite unchanged.
            UIAtlas atlas = AtlasManager.Instance.Get(itemInfo.IconAtlas);
            if (atlas != null)
            {
                SetSprite(Components.Sprite_ItemIcon, atlas, itemInfo.Icon);
            }
        }

        public void Update()
        {

        }
    }
/// <summary>
/// Holds one user's values for a grid row; every field is public and is filled by the single
/// constructor below.
/// </summary>
public class GridItem_RessptRequestInfo
{
    public enum infoType
    {
        None = 0,
        Rank,
        MemberRank,
        MemberRequestUser,
        MemberRequestMe
    }
    public long mUserID;
    public short mIslePosX;
    public short mIslePosY;
    public int mRank;
    public string mLabelStr = "Level";
    public int mImageID;
    public string mProfilePath = string.Empty;
    /// <summary>
    /// Every construction overwrites this 100 with maxAssetValue, which defaults to 0; the initial
    /// mLabelStr and mProfilePath values are likewise replaced by the constructor arguments.
    /// </summary>
    public long mMaxAssetValue = 100;
    public long mCurAssetValue;
    public short mAssetKind;
    public long mAssetNum;
    public bool mIsFieldWork;
    public infoType gridType;
    public long mLeftTime;
    public long mSailingTime;
    public int mEmbrassyLevel;
    public bool mIsOverToday;
    public long mLastReqTime;
    public long mTex;

    public string mAssetLabel
    {
        get
        {
            // Shows the sum of mAssetNum and mTex as text, so 100 and 5 give "105".
            return string.Format("{0}", (mAssetNum + mTex));
        }
    }
    public GridItem_RessptRequestInfo(infoType type, long userID, short posX, short posY, int rank, string labelStr, int imageID, string profilePath, long sailingTime,
        long curAssetValue = 0, long maxAssetValue = 0, short assetKind = 0, long assetNum = 0, byte isFieldWork = 0, long leftTime = 0,
        int embrassyLevel = 0, bool isOverToday = false, long lastRequestTime = 0, long tex = 0)
    {
        mUserID = userID;
        mIslePosX = posX;
        mIslePosY = posY;
        gridType = type;

        mRank = rank;
        mLabelStr = labelStr;
        mImageID = imageID;
        mProfilePath = profilePath;
        mCurAssetValue = curAssetValue;
        mMaxAssetValue = maxAssetValue;
        mAssetKind = assetKind;
        // Only the byte 1 counts as true; 0, 2 or any other value gives false.
        mIsFieldWork = isFieldWork == 1 ? true : false;
        mLeftTime = leftTime;
        mSailingTime = sailingTime;
        mEmbrassyLevel = embrassyLevel;
        mIsOverToday = isOverToday;
        mLastReqTime = lastRequestTime;
        mAssetNum = assetNum;
        mTex = tex;
    }
}
