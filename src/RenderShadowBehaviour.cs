/*
 * Forwards a camera's OnPostRender callback to an assigned RenderShadow, and does nothing until
 * SetRenderShadow has supplied one.
 */
using UnityEngine;

public class RenderShadowBehaviour : MonoBehaviour
{
    private RenderShadow mRenderShadow;

    public void SetRenderShadow(RenderShadow rs)
    {
        mRenderShadow = rs;
    }

    public void OnPostRender()
    {
        if (mRenderShadow == null)
        {
            return;
        }

        mRenderShadow.OnPostRender();
    }
}
