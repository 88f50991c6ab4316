/*
 * Shows one level button with its number, up to three stars, or a lock. It plays a click sound
 * before forwarding the click to OnPassItemClick. OnCreate binds the child objects, and passId and
 * state must be set before SetPassUI paints them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPassItem : UIButton
{
	public delegate void PassDelegate(GameObject go);
	public PassDelegate OnPassItemClick;
    
	public int passId
	{
		get;
		set;
	}

	public int state
	{
		get;
		set;
	}

	private Text PassNum;
	private Transform StarBg;
	private GameObject Star1;
	private GameObject Star2;
	private GameObject Star3;
	private GameObject LockImg;
	private GameObject BGEffect;
    public Transform BGEffect_tf;

	protected override void OnCreate()
	{
		base.OnCreate();

		PassNum = transform.Find("PassNum").GetComponent(typeof(Text)) as Text;
		StarBg = transform.Find("StarBg");
		Star1 = transform.Find("Star1").gameObject;
		Star2 = transform.Find("Star2").gameObject;
		Star3 = transform.Find("Star3").gameObject;
		LockImg = transform.Find("LockImg").gameObject;
		BGEffect = transform.Find("Bg/BgEffect").gameObject;
        BGEffect_tf = BGEffect.transform;
		OnBindEventClick(OnPassClick);
	}

	private void OnPassClick(GameObject go)
	{
		AudioManager.Instance.PlayAudio("button2", UIManager.Instance.GetCanvasTrans(), false, true, EnumDataDef.AudioType.Sound, 0f);
		if (OnPassItemClick != null)
		{
			OnPassItemClick(go);
		}
	}

	public void SetPassUI()
	{
		PassNum.text = passId.ToString();
		// A state of -1 or lower means locked, so only LockImg shows. A state of 0 shows the empty
		// star background, and 1 to 3 light that many stars; for example, state 2 turns on Star1
		// and Star2.
		StarBg.gameObject.SetActive(state > -1);
		Star1.SetActive(state > 0);
		Star2.SetActive(state > 1);
		Star3.SetActive(state > 2);
		LockImg.gameObject.SetActive(state <= -1);
	}
}
