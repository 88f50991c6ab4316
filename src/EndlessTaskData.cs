/// <summary>
/// 无尽模式任务数据
/// </summary>
public struct EndlessTaskData
{
	public EndlessTaskData(EnumDataDef.EndlessTaskType tId, int cnt)
	{
		typeId = tId;
		count = cnt;
	}


	/// <summary>
	/// 任务ID
	/// </summary>
	public EnumDataDef.EndlessTaskType typeId { get; set; }

	/// <summary>
	/// 目标值
	/// </summary>
	public int count { get; set; }
}
