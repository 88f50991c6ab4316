/// <summary>
/// Declares shared enums and callback interfaces used across the game: gesture and guide-gesture
/// directions, HTTP result kinds, item, road-pass and section-data categories, tutorial steps, and
/// interfaces that other classes implement to receive gestures, HTTP completions, pause changes,
/// purchase results, prop details and section enter or leave events. The file holds only
/// declarations, with no behaviour or state.
/// </summary>
public enum EGestureType
{
	None = 0,
	Up = 1,
	Down = 2,
	Left = 3,
	Right = 4,
	DoubleTap = 5,
}

public enum EGuideGesture
{
	/// <summary>
	/// GUp to GRight have the same values, 1 to 4, as Up to Right in EGestureType, and DoubleTap
	/// (5) has no counterpart.
	/// </summary>
	None = 0,
	GUp = 1,
	GDown = 2,
	GLeft = 3,
	GRight = 4,
}

public enum EHttpResultType
{
	Success,
	Fail,
	Retry,
}

public enum EItemType
{
	Prop,
	Obstacle,
	Monster,
	BattleSpace,
	Gift,
}

public enum ERoadPass
{
	UpSide,
	DownSide,
	UpAndDownSide,
	NoPass,
}

public enum ESECTION_DATA_TYPE
{
	ItemGroup,
	RoadGroup,
	SceneryGroup,
}

public enum ETutorialStep
{
	None,
	StartGame,
	SelectLevel,
	StartLevel,
	StartJump,
	StartAttack,
	FinishAll,
}

public enum EditItemType
{
	PickupProps,
	UseProps,
	Obstacles,
	Other,
	Gem,
}

public interface IEffectTimer
{
	void CallRecoverEffect();
}

public interface IFSM
{
	void Enter();
	void Execute();
	void Exit();
}

public interface IGesture
{
	void onDoGesture(EGestureType gesture);
}

public interface IGuide
{
	int GuideID
	{
		get;
		set;
	}

	int GroupID
	{
		get;
		set;
	}

	bool Running();

	void Start();

	void Update(float deltaTime);

	void Finished();

	int NextGuideID
	{
		get;
		set;
	}

	bool IsEndNut
	{
		get;
		set;
	}

}

public interface IHttpRequest
{
	void OnHttpRequestDone(EHttpResultType type, HttpRequest request);
}

public interface IOnGetRewardFinish
{
	void onFinish();
}

public interface IPause
{
	void OnAppGlobalPause(bool pause);
}

public interface IProp
{
	void PropDetailInfo(DLPropTotalInfo val);
}

public interface IPurchase
{
	void onPurchaseSuccessed(int type);
	void onPurchaseFailed();
}

public interface ISectionNotify
{
	void onEnterSection(uint sectionId);
	void onLeaveSection(uint sectionId);
}

public enum UseInScope
{
	/// <summary>
	/// UIScope is 1 and no member is 0, so default(UseInScope) has no name.
	/// </summary>
	UIScope = 1,
}
