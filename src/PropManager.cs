/*
 * Keeps IProp listeners and forwards prop detail data to each in turn. While a broadcast runs, the
 * list is locked: UnRegisterNotify only queues the listener, and EndNotify removes the queued ones
 * after the loop, so no removal shifts indices mid-iteration.
 */
using System;
using System.Collections.Generic;
public class PropManager : MonoSingleton<PropManager>
{
	bool mLockNotify = false;
	List<IProp> mNotifyList = new List<IProp>();
	List<IProp> mPendingDelList = new List<IProp>();
	
	public PropManager()
	{
	}
	
	public void RegisterNotify(IProp notify)
	{
		// Duplicates are skipped; a listener added during a broadcast is still reached in that
		// loop, since Count is read on each pass.
		if (false == mNotifyList.Contains(notify))
		{
			mNotifyList.Add(notify);
		}
	}
	
	public void UnRegisterNotify(IProp notify)
	{
		if (!mLockNotify)
		{
			if (mNotifyList.Contains(notify))
			{
				mNotifyList.Remove(notify);
			}
		} else
		{
			if (!mPendingDelList.Contains(notify))
			{
				mPendingDelList.Add(notify);
			}
		}
	}
	
	void BeginNotify()
	{
		mLockNotify = true;
	}
	
	void EndNotify()
	{
		mLockNotify = false;
		
		if (mPendingDelList.Count > 0)
		{
			for (int i = 0; i < mPendingDelList.Count; ++i)
			{
				if (mNotifyList.Contains(mPendingDelList[i]))
				{
					mNotifyList.Remove(mPendingDelList[i]);
				}
			}
			mPendingDelList.Clear();
		}
	}
	
	void NotifyPropDetail(DLPropTotalInfo val)
	{
		BeginNotify();
		
		for (int i = 0; i < mNotifyList.Count; ++i)
		{
			mNotifyList[i].PropDetailInfo(val);
		}
		
		EndNotify();
	}
	
	public void PropDetailItem(DLPropTotalInfo val)
	{
		NotifyPropDetail(val);
	}
}
