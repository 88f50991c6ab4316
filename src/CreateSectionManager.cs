using UnityEngine;

/// <summary>
/// 普通关卡路段: the road pieces of the sections hang under pRoadRoot.
/// </summary>
public class CreateSectionManager : SingletonNoMono<CreateSectionManager>
{
    private GameObject mRoadRoot;

    public Transform pRoadRoot
    {
        get
        {
            if (mRoadRoot == null)
                mRoadRoot = new GameObject("SectionRoad");
            return mRoadRoot.transform;
        }
    }

    public void HideSectionRoad()
    {
        if (mRoadRoot != null)
            mRoadRoot.SetActive(false);
    }
}
