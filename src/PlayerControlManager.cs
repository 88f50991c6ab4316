/*
 * Turns single-pointer drags into Left, Right, Up or Down gestures and broadcasts them to
 * registered IGesture listeners. Each system update polls the mouse, and on Android also the first
 * touch, and measures the offset from where the press began. When that offset passes a threshold
 * in the dominant direction, the gesture is stored in pGesture and every listener's onDoGesture is
 * called. handledFingerMoveInput then blocks further gestures until a new press. Nothing happens
 * until SetControllable(true) is called. Listeners may unregister inside a callback because
 * removal is deferred until dispatch ends.
 */
using System;
using UnityEngine;


public class PlayerControlManager : SystemBase
{
    private static object mLock = new object();
    /// <summary>
    /// Built lazily by Instance under mLock, so concurrent first accesses still produce a single
    /// manager.
    /// </summary>
    private static PlayerControlManager mInstance = null;

    private bool bControllable = false;
    /// <summary>
    /// True when no drag is being tracked, meaning no press is down or the current press already
    /// fired its gesture. While it is false, the press origin is kept and compared every frame.
    /// </summary>
    bool handledFingerMoveInput = true;
    float fTouchBeganPosX = 0f;
    float fTouchBeganPosY = 0f;
    /// <summary>
    /// These defaults are overwritten in OnInit with 75 and 65.
    /// </summary>
    float fFingerMoveHorizThreshold = 130f;
    float fFingerMoveVertThreshold = 35f;
    Vector3 mousePos = Vector3.zero;

    private EGestureType gesture = EGestureType.None;

    private System.Collections.Generic.List<IGesture> mNotifyList = new System.Collections.Generic.List<IGesture>();
    private System.Collections.Generic.List<IGesture> mPendingDelList = new System.Collections.Generic.List<IGesture>();

    private bool mLockNotify = false;
    private Vector3 RolePos = Vector3.zero;

    public static PlayerControlManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                {
                    mInstance = new PlayerControlManager();
                }
                return mInstance;
            }
        }
    }

    public EGestureType pGesture
    {
        get
        {
            return gesture;
        }

        set
        {
            gesture = value;
        }
    }

    public void SetControllable( bool control )
    {
        bControllable = control;
    }

    protected override void OnInit()
    {
        base.OnInit();

        // Pixel distances from the press origin. The first gates Left, Right and Down, and the
        // second gates Up.
        fFingerMoveHorizThreshold = 75f;
        fFingerMoveVertThreshold = 65f;
    }

    protected override void OnSystemUpdate( float deltaTime )
    {
        base.OnSystemUpdate(deltaTime);

        UpdataInput();
    }

    private void UpdataInput()
    {
        if (bControllable)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // A new origin is recorded only if the previous drag has finished, so the start
                // point of an unfinished drag is kept.
                if ( handledFingerMoveInput )
                {
                    //each new input netsed
                    fTouchBeganPosX = Input.mousePosition.x;
                    fTouchBeganPosY = Input.mousePosition.y;
                    gesture = EGestureType.None;
                }

                handledFingerMoveInput = false ;
            }

            if (Input.GetMouseButton(0) && !handledFingerMoveInput)
            {
                float deltaMousePosX = Input.mousePosition.x - fTouchBeganPosX;
                float deltaMousePosY = Input.mousePosition.y - fTouchBeganPosY;

                // Drags going down and steeper than they are wide are tested first, so they never
                // reach the Up test. For example, dx=20 and dy=-90 fires Down because -90 < -75.
                if (deltaMousePosY < 0f && Mathf.Abs(deltaMousePosX) < Mathf.Abs(deltaMousePosY))//down
                {
                    if (deltaMousePosY < -fFingerMoveHorizThreshold)
                    {
                        handledFingerMoveInput = true;
                        gesture = EGestureType.Down;
                        NotifyGestureType();
                    }
                }
                else if (Mathf.Abs(deltaMousePosX)*Screen.height >= Mathf.Abs(deltaMousePosY)*Screen.width)//x
                {
                    if ( deltaMousePosX < -fFingerMoveHorizThreshold)//left
                    {
                        handledFingerMoveInput = true;
                        gesture = EGestureType.Left;
                        NotifyGestureType();
                    }
                    else if ( deltaMousePosX > fFingerMoveHorizThreshold)//right
                    {
                        handledFingerMoveInput = true;
                        gesture = EGestureType.Right;
                        NotifyGestureType();
                    }
                }
                else//y
                {                    
                    if ( deltaMousePosY > fFingerMoveVertThreshold)//up
                    {
                        handledFingerMoveInput = true;
                        gesture = EGestureType.Up;
                        NotifyGestureType();
                    }
                }
            }

            // Input
            if (Input.GetMouseButtonUp(0))
            {
                // Releasing the button ends tracking even if no threshold was reached.
                handledFingerMoveInput = true;
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.touchCount > 0)
                {
                    var touchObj = Input.GetTouch(0);
                    // A new touch always resets the origin and re-arms tracking, and unlike the
                    // mouse path it leaves pGesture unchanged.
                    if (touchObj.phase == TouchPhase.Began)
                    {
                        handledFingerMoveInput = false;
                        //each new input netsed
                        fTouchBeganPosX = touchObj.position.x;
                        fTouchBeganPosY = touchObj.position.y;
                    }

                    if (!handledFingerMoveInput)
                    {
                        float deltaMousePosX = touchObj.position.x - fTouchBeganPosX;
                        float deltaMousePosY = touchObj.position.y - fTouchBeganPosY;

                        if (deltaMousePosY < 0f && Mathf.Abs(deltaMousePosX) < Mathf.Abs(deltaMousePosY))//down
                        {
                            if (deltaMousePosY < -fFingerMoveHorizThreshold)
                            {
                                handledFingerMoveInput = true;
                                gesture = EGestureType.Down;
                                NotifyGestureType();
                            }
                        }
                        else if (Mathf.Abs(deltaMousePosX) >= Mathf.Abs(deltaMousePosY))//x
                        {
                            if ( deltaMousePosX < -fFingerMoveHorizThreshold)//left
                            {
                                handledFingerMoveInput = true;
                                gesture = EGestureType.Left;
                                NotifyGestureType();
                            }
                            else if ( deltaMousePosX > fFingerMoveHorizThreshold)//right
                            {
                                handledFingerMoveInput = true;
                                gesture = EGestureType.Right;
                                NotifyGestureType();
                            }
                        }
                        else//y
                        {                    
                            if ( deltaMousePosY > fFingerMoveVertThreshold)//up
                            {
                                handledFingerMoveInput = true;
                                gesture = EGestureType.Up;
                                NotifyGestureType();
                            }
                        }
                    }
                }
                else
                {
                    // With no finger on screen, tracking ends.
                    handledFingerMoveInput = true;
                }
            }
        }
    }

    private void NotifyGestureType()
    {
        if (gesture != EGestureType.None)
        {
            // During dispatch, removals are queued instead. The loop re-reads Count, so a listener
            // registered during dispatch is called in the same pass. A listener unregistered
            // during dispatch is still called if it sits later in the list.
            BeginNotify();
            //通知所有的订阅者
            for (int t = 0; t < mNotifyList.Count; t++)
            {
                var iNotify = mNotifyList[t];
                iNotify.onDoGesture(gesture);
            }
            EndNotify();
        }
    }

    // 订阅IGesture事件
    public void RegisterNotify( IGesture notify )
    {
        // Duplicates are ignored, so each listener is notified once per gesture.
        if (!mNotifyList.Contains(notify))
        {
            mNotifyList.Add(notify);
        }
    }

    // 取消订阅IGesture事件
    public void UnRegisterNotify(IGesture notify)
    {
        // While a dispatch runs, removal waits in mPendingDelList so the index loop in
        // NotifyGestureType keeps a stable list.
        if (!mLockNotify)
        {
            if (mNotifyList.Contains(notify))
            {
                mNotifyList.Remove(notify);
            }
        }
        else
        {
            if (!mPendingDelList.Contains(notify))
            {
                mPendingDelList.Add(notify);
            }
        }
    }

    private void BeginNotify()
    {
        mLockNotify = true;
    }

    private void EndNotify()
    {
        // The flag is cleared first, then queued listeners still present are removed and the queue
        // is emptied.
        mLockNotify = false;

        if (mPendingDelList.Count > 0)
        {
            for (int t = 0; t < mPendingDelList.Count; t++)
            {
                if (mNotifyList.Contains(mPendingDelList[t]))
                {
                    mNotifyList.Remove(mPendingDelList[t]);
                }
            }
            mPendingDelList.Clear();
        }
    }
}
