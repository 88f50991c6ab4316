using UnityEngine;
using UnityEngine.UI;

//每日领奖界面
public class DailySignGiftPanel : UIBoxBase{
}
