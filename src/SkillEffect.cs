/// <summary>
/// Skill consume and state codes. Both define WhatIsThis = 10, but only the consume enum has a 0
/// member.
/// </summary>
public enum SkillElementConsume
{
	ConsumeNothing = 0,
	WhatIsThis = 10,
	ConsumeGold = 20004,
	ConsumeDiamond = 20005,
	ConsumeRMB = 20008,
}

public enum SkillElementState
{
	InUse = 1,
	DisUse = 2,
	WhatIsThis = 10,
}
