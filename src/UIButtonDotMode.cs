/// <summary>
/// Button dot modes numbered 1 to 3, with no member at the default value 0.
/// </summary>
public enum UIButtonDotMode
{
	Using = 1,
	Get = 2,
	Stronger = 3,
}
