using UnityEngine;
using UnityEngine.UI;

//每日领奖界面
public class DailyRewardsPanel : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
