/*
 * Lock-guarded singleton that starts System.Timers.Timer countdowns, keeps each one in a list, and
 * lets AutoStop stop and dispose them all.
 */
using System.Collections.Generic;
using System.Timers;

public class TimeTool
{
    private static object mLock = new object();
    private static TimeTool mInstance = null;

    public static TimeTool Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new TimeTool();
                }
                return mInstance;
            }
        }
    }

    private List<System.Timers.Timer> timers = new List<System.Timers.Timer>();

    public System.Timers.Timer CreatBackCount(double totalSeconds, System.Timers.ElapsedEventHandler backCallFun)
    {
        // Seconds become milliseconds, so 2.5 gives 2500. AutoReset defaults to true, so the
        // callback repeats each interval on a thread-pool thread until stopped.
        var timer = new System.Timers.Timer(totalSeconds * 1000);// 1000 单位毫秒
        timer.Start();
        timer.Elapsed += backCallFun.Invoke;
        timers.Add(timer);
        return timer;
    }

    public void AutoStop()
    {
        for (int i = 0; i < timers.Count; i++ )
        {
            timers[i].Stop();
            timers[i].Dispose();
        }
        timers.Clear();
    }
}
