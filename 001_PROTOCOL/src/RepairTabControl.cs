using System.Collections.Generic;
using UnityEngine;

public class RepairTabControl
{
    public List<Tab> TabList = new List<Tab>();

    bool IsLoaded = false;

    /// <summary>
    /// A pair of sprite indices, one for the selected state and one for the hidden state.
    /// </summary>
    public class Tab
    {
        public int TabOnNum;
        public int TabOffNum;
        public Tab (int OnNum, int OffNum)
        {
            this.TabOnNum = OnNum;
            this.TabOffNum = OffNum;
        }
    }

    /// <summary>
    /// 탭 세팅 초기값들은 리스타트 전까지는 유지
    /// TabOn : 선택됨. TabOff : 옵젝트가 꺼짐
    /// </summary>
    public void SetTabCtrlList()
    {
        // Clear sets IsLoaded, so later calls return early and the three tabs stay as first built.
        if (IsLoaded)
            return;

        Clear();

        TabList.Add(new Tab(19, 20)); //19, 20 Sprite_18px_Repair_OverView_On, Sprite_18px_Repair_OverView_Off
        TabList.Add(new Tab(15, 16)); //15, 16 Sprite_18px_Repair_Ship_On, Sprite_18px_Repair_Ship_Off
        TabList.Add(new Tab(23, 24)); //23, 24 Sprite_18px_Repair_Stock_On, Sprite_18px_Repair_Stock_Off
    }

    void Clear()
    {
        IsLoaded = true;
        TabList.Clear();
    }
}
