/*
 * Tracks the user's subscription packages, each a code with an expiry time, and turns the
 * unexpired ones into buffs in slot 43 of the user's buff stat manager. AddSubscription keeps at
 * most one package per code, while RemoveSubscription and RemoveExpiredSubscription prune the
 * list. Every query compares expiry against PublicMethod.GetDueDay_UTC. The buff table changes
 * only when RefreshBuffTable runs, through a refresh flag, after expired packages are removed, or
 * by a direct call.
 */
using Datas;
using GameLogic.Buff;
using GameLogic.BuffEx;
using System;
using System.Collections.Generic;


public class Subscriber
{
    public struct Package
    {
        public int subscriptCode;
        public long expiredUTCTime;
        public bool isValid
        {
            get
            {
                long curUTCTime = PublicMethod.GetDueDay_UTC();
                // A package is valid while its code is positive and its expiry lies strictly after
                // now; an expiry equal to now counts as expired.
                return 0 < subscriptCode && expiredUTCTime > curUTCTime;
            }
        }
    } ///:~

    List<Package> m_packages = new List<Package>(4);
    private BuffTable Buffs { get { return NrTSingleton<User>.Instance.GetBuffStatManager()[43]; } }

    public bool subscriptingNow
    {
        get
        {
            if (0 >= m_packages.Count)
                return false;
            long curUTCTime = PublicMethod.GetDueDay_UTC();
            // True when any stored package is unexpired. Codes are not rechecked here because
            // AddSubscription rejects non-positive ones.
            return m_packages.Exists(v =>
            {
                return v.expiredUTCTime > curUTCTime;
            });
        }
    }
    public int Count { get { return m_packages.Count; } }

    /// <summary>
    /// 구독 리스트 개별 조회.
    /// </summary>
    public Package Get(int index)
    {
        // An out-of-range index returns a default package with code 0, which is never valid.
        return (0 <= index && index < m_packages.Count) ? m_packages[index] : default(Package);
    }
    /// <summary>
    /// 구독 리스트 코드 기준 조회.
    /// </summary>
    public Package GetByCode(int subscriptCode)
    {
        if (0 >= subscriptCode)
            return default(Package);
        // List.Find returns a default package when no valid entry matches, so callers can test
        // isValid or the code.
        return m_packages.Find(v =>
        {
            return v.subscriptCode == subscriptCode && v.isValid;
        });
    }
    /// <summary> 구독 정보 삭제 </summary>
    public void Clear()
    {
        m_packages.Clear();
    }
    /// <summary>
    /// 구독 추가.
    /// </summary>
    /// <param name="subscriptCode">Standingorders.xml 인덱스[자신OID]</param>
    /// <param name="expiredUTCItme">만료시간[Unix Time][단위 : Second]></param>
    public void AddSubscription(int subscriptCode, long expiredUTCItme, bool refresh = false)
    {
        if (0 >= subscriptCode)
            return;

        // Each code keeps one package. An identical expiry returns early and skips the refresh
        // even when one was requested, while a new expiry replaces the old entry and moves it to
        // the end of the list.
        if (m_packages.Exists(v => { return v.subscriptCode == subscriptCode; }))
        {
            int index = m_packages.FindIndex(v => { return v.subscriptCode == subscriptCode; });
            if (m_packages[index].expiredUTCTime == expiredUTCItme)
                return;
            m_packages.RemoveAt(index);
        }

        Package package = new Package()
        {
            subscriptCode = subscriptCode,
            expiredUTCTime = expiredUTCItme,
        };

        m_packages.Add(package);

        // Refresh is off by default, so without it the buff table keeps its previous state until
        // RefreshBuffTable is called.
        if (refresh)
            RefreshBuffTable();
    }
    /// <summary>
    /// 구독제거.
    /// </summary>
    public void RemoveSubscription(int subscriptCode, bool refresh = false)
    {
        // Non-positive codes, and codes with no stored package, return without touching the buff
        // table.
        if (0 >= subscriptCode)
            return;
        // 성공 찾으면 제거.
        if (0 >= m_packages.RemoveAll(v => { return v.subscriptCode == subscriptCode; }))
            return;
        // 버프 리셋.
        if (refresh)
            RefreshBuffTable();
    }
    /// <summary>
    /// 만료된 구독을 제거.
    /// </summary>
    public void RemoveExpiredSubscription()
    {
        if (0 >= m_packages.Count)
            return;
        long curUTCTime = PublicMethod.GetDueDay_UTC();
        // Removal uses the same boundary as isValid, dropping any expiry at or before now. The
        // buff table is refreshed whenever at least one package is removed, with no flag needed.
        if (0 >= m_packages.RemoveAll(v => { return v.expiredUTCTime <= curUTCTime; }))
            return;

        RefreshBuffTable();
    }
    /// <summary>
    /// 인자로 들어온 구독코드가 유효한 구독인지 여부를 전달합니다.
    /// </summary>
    public bool IsValidSubscription(int subscriptCode)
    {
        if (0 >= subscriptCode || 0 >= m_packages.Count)
            return false;
        return m_packages.Exists(v => { return v.subscriptCode == subscriptCode && v.isValid; });

    }
    /// <summary>
    /// 인자로 들어온 구독코드의 유효한 구독 만료시간을 전달합니다.
    /// </summary>
    public long GetSubscriptionExpiredUTCTime(int subscriptCode)
    {
        if (0 >= subscriptCode || 0 >= m_packages.Count)
            return 0;
        // Only an unexpired package's expiry is returned; 0 means there is no valid subscription
        // for the code.
        int index = m_packages.FindIndex(v => { return v.subscriptCode == subscriptCode && v.isValid; });
        return 0 <= index ? m_packages[index].expiredUTCTime : 0;

    }

    /// <summary>
    /// User.m_BuffStatManager에 [IDX_BUFF_TYPE.SUBSCRIPT]에 저장되어 있는 버프를 기준으로 테이블을 갱신한다.
    /// </summary>
    public void RefreshBuffTable()
    {
        // The table is cleared first, so an empty list leaves no subscription buffs.
        Buffs.Clear();

        if (0 >= m_packages.Count)
            return;

        long curUTCTime = PublicMethod.GetDueDay_UTC();
        for (int i = 0; i < m_packages.Count; ++i)
        {
            // Expired packages still in the list add no buffs.
            if (m_packages[i].expiredUTCTime <= curUTCTime)
                continue;

            StandingordersInfoData standingorders = StandingordersInfo.Find(m_packages[i].subscriptCode);
            // A code without a standing-order row or a positive buff package is skipped.
            if (standingorders == null || standingorders.ProductBuffPackage <= 0)
                continue;
            BuffPackageInfoData buffPackage = BuffPackageInfo.Find(standingorders.ProductBuffPackage);
            if (buffPackage == null || buffPackage.BuffUidsLength <= 0)
                continue;
            for (int j = 0; j < buffPackage.BuffUidsLength; ++j)
            {
                int buffUid = buffPackage.GetBuffUids(j);
                BuffInfoData buffInfo = BuffInfo.Find(buffUid);
                // Each buff UID in the package that exists in BuffInfo is added at level 1.
                if (buffInfo != null)
                    Buffs.AddBuff(buffUid, 1);
            }
        }
    }
} ///:~
