/*
 * Shows a draining cooldown indicator. SetData starts a countdown, and Update subtracts GameData's
 * delta time each frame while filling the BufferBg image from 0 toward 1. Once the countdown
 * reaches zero, the panel deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UGUI;

public class BufferIconPanel : UIBoxBase
{

    private Image m_bufferBack;
    private float m_bufferTime;
    private float m_CdTime;

    protected override void OnCreate()
    {
        base.OnCreate();

        if (m_bufferBack == null)
        {
            m_bufferBack = transform.Find("BufferBg").GetComponent<Image>();
        }
    }

    public override void Show()
    {
        OnShow();
    }


    protected override void OnShow()
    {
        {
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
        }
    }

    void Update()
    {
        if (m_CdTime > 0)
        {
            m_CdTime -= GameData.Instance.DeltaTime;
            // For example, a bufferTime of 4 with 1 second elapsed gives a fill of 1 - 3/4 = 0.75.
            m_bufferBack.fillAmount = 1 - m_CdTime / m_bufferTime;
        }
        else if (gameObject.activeInHierarchy)
        {
            OnHide();
        }
    }
    /// <summary>
    /// OnHide
    /// </summary>
    protected override void OnHide()
    {
        gameObject.SetActive(false);
    }

    public void SetData(float bufferTime)
    {
        m_bufferTime = bufferTime;
        m_CdTime = bufferTime;
    }

}
