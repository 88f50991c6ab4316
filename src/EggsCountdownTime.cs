/*
 * Tracks the seconds since the player's stored egg time and turns them into a countdown for one of
 * five egg activities. Each system update refreshes the elapsed seconds through EggTimeCount.
 * EggsShowTime then compares that value with the activity's configured minutes. It returns the
 * remaining time as "MM:SS", or, once the time is reached, marks that activity slot, resets and
 * saves the egg time, and invokes the callback.
 */
using UnityEngine;

public class EggsCountdownTime : SystemBase
{
    #region 参数
    private int Egg_Time;

    private int Egg_RecoverTime;

    private int Activity_Index;



    private static EggsCountdownTime mInstance;
    #endregion
    #region 单例
    private static object _lock = new object();
    /// <summary>
    /// Lazily creates the single instance under a lock on every access.
    /// </summary>
    public static EggsCountdownTime Instance
    {
        get
        {
            lock (_lock)
            {
                if (mInstance == null)
                {
                    mInstance = new EggsCountdownTime();
                }

            }

            return mInstance;
        }
    }
    #endregion

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
 
        EggTimeCount();
    }

    public int EggTimeCount()
    {
        PlayerData _player = DataCenter.Instance.PlayerData;
        System.TimeSpan ts = System.DateTime.Now - _player.EggTime;
        // EggsShowTime reads this field, so its countdown is only as fresh as the last update.
        Egg_Time = (int)ts.TotalSeconds;

        return 0;
    }


    public string EggsShowTime(int _timeIndex, System.Action<bool> xAction = null)
    {
        if(_timeIndex <= 5 && _timeIndex >= 1)
        {
            Activity_Index = _timeIndex;
            string time = string.Empty;
            PlayerData player = DataCenter.Instance.PlayerData;

            if (player.DayEggActivityFinish() != 1)
            {
                // The configured time is in minutes; for example, 5 gives 300 seconds.
                Egg_RecoverTime = ConfigDataT<DL0ActivityData>.dataMap[Activity_Index].time * (60);
                if (Egg_RecoverTime > Egg_Time)
                {
                    time = filer_time((Egg_RecoverTime - Egg_Time));
                }
                else if (Egg_RecoverTime <= Egg_Time)
                {
                    // Only a slot still at 0 is marked and triggers the callback, so it fires once
                    // per slot.
                    if (player.DL0ActivityInfoData[_timeIndex] == 0)
                    {
                        player.DL0ActivityInfoData[_timeIndex] = 1; //活动次数+1

                        player.EggTime = System.DateTime.Now;
                        player.SaveConfigData();
                  
                        if (xAction!=null)
                        {
                            xAction(true);
                            xAction = null;
                        }
                    }
                    time = string.Empty;
                }

            }
            else if(_timeIndex == 1)
            {
                // When the day's activity is finished, index 1 keeps resetting the egg time to
                // now.
                player.EggTime = System.DateTime.Now;
            }
            
            return time;
        }
        else
        {
            return string.Empty;
        }
        
    }

    public string filer_time(int t)
    {
       // For example, 125 gives minute 2 and second 5, so the result is "02:05".
       int minute = t/60;
       int second = t % 60;
       string time = minute.ToString("D2")+":"+second.ToString("D2");
       return time;
    }
}
