/*
 * Keeps the user singleton's trade-side state and derives values from it: warehouse volume, ship
 * and squadron fleet-group membership, fleet freight totals, trade city and quote city records,
 * limit counters, and per-unit buy and sell prices after city, item and occupation taxes and
 * buffs. Two quote city maps are kept apart, one filled by the user's own quotes and one by
 * server-provided quotes. The profit-search methods read the user map to pick the best city to
 * sell an item in, consulting the trade city map to drop cities that cannot trade. A refresh
 * request is sent only once the refresh interval has passed and no earlier request is still marked
 * pending.
 */
using UnityEngine;
using System.Collections.Generic;
using PROTOCOL.GAME;
using DG.Tweening;
using GameLogic;
using GameLogic.Field;
using PROTOCOL.COMMON;
using PROTOCOL;
using FlatBuffers;
using PROTOCOL.FLATBUFFERS;
using GameLogic.BuffEx;
using PROTOCOL.GAME.ID;


// 유저 정보
// 샹들 정보


public partial class User : NrTSingleton<User>
{
	// 창고 현재 용량 체크
	public int GetWareHouseCurAmount()
	{
		// Sums count times table volume for every stored trade item, then truncates to int. For
		// example, 3 items of volume 2.5 plus 1 item of volume 4 gives 11.5, which returns 11. A
		// running total at or below zero is clamped back to zero after each item.
		float fCurAmount = 0.0f;
		for( int i = 0; i < ListWareHouseTradeItem.Count; i ++ )
		{
			// Items whose kind has no entry in the trade item table are skipped and add no volume.
			Datas.TradeitemInfoData info = Datas.TradeitemInfo.Find( ListWareHouseTradeItem[i].TradeItemKind );
			if( ListWareHouseTradeItem[i] == null || info == null ) continue;

			fCurAmount += ListWareHouseTradeItem[i].TradeItemCount * info.Volume;

			if( fCurAmount <= 0 ) fCurAmount = 0;
		}

		return (int)System.Math.Truncate( (double)fCurAmount );
	}
		
	// 쉽의 선단 정보 설정
	public void SetShipGroupID(long shipID, long shipGroupID)
	{
		// Every list entry with a matching ship UID is updated; the loop does not stop at the
		// first match.
		for(int i = 0; i < _ListShipInfo.Count; i++ )
		{
			if( _ListShipInfo[i].ShipUID == shipID)
			{
				_ListShipInfo[i].ShipGroupID = shipGroupID;
			}
		}
	}
	public void SetShipGroupID(long[] lShipIDs, long lShipGroupID)
	{
		Ship ship = null;
		for( int i = 0; i < lShipIDs.Length; i ++ )
		{
			long lShipID = lShipIDs[i];
			// The owned-ship dictionary is checked first, so a UID found there is never looked up
			// in the bunker dictionary.
			if( _dicShipInfo.TryGetValue( lShipID, out ship ) || _dicShipBunkerInfo.TryGetValue( lShipID, out ship ) )
			{
				ship.ShipGroupID = lShipGroupID;
			}
		}
	}
	public void SetSquadronGroupID( long[] lSquadronIDs, long lShipGroupID  )
	{
		Squadron squadron = null;
		for( int i = 0; i < lSquadronIDs.Length; i ++ )
		{
			long lSquadronID = lSquadronIDs[i];
			// Same lookup order as for ships: active squadrons first, then bunker squadrons;
			// unknown IDs are ignored.
			if( m_DicSquadron.TryGetValue( lSquadronID, out squadron ) || m_DicSquadronBunkerInfo.TryGetValue( lSquadronID, out squadron ) )
			{
				squadron.m_lShipGroupID = lShipGroupID;
			}
		}
	}

	/// <summary>
	/// Adds up the maximum load capacity of every ship in the list, whatever its group; ships
	/// reporting zero or negative capacity add nothing.
	/// </summary>
	public int GetTotalShipFreight()
	{
		int totalFreight = 0;
		for( int i=0; i < _ListShipInfo.Count; i++ )
		{
			if( _ListShipInfo[i] == null ) continue;

			int curLoadage = _ListShipInfo[i].GetCurMaxLodage();
			if( curLoadage > 0 )
				totalFreight += curLoadage;
		}
		return totalFreight;
	}

	/// <summary>
	/// Only ships for which IsOnTerritoryShip is true are compared, so the result is 0 when there
	/// are none.
	/// </summary>
	public int GetLargestShipFreight()
	{
		int LargestFreight = 0;
		for( int i=0; i < _ListShipInfo.Count; i++ )
		{
			if(_ListShipInfo[i] == null) continue;
			if( !_ListShipInfo[i].IsOnTerritoryShip() )
				continue;

			int curLoadage = _ListShipInfo[i].GetCurMaxLodage();
			if( LargestFreight < curLoadage)
				LargestFreight = curLoadage;
		}	
		return LargestFreight;
	}

	/// <summary>
	/// Unlike GetShipGroupFreight below, this sums each member ship's maximum capacity
	/// (GetCurMaxLodage), not its current load.
	/// </summary>
	public int GetMaxShipGroupFreight(long shipGroupID)
	{
		int totalFreight = 0;
		for( int i=0; i < _ListShipInfo.Count; i++ )
		{
			if(_ListShipInfo[i] == null) continue;
			if(_ListShipInfo[i].ShipGroupID == shipGroupID)
			{
				int curLoadage = _ListShipInfo[i].GetCurMaxLodage();
				if(curLoadage > 0)
					totalFreight += curLoadage;
			}
		}
		return totalFreight;
	}

	/// <summary>
	/// Sums the current load (GetCurLoadage) of ships in the group, skipping non-positive values;
	/// compared with GetMaxShipGroupFreight it shows how full the group is.
	/// </summary>
	public int GetShipGroupFreight(long shipGroupID)
	{
		int totalFreight = 0;
		for( int i=0; i < _ListShipInfo.Count; i++ )
		{
			if(_ListShipInfo[i] == null) continue;
			if(_ListShipInfo[i].ShipGroupID == shipGroupID)
			{
				int curLoadage = _ListShipInfo[i].GetCurLoadage();
				if(curLoadage > 0)
					totalFreight += curLoadage;
			}
		}		
		return totalFreight;
	}

	/// <summary>
	/// Returns one kind per member ship, in list order, so a kind appears once for each ship of
	/// that kind; an unknown group yields an empty list.
	/// </summary>
	public List<int> GetShipKindFromGroupID(long shipGoupId)
	{
		List<int> elements = new List<int>();
		for( int i=0; i < _ListShipInfo.Count; i++ )
		{
			if(_ListShipInfo[i] == null) continue;
			if(_ListShipInfo[i].ShipGroupID == shipGoupId)
			{
				elements.Add(_ListShipInfo[i].ShipKind);
			}
		}		
		return elements;
	}

	public List<long> GetShipIDFromGroupID(long shipGoupId)
	{
		List<long> elements = new List<long>();
		for( int i=0; i < _ListShipInfo.Count; i++ )
		{
			if(_ListShipInfo[i] == null) continue;
			if(_ListShipInfo[i].ShipGroupID == shipGoupId)
			{
				elements.Add(_ListShipInfo[i].ShipUID);
			}
		}	
		return elements;
	}
	
	/// <summary>
	/// Only the active squadron dictionary is scanned; bunker squadrons assigned to the group are
	/// not returned.
	/// </summary>
	public List<long> GetSquadronIDFromGroupID(long lShipGroupID)
	{
		List<long> elements = new List<long>();
		var snapshot = m_DicSquadron.GetEnumerator();
		while(snapshot.MoveNext())
		{
			Squadron squadron = snapshot.Current.Value;
			if(squadron != null && squadron.m_lShipGroupID == lShipGroupID)
			{
				elements.Add(squadron.m_lSquadronID);
			}
		}	
		return elements;
	}


	/// <summary>
	/// Updates the existing record for this city kind in place, or creates and registers one, so
	/// the dictionary holds at most one TradeCity per kind.
	/// </summary>
	public void SetTradeCityInfo( TRADECITY tradecity)
	{
		TradeCity city = null;
		if( _dicTradeCity.TryGetValue( tradecity.CityKind, out city ) )
		{
			city.SetTradeCity( tradecity );
		}
		else
		{
			city = new TradeCity();
			city.SetTradeCity( tradecity );
			_dicTradeCity.Add( tradecity.CityKind, city );
		}
	}
	
	public TradeCity GetTradeCity(int cityKind)
	{
		TradeCity city = null;
		if( _dicTradeCity.TryGetValue( cityKind, out city ) )
		{
			return city;
		}
		
		return null;
	}

	//시세를 가진 시세 도시 정보 또는 필드 에리어에 관련한 도시 정보 얻기
	public QuotesTradeCity GetQuotesTradingCityInfo(int cityKind)
	{
		// Non-positive city kinds are rejected before any lookup and return null.
		if( cityKind <= 0 )  return null;
		QuotesTradeCity city = null;
		if( _dicQuotesTradeCityInfo.TryGetValue(cityKind, out city) ) 
		{
			return city;
		}
	
		return null;
	}

	// 시세 갱신 시각 세팅
	public void SetQuotesRefreshTime(long i64QuotesRefreshTime)
	{
		// When the server reports a new refresh time, the cached recommendation list is dropped,
		// because it was built from the previous quotes.
		if( this.m_i64QuotesRefreshTime != i64QuotesRefreshTime)
			recommandQuotesList.Clear();

		this.m_i64QuotesRefreshTime = i64QuotesRefreshTime;
	}

	// 가격 갱신 남은 시간
	public long GetRemainQuotesRefreshTime()
	{
		// Elapsed time is the current UTC value minus the last refresh time, and the remainder is
		// the configured refresh interval minus that. For example, an interval of 600 with 450
		// elapsed leaves 150; once 600 or more has elapsed the result is clamped to 0.
		long i64RemainTime = PublicMethod.GetUTCDueDay() - m_i64QuotesRefreshTime;
		i64RemainTime = Datas.ConstInfo.TradePublicQuotesRefreshTime - i64RemainTime;   // 공표시세 갱신 시간을 제외하고 남은 시간을 생각한다.
		
		if (i64RemainTime <= 0)
			i64RemainTime = 0;
			
		return i64RemainTime;
	}

	// 갱신 시간이 되면 서버로 리플래시를 요청한다.
	public bool RequestQuotesRefresh(int ShowUI = 0)
	{
   		// 갱신 시간이 흐르기 전에는 리턴. 서버리스폰이 오기 전까지 하나의 호출만 허용.
   		if (GetRemainQuotesRefreshTime() > 0 || true == isRequestQuotesRefresh)
   			return false;

		// The ShowUI value is passed through unchanged in the request packet, and the matching
		// acknowledgement ID is registered with the send.
		FlatBuffers.NFlatBufferBuilder.SendBytes<PROTOCOL.FLATBUFFERS.GS_QUOTES_TRADE_GET_REQ>(ePACKET_ID.GS_QUOTES_TRADE_GET_REQ,ePACKET_ID.GS_QUOTES_TRADE_GET_ACK,() => PROTOCOL.FLATBUFFERS.GS_QUOTES_TRADE_GET_REQ.CreateGS_QUOTES_TRADE_GET_REQ(NFlatBufferBuilder.FBB, ShowUI));
		// The pending flag is set only after sending. Nothing in this method clears it, so later
		// calls return false until it is reset.
		isRequestQuotesRefresh = true;
		return true;
	}
	
	// 서버가 무상으로 제공하는 정보. 
	// UI를 열경우 ClickableUI.SetPublicCityInfo() 에서 무상(서버) 시세가 있는지를 판단후 UI를 오픈하게 분기한다..
	// 유저가 돈을 내고 제공하는 시세 정보가 아님.  ClickableUI.SetPaymentQuotesFace()
	public QuotesTradeCity GetServerQuotesTradingCityInfo(int cityKind)
	{
		// Reads the server-provided quote map, which is separate from the user map filled by
		// SetQuotesTradingCityInfo.
		if( cityKind <= 0 )  return null;
		QuotesTradeCity city = null;
		if( _dicServerQuotesTradeCityInfo.TryGetValue(cityKind, out city) ) 
		{
			return city;
		}
	
		return null;
	}

	public void SetQuotesTradingCityInfo(int cityKind, short position_X, short position_Y, float tradingTax )
	{
		// Works like SetTradeCityInfo, updating in place or inserting, but ignores non-positive
		// kinds and always passes 0 as the last argument.
		if( cityKind <= 0 )  return;
		QuotesTradeCity city = null;
		if( _dicQuotesTradeCityInfo.TryGetValue(cityKind, out city) ) 
		{
			city.SetQuotesTradingCityInfo(cityKind, position_X, position_Y, tradingTax, 0);
		}
		else
		{
			city = new QuotesTradeCity();
			city.SetQuotesTradingCityInfo(cityKind, position_X, position_Y, tradingTax, 0);
		
			_dicQuotesTradeCityInfo.Add(cityKind, city);
		}
	}

	public void SetServerQuotesTradingCityInfo(int cityKind, short position_X, short position_Y, float tradingTax )
	{
		// Mirror of SetQuotesTradingCityInfo for the server quote map.
		if( cityKind <= 0 )  return;
		QuotesTradeCity city = null;
		if( _dicServerQuotesTradeCityInfo.TryGetValue(cityKind, out city) ) 
		{
			city.SetQuotesTradingCityInfo(cityKind, position_X, position_Y, tradingTax, 0);
		}
		else
		{
			city = new QuotesTradeCity();
			city.SetQuotesTradingCityInfo(cityKind, position_X, position_Y, tradingTax, 0 );
		
			_dicServerQuotesTradeCityInfo.Add(cityKind, city);
		}
	}

	public void SortServerQuotesTradingCityDistance()
	{
		// The list is rebuilt from scratch on each call, so it only reflects the server map at the
		// time of the call.
		_dicServerQuotesTradeCityList.Clear();
		var enumerator = _dicServerQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;
			
			city.CalcDistance();
			
			_dicServerQuotesTradeCityList.Add(city);
			
		}
		
		// Each city's distance is recalculated above, but this list is ordered by ascending city
		// kind, not by distance.
		_dicServerQuotesTradeCityList.Sort((QuotesTradeCity a, QuotesTradeCity b) =>
		{
			return a.GetCityKind().CompareTo(b.GetCityKind());
		});		
	}

	public void SortQuotesTradingCityDistance()
	{
		quotesCityList.Clear();
		var enumerator = _dicQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;
			
			city.CalcDistance();
			
			quotesCityList.Add(city);
			
		}
		
		// Orders cities nearest first by m_fDistance, which CalcDistance refreshed for each city
		// in the loop just above.
		quotesCityList.Sort((QuotesTradeCity a, QuotesTradeCity b) =>
		{
			return a.m_fDistance.CompareTo(b.m_fDistance);
		});


	}

	//////////////////////////////////////////////////////
	////////////////  카르텔 거래 이익 퍼센테이지.  //////////////
	// 무역품 매입 정보.
	public int GetTradeItemBuyPriceProfit( int tradeCityKind, int tradeItemKind, long curPricePerUnit , int tradeItemTax)
	{
		// Both table lookups are used directly in the arithmetic below.
		Datas.TradecityInfoData tradeCity = Datas.TradecityInfo.Find(tradeCityKind);
		Datas.TradeitemInfoData tradeItem = Datas.TradeitemInfo.Find(tradeItemKind);
		
		// 내가 산 가격 / 무역품당 원가 + 세금 
		float fPurchasePrice = tradeItem.Cost + tradeItem.Cost* tradeCity.Tax *0.01f;
		int nGetTradeItemBuyPrice =  GetTradeItemBuyPrice(tradeCityKind, curPricePerUnit , tradeItemTax);
		
		// Profit is the percentage by which the taxed buy price exceeds the item cost plus city
		// tax. For example, cost 100 and tax 10 give 110; a buy price of 121 gives (121/110 − 1) ×
		// 100 = 10.
		int Profit =  (int)System.Math.Round((nGetTradeItemBuyPrice / fPurchasePrice - 1 ) * 100 ); 
		
		return Profit;
    }
	
	// 일단 이익을 퍼센테이지 값만 돌려준다. 무역 쿨, 알트 비용 및 이동거리.. ? 
	public int GetTradeItemSellPriceProfit( int tradeCityKind, int tradeItemKind, long curPricePerUnit , int tradeItemTax)
	{
		Datas.TradecityInfoData tradeCity = Datas.TradecityInfo.Find(tradeCityKind);
		Datas.TradeitemInfoData tradeItem = Datas.TradeitemInfo.Find(tradeItemKind);
		
		// 내가 판 가격 / 무역품당 원가 + 세금 		
		float fPurchasePrice = tradeItem.Cost - tradeItem.Cost* (tradeCity.Tax ) *0.01f;
		int nGetTradeItemSellPrice =  GetTradeItemSellPrice(tradeCityKind, curPricePerUnit , tradeItemTax);
		
		int Profit = (int)System.Math.Round( (nGetTradeItemSellPrice / fPurchasePrice - 1 ) * 100 ); 
		
		return Profit;
    }
	
	// tradeItemTax : 품목 자체 세율
	public int GetTradeItemBuyPrice(int TradeCityKind, long CurPricePerUnit, int tradeItemTax, bool isCalculateTaxFree=true )
	{
		// 거래도시에서 품목에 붙는 세금 퍼센테이지 구하기 ( 도시 세금 + 국가에 영향에 따른 버프 )
		Datas.TradecityInfoData tradeCity = Datas.TradecityInfo.Find(TradeCityKind);
		// The city tax percentage is first adjusted by the trade city tax buff total, then applied
		// to the unit price. For example, price 1000 at an adjusted 10 percent gives 100.
		int nTradecityTaxPer = Mathf.RoundToInt(CurPricePerUnit * (float)(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((short)SelectType.SelectTradecityTax, tradeCity.Tax) * 0.01f));	// 세금.
		int nTradeItemTaxPer = tradeItemTax; // 품목에 붙는 세금
		
		int nOccupationTaxPer = 0;		// 점령 세금
		// 길드가 소유한 시장 구하기
		TradeCity myCity = User.Instance.GetTradeCity(TradeCityKind);
		// With no TradeCity record for this kind, no occupation tax is added.
		if( myCity != null )
		{
			if( myCity.OccupationGuildID <= 0 )
				nOccupationTaxPer = 0;
			else
			{
				// 길드점령 시장 품목 세금 면제에 따른 수정
				// 길드 점령도시에 가입되어 있을 경우에만 세금 면제.
				// 구매인 경우에만 세금을 면제한다.
				if( NrTSingleton<User>.Instance.IsInGuild( myCity.OccupationGuildID ) && isCalculateTaxFree == true )
				{
					// Members of the occupying guild pay no item tax when isCalculateTaxFree is
					// true, which in turn lowers the occupation tax computed on the next line.
					nTradeItemTaxPer = 0;
				}
				// The occupation tax percentage comes from the city record, using the possibly
				// zeroed item tax, and is applied to the unit price. For example, 5 percent of
				// 1000 gives 50.
				nOccupationTaxPer = Mathf.RoundToInt(CurPricePerUnit * (float)myCity.GetOccupationTax(nTradeItemTaxPer) * 0.01f );
			}
		}

		// The unit price plus both taxes goes through the inverse total of the trade profit buff,
		// and the result is truncated to int. Using the examples above, 1000 + 50 + 100 = 1150 is
		// the input.
		int nTotalPrice = (int)GetBuffStatManager().GetTotalInverse((short)SelectType.SelectTradeProfit, CurPricePerUnit + nOccupationTaxPer + nTradecityTaxPer );
		
		return nTotalPrice;
	}
	
	public int GetTradeItemSellPrice(int TradeCityKind, long CurPricePerUnit , int tradeItemTax)
	{
		// 거래도시에서 품목에 붙는 세금 퍼센테이지 구하기 ( 도시 세금 + 국가에 영향에 따른 버프 )
		Datas.TradecityInfoData tradeCity = Datas.TradecityInfo.Find(TradeCityKind);
		int nTradecityTaxPer = Mathf.RoundToInt(CurPricePerUnit * (float)(NrTSingleton<User>.Instance.GetBuffStatManager().GetTotal((short)SelectType.SelectTradecityTax, tradeCity.Tax) * 0.01f));
		int nTradeItemTaxPer = tradeItemTax; // 품목에 붙는 세금
		int nOccupationTaxPer = 0;		// 점령 세금
		// 길드가 소유한 시장 구하기
		TradeCity myCity = User.Instance.GetTradeCity(TradeCityKind);
		if( myCity != null )
		{
			// On the sell side the occupation tax is computed first and then zeroed when no guild
			// occupies the city. Unlike the buy price, there is no member exemption and no buff is
			// applied.
			nOccupationTaxPer = Mathf.RoundToInt(CurPricePerUnit * (myCity.GetOccupationTax(nTradeItemTaxPer) * 0.01f )  );	// 점령 세금
			if( myCity.OccupationGuildID <= 0 )
				nOccupationTaxPer = 0;
		}
		
		// Taxes are subtracted from the unit price. For example, 1000 − (100 + 50) = 850.
		return Mathf.RoundToInt( CurPricePerUnit - ( nTradecityTaxPer + nOccupationTaxPer ) );
	}

	public void SetUserLimitCountInfo( USER_LIMITCOUNT userinfo )
	{
		USER_LIMIT_COUNT info = null;
		// The record is keyed by the packet's CountType on lookup and by the stored record's
		// CountType on insert.
		if( _dicUserLimitCount.TryGetValue(userinfo.CountType, out info ) )
		{
			info.Set(userinfo);
		}
		else
		{
			info = new USER_LIMIT_COUNT();
			info.Set( userinfo );
			_dicUserLimitCount.Add( info.CountType, info );
		}
	}

	public int GetUserLimitCount(int countType)
	{
		USER_LIMIT_COUNT info = null;
		// Unknown count types report 0 for both the count here and the refresh time below.
		if( _dicUserLimitCount.TryGetValue(countType, out info ) )
		{
			return info.CurCount;
		}
		return 0;
	}

	public long GetUserLimitRefreshTime(int countType)
	{
		USER_LIMIT_COUNT info = null;
		if( _dicUserLimitCount.TryGetValue(countType, out info ) )
		{
			return info.RefreshTime;
		}

		return 0;
	}

	public void InitQuotesTradeCityInfo()
	{
		var enumerator = _dicQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;
			
			// Each city's item dictionary is emptied before the map itself is cleared.
			city.m_dicTradeItemInfo.Clear();
		}	
		
		_dicQuotesTradeCityInfo.Clear();
		
		// After clearing, the map is reseeded with the default entries, so it is never left empty
		// after this call unless the table has none.
		DefaultSetQuotesTradeCityInfo();
		
	}
	
	public void InitServerQuotesTradeCityInfo()
	{
		var enumerator = _dicServerQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;
			
			city.m_dicTradeItemInfo.Clear();
		}	
		
		// Unlike InitQuotesTradeCityInfo, the server map is not reseeded here.
		_dicServerQuotesTradeCityInfo.Clear();
	}
	
	public void DefaultSetQuotesTradeCityInfo() // 아군 정보
	{	
		// City kinds 1 through 60 are probed in the trade city table, and kinds with no entry are
		// skipped. Add throws if the map already has a kind, so this expects the map to have been
		// cleared first, as InitQuotesTradeCityInfo does.
		for(int i = 1; i <= 60; i++)
		{
			Datas.TradecityInfoData tradeCity = Datas.TradecityInfo.Find(i);
			
			if(tradeCity == null) continue;
			
			QuotesTradeCity qTradeCity = new QuotesTradeCity();
			
			// Positions come from the friendly field map and are cast to short below, which drops
			// any fractional part.
			Vector2 pos = FieldMapManager.Get(FieldType.FRIEND).fMap.GetTradePortPosition(i);
			
			qTradeCity.SetQuotesTradingCityInfo(i, (short)pos.x, (short)pos.y, tradeCity.Tax, 0, "");
			
			_dicQuotesTradeCityInfo.Add(i, qTradeCity);
			
			for(int lindex = 0 ; lindex < tradeCity.ValueLength; lindex++)
			{
				Datas.IntTriple tradeItem = tradeCity.GetValue(lindex);
				
				// Each item listed for the city is registered with its First value as the item
				// kind and zero for the remaining values.
				qTradeCity.SetQuotesTradeItemInfo(tradeCity.Kind ,tradeItem.First, 0,0,0);
			}
			
		}
		
	}

	/////////////////////////////////////////////////////////////
	////////////////// MapUI 버튼 상태 검사 및 강제 이동 ////////////////
	////////////////// 의사결정 UI에서 이벤트 팝업 UI 및 GUID 의뢰 연결 UI 에서 로컬 필드 이동 ////////////////
	// 메인에서 MapUI 필드 버튼 호출..
	public bool ForceMoveFieldStage(Vector3 cameraPosition)
	{
		// The move is checked twice: once before the forced position is set and again after, so
		// the new position must also pass.
		if(CheckCanMoveToField(false))
		{
			// Camera x and z are rounded and used as the forced field X and Y.
			SetForceField_Pos( (short)Mathf.RoundToInt(cameraPosition.x), (short)Mathf.RoundToInt(cameraPosition.z) );

			if( CheckCanMoveToField(false) )
			{
				// 낙서를 이동하기 전에 카메라 위치 저장.
				GameCameraController.Instance.SaveTerritoryCamPos();	
				// The camera position is saved before the stage change so it can be restored
				// later.
				GameMain.Instance.ChangeStage(typeof(FieldStage));
				return true;
			}
		}
		return false;
	}

	public void TestQuotesTradingCityInfo()
	{
	}
	
	// 무역품을 가장 비싸게 살수있는 도시를 얻는다. 판매이익 있는 값에서.
	public void GetTradeItemHighestProfitCityKind(int tradeItemKind, long tradeItemBuyPrice, out int cityKind, out float profit)
	{
		// The outputs stay 0 when no city gives a non-zero profit.
		cityKind = 0;
		profit	= 0.0f;
		
		List<TRADEITEM_PROFIT_INFO> eleList = new List<TRADEITEM_PROFIT_INFO>();
		
		var enumerator = _dicQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;
			
			// Cities with exactly zero profit are skipped; negative profits are kept and can still
			// be picked when no city is positive.
			profit = city.GetTradeItemProfit(tradeItemKind , tradeItemBuyPrice ); // 이익
			 
			if( profit == 0 ) continue;
			
			TRADEITEM_PROFIT_INFO eleInfo = new TRADEITEM_PROFIT_INFO();
			eleInfo.cityKind = city.GetCityKind();
			eleInfo.profit = profit;
			
			eleList.Add(eleInfo);
		}
		
		if( eleList.Count > 0 )
		{
			// Sorted by descending profit, so the first entry is the best city. List.Sort is not
			// stable, so among equal profits the pick is not fixed by this code.
			eleList.Sort( (TRADEITEM_PROFIT_INFO a, TRADEITEM_PROFIT_INFO b)=>
			{
				return b.profit.CompareTo(a.profit);
			});	
			
			cityKind = eleList[0].cityKind;
			profit = eleList[0].profit;
		}
	}
	
	
	public void GetTradeItemHighestProfitDistanceCityKind(QuotesTradeCity curCity, int tradeItemKind, long tradeItemBuyPrice, out int cityKind , out float profit)
	{
		Vector2 curPos = Vector2.zero;
		
		if(curCity != null)
		{
			// The search starts from the given city's position; with no city given, the user's
			// field position is used instead.
			curPos = new Vector2(curCity.GetPosition_X(), curCity.GetPosition_Y());

			// 현재 도시가 무역 불가능하고 시세계산이 이미 완료되어 들어온 상태면 넘긴다
			TradeCity tradeCity = User.Instance.GetTradeCity(curCity.GetCityKind());
			if (tradeCity != null)
			{
				// If the starting city cannot trade, both outputs are 0 and no search is made.
				if (tradeCity.IsCanTradeState() == false)
				{
					cityKind = 0;
					profit = 0.0f;
					
					return;
				}
			}
		}
		else
			curPos = new Vector2(Field_Pos_X(this.Field_Type), Field_Pos_Y(this.Field_Type)); // 어차피 오버로드해서 구분해줌.
			
		cityKind = 0;
		profit	= 0.0f;
		
		
		// 판매도시 목록
		List<TRADEITEM_PROFIT_INFO> eleList = new List<TRADEITEM_PROFIT_INFO>();		
		List<double> profitDis = new List<double>();		
		
		var enumerator = _dicQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;
		
			// 무역시 도착할수 없는 도시는 넘긴다.
			TradeCity tradeCity = User.Instance.GetTradeCity(city.GetCityKind());
			if (tradeCity != null)
			{
				// Destination cities whose trade state is off are excluded. Cities with no
				// TradeCity record are still considered.
				if (tradeCity.IsCanTradeState() == false)
					continue;
			}
			
			
			profit = city.GetTradeItemProfit_OnSell(tradeItemKind , tradeItemBuyPrice ); // 이익
			
			
			if( profit == 0 ) continue;
			
			TRADEITEM_PROFIT_INFO eleInfo = new TRADEITEM_PROFIT_INFO();
			eleInfo.cityKind = city.GetCityKind();
			eleInfo.profit = profit;
			
			// eleList and profitDis grow together, one entry each per accepted city, so an index
			// in one matches the other.
			eleList.Add(eleInfo);
			
			float distance = Vector2.Distance( curPos, new Vector2(city.GetPosition_X(), city.GetPosition_Y()) );
			
			// A city at the current position scores 0, regardless of its profit.
			if( distance <= 0 ) profitDis.Add( 0 ); // 내 위치에 무역항일경우 0으로  처리
			else
			{
				double e = 0;

				// Profits below 1 are shifted down by 1 and multiplied by distance, so farther
				// cities score lower. For example, profit 0.5 at distance 4 scores −2. Profits of
				// 1 or more are divided by distance, so nearer cities score higher: profit 2 at
				// distance 4 scores 0.5. The stored eleInfo.profit keeps the unshifted value.
				if(profit < 1f)
				{
					profit = profit - 1f;
					e = profit * distance;
				}
				else
			   	 	e = profit / distance;

				profitDis.Add(e);
			}
		}
		
		// When no city qualified, both outputs are 0, since profit was only set to zero or skipped
		// values.
		if( profitDis.Count == 0 || eleList.Count == 0 ) return;
		
		int maxIndex = 0;
		double maxPrice = profitDis[0];
		
		// The strict comparison keeps the earliest index among equal top scores.
		for( int i = 0; i < profitDis.Count; i ++ )
		{
			if( maxPrice < profitDis[i] ) 
			{
				maxIndex = i; 
				maxPrice = profitDis[i];
			}
		}
		
		cityKind = eleList[maxIndex].cityKind;
		profit = eleList[maxIndex].profit;
			
	}

	// 판매이익이 있는 모든 도시를 관려
	public List<TRADEITEM_PROFIT_INFO> GetTradePlusProfitDistanceCityKindAll(QuotesTradeCity curCity, int tradeItemKind, long tradeItemBuyPrice)
	{

		Vector2 curPos = Vector2.zero;

		// Returns null when the starting city cannot trade, as well as when no city qualifies
		// below, so callers must handle null.
		TradeCity tradeCity = curCity != null ? User.Instance.GetTradeCity(curCity.GetCityKind()) : null;
		if (tradeCity != null)
		{
			if (tradeCity.IsCanTradeState() == false)
			{
				return null;
			}
		}
		if(curCity != null)
		{
			curPos = new Vector2(curCity.GetPosition_X(), curCity.GetPosition_Y());
		}
		else
			curPos = new Vector2(Field_Pos_X(this.Field_Type), Field_Pos_Y(this.Field_Type)); // 어차피 오버로드해서 구분해줌.

		float profit = 0.0f;

		// 판매도시 목록
		List<TRADEITEM_PROFIT_INFO> eleList = new List<TRADEITEM_PROFIT_INFO>();		
		
		var enumerator = _dicQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;


			TradeCity tra = User.Instance.GetTradeCity(city.GetCityKind());
			if (tra != null)
			{
				if (tra.IsCanTradeState() == false)
					continue;
			}

			
			profit = city.GetTradeItemProfit_OnSell(tradeItemKind , tradeItemBuyPrice ); // 이익
			
			
			// Only cities with a sell profit of at least 1 are returned. The list is not sorted
			// and keeps the dictionary's enumeration order.
			if( profit < 1f ) continue;
			
			
			TRADEITEM_PROFIT_INFO eleInfo = new TRADEITEM_PROFIT_INFO();
			eleInfo.cityKind = city.GetCityKind();
			eleInfo.profit = profit;
			
			eleList.Add(eleInfo);
			
			float distance = Vector2.Distance( curPos, new Vector2(city.GetPosition_X(), city.GetPosition_Y()) );

		}

		if( eleList.Count == 0 ) return null;

		return eleList;
	}

	// 유저의 창고 무역품중에 가장 비싸게 판매할수 있는 도시 구하기.
	public void GetTradeItemHighestProfitCityKind(WAREHOUSE_TRADEITEM wareHouseTradeItem, out int cityKind, out float profit)
	{
		cityKind = 0;
		profit	= 0.0f;
		
		List<TRADEITEM_PROFIT_INFO> eleList = new List<TRADEITEM_PROFIT_INFO>();
		
		var enumerator = _dicQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;
			
			// Same selection as the item-kind overload, but each city computes the profit from the
			// stored warehouse item.
			profit = city.GetTradeItemProfit(wareHouseTradeItem ); // 이익
			 
			if( profit == 0 ) continue;
			
			TRADEITEM_PROFIT_INFO eleInfo = new TRADEITEM_PROFIT_INFO();
			eleInfo.cityKind = city.GetCityKind();
			eleInfo.profit = profit;
			
			eleList.Add(eleInfo);
		}
		
		if( eleList.Count > 0 )
		{
			eleList.Sort( (TRADEITEM_PROFIT_INFO a, TRADEITEM_PROFIT_INFO b)=>
			{
				return b.profit.CompareTo(a.profit);
			});	
			
			cityKind = eleList[0].cityKind;
			profit = eleList[0].profit;
		}
	}

	// 유저 시세 도시 정보
	public void GetTradeItemHighestProfitCityKind(QUOTES_TRADEITEM_INFO quotesTradeItem, out int cityKind, out float profit)
	{
		cityKind = 0;
		profit	= 0.0f;
		
		List<TRADEITEM_PROFIT_INFO> eleList = new List<TRADEITEM_PROFIT_INFO>();
		
		var enumerator = _dicQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;
			
			// Same selection, using a quote item record against the user quote map.
			profit = city.GetTradeItemProfit(quotesTradeItem); // 이익
			 
			if( profit == 0 ) continue;
			
			TRADEITEM_PROFIT_INFO eleInfo = new TRADEITEM_PROFIT_INFO();
			eleInfo.cityKind = city.GetCityKind();
			eleInfo.profit = profit;
			
			eleList.Add(eleInfo);
		}
		
		if( eleList.Count > 0 )
		{
			eleList.Sort( (TRADEITEM_PROFIT_INFO a, TRADEITEM_PROFIT_INFO b)=>
			{
				return b.profit.CompareTo(a.profit);
			});	
			
			cityKind = eleList[0].cityKind;
			profit = eleList[0].profit;
		}
	}
	
	public void GetServerTradeItemHighestProfitCityKind(QUOTES_TRADEITEM_INFO quotesTradeItem, out int cityKind, out float profit)
	{
		cityKind = 0;
		profit	= 0.0f;
		
		List<TRADEITEM_PROFIT_INFO> eleList = new List<TRADEITEM_PROFIT_INFO>();
		
		// Identical to the overload above, except it searches the server quote map.
		var enumerator = _dicServerQuotesTradeCityInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			QuotesTradeCity city = enumerator.Current.Value;
			if(city == null) continue;
			
			profit = city.GetTradeItemProfit(quotesTradeItem); // 이익
			 
			if( profit == 0 ) continue;
			
			TRADEITEM_PROFIT_INFO eleInfo = new TRADEITEM_PROFIT_INFO();
			eleInfo.cityKind = city.GetCityKind();
			eleInfo.profit = profit;
			
			eleList.Add(eleInfo);
		}
		
		if( eleList.Count > 0 )
		{
			eleList.Sort( (TRADEITEM_PROFIT_INFO a, TRADEITEM_PROFIT_INFO b)=>
			{
				return b.profit.CompareTo(a.profit);
			});	
			
			cityKind = eleList[0].cityKind;
			profit = eleList[0].profit;
		}
	}

	// 벙커 쉽 업그레이드 버프 적용
	public void AllBunkerShipUpgradeBuffSet()
	{
		// Reapplies the upgrade buff and then the passive skill buff to each bunker ship. Entries
		// are used without a null check.
		var enumerator = _dicShipBunkerInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			Ship ship = enumerator.Current.Value;
			ship.SetShipUpgradeBuff(0);
			ship.SetPassiveSkillBuff();
		}
	}

	// 보유 쉽 업그레이드 버프 적용
	public void AllShipUpgradeBuffSet()
	{
		var enumerator = _dicShipInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			Ship ship = enumerator.Current.Value;
			ship.SetShipUpgradeBuff(0);
			ship.SetPassiveSkillBuff();
		}
	}

	public void AllCarrierDataUpdate()
	{
		// Carrier updates are skipped entirely until the territory reports carriers unlocked.
		if( !NrTSingleton<Territory>.Instance.IsCarrierUnlock() )
			return;

		var enumerator = _dicACCInfo.GetEnumerator();
		while( enumerator.MoveNext() )
		{
			Carrier carrier = enumerator.Current.Value;
			carrier.SetCarrierUpgradeBuff(0);
			carrier.UpdateCarrierHeadUpIcon();
		}
	}

	public bool HasGuild()
	{
		// A guild ID of 0 means the user has no guild.
		return GUILDID != 0;
	}

	public bool IsInGuild(long guildID)
	{
		// Checking HasGuild first makes a query for guild ID 0 return false even though GUILDID
		// would equal it.
		if( !HasGuild() )
			return false;

		return GUILDID == guildID;
	}

	// 선단에 소속되지 않은 쉽 수
	public long GetTerritoryShipIndex()
	{
		// Counts ships in the list whose group ID is 0, that is, ships not assigned to any fleet
		// group.
		long count = 0;
		for( int i=0; i < _ListShipInfo.Count; i++ )
		{
			if(_ListShipInfo[i] == null) continue;
			if(_ListShipInfo[i].ShipGroupID == 0)
				count++;
		}
		return count;
	}

	public void ClearShipGroupID(long shipGroupUID)
	{
		// Ships and squadrons in the given group are reset to group 0, active ones here and bunker
		// ones through the call at the end.
		var shipEnumerator = _dicShipInfo.GetEnumerator();
		while( shipEnumerator.MoveNext() )
		{
			Ship ship = shipEnumerator.Current.Value;
			if(ship == null) continue;
			if(ship.ShipGroupID == 0) continue;

			if(ship.ShipGroupID == shipGroupUID)
				ship.ShipGroupID = 0;
		}

		var squadronEnumerator = m_DicSquadron.GetEnumerator();
		while( squadronEnumerator.MoveNext() )
		{
			Squadron squadron = squadronEnumerator.Current.Value;
			if(squadron == null) continue;
			if(squadron.m_lShipGroupID == 0) continue;

			if(squadron.m_lShipGroupID == shipGroupUID)
				squadron.m_lShipGroupID = 0;
		}

		// Bunker units are cleared last through the same rule, so after this call no ship or
		// squadron in any of the four dictionaries keeps this group ID.
		ClearBunkerUnitShipGroupID(shipGroupUID);
	}

	public void ClearBunkerUnitShipGroupID(long shipGroupUID)
	{
		var shipEnumerator = _dicShipBunkerInfo.GetEnumerator();
		while( shipEnumerator.MoveNext() )
		{
			Ship ship = shipEnumerator.Current.Value;
			if(ship == null) continue;
			if(ship.ShipGroupID == 0) continue;

			if(ship.ShipGroupID == shipGroupUID)
				ship.ShipGroupID = 0;
		}

		var squadronEnumerator = m_DicSquadronBunkerInfo.GetEnumerator();
		while( squadronEnumerator.MoveNext() )
		{
			Squadron squadron = squadronEnumerator.Current.Value;
			if(squadron == null) continue;
			if(squadron.m_lShipGroupID == 0) continue;

			if(squadron.m_lShipGroupID == shipGroupUID)
				squadron.m_lShipGroupID = 0;
		}
	}
}
