/*
 * Holds the data for one row of the event list. The grid item settings live in this class, and the
 * event's own fields sit in the nested EventListData. The constructor turns the gauge on and sends
 * all of its arguments either to a new EventListData or, when one already exists, to that object's
 * Set method.
 */
using UnityEngine;

public class GridItem_EventListInfo : InfinityGridItemInfo
{
	/// <summary>
	/// A plain holder: each field keeps the default shown here until the constructor or Set
	/// replaces it.
	/// </summary>
	public class EventListData
	{
		public long				index = 0;
		public Datas.EVENT_TYPE	type = Datas.EVENT_TYPE.EVENT_TYPE_NOTE;
		public string			name = string.Empty;	//WebUI Event Title
		public string			desc = string.Empty;
		public string			image = string.Empty;	//bannerURL
		public int				kind = 0;
		public int				controllType = 0;	//Request UI (1 : popup, 2 : WebUI)
		
		/// <summary>
		/// The times below count in seconds, as their comments state; startTime and completeTime
		/// keep the first start and the first completion.
		/// </summary>
		public long cycle = 0;	//// 주기 ex)일일,주간,월간,시즌  :YYYYMMDD (restartDate is SPECIAL cycle)
		public long waitingTime = 0;	// 대기시간:초(초단위)
		public long resultTime = 0;	// 결과시간 :초(초단위)
		
		public long startTime = 0;	// 최초 start 시간
		public long completeTime = 0;	// 최초 complete 시간
		
		public long value1 = 0;	// (vallue1 : 특별일 경우 refresh할 날짜(YYYY-MM-DD), vallue2 : 복귀자 유효일)
		public long value2 = 0;
		public long value3 = 0;	// (value3 : 레벨 레인지 분기)
		/// <summary>
		/// value4 and value5 feed the level-range check together with value3; this class stores
		/// them and does not read them.
		/// </summary>
		public long value4 = 0;	// 레벨 레인지 체크 로직 사용
		public long value5 = 0;	// 레벨 레인지 체크 로직 사용
	
		public EventListData(
							long _index,
							int _kind,
							Datas.EVENT_TYPE _type,
							string _name,
							string _desc,
							string _image,
							int _controllType,
							long _cycle,
							long _waitingTime,
							long _resultTime,
							long _startTime,
							long _completeTime,
							long _value1,
							long _value2,
							long _value3,
							long _value4,
							long _value5)
		{
			index = _index;
			kind = _kind;
			type = _type;
			name = _name;
			desc = _desc;
			image = _image;
			controllType = _controllType;
			
			cycle = _cycle;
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

		/// <summary>
		/// Set takes no kind and does not change it, so kind keeps the value the constructor gave
		/// it.
		/// </summary>
		public void Set(
						 long _index,
						 Datas.EVENT_TYPE _type,
						 string _name,
						 string _desc,
						 string _image,
						 int _controllType,
						 long _cycle,
						 long _waitingTime,
						 long _resultTime,
						 long _startTime,
						 long _completeTime,
						 long _value1,
						 long _value2,
						 long _value3,
						 long _value4,
						 long _value5 )
		{
			index = _index;
			type = _type;
			name = _name;
			desc = _desc;
			image = _image;
			controllType = _controllType;
			
			cycle = _cycle;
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

	public GridItem_EventListInfo(
		long _index,
		int _kind,
		Datas.EVENT_TYPE _type,
		string _name,
		string _desc,
		string _image,
		int _controllType,
		long _cycle,
		long _waitingTime,
		long _resultTime,
		long _startTime,
		long _completeTime,
		long _value1,
		long _value2,
		long _value3,
		long _value4,
		long _value5)
	{
		// Every info built by this constructor shows the gauge, and the internal setter limits
		// later changes to code in the same assembly.
		ShowGauge = true;

		if(_eventListData == null) 
		{
			_eventListData = new EventListData(_index, _kind, _type, _name, _desc, _image, _controllType, _cycle, _waitingTime, _resultTime, _startTime, _completeTime, _value1, _value2, _value3, _value4, _value5);
		}
		else
		{
			_eventListData.Set(_index, _type, _name, _desc, _image, _controllType, _cycle, _waitingTime, _resultTime, _startTime, _completeTime, _value1, _value2,_value3, _value4, _value5);
		}
	}
	public bool ShowGauge { get; internal set; }

	/// <summary>
	/// A public, writable field, so code that holds this info can read or replace the row's event
	/// data directly.
	/// </summary>
	public EventListData _eventListData;
}
