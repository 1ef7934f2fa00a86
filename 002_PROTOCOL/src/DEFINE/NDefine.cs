// Written from its callers: the name of the UI root that forms open under ("UI Root", as the other callers write it), and the game server session a sender names.
namespace DEFINE
{
    public static class NDefine
    {
        public const string C_UI_NAME_ROOT = "UI Root";

        // The game server's session, which a sender may name in place of its request's id (as
        // KeepAliveSender names the core category).
        public const PROTOCOL.GAME.ID.ePACKET_ID GAME_SERVER_SESSION_ID = (PROTOCOL.GAME.ID.ePACKET_ID)PROTOCOL.GAME.ID.ePROTOCOL_CATEGORIES.EPC_GS_CORE;
    }
}
