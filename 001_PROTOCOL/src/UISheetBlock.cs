/*
 * One reusable row or cell of a UISheet list: Init attaches it once to its sheet and grid, hooks
 * its buttons to forward clicks to the sheet, and parks it far away at POS_UNUSED. Assigning
 * sheetItem binds the block to an item index, moving it to the origin and letting the grid place
 * it, or parks it again when no item is bound. Notify calls from the parent sheet, while an item
 * is bound, show or hide the select objects and pass the event to an optional Handler that
 * CheckHandlerInstance installs.
 */
using System;
using System.Reflection;
using UnityEngine;

public sealed class UISheetBlock : MonoBehaviour
{
    #region Handler Code

    /// <summary>
    /// Base for per-block logic: override the hooks, and read the bound item's data through
    /// GetItemData.
    /// </summary>
    public class Handler
    {
        UISheetBlock m_block;

        public UISheetBlock block
        {
            protected get
            {
                return this.m_block;
            }
            set
            {
                // Set once: after a block is stored, later assignments are ignored, so a handler
                // stays tied to its first block.
                if (this.m_block == null)
                {
                    this.m_block = value;
                }
            }
        }

        protected TItemData GetItemData<TItemData>() where TItemData : UISheet.ItemData
        {
            // Returns null when there is no block, no bound item, or data that is not of type
            // TItemData.
            return (this.m_block != null && this.m_block.m_sheetItem != null) ? (this.m_block.m_sheetItem.data as TItemData) : null;
        }

        public virtual void OnInitialized()
        {
        }

        public virtual void OnUpdateToBlock(bool changedItem)
        {
        }

        public virtual void OnBlockStateAppear()
        {
        }

        public virtual void OnBlockStateSelect(bool changedItem)
        {
        }

        public virtual void OnBlockStateUnselect(bool changedItem)
        {
        }
    }

    #endregion


    // ============================================================================ //


    static readonly Vector3 POS_UNUSED = new Vector3(10000f, 10000f, 10000f);

    UISheetBlock.Handler m_handler;

    [SerializeField]
    [ObfuscationAttribute(Exclude = true)]
    UIButton[] m_interactionButtons;

    [SerializeField]
    [ObfuscationAttribute(Exclude = true)]
    UILabel[] m_captionLabels;

    [SerializeField]
    [ObfuscationAttribute(Exclude = true)]
    GameObject[] m_onSelectObjects;

    [SerializeField]
    [ObfuscationAttribute(Exclude = true)]
    GameObject[] m_onUnselectObjects;

    UISheet m_parentSheet;
    UIBlockGrid m_blockGrid;

    UISheet.IItem m_sheetItem;


    public UIButton[] interactionButtons
    {
        get
        {
            return this.m_interactionButtons;
        }
    }

    public UILabel[] captionLabels
    {
        get
        {
            return this.m_captionLabels;
        }
    }

    /// <summary>
    /// Writes the same text to every assigned label, skipping null or destroyed ones.
    /// </summary>
    public string caption
    {
        set
        {
            for (int i = 0; i < this.m_captionLabels.Length; i++)
            {
                var label = this.m_captionLabels[i];
                if (label)
                {
                    label.text = value;
                }
            }
        }
    }

    public GameObject myGO
    {
        get; private set;
    }

    public Transform myTr
    {
        get; private set;
    }

    /// <summary>
    /// True once Init has stored a parent sheet, which also makes later Init calls return early.
    /// </summary>
    public bool isBuilt
    {
        get
        {
            return (this.m_parentSheet != null);
        }
    }

    public UISheet.IItem sheetItem
    {
        get
        {
            return this.m_sheetItem;
        }
        set
        {
            this.m_sheetItem = value;
            this.AsyncBlockBound();
        }
    }

    /// <summary>
    /// -1 when no item is bound; linkedWithItem treats any negative index as unbound.
    /// </summary>
    public int index
    {
        get
        {
            return (this.m_sheetItem != null) ? this.m_sheetItem.index : -1;
        }
    }

    public bool linkedWithItem
    {
        get
        {
            return (this.index >= 0);
        }
    }


    void Awake()
    {
        this.myGO = base.gameObject;
        this.myTr = base.transform;
    }

    // NGUI Code

    public void Init(UISheet uiSheet, UIBlockGrid uiBlockGrid)
    {
        // Init runs once per block; a second call leaves the existing sheet, grid and button hooks
        // untouched, so it never adds OnClickButton to a button twice.
        if (this.isBuilt)
            return;
        this.m_parentSheet = uiSheet;
        this.m_blockGrid = uiBlockGrid;
        if (this.m_blockGrid)
            this.myTr.parent = this.m_blockGrid.myTr;
        this.myTr.localScale = Vector3.one;
        this.myTr.localRotation = Quaternion.identity;
        this.myTr.localPosition = UISheetBlock.POS_UNUSED;
        // Each box collider in the block, inactive ones included, gets a UIDragScrollView if it
        // lacks one, so a drag that starts on a block can move the scroll view.
        var boxColliders = base.GetComponentsInChildren<BoxCollider>(true);
        if (boxColliders != null)
        {
            for (int i = 0; i < boxColliders.Length; i++)
            {
                var boxCollider = boxColliders[i];
                if (boxCollider.GetComponent<UIDragScrollView>() == null)
                    boxCollider.gameObject.AddComponent<UIDragScrollView>();
            }
        }
        // Listed interaction buttons take precedence; a UIButton on the block itself is used only
        // when the list is empty.
        if (this.m_interactionButtons.Length > 0)
        {
            for (int i = 0; i < this.m_interactionButtons.Length; i++)
            {
                var button = this.m_interactionButtons[i];
                if (button)
                {
                    EventDelegate.Add(button.onClick, OnClickButton);
                }
            }
        }
        else
        {
            var button = base.GetComponent<UIButton>();
            if (button)
            {
                EventDelegate.Add(button.onClick, OnClickButton);
            }
        }
        this.AsyncBlockBound();
    }

    /// <summary>
    /// The validator receives the current handler and returns the one to keep; a different non-null
    /// instance coming back is bound to this block and initialized. Calls before Init, from a sheet
    /// other than the parent, or without a validator are ignored.
    /// </summary>
    public void CheckHandlerInstance(UISheet uiSheet, Func<Handler, Handler> validator)
    {
        if (!this.isBuilt)
            return;
        if (this.m_parentSheet != uiSheet || validator == null)
            return;
        var inst = validator.Invoke(this.m_handler);
        if (this.m_handler != inst)
        {
            this.m_handler = inst;
            if (this.m_handler != null)
            {
                this.m_handler.block = this;
                this.m_handler.OnInitialized();
            }
        }
    }

    public void AsyncBlockBound()
    {
        // An unbound block is moved to POS_UNUSED; a bound one starts at zero, and the grid then
        // places it by its item index.
        var binding = this.linkedWithItem ? Vector3.zero : UISheetBlock.POS_UNUSED;
        if (this.myTr.localPosition != binding)
            this.myTr.localPosition = binding;
        if (this.linkedWithItem && this.m_blockGrid)
        {
            this.m_blockGrid.AsyncBlock(this.m_sheetItem.index, this.myTr);
        }
    }

    public void NotifyUpdate(UISheet sheet, bool itemChanged)
    {
        if (!sheet || sheet != this.m_parentSheet)
            return;
        if (!this.linkedWithItem)
            return;
        if (this.m_handler != null)
        {
            this.m_handler.OnUpdateToBlock(itemChanged);
        }
    }

    public void NotifyStateAppear(UISheet sheet)
    {
        if (!sheet || sheet != this.m_parentSheet)
            return;
        if (!this.linkedWithItem)
            return;
        if (this.m_sheetItem.data.autoUpdateCaption)
            this.caption = this.m_sheetItem.data.caption;
        if (this.m_handler != null)
        {
            this.m_handler.OnBlockStateAppear();
        }
    }

    public void NotifyStateSelect(UISheet sheet, bool changedItem, bool select)
    {
        if (!sheet || sheet != this.m_parentSheet)
            return;
        if (!this.linkedWithItem)
            return;
        {
            // Hides first, then shows: selecting hides the unselect objects and shows the select
            // ones, and unselecting does the opposite; an object in both arrays ends up active.
            var onSelectObjects = select ? this.m_onUnselectObjects : this.m_onSelectObjects;
            foreach (var hiddenObject in onSelectObjects)
            {
                if (hiddenObject)
                    hiddenObject.SetActive(false);
            }
        }
        {
            var onUnselectObjects = select ? this.m_onSelectObjects : this.m_onUnselectObjects;
            foreach (var shownObject in onUnselectObjects)
            {
                if (shownObject)
                    shownObject.SetActive(true);
            }
        }
        if (this.m_handler != null)
        {
            if (select)
                this.m_handler.OnBlockStateSelect(changedItem);
            else
                this.m_handler.OnBlockStateUnselect(changedItem);
        }
    }

    /// <summary>
    /// Forwards the click with UIButton.current, the button NGUI is currently dispatching, so the
    /// sheet can tell which of several buttons was pressed.
    /// </summary>
    void OnClickButton()
    {
        if (!this.m_parentSheet || this.m_sheetItem == null)
            return;
        if (this.m_parentSheet)
            this.m_parentSheet.OnItemClicked(this, UIButton.current);
    }

    /// <summary>
    /// Lets child objects send the parent sheet a custom event with an int parameter, but only
    /// while the block is attached and holds an item.
    /// </summary>
    public void SendNotifyEvent(GameObject blockObjChild, int param)
    {
        if (!this.m_parentSheet || this.m_sheetItem == null)
            return;
        if (this.m_parentSheet)
            this.m_parentSheet.OnItemNotify(this,blockObjChild, param);
    }
}
