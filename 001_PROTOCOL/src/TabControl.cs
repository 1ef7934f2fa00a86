/*
 * Fills a list of tabs, each pairing an "on" value with the next integer as its "off" value.
 */
using System.Collections.Generic;

public class TabControl
{
  private bool IsLoaded = false;
  public List<Tab> TabList = new List<Tab>();

  public void SetTabCtrlList()
  {
    // Clear sets IsLoaded, so the list is filled only on the first call and later calls return at
    // once.
    if (IsLoaded == true) return;

    Clear();

    // The off value is always the on value plus 1, for example GUILD and GUILD + 1.
    TabList.Add(new Tab((int)Define.UI_COM_SMALL_TAP_CTRL_ANIMATION_TYPE.GUILD,
                        (int)Define.UI_COM_SMALL_TAP_CTRL_ANIMATION_TYPE.GUILD + 1));
    TabList.Add(new Tab((int)Define.UI_COM_SMALL_TAP_CTRL_ANIMATION_TYPE.MEDALS,
                        (int)Define.UI_COM_SMALL_TAP_CTRL_ANIMATION_TYPE.MEDALS + 1));
    TabList.Add(new Tab((int)Define.UI_COM_SMALL_TAP_CTRL_ANIMATION_TYPE.RECORDS,
                        (int)Define.UI_COM_SMALL_TAP_CTRL_ANIMATION_TYPE.RECORDS + 1));
    TabList.Add(new Tab((int)Define.UI_COM_SMALL_TAP_CTRL_ANIMATION_TYPE.REWARD,
                        (int)Define.UI_COM_SMALL_TAP_CTRL_ANIMATION_TYPE.REWARD + 1));
  }

  private void Clear()
  {
    IsLoaded = true;

    TabList.Clear();
  }

  public class Tab
  {
    public int TabOnNum;
    public int TabOffNum;

    public Tab(int OnNum, int OffNum)
    {
      TabOnNum = OnNum;
      TabOffNum = OffNum;
    }
  }
}
