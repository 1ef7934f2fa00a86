// Written from its callers: the name of the UI root that forms open under ("UI Root", as the other callers write it).
namespace DEFINE
{
    public static class NDefine
    {
        public const string C_UI_NAME_ROOT = "UI Root";
    }
}
