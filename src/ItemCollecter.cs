/// <summary>
/// Declares two callback types of the same shape, each taking a ParamTable and returning nothing.
/// </summary>
public delegate void OnTimeFinishCallBack(ParamTable pt);

public delegate void OnTimeIntervalCallBack(ParamTable pt);
