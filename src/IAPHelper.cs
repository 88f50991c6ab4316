/*
 * Helper types for orders: OrderUnit keeps its own copy of an IAPCodeUnit, IAPPair splits an
 * "order@trade" string into two ids and checks them, and IAPOrderCode copies a target code and
 * order state.
 */
using System;

internal class OrderUnit
{
	public IAPCodeUnit mUnit;
	public int mOrderType;
	
	public void SetUnit(IAPCodeUnit unit)
	{
		// Only the first five fields are copied; mVal, rewards, gift name and price keep their
		// defaults.
		mUnit = new IAPCodeUnit();
		
		mUnit.mCode = unit.mCode;
		mUnit.mPlatformCode = unit.mPlatformCode;
		mUnit.mAction = unit.mAction;
		mUnit.mValue = unit.mValue;
		mUnit.mDesc = unit.mDesc;
	}
}

internal class IAPPair
{
	private const string DEFAULT_FAILED_CODE = "00000000000000000000";
	public string mOrderId = string.Empty;
	public string mTradeId = string.Empty;
	
	public IAPPair(string str)
	{
		string[] strArray = str.Split('@');
		// Without an '@' both ids stay empty and IsVaild returns false; parts after the second are
		// ignored.
		if (null == strArray || strArray.Length < 2)
		{
			return;
		}
		mOrderId = strArray[0];
		mTradeId = strArray[1];
	}
	
	public bool IsVaild()
	{
		// An empty trade id still passes; only DEFAULT_FAILED_CODE fails it.
		return (!string.IsNullOrEmpty(mOrderId) && mTradeId != DEFAULT_FAILED_CODE);
	}
}

internal class IAPOrderCode
{
	public string mTargetCode = string.Empty;
	public int mOrderType;
	public bool mOrdered;
	
	public IAPOrderCode()
	{
	}
	
	public IAPOrderCode(IAPOrderCode other)
	{
		mTargetCode = other.mTargetCode;
		mOrderType = other.mOrderType;
		mOrdered = other.mOrdered;
	}
}
