/*
 * Drives one skill button. It shows either how many of its prop the player owns or, when none are
 * owned, a gold or diamond price. It spends a prop or that price on use and overlays a cooldown
 * countdown. OnCreate binds the child objects that every other method reads, so it must run first.
 * A click only forwards to OnSkillClick. Spending happens in UseThisSkill, and CDInit starts the
 * cooldown that LateUpdate counts down and ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class DLSkillElement : UIButton
{
	public delegate void SkillDelegate(GameObject go);
	public SkillDelegate OnSkillClick;
	public EnumDataDef.DLPropDataName PropID;
	[HideInInspector]
	public SkillElementState PropState = SkillElementState.WhatIsThis;								// 记录一个Prop的状态
	[HideInInspector]
	public SkillElementConsume Consume = SkillElementConsume.WhatIsThis;
	[HideInInspector]
	public int ConsumeCount = 0;							// 如果没有Prop，消耗的道具个数		

	Transform ConsumeImg;									// Gold Or Diamond				/// Consume 相关                        
	Text NumConsumeCount;									// Consume Count Num	
	Transform PropCountImg;
	Text PropCount;											// Prop Count Num 

	Transform CDImg;										// CD 图片
	Text CDTxt;												// CD Text
	float CD_StartTime = 0.0f;
	float CD_ResetTime = 0.0f;

    private UIText PropNum;
	
	protected override void OnCreate()
	{
		base.OnCreate ();

		// CD BIND
		CDImg = transform.Find ("CD_Img");
		CDTxt = CDImg.Find("CD_Txt").GetComponent<Text>();

		// ConsumeBIND
		ConsumeImg = transform.Find ("ConsumeImg");
		NumConsumeCount = ConsumeImg.Find("NumConsumeCount").GetComponent<Text>();
		
		// PropBIND
		PropCountImg = transform.Find ("PropCountImg");
		PropCount = PropCountImg.Find ("PropCount").GetComponent<Text>();
        PropNum = GetElement<UIText>("PropNum");
		
		OnBindEventClick (ButtonClick);
	}

	protected override void OnShow ()
	{
		base.OnShow ();
	}
	
	protected override void OnHide ()
	{
		base.OnHide ();
	}

	/// <summary>
	/// A cooldown of zero or less makes CDInit do nothing, so no countdown ever shows.
	/// </summary>
	public void SkillProp_Init(float fCDTime, SkillElementConsume _Consume, int _ConsumeCount)
	{
		CDImg.gameObject.SetActive (false);
		CD_ResetTime = fCDTime;
		Consume = _Consume;
		ConsumeCount = _ConsumeCount;

		UI_OnShow();
	}


    
	public void UI_OnShow()
	{
		PlayerData PLData = DataCenter.Instance.PlayerData;

		
		if (PLData.DLPropDataInfo [(int)PropID] > 0) /// 显示Prop数量
		{
            // 技能UI状态
            if (SingletonNoMono<DLGameGlobalData>.Instance.gameSkillStyle == 0)
            {
                PropCountImg.gameObject.SetActive(true);
                PropNum.gameObject.SetActive(false);
            }
            else
            {
                PropCountImg.gameObject.SetActive(false);
                PropNum.gameObject.SetActive(true);
            }

			ConsumeImg.gameObject.SetActive(false);
			PropCount.text = PLData.DLPropDataInfo [(int)PropID].ToString ();
            PropNum.SetText(SingletonNoMono<DLGameGlobalData>.Instance.skillPropAddString + PLData.DLPropDataInfo[(int)PropID].ToString());
		} 
		else ///  显示Consume数量
		{
            PropNum.gameObject.SetActive(false);
			PropCountImg.gameObject.SetActive(false);
			ConsumeImg.gameObject.SetActive(true);
            // With no props owned, a gold or diamond price is shown with its currency icon. Any
            // other Consume hides the price and, in the second style, shows PropNum with the owned
            // count instead.
            if (Consume == SkillElementConsume.ConsumeGold || Consume == SkillElementConsume.ConsumeDiamond)
            {
                NumConsumeCount.text = SingletonNoMono<DLGameGlobalData>.Instance.skillPropAddString + ConsumeCount.ToString();
                // The sprite path uses the numeric value of Consume, so each currency kind maps to
                // an image named by that number.
                ConsumeImg.GetComponent<Image>().overrideSprite = ObjectLoader.GetSpriteBySpriteHolder
                            ("Image/DLCommon/" + ((int)Consume).ToString());
            }
            else 
            {
                // 未升级技能状态
                if (SingletonNoMono<DLGameGlobalData>.Instance.gameSkillStyle == 0)
                {
                    PropNum.gameObject.SetActive(false);
                }
                else
                {
                    PropNum.gameObject.SetActive(true);
                }
                PropNum.SetText(SingletonNoMono<DLGameGlobalData>.Instance.skillPropAddString + PLData.DLPropDataInfo[(int)PropID].ToString());
                ConsumeImg.gameObject.SetActive(false);
                
            }


		}


	}

	void ButtonClick(GameObject go)
	{
		// broadCast PLAYER PROP (EFFECT)
		if (OnSkillClick != null) 
			OnSkillClick (go);
	}
	public bool UseThisSkill()
	{
		PlayerData PLData = DataCenter.Instance.PlayerData;

		// Owned props are spent first, one per use. The price is taken only when none remain and
		// the currency amount, read from DLPropDataInfo at the Consume index, covers ConsumeCount.
		// Any other Consume can only spend props.
		if (Consume == SkillElementConsume.ConsumeDiamond || Consume == SkillElementConsume.ConsumeGold)
		{
			if (PLData.DLPropDataInfo[(int)PropID] > 0) 
				return PLData.MinusProp((int)PropID, 1);
           
			else if (PLData.DLPropDataInfo[(int)Consume] >= ConsumeCount)
				return PLData.MinusProp((int)Consume, ConsumeCount);
		}
		else
		{
            if (PLData.DLPropDataInfo[(int)PropID] > 0)
                return PLData.MinusProp((int)PropID, 1);

		}

		// 消耗完毕
		return false;
	}
	public void CDInit()
	{
		// UI_OnShow runs again so the display reflects any spend made before this call.
		if (CD_ResetTime > 0.0f) {
			CDImg.gameObject.SetActive (true);
			CD_StartTime = Time.time;

			UI_OnShow();
			PropState = SkillElementState.InUse;
		}
	}

	void LateUpdate(){
		if (PropState == SkillElementState.InUse) {		// CD刷新
			float InterProTime = Time.time - CD_StartTime;
			// With CD_ResetTime 5 and 1.3 s elapsed, (int)3.7 + 1 gives 4, so whole seconds count
			// down until elapsed passes 5 and the overlay hides.
			CDTxt.text = ((int)(CD_ResetTime - InterProTime) + 1).ToString ();
			if (InterProTime > CD_ResetTime) {
				PropState = SkillElementState.DisUse;
				CDImg.gameObject.SetActive(false);
			}
		}
	}
}
