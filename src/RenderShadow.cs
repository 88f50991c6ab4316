using UnityEngine;

/// <summary>
/// 阴影绘制: draws the shadow after the render-to-texture camera has drawn (RenderShadowBehaviour). Rendering is not
/// rebuilt: drawing marks the frame it was drawn in.
/// </summary>
public class RenderShadow
{
    private int mRenderFrame = -1;

    public int pRenderFrame
    {
        get { return mRenderFrame; }
    }

    public void OnPostRender()
    {
        mRenderFrame = Time.frameCount;
    }
}
