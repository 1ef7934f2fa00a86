/*
 * Plain data holders for event information: step progress, daily event rewards, season events,
 * general events and hell events. Apart from constructors that copy their arguments into public
 * fields, none of these types has behaviour, so all rules about the values live in the code that
 * fills and reads them. Collection fields start as empty or fixed-size instances. In
 * SeasonEventData, EventData and HellEventData the constructors overwrite these fields with
 * whatever the caller passes.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL;
using PROTOCOL.COMMON;

namespace EVENT
{
	/// <summary>
	/// Progress record for one step; every field starts at zero or false until the caller sets it.
	/// </summary>
	public class StepInfo
	{
		public byte step = 0;
		public int point = 0;
		public int castleLevel = 0;
		public long startTime = 0;
		public long endTime = 0;
		/// <summary>
		/// Fixed at 15 flags, so valid indexes run from 0 to 14.
		/// </summary>
		public bool[] rewarded = new bool[15];
	}

	public class DailyEventReward
	{
		public List<int> rewardKind = new List<int>();
		public List<int> rewardCount = new List<int>();
	}

	public class DailyEventData
	{
		public int Week = 0;
		public string name;
		public string desc;
		public string pointDetail;
		public string imageUrl;
		public List<int> pointGrade = new List<int>();
		public List<DailyEventReward> reward = new List<DailyEventReward> ();
	}

	/// <summary>
	/// Title, icon, subtitle, summary, times, atlas name and completion flag for one season event,
	/// all set in a single constructor call.
	/// </summary>
	public class SeasonEventData
    {
        public long _startTime = 0;
        public long _completeTime = 0;
        public int _kind = 0;
        public bool _isCompleted = false;

        public string _title = string.Empty;
        public string _icon = string.Empty;
        public string _subtitle = string.Empty;
        public string _summary = string.Empty;
        public string _atlasName = string.Empty;
        

        /// <summary>
        /// Parameters come in the order title, icon, subtitle, summary, times, atlas name, flag,
        /// which is not the order the fields are declared in, so callers must follow this signature
        /// and not the field list.
        /// </summary>
        public SeasonEventData(int kind, string title, string icon, string subtitle, string summary, long starttime, long completetime, string atlasName, bool isCompleted)
        {
            _kind = kind;
            _title = title;
            _icon = icon;
            _summary = summary;
            _subtitle = subtitle;
            _startTime = starttime;
            _completeTime = completetime;
			_atlasName = atlasName;
            _isCompleted = isCompleted;
        }
    }

    public class EventData
	{
		public long index = 0;
		public int kind = 0;
		public int controllType = 0;
		public long cycle = 0;
		public long waitingTime = 0;
		public long resultTime = 0;
		public long startTime = 0;
		public long completeTime = 0;
		public Datas.EVENT_TYPE type = Datas.EVENT_TYPE.EVENT_TYPE_NOTE;
		public string name = string.Empty;
		public string desc = string.Empty;
		public string image = string.Empty;
		public long value1 = 0;
		public long value2 = 0;
		public long value3 = 0;
		public long value4 = 0;
		public long value5 = 0;


		/// <summary>
		/// controllType and cycle are not parameters, so a constructed instance keeps both at 0
		/// unless the caller sets them afterwards.
		/// </summary>
		public EventData(long _index, int _kind, Datas.EVENT_TYPE _type, string _name, string _desc , string _image, long _waitingTime , long _resultTime, long _startTime, long _completeTime, long _value1, long _value2, long _value3, long _value4, long _value5)
		{
			index = _index;
			kind = _kind;
			type = _type;
			name = _name;
			desc = _desc;
			image = _image;
			waitingTime = _waitingTime;
			resultTime = _resultTime;
			startTime = _startTime;
			completeTime = _completeTime;
			value1 = _value1;
			value2 = _value2;
			value3 = _value3;
			value4 = _value4;
			value5 = _value5;
		}
	}

   public class HellEventData
   {
      public int kind;
      public int achivementKind;
      public List <int> pointKindList = new List<int>();
      public string title;
      public string desc;
      public int[] achivementGradeList = new int[3];
		/// <summary>
		/// Allocates an array of three slots, but each slot starts as null; no list is created for
		/// any slot here.
		/// </summary>
		public List<ITEM_INFO>[] rewardList = new List<ITEM_INFO>[3];
		public List<ITEM_INFO> keyItemList = new List<ITEM_INFO>();
		public long waitingTime;
      public long resultTime;
      public long startTime;
      public long completeTime;
      public int currentPoint;
      public int currentStep;
      public Dictionary<int, List<ITEM_INFO>> rankingList = new Dictionary<int, List<ITEM_INFO>>();
      /// <summary>
      /// Three flags, one slot for each of the three rewardList and achivementGradeList entries by
      /// array size.
      /// </summary>
      public bool[] isRewardOpened = new bool[3];
      public string image;

		/// <summary>
		/// Arguments are stored by reference, replacing the field initializers, so a null argument
		/// leaves the field null and later changes to a passed list, array or dictionary show
		/// through this object. Note that _currentPoint comes before _isRewardOpened and
		/// _currentStep in the parameter list.
		/// </summary>
		public HellEventData(int _kind, int _achivementKind, List<int> _pointKindList, string _title, string _desc,
         int[] _achivementGradeList, List<ITEM_INFO>[] _rewardList, List<ITEM_INFO> _keyItemList, long _waitingTime,
			long _resultTime, long _startTime, long _completeTime, int _currentPoint, bool[] _isRewardOpened, int _currentStep,
         Dictionary<int, List<ITEM_INFO>> _rankingList, string _image)
		{
			kind = _kind;
			achivementKind = _achivementKind;
			pointKindList = _pointKindList;
			title = _title;
			desc = _desc;
			achivementGradeList = _achivementGradeList;
			rewardList = _rewardList;
			keyItemList = _keyItemList;
			waitingTime = _waitingTime;
			resultTime = _resultTime;
			completeTime = _completeTime;
			startTime = _startTime;
			currentPoint = _currentPoint;
			isRewardOpened = _isRewardOpened;
         currentStep = _currentStep;
         rankingList = _rankingList;
         image = _image;
		}
	}
}
