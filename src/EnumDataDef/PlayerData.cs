/// <summary>
/// Declares screen-effect ids numbered from 10001 to 10008, a callback type with no parameters, and
/// the TipType dialog kinds, which start at Confirm = 0.
/// </summary>
public enum EScreenEffectType
{
	Smoke = 10001,
	Win = 10002,
	Injury = 10003,
	G2B = 10004,
	B2G = 10005,
	Skill = 10006,
	GameOpenning = 10007,
	Dash = 10008,
}

public delegate void OnGameShowFinish();

namespace EnumDataDef
{
	public enum TipType
	{
		Confirm,
		Cancle,
		ConfirmCancle,
		Quit,
		LockRole,
		EndlessMode,
		UnAwake,
		Stupid,
		DailyHad,
		Congratulation,
		HadGet,
		Activity,
		GameInsideBackQuit,
		BuyCancel,
		WeChatGift,
	}
}
