using System.Collections.Generic;
using UnityEngine;



public class HttpRequest
{
    //请求方法
    private enum HttpMethod
    {
        Get,
        Post,
    }


    public delegate void HttpRequestResult(EHttpResultType result, HttpRequest request);

    private const char PARAM_BEGIN = '?';
    private const char PARAM_KV_SPLIT = '=';
    private const char PARAM_PAIR_SPLIT = '&';
    /// <summary>
    /// CheckRestart allows a restart while mAutoRetryTimes is 0 to 3. That gives at most 4 restarts
    /// before it returns false.
    /// </summary>
    private const int MAX_RETRY_TIMES = 4;

    /// <summary>
    /// Measured in seconds, because mRequestElapsedTime adds up the deltaTime passed to Update.
    /// </summary>
    private const float MAX_WAITING_HTTP_REQUEST_TIME = 20.00f;

    //超时
    private const string TIME_OUT = "TIME_OUT";

    //请求ID
    private uint mId;

    //Get模式的参数，Post依赖于mWWWForm里的数据
    private Dictionary<string, object> mGetParam = null;

    /// <summary>
    /// Counts the restarts CheckRestart has allowed. ResetState clears it.
    /// </summary>
    private int mAutoRetryTimes = 0;

    //消息等待时间
    private float mRequestElapsedTime = 0.0f;

    //www
    private UnityEngine.WWW mWWW = null;

    private string mUrl = string.Empty;

    private string mPostParam = string.Empty;

    //http头
    private Dictionary<string, string> mHeaders = new Dictionary<string, string>();

    //错误
    private string mErrorString = string.Empty;

    //返回结果
    private string mResultText = string.Empty;

    //请求是否失败
    private bool mIsError = false;

    //请求完成，无论失败和成功
    private bool mIsDone = false;

    private HttpRequestResult mHttpRequestResult = null;

    private HttpMethod mHttpMethod;

    /// <summary>
    /// The manager reads this to decide whether the blocking page must stay up while this request
    /// is pending.
    /// </summary>
    private bool mNeedBlock = false;

    private IHttpRequest mHttpRequest = null;

    public HttpRequest(string url)
    {
        mUrl = url;
    }

    public uint pId
    {
        get { return mId; }
        set { mId = value; }
    }
    public string pUrl
    {
        get { return mUrl; }
    }

    public WWW pWWW
    {
        get
        {
            return mWWW;
        }
    }

    //访问时是否抛出异常
    public bool pIsError { get { return mIsError; } }

    public bool pIsDone { get { return mIsDone; } }



    //异常消息
    public string pErrorString { get { return mErrorString; } }

    //返回的数据
    public string pResultText { get { return mResultText; } }

    public HttpRequestResult pHttpRequestResult { get { return mHttpRequestResult; } }

    public bool pNeedBlock { get { return mNeedBlock; } set { mNeedBlock = value; } }

    //http请求结束回调
    public void SetOnHttpRequestDone(IHttpRequest request)
    {
        mHttpRequest = request;
    }

    public void SetListiner(HttpRequestResult result)
    {
        mHttpRequestResult = result;
    }

    /// <summary>
    /// Does work only while a WWW exists and the request is not done. Setting mIsDone makes later
    /// calls do nothing, so the sink is notified once. Elapsed time grows only on frames where the
    /// request is still unfinished.
    /// </summary>
    public void Update(float deltaTime)
    {
		if (mWWW != null && !mIsDone) 
		{
			if (CheckRequestDone ()) 
			{
				// An empty or null WWW error means success. A timeout leaves TIME_OUT here, so it
				// is reported as a failure.
				if (string.IsNullOrEmpty (mErrorString)) 
				{
					mIsError = false;
					mIsDone = true;
					NotifyOnHttpRequestDone (EHttpResultType.Success);
				} 
				else 
				{
					mIsDone = true;
					mIsError = true;
					NotifyOnHttpRequestDone(EHttpResultType.Fail);
				}
			}
			else 
			{
				mRequestElapsedTime += deltaTime;
			}
		}
    }

	public void GetFromUrl(Dictionary<string, object> param)
	{
		if (param == null) 
		{
			Logger.Error("Missing Param");
			return;
		}

		mHttpMethod = HttpMethod.Get;

		// For example, param {a:1, b:"x y"} gives url?a=1&b=x%20y&, and the trailing '&' is
		// removed below. A null param is logged and no WWW is created, so Update never advances
		// the request.
		string requetUrl = mUrl + PARAM_BEGIN;

		mGetParam = param;

		foreach (string key in param.Keys) 
		{
			// Keys are joined as they are, values as their ToString text escaped for a URL.
			requetUrl += key + PARAM_KV_SPLIT + System.Uri.EscapeDataString(System.Convert.ToString(param[key])) + PARAM_PAIR_SPLIT;
		}

		// Drops the last character. That is the trailing '&', or the '?' itself when param is
		// empty, which leaves the bare URL.
		requetUrl = requetUrl.Remove (requetUrl.Length - 1);

		// Creating the WWW starts the request right away. Its progress is only checked in Update.
		mWWW = new WWW (requetUrl);
	}

    public void PostToUrl(string jsonText, Dictionary<string, string> headers)
    {
        mHttpMethod = HttpMethod.Post;

        mHeaders = headers;

        mPostParam = jsonText;

        // The JSON is sent as a form with the single field JsonText.
        WWWForm mWWWForm = new WWWForm();
        mWWWForm.AddField("JsonText", jsonText);

        mWWW = new WWW(mUrl, mWWWForm);
    }



    #region 网络请求状态重置

    /// <summary>
    /// After this, mWWW is null, so Update does nothing until a new GetFromUrl or PostToUrl.
    /// </summary>
    public void Destroy()
    {
        ResetState();

        if (mWWW != null) 
        {
            mWWW.Dispose();
        }
        mWWW = null;        
    }

    private void ResetState()
    {
        mIsDone = false;
        mIsError = false;
        mResultText = string.Empty;
        mErrorString = string.Empty;

        mRequestElapsedTime = 0.0f;
        mAutoRetryTimes = 0;
    }
    #endregion

    //设置请求失败要通知的地方
    public void SetError()
    {
		// Notifies only while the WWW still exists. The result text is cleared, but mErrorString
		// is kept for the listener to read.
		if (mWWW != null) 
		{
			mResultText = string.Empty;
			NotifyRequestResult (EHttpResultType.Fail);
		}
    }

    //检查是否可以重新请求
    private bool CheckRestart()
    {
        // Counts 0 to 3 return true and add one; at 4 it returns false. The WWW is disposed, and
        // Update ignores a null WWW, so a new GetFromUrl or PostToUrl is needed to send again.
        if (mAutoRetryTimes >= 0 && mAutoRetryTimes < MAX_RETRY_TIMES)
        {
            mResultText = string.Empty;
            mErrorString = string.Empty;
            mIsError = false;
            mIsDone = false;
            mAutoRetryTimes++;

            if (mWWW != null)
            {
                mWWW.Dispose();
                mWWW = null;
            }
            return true;
        }
        return false;
    }

    //设置请求成功要通知的地方
    public void SetFinish()
    {
        if (mWWW != null)
        {
            mResultText = string.Empty;
            mErrorString = string.Empty;
            // mResultText is set before the listener runs, so the callback can read pResultText.
            mResultText = mWWW.text;
            NotifyRequestResult(EHttpResultType.Success);
        }
    }

    //是否请求完了，依赖于所有的数据返回
    private bool CheckRequestDone()
    {
        // A finished WWW wins over the timeout, and its error is copied as it is: empty or null on
        // success.
        if (mWWW != null && mWWW.isDone)
        {
            mErrorString = mWWW.error;
            return true;
        }

        //超时
        if (mRequestElapsedTime >= MAX_WAITING_HTTP_REQUEST_TIME)
        {
            mErrorString = TIME_OUT;
            return true;
        }
        return false;
    }

    //请求完成通知的地方
	private void NotifyRequestResult(EHttpResultType result)
    {
        // The listener is optional; with none set, the result is simply not delivered.
        if (mHttpRequestResult != null)
        {
			mHttpRequestResult(result, this);
        }
    }

    //请求结束通知
    private void NotifyOnHttpRequestDone(EHttpResultType type)
    {
        if (mHttpRequest != null)
        {
            mHttpRequest.OnHttpRequestDone(type, this);
        }
    }
}
