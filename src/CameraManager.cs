/*
 * Gives the game one camera wrapper whose pCamera looks up the engine's main camera on every read
 * instead of storing it.
 */
using UnityEngine;

/// <summary>
/// 相机管理: the game's main camera.
/// </summary>
public class CameraManager : SingletonNoMono<CameraManager>
{
    public class GameCamera
    {
        public Camera pCamera
        {
            get { return Camera.main; }
        }
    }

    private GameCamera mMainCamera = new GameCamera();

    public GameCamera pMainCamera
    {
        get { return mMainCamera; }
    }
}
