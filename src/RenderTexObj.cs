/*
 * Pairs a new camera with its own render texture for offscreen drawing, and exposes the camera's
 * clear, culling, projection and transform settings as pass-through properties. Init must run
 * first because it creates the camera. SetParent and SetCameraDefaultParam then place and
 * configure it, and Destroy releases both.
 */
using UnityEngine;

public class RenderTexObj
{
	#region 字段

	private const string RENDER_CAMERA_NAME = "RenderCamera_{0}";

	private uint mId;
	private RenderTexture mRenderTexture;
	private Camera mCamera;

	#endregion

	#region 属性

	public uint pId
	{
		get { return mId; }
		set { mId = value; }
	}

	public RenderTexture pRenderTexture
	{
		get { return mRenderTexture; }
		set { mRenderTexture = value; }
	}

	public Camera pCamera
	{
		get { return mCamera; }
		set { mCamera = value; }
	}

	/// <summary>
	/// These camera properties dereference mCamera, so they throw before Init or after Destroy.
	/// </summary>
	public CameraClearFlags pClearFlags
	{
		get { return mCamera.clearFlags; }
		set { mCamera.clearFlags = value; }
	}

	public Color pCameraColor
	{
		get { return mCamera.backgroundColor; }
		set { mCamera.backgroundColor = value; }
	}

	public int pCullingMask
	{
		get { return mCamera.cullingMask; }
		set { mCamera.cullingMask = value; }
	}

	public bool pCameraOrthographic
	{
		get { return mCamera.orthographic; }
		set { mCamera.orthographic = value; }
	}

	public float pCameraOrthographicSize
	{
		get { return mCamera.orthographicSize; }
		set { mCamera.orthographicSize = value; }
	}

	public float pCameraNear
	{
		get { return mCamera.nearClipPlane; }
		set { mCamera.nearClipPlane = value; }
	}

	public float pCameraFar
	{
		get { return mCamera.farClipPlane; }
		set { mCamera.farClipPlane = value; }
	}

	public Vector3 pCameraPosition
	{
		get { return mCamera.transform.position; }
		set { mCamera.transform.position = value; }
	}

	public Vector3 pCameraEulerAngles
	{
		get { return mCamera.transform.eulerAngles; }
		set { mCamera.transform.eulerAngles = value; }
	}

	#endregion

	#region 方法

	/// <summary>
	/// Returns false if the texture with its 24-bit depth buffer cannot be created. The camera
	/// already exists at that point, so the caller must call Destroy.
	/// </summary>
	public bool Init(int texWidth, int texHeight, uint id)
	{
		mId = id;
		string cameraName = string.Format(RENDER_CAMERA_NAME, mId);
		GameObject cameraGo = new GameObject(cameraName);
		mCamera = cameraGo.AddComponent<Camera>();
		
		mRenderTexture = new RenderTexture(texWidth, texHeight, 24, RenderTextureFormat.ARGB32);
		if (mRenderTexture.Create() == true)
		{
			mRenderTexture.name = "RenderTexture_" + mId;
			mCamera.targetTexture = mRenderTexture;
			return true;
		}
		return false;
	}
	public void SetParent(Transform parent)
	{
		mCamera.transform.SetParent(parent, false);
		mCamera.transform.localScale = Vector3.one;
		// Cameras are spaced by id along local x; for example, id 2 sits at x 20.
		mCamera.transform.localPosition = new Vector3(mId*10, 0, 0);
		mCamera.transform.localRotation = Quaternion.identity;
	}

	public void SetCameraDefaultParam()
	{
		mCamera.clearFlags = CameraClearFlags.SolidColor;
		mCamera.backgroundColor = new Color(0, 0, 0, 0);
		// Only layer 12 is rendered, over transparent black, so pixels with nothing drawn stay
		// see-through.
		mCamera.cullingMask = 1 << 12;
	}

	public void Destroy()
	{
		if (null != mCamera)
		{
			mCamera.enabled = false;
			GameObject.Destroy(mCamera.gameObject);
			mCamera = null;
		}
		if (null != mRenderTexture)
		{
			// Release frees the texture's GPU memory before the object is destroyed. Nulling the
			// fields makes a repeated Destroy do nothing.
			mRenderTexture.Release();
			GameObject.Destroy(mRenderTexture);
			mRenderTexture = null;
		}
	}

	#endregion
}
