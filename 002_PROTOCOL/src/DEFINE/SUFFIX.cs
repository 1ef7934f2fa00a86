// Written from its callers: only the members they read.
namespace DEFINE
{
    public enum SUFFIX
    {
        DIALOG_CASTLEINFO = Recycler.KIND_OBJ.CastleInfoDlg,
    }
}
