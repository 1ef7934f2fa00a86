// Written from its callers: only the members they read.
public static class Define
{
    public enum PLATFORM_TYPE
    {
        FACEBOOK = 0,
        FACEBOOK_PLAY = 1,
    }

    public enum UI_COM_SMALL_TAP_CTRL_ANIMATION_TYPE
    {
        GUILD = 0,
        MEDALS = 1,
        RECORDS = 2,
        REWARD = 3,
    }

    public enum OBJ
    {
        OTHER_UI_GOLD_BOX_FX = Recycler.KIND_OBJ.FX_UI_GoldBox,
    }
}
