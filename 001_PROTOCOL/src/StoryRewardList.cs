/*
 * Keeps a list of story rewards and a pool of the positions of those not yet claimed. Add stores a
 * reward and puts its position in the pool, and Update removes every position the server marks
 * true. SelectIndexRandomly draws uniformly from what remains and returns -1 once the pool is
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL.FLATBUFFERS;
using QUEST;

public class StoryRewardList
{
    public StoryRewardList()
    {

    }

    public void Init(int castleLevel)
    {
    }

    public void Add(QUEST.QuestReward reward)
    {
        _rewardIndices.Add(_rewards.Count);
        _rewards.Add(reward);
    }

    public void Update(GS_QUEST_STORY_GET_NFY nfy)
    {
        // The notification carries six fixed slots, which map to positions 0 to 5.
        Check(0, nfy.Item1);
        Check(1, nfy.Item2);
        Check(2, nfy.Item3);
        Check(3, nfy.Item4);
        Check(4, nfy.Item5);
        Check(5, nfy.Item6);
    }

    public void Update(List<bool> items)
    {

        for (int i = 0; i < items.Count; ++i)
        {
            Check(i, items[i]);
        }
    }

    public QUEST.QuestReward GetStoryReward(int index)
    {
        if (index < 0 || index >= _rewards.Count)
            return null;
        return _rewards[index];
    }

    public QUEST.QuestReward SelectRewardRandomly()
    {
        int index = SelectIndexRandomly();
        if (index == -1)
            return null;

        return _rewards[index];
    }

    public int SelectIndexRandomly()
    {
        if (_rewardIndices.Count == 0)
            return -1;

        // Unity's integer Random.Range excludes the upper bound, so every pool entry can be drawn.
        // Example: with positions 1, 3 and 4 left, any of the three can come back.
        return _rewardIndices[Random.Range(0, _rewardIndices.Count)];
    }

    public void Clear()
    {
        _rewardIndices.Clear();
        _rewards.Clear();
    }

    private void Check(int index, bool item)
    {
        if (item == true)
        {
            RemoveIndex(index);
        }
    }

    private void RemoveIndex(int index)
    {
        for (int i = 0; i < _rewardIndices.Count; ++i)
        {
            if (_rewardIndices[i] == index)
            {
                _rewardIndices.Remove(_rewardIndices[i]);
                break;
            }
        }
    }

    private List<int> _rewardIndices = new List<int>();
    private List<QUEST.QuestReward> _rewards = new List<QUEST.QuestReward>();
}
