// Written from its callers: only the members they read.
public enum eUISound
{
    ui_common_click = 0,
    selectIcon_T_upgrade = 1,
    ui_button_usegold = 2,
}
