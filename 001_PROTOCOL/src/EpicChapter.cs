/*
 * Keeps the reward state of epic quest chapters received from the server. InitChapter rebuilds the
 * chapter map from a list notification. It skips chapters that have no info entry or whose info
 * state is COMPLETED, then passes each stored chapter through TryChapterRewardEvent. IsReward,
 * GetCompleteEvent and RunningChapter treat a Rewarded value of 1 as claimed.
 */
using ValtaNix;
using PROTOCOL;
using PROTOCOL.FLATBUFFERS;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Per-chapter entry holding the chapter kind and its reward value.
/// </summary>
[Serializable]
public class EpicChapterData
{
	private int chapter;

	private byte rewarded;

	public int Chapter
	{
		get
		{
			return this.chapter;
		}
		set
		{
			this.chapter = value;
		}
	}

	public byte Rewarded
	{
		get
		{
			return this.rewarded;
		}
		set
		{
			this.rewarded = value;
		}
	}

	public EpicChapterData(int chapter, byte rewarded)
	{
		this.chapter = chapter;
		this.rewarded = rewarded;
	}
}

public class EpicChapter
{
	public static UnityAction OnChapterBegin;

	public Datas.QuestEpicChapterInfoData mData;

	private int curChapterKind;

	private Dictionary<int, EpicChapterData> chapterDic = new Dictionary<int, EpicChapterData>();

	public int ChapterKind
	{
		get
		{
			return this.curChapterKind;
		}
	}

	internal void InitChapter(GS_QUEST_EPIC_LIST_NFY nfy)
	{
		this.curChapterKind = nfy.ChapterIndex;
		this.chapterDic.Clear();
		for (int i = 0; i < nfy.ChapterLength; i++)
		{
			QUEST_EPIC_CHAPTER chapter = nfy.GetChapter(i);
			// After the loop, mData holds the info of the last listed chapter that was found in
			// the table.
			this.mData = Datas.QuestEpicChapterInfo.Find(chapter.ChapterKind);
			if (this.mData != null)
			{
				if (this.mData.ChapterState == Datas.eCHAPTER_STATE.COMPLETED)
				{
					continue;
				}
				// Add throws if the notification lists the same chapter kind twice.
				this.chapterDic.Add(chapter.ChapterKind, new EpicChapterData(chapter.ChapterKind, chapter.ChapterReward));
			}
		}
		foreach (KeyValuePair<int, EpicChapterData> chapterPair in this.chapterDic)
		{
			this.TryChapterRewardEvent(chapterPair.Key, chapterPair.Value.Rewarded);
		}
	}

	internal void Clear()
	{
		this.chapterDic.Clear();
		this.curChapterKind = 0;
		this.mData = null;
	}

	/// <summary>
	/// True only when the first chapter whose CompleteEvent matches has been rewarded. The scan
	/// also stops with false at a chapter missing from the info table.
	/// </summary>
	public bool GetCompleteEvent(Datas.eEventID eventID)
	{
		using (Dictionary<int, EpicChapterData>.Enumerator enumerator = this.chapterDic.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, EpicChapterData> chapterPair = enumerator.Current;
				Datas.QuestEpicChapterInfoData questEpicChapterInfoData;
				if ((questEpicChapterInfoData = Datas.QuestEpicChapterInfo.Find(chapterPair.Key)) == null)
				{
					break;
				}
				if (questEpicChapterInfoData.CompleteEvent == eventID)
				{
					if (chapterPair.Value.Rewarded == 1)
					{
						return true;
					}
					return false;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// Chapter 0 means the current chapter; chapters not in the map count as not rewarded.
	/// </summary>
	public bool IsReward(int chapter = 0)
	{
		if (chapter == 0)
		{
			chapter = this.curChapterKind;
		}
		return this.chapterDic.ContainsKey(chapter) && this.chapterDic[chapter].Rewarded == 1;
	}

	/// <summary>
	/// chapterKind must already be in the map, or the indexer throws. The stored reward value only
	/// rises and never drops.
	/// </summary>
	internal void TryChapterRewardEvent(int chapterKind, byte rewardLevel)
	{
		if (this.chapterDic[chapterKind].Rewarded < rewardLevel)
		{
			this.chapterDic[chapterKind].Rewarded = rewardLevel;
		}
		Datas.QuestEpicChapterInfoData questEpicChapterInfoData;
		if ((questEpicChapterInfoData = Datas.QuestEpicChapterInfo.Find(chapterKind)) != null)
		{
			Datas.eEventID completeEvent = questEpicChapterInfoData.CompleteEvent;
			// The carrier's initial dye is reapplied only when the completion event is
			// COMPLETE_CHAPTER_ECHO_6_OR_11_OR_16_QUEST and the territory carrier is unlocked.
			if (completeEvent == Datas.eEventID.COMPLETE_CHAPTER_ECHO_6_OR_11_OR_16_QUEST && NrTSingleton<Territory>.Instance.IsCarrierUnlock())
			{
				TerritoryCarrierController carrierController = TerritoryController.Instance.GetCarrierController(NrTSingleton<global::User>.Instance.CARRIERID);
				if (carrierController != null)
				{
					carrierController.ChangeCarrierInitDye();
				}
			}
		}
	}

	/// <summary>
	/// A chapter is running when a current chapter is set and its reward is not yet claimed.
	/// </summary>
	internal bool RunningChapter()
	{
		return this.ChapterKind > 0 && !this.IsReward(this.curChapterKind);
	}
}
