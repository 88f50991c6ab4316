/*
 * A singleton system that creates HTTP requests, keeps them in a list by id, and ticks each one in
 * OnSystemUpdate. As each request's IHttpRequest sink, it calls SetFinish or SetError when the
 * request ends, which runs the caller's listener, and then hides the shared blocking page if no
 * other blocking request is pending. Requests stay listed until RemoveRequest. Removals made
 * during the update loop are held in a pending list and applied after the loop.
 */
using System.Collections.Generic;
using UnityEngine;

public class HttpRequestManager : SystemBase, IHttpRequest
{
    #region 单例

    private static object mLock = new object();
    private static HttpRequestManager mInstance = null;

    public static HttpRequestManager Instance
    {
        get
        {
            lock (mLock)
            {
                if (mInstance == null)
                    mInstance = new HttpRequestManager();
            }

            return mInstance;
        }
    }

    #endregion

    /// <summary>
    /// Ids are pre-incremented, so the first is 1. RemoveRequest therefore treats 0 as no request.
    /// OnSystemDestroy resets the counter, so ids can repeat after that.
    /// </summary>
    private uint ID_COUNTER = 0;

    private List<HttpRequest> mRequestList = new List<HttpRequest>();

    private List<HttpRequest> mPendingDelList = new List<HttpRequest>();

    /// <summary>
    /// True while OnSystemUpdate loops over the requests. A RemoveRequest called from a listener
    /// during that loop is then deferred instead of changing the list mid-loop.
    /// </summary>
    private bool mIsUpdate = false;

    //阻隔界面
    private UipBlock mBlock = null;

    public HttpRequestManager()
    {

    }

    //创建Http请求
    public uint CreateGetRequest(string url, Dictionary<string, object> param, HttpRequest.HttpRequestResult requestNotify, bool needBlock = true)
    {
        // The listener, id and sink are set before anything polls the WWW, which only happens in
        // Update, so no callback can fire before they exist.
        HttpRequest request = new HttpRequest(url);
        request.SetListiner(requestNotify);
        request.pId = ++ID_COUNTER;
        request.GetFromUrl(param);

        request.pNeedBlock = needBlock;
        request.SetOnHttpRequestDone(this);

        mRequestList.Add(request);

        CreateBlock(needBlock);
        return request.pId;
    }

    public uint CreatePostRequest(string url, string jsonText, Dictionary<string, string> headers, HttpRequest.HttpRequestResult requestNotify, bool needBlock = true)
    {
        HttpRequest request = new HttpRequest(url);
        request.SetListiner(requestNotify);
        request.pId = ++ID_COUNTER;
        request.PostToUrl(jsonText, headers);
        request.pNeedBlock = needBlock;
        request.SetOnHttpRequestDone(this);

        mRequestList.Add(request);

        CreateBlock(needBlock);
        return request.pId;
    }

    //获得Http请求
    public HttpRequest GetRequest(uint id)
    {
        // Linear search. It returns null for an unknown id or a request that has already been
        // removed.
        for (int i = 0; i < mRequestList.Count; i++)
        {
            if (id == mRequestList[i].pId)
            {
                return mRequestList[i];
            }
        }
        return null;
    }

    //移除指定的http请求
    public void RemoveRequest(uint requestId)
    {
        if (requestId == 0)
        {
            return;
        }
        for (int i = 0; i < mRequestList.Count; i++)
        {
            if (requestId == mRequestList[i].pId)
            {
                // Inside the update loop, removing at i would shift later entries under the
                // running index, so the request is queued for EndUpdate.
                if (mIsUpdate)
                {
                    mPendingDelList.Add(mRequestList[i]);
                }
                else
                {
                    mRequestList.RemoveAt(i);
                }
                // Each id is unique, so the search stops at the first match.
                break;
            }
        }
    }

    protected override void OnSystemDestroy()
    {
        base.OnSystemDestroy();
        mRequestList.Clear();
        // The next request created gets id 1.
        ID_COUNTER = 0;
    }

    protected override void OnSystemUpdate(float deltaTime)
    {
        base.OnSystemUpdate(deltaTime);
        BeginUpdate();

        for (int i = 0; i < mRequestList.Count; i++)
        {
            // Each Update may call OnHttpRequestDone and then the caller's listener within this
            // same loop.
            mRequestList[i].Update(deltaTime);
        }



        EndUpdate();
    }

    private void BeginUpdate()
    {
        mIsUpdate = true;
    }

    private void EndUpdate()
    {
        if (mPendingDelList.Count > 0)
        {
            // Applies removals that were deferred during the loop above.
            for (int i = 0; i < mPendingDelList.Count; i++)
            {
                mRequestList.Remove(mPendingDelList[i]);
            }
            mPendingDelList.Clear();
        }
        mIsUpdate = false;
    }

    #region Http Block

    /// <summary>
    /// One UipBlock page is shared by every request. It is created from the current game state the
    /// first time it is needed, then shown again later. If creation returns null, nothing is shown.
    /// </summary>
    private void CreateBlock(bool needBlock)
    {
		if (!needBlock) 
		{
			return;
		}

        if (null != mBlock)
        {
            mBlock.Show();
            return;
        }
        mBlock = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<UipBlock>(null, null);

        if (null != mBlock)
        {
            mBlock.Show();
        }
    }

    /// <summary>
    /// If A and B both block and A finishes first, B is still pending, so the page stays. When B
    /// finishes, A is done and skipped, so the page hides.
    /// </summary>
    private void HideBlock(HttpRequest hr)
    {
		bool allDone = true;
		for (int i = 0; i < mRequestList.Count; i++)
		{
			if (mRequestList[i] == hr)
			{
				continue;
			}
			if (mRequestList[i].pNeedBlock && !mRequestList[i].pIsDone)
			{
				allDone = false;
			}
		}
		// Hidden only when no other pending request asked for blocking. Finished ones stay listed
		// until removed, so they are skipped too.
		if (allDone && null != mBlock)
		{
			mBlock.Hide();
		}
    }

    #endregion

    /// <summary>
    /// Update has already marked the request done. SetFinish or SetError then runs the listener
    /// before the block is hidden.
    /// </summary>
    public void OnHttpRequestDone(EHttpResultType type, HttpRequest request)
    {
        if (type == EHttpResultType.Success)
        {
            request.SetFinish();
            HideBlock(request);
        }
        else
        {
            request.SetError();
            HideBlock(request);
        }
    }
}
