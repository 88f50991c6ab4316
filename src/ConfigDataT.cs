using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;


/// <summary>
/// use field GetValue.
/// </summary>
public abstract class ConfigData
{
	protected ConfigData()
	{
	}
	
	protected static Dictionary<int, T> GetDataMap<T>()
	{
        Dictionary<int, T> dataMap = null;
		
#if UNITY_EDITOR || LOG_INFO_EX
        var sw = new Stopwatch();
        sw.Start();
#endif

		var type = typeof(T); 
        var FileNameField = type.GetField("fileName");
		bool isClassNoFile = FileNameField == null;
		if(isClassNoFile)
		{
			dataMap = new Dictionary<int, T>();
		}
		else
		{
            string fileName = FileNameField.GetValue(null) as string;

            dataMap = GameDataControler.Instance.FormatData(fileName, typeof(Dictionary<int, T>), type) as Dictionary<int, T>;
		} 
		
#if UNITY_EDITOR || LOG_INFO_EX

        sw.Stop();
		
#endif

        return dataMap;
	}
	
}

public abstract class ConfigDataT<T> : ConfigData where T : ConfigDataT<T>
{
	protected ConfigDataT()
	{
		
	}
	
	static Dictionary<int, T> m_dataMap = null;
	public static Dictionary<int, T> dataMap
	{
		get
		{
			if(m_dataMap==null)
			{
				m_dataMap = GetDataMap<T>();
			}
			
			return m_dataMap;
		}
		set { m_dataMap = value; }
	}

    public static void LoadConfig()
    {
        if (m_dataMap != null)
        {
            m_dataMap.Clear();
        }

        m_dataMap = GetDataMap<T>();
    }
	
}
