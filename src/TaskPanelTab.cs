/// <summary>
/// Task panel tabs. Daily is 0 and so the default, and None is 3.
/// </summary>
public enum TaskPanelTab
{
	Daily,
	Grow,
	Achieve,
	None,
}
