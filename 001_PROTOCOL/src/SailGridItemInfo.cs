/// <summary>
/// Row data of GridItem_SailImage: which unit the dye is for (Asset 0 ship, 1 carrier), its tab
/// or carrier type, the dye slot (0 pattern, 1 colour) and the image index (0 = none).
/// </summary>
public class SailGridItemInfo : InfinityGridItemInfo
{
    public int Asset;
    public uint TypeTab;
    public int Slot;
    public ushort ImageIndex;

    public SailGridItemInfo(int asset, uint typeTab, int slot, ushort imageIndex)
    {
        Asset = asset;
        TypeTab = typeTab;
        Slot = slot;
        ImageIndex = imageIndex;
    }
}
