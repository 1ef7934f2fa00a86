using UnityEngine;

/// <summary>
/// A sheet of items shown in UISheetBlocks. Each block is bound to one item (IItem: its data and
/// its index); a click on a block selects its item, unselecting the one selected before, and a
/// notification from a block's child makes that block update from its item.
/// </summary>
public class UISheet : MonoBehaviour
{
    /// <summary>
    /// What an item shows; with autoUpdateCaption the block's caption labels take caption.
    /// </summary>
    public class ItemData
    {
        public bool autoUpdateCaption = false;
        public string caption = string.Empty;
    }

    public interface IItem
    {
        ItemData data { get; }
        int index { get; }
    }

    private UISheetBlock m_selectedBlock;

    public void OnItemClicked(UISheetBlock block, UIButton button)
    {
        if (block == null)
            return;

        bool changedItem = m_selectedBlock != block;
        if (changedItem && m_selectedBlock != null)
            m_selectedBlock.NotifyStateSelect(this, true, false);

        m_selectedBlock = block;
        block.NotifyStateSelect(this, changedItem, true);
    }

    public void OnItemNotify(UISheetBlock block, GameObject blockObjChild, int param)
    {
        if (block == null)
            return;

        block.NotifyUpdate(this, false);
    }
}
