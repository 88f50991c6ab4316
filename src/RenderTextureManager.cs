/*
 * Singleton system that creates, tracks and destroys RenderTexObj instances, giving each a unique
 * id from a running counter. UI objects are parented under a shared root at (1000,1000,1000) and
 * get the default transparent, single-layer camera setup. Plain objects are left unparented with
 * the camera's own settings. On system destroy, every tracked object is released and the list is
 * cleared.
 */
using System.Collections.Generic;
using UnityEngine;

public class RenderTextureManager : SystemBase
{
	#region 字段

	private const string RENDERTEXTURE_ROOT = "RenderTextureRoot";

	/// <summary>
	/// Incremented before each use, so the first id is 1.
	/// </summary>
	private uint mIdCount = 0;
	private GameObject mRenderTextureRoot;
	private List<RenderTexObj> mRenderTexObjList = new List<RenderTexObj>();

	#endregion

	#region 静态实现
	/// <summary>
	/// The lock lets only one thread run the lazy creation in Instance at a time, so a single
	/// instance is made.
	/// </summary>
	private static readonly object mLock = new object();
	private static RenderTextureManager mInstance = null;

	public static RenderTextureManager Instance
	{
		get {
			lock (mLock)
			{
				if (mInstance == null)
					mInstance = new RenderTextureManager();
				return mInstance;					
			}					
		}
	}

	#endregion

	#region 方法

	protected override void OnSystemInit()
	{
        base.OnSystemInit();
		if (null == mRenderTextureRoot)
		{
			mRenderTextureRoot = new GameObject(RENDERTEXTURE_ROOT);
			mRenderTextureRoot.transform.position = new Vector3(1000,1000,1000);
			GameObject.DontDestroyOnLoad(mRenderTextureRoot);
		}
	}

	public RenderTexObj CreateRenderTexObjectForUI(int width, int height)
	{
		RenderTexObj renderObj = new RenderTexObj();
		// Without its texture the camera would draw to the screen, so a failed pair is released.
		if (!renderObj.Init(width, height, ++mIdCount))
		{
			renderObj.Destroy();
			return null;
		}
		// Creates the root here as well in case OnSystemInit has not run yet; this path does not
		// call DontDestroyOnLoad on it.
		if (null == mRenderTextureRoot)
		{
			mRenderTextureRoot = new GameObject(RENDERTEXTURE_ROOT);
			mRenderTextureRoot.transform.position = new Vector3(1000,1000,1000);
		}
		renderObj.SetParent(mRenderTextureRoot.transform);
		renderObj.SetCameraDefaultParam();
		mRenderTexObjList.Add(renderObj);
		return renderObj;
	}

	public RenderTexObj CreateRenderTexObject(int width, int height)
	{
		RenderTexObj renderObj = new RenderTexObj();
		// Without its texture the camera would draw to the screen, so a failed pair is released.
		if (!renderObj.Init(width, height, ++mIdCount))
		{
			renderObj.Destroy();
			return null;
		}
		mRenderTexObjList.Add(renderObj);
		return renderObj;
	}

	public void DestroyRenderObj(uint id)
	{
		// Ids come from the running counter, so at most one entry matches.
		for (int i = 0; i < mRenderTexObjList.Count; i++)
		{
			if (mRenderTexObjList[i].pId == id)
			{
				mRenderTexObjList[i].Destroy();
				mRenderTexObjList.RemoveAt(i);
			}
		}
	}
	protected override void OnSystemDestroy()
	{
        base.OnSystemDestroy();
		for (int i = 0; i < mRenderTexObjList.Count; i++)
			mRenderTexObjList[i].Destroy();
		mRenderTexObjList.Clear();
	}
	#endregion
}
