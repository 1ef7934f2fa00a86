// Written from its callers: only the members they read.
namespace DEFINE
{
    /// <summary>Item ids of the resources: a resource item is found under its resource type.</summary>
    public enum Const
    {
        FOOD = GameDefine.eRESOURCE_TYPE.eFOOD,
        IRON = GameDefine.eRESOURCE_TYPE.eIRON,
        OIL = GameDefine.eRESOURCE_TYPE.eOIL,
        SILVER = GameDefine.eRESOURCE_TYPE.eSILVERMINE,
        GOLD = GameDefine.eRESOURCE_TYPE.eGOLDMINE,
    }
}
