/*
 * Spawns short-lived UI feedback: a tween that starts from a world point's screen position,
 * '+score' labels cloned from prefabs, and particle effects attached to UI parents. Each spawner
 * loads a prefab through ObjectLoader, instantiates it, releases the loaded resource, positions
 * the clone and schedules its destruction. The lifetime comes from a tween or particle duration,
 * or else a fixed default. Only EffectPlay is an instance method, and it keeps its clone and ID in
 * fields for the caller.
 */
using UnityEngine;
using DG.Tweening;
using UGUI;
using UnityEngine.UI;

public class MiscUIAnimation
{
    /// <summary>
    /// Last clone created by EffectPlay on this instance; each call overwrites it, and it stays set
    /// after a timed destroy.
    /// </summary>
    public GameObject obscore;
    private int mId = 0;

    public static void HPAnimationShow(GameObject WaveObject, Vector3 v3)
    {
        int designWidth = 720;
        int designHeight = 1280;
        Debug.LogError("Screen.width=" + Screen.width + " Screen.height=" + Screen.height);

        CanvasScaler Sca = GameObject.Find("Canvas").gameObject.GetComponent<CanvasScaler>();
      // Blends the width and height ratios by matchWidthOrHeight. With reference 1080x1920 and
      // match 0, factor is 720/1080 ≈ 0.667; with reference 720x1280 it is 1 whatever the match.
      float factor = designWidth / Sca.referenceResolution.x * (1 - Sca.matchWidthOrHeight) + designHeight / Sca.referenceResolution.y * Sca.matchWidthOrHeight;
      Vector2 position = RectTransformUtility.WorldToScreenPoint(CameraManager.Instance.pMainCamera.pCamera, v3);
      // Screen pixels are divided by the factor and y is negated before being handed to the
      // one-second tween together with Vector3.zero.
      Vector3 v = new Vector3(position.x / factor, -(position.y / factor));
      UITweenPosition.Begin(WaveObject, 1f, v, Vector3.zero);
    }

    //BounsFontShow
    public static void BounsFontShow(Transform parent, int score = 5, string prefabObject = null)
    {
        GameObject bounsObj;
         ResGameObject InputPrefabRes = ObjectLoader.LoadGameObject(prefabObject);
         float EffectTime = 1;
 
         if (null != InputPrefabRes)
         {
            bounsObj = Object.Instantiate(InputPrefabRes.pPrefab);
            bounsObj.name = "BounsOB";
            bounsObj.SetActive(true);
            InputPrefabRes.Destroy();
            bounsObj.transform.SetParent(parent);
            bounsObj.transform.localScale = Vector3.one;
            bounsObj.transform.localPosition = Vector3.zero;
            bounsObj.transform.localRotation = Quaternion.identity;
             Transform BounsText = bounsObj.transform.Find("BounsChild/BounsTxt");
            if (BounsText) {
            BounsText.GetComponent<Text>().text = "+" + score.ToString();
            UITweenPosition u2 = bounsObj.transform.Find("BounsChild").GetComponent<UITweenPosition>();
            if (u2) {
            // Lifetime follows the BounsChild tween duration; without the text or the tween, the
            // clone is destroyed after the 1-second default.
            EffectTime = u2.duration;
            }
            }
            Object.Destroy(bounsObj, EffectTime);
         }
 
    }



    //全局结算时动态UI显示
    public static void UpdateScoreShow(Transform tf, int score = 0, string prefabObject = null)
    {
        GameObject bounsObj;
        ResGameObject InputPrefabRes = ObjectLoader.LoadGameObject(prefabObject, false);
        float EffectTime = 3;

        if (null != InputPrefabRes)
        {
            bounsObj = Object.Instantiate(InputPrefabRes.pPrefab);
            bounsObj.name = "ObScore";
            bounsObj.SetActive(true);
            InputPrefabRes.Destroy();
            // Unlike BounsFontShow, the clone gets no parent and only copies the target's world
            // position; its default lifetime is 3 seconds.
            bounsObj.transform.position = tf.position;
            Transform BounsText = bounsObj.transform.Find("GameScore");
            if (BounsText)
            {
                BounsText.GetComponent<Text>().text = "+" + score.ToString();
                UITweenPosition u2 = BounsText.GetComponent<UITweenPosition>();
                if (u2)
                {
                    EffectTime = u2.duration;
                }
            }
            Object.Destroy(bounsObj, EffectTime);
        }

    }

    public static float EffectStaticPlay(Transform tf, string Path, Vector3 v3, UIBoxBase uiBoxBase = null)
    {
        // Takes the text after the last slash as the clone's name, so 'Effects/Star' becomes
        // 'Star'; with no slash, LastIndexOf gives -1 and the whole path is used.
        string bname = Path.Substring(Path.LastIndexOf('/') + 1, Path.Length - Path.LastIndexOf('/') - 1);
        GameObject obscore;
        ResGameObject InputPrefabRes = ObjectLoader.LoadGameObject(Path);
        float EffectTime = 2;

        if (null != InputPrefabRes)
        {
            obscore = Object.Instantiate(InputPrefabRes.pPrefab);
            obscore.name = bname;
            obscore.SetActive(true);
            InputPrefabRes.Destroy();
            obscore.transform.SetParent(tf);
            obscore.transform.localScale = v3;
            // Copies the world position the clone kept through SetParent into its local position,
            // so that offset is then measured from tf.
            obscore.transform.localPosition = obscore.transform.position;

            Renderer[] particleRenderers = obscore.GetComponentsInChildren<Renderer>();
            if (particleRenderers != null && uiBoxBase != null)
            {
                foreach (var r in particleRenderers)
                {
                    // Renderers adopt the box canvas's sorting layer and order so the particles
                    // draw at the UI's level; this is skipped when uiBoxBase is null.
                    r.sortingLayerName = uiBoxBase.pCanvas.sortingLayerName;
                    r.sortingOrder = uiBoxBase.pCanvas.sortingOrder;
                }
            }
            Object.Destroy(obscore, EffectTime);
        }

        return EffectTime;

    }

    //特效Show
    //tf 父节点 Path 特效地址（不用加Res\) loopFlag == true 无限loop
    public ParticleSystem EffectPlay(Transform tf, string Path, Vector3 v3, UIBoxBase uiBoxBase = null, int ID = 0, bool loopFlag = false, bool canveSpe = false)
    {
        // The ID is recorded before loading, so it is kept even when the prefab fails to load.
        pId = ID;
        string bname = Path.Substring(Path.LastIndexOf('/') + 1, Path.Length - Path.LastIndexOf('/') - 1);
        ResGameObject InputPrefabRes = ObjectLoader.LoadGameObject(Path);
        float EffectTime = 2;

        if (null != InputPrefabRes)
        {
            obscore = Object.Instantiate(InputPrefabRes.pPrefab);
            obscore.name = bname;
            obscore.SetActive(true);
            InputPrefabRes.Destroy();
            obscore.transform.SetParent(tf);
            obscore.transform.localScale = v3;
            obscore.transform.localPosition = obscore.transform.position;

            Renderer[] particleRenderers = obscore.GetComponentsInChildren<Renderer>();
            if (particleRenderers != null && uiBoxBase != null)
            {
                foreach (var r in particleRenderers)
                {
                    r.sortingLayerName = uiBoxBase.pCanvas.sortingLayerName;
                    if (!canveSpe)
                    {
                        r.sortingOrder = uiBoxBase.pCanvas.sortingOrder;
                    }
                    else
                    {
                        // canveSpe places the renderers one order below the canvas so they draw
                        // behind it.
                        r.sortingOrder = uiBoxBase.pCanvas.sortingOrder - 1;
                    }
                }
            }
            ParticleSystem obps0 = obscore.GetComponent<ParticleSystem>();
            if (obps0)
            {
                // Only a ParticleSystem on the root object sets the lifetime; one on a child
                // leaves the 2-second default.
                EffectTime = obps0.duration;
            }
            // Looping effects are not scheduled for destruction; the clone stays reachable through
            // obscore.
            if (loopFlag != true)
            {
                Object.Destroy(obscore, EffectTime);
            }
            // The returned system may come from the root or a child; null is returned when loading
            // fails or no system exists.
            ParticleSystem obps = obscore.GetComponentInChildren<ParticleSystem>();
            if (obps)
            {
                return obps;
            }
        }
        return null;
    }

    public int pId
    {
        get { return mId; }
        set { mId = value; }
    }
}
