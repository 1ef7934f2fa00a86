/*
 * Collects candidate sail paths for one ship group from one start position and sends a flatbuffer
 * sail-time request. Only keys whose goal info the User has not cached yet are sent. IsCanRequest
 * and CreateOffset apply the same cache check, so Request sends only when at least one goal would
 * be included. Each key is treated as a path index or as a city kind, depending on the key type
 * chosen at construction.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using PROTOCOL.GAME.ID;
using UnityEngine;

/// <summary>
/// 함대 항해 시간 요청 정보
/// </summary>
public class RequestSailTimeInfo
{
    public enum ePATH_KEY_TYPE
    {
        ePATH_KEY_TYPE_INDEX = 0,
        ePATH_KEY_TYPE_CITY_KIND = 1,
    }

    long _shipGroupID;
    ePATH_KEY_TYPE _pathKeyType;
    Vector2 _startPosition = default(Vector2);
    /// <summary>
    /// The meaning of each key depends on _pathKeyType.
    /// </summary>
    Dictionary<int, List<Vector2>> _sailTimeInfoDic = new Dictionary<int, List<Vector2>>();

    public RequestSailTimeInfo(long shipGroupID, Vector2 startPosition, ePATH_KEY_TYPE pathKeyType)
    {
        _shipGroupID = shipGroupID;
        _startPosition = startPosition;
        _pathKeyType = pathKeyType;
    }

    /// <summary>
    /// The first paths given for a key are kept and later calls with the same key are ignored; the
    /// list is copied, so the caller may reuse its own.
    /// </summary>
    public void AddPaths(int key, List<Vector2> paths)
    {
        if (_sailTimeInfoDic.ContainsKey(key))
            return;

        _sailTimeInfoDic[key] = new List<Vector2>(paths);
    }

    // 아직 항해 정보가 없는 목표가 있을 때만 요청 가능
    public bool IsCanRequest()
    {
        // Returns false when no paths were added.
        if (_sailTimeInfoDic.Count <= 0)
            return false;

        int requestCount = 0;
        foreach (KeyValuePair<int, List<Vector2>> pair in _sailTimeInfoDic)
        {
            if (NrTSingleton<User>.Instance.GetShipGroupSailGoalInfo(_shipGroupID, _startPosition, pair.Key) == null)
            {
                requestCount++;
            }
        }

        return requestCount > 0;
    }

    /// <summary>
    /// index counts only goals that are included. With CITY_KIND, if keys 5 (cached) and 9 are
    /// present, one goal is built with pathIndex 0 and cityKind 9; with INDEX, the key is the
    /// pathIndex and cityKind stays 0.
    /// </summary>
    public Offset<GS_SHIPGROUP_SAIL_TIME_REQ> CreateOffset()
    {
        List<Offset<GOAL_SAIL_INFO>> goalInfoList = new List<Offset<GOAL_SAIL_INFO>>();
        int index = 0;

        foreach (KeyValuePair<int, List<Vector2>> pair in _sailTimeInfoDic)
        {
            if (NrTSingleton<User>.Instance.GetShipGroupSailGoalInfo(_shipGroupID, _startPosition, pair.Key) != null)
                continue;

            int pathIndex = index;
            int cityKind = 0;
            if (_pathKeyType == ePATH_KEY_TYPE.ePATH_KEY_TYPE_INDEX)
            {
                pathIndex = pair.Key;
            }
            else if (_pathKeyType == ePATH_KEY_TYPE.ePATH_KEY_TYPE_CITY_KIND)
            {
                pathIndex = index;
                cityKind = pair.Key;
            }

            // Coordinates are cast to short, so fractional parts are dropped.
            Offset<FILED_COORDINATE>[] coordinates = Util.ToArray<Vector2, Offset<FILED_COORDINATE>>(pair.Value,
                path => FILED_COORDINATE.CreateFILED_COORDINATE(NFlatBufferBuilder.FBB, (short)path.x, (short)path.y));
            VectorOffset pathsVector = GOAL_SAIL_INFO.CreatePathsVector(NFlatBufferBuilder.FBB, coordinates);

            goalInfoList.Add(GOAL_SAIL_INFO.CreateGOAL_SAIL_INFO(NFlatBufferBuilder.FBB, pathIndex, cityKind, pathsVector));
            index++;
        }

        return GS_SHIPGROUP_SAIL_TIME_REQ.CreateGS_SHIPGROUP_SAIL_TIME_REQ(NFlatBufferBuilder.FBB, _shipGroupID,
            (short)_startPosition.x, (short)_startPosition.y,
            GS_SHIPGROUP_SAIL_TIME_REQ.CreateGoalInfoVector(NFlatBufferBuilder.FBB, goalInfoList.ToArray()));
    }

    public void Request()
    {
        if (!IsCanRequest())
            return;

        // The answer names no fleet or start, so the user files it under the start asked last,
        // which leads its list.
        List<User.SailTimeStartInfo> starts = NrTSingleton<User>.Instance.SailPathTimeInfoList;
        User.SailTimeStartInfo start = starts.Find(s => s.shipGroupID == _shipGroupID && s.startPosition == _startPosition);
        if (start == null)
            start = new User.SailTimeStartInfo { shipGroupID = _shipGroupID, startPosition = _startPosition };
        starts.Remove(start);
        starts.Insert(0, start);

        // The offsets are built inside a delegate, so the packet is created when SendBytes invokes
        // it rather than here.
        Func<object> createPacket = () => CreateOffset();
        NFlatBufferBuilder.SendBytes<GS_SHIPGROUP_SAIL_TIME_REQ>(ePACKET_ID.GS_SHIPGROUP_SAIL_TIME_REQ, ePACKET_ID.GS_SHIPGROUP_SAIL_TIME_ACK, createPacket, true);
    }
}
