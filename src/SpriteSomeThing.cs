/*
 * Holds one shared set of task-panel sprites. A lazily created single instance exposes public
 * Sprite fields that stay null until Init fills each one by loading from a fixed path under
 * Image/TaskPanel. Callers must call Init on Instance before reading the fields, and calling it
 * again reloads and reassigns every field.
 */
using UnityEngine;

public class SpriteSomeThing {

    private static SpriteSomeThing mInstance;

    /// 图片精灵
    public Sprite AchieveImg52001;
    public Sprite AchieveImg52003;
    public Sprite AchieveImg52005;
    public Sprite AchieveImg52006;
    public Sprite AchieveImg52107;
    public Sprite AchieveImg52243;
    public Sprite AchieveImg52261;
    public Sprite AchieveImg52269;
    public Sprite AchieveImg52277;
    public Sprite AchieveImg52109;
    public Sprite AchieveImg52112;
    public Sprite AchieveImg52305;
    public Sprite AchieveImg52113;
    public Sprite AchieveImg52115;
    public Sprite AchieveImg52117;
    public Sprite AchieveImg52119;
    public Sprite AchieveImg52121;
    public Sprite AchieveImg52373;
    public Sprite ObtainImg10041;
    public Sprite ObtainImg10042;

    /// <summary>
    /// Button state sprites, loaded in Init from the BtnGoFinish, BtnCanGet and BtnHadGet paths.
    /// </summary>
    public Sprite BtnGoFinishImg;
    public Sprite BtnCanGetImg;
    public Sprite BtnHadGetImg;
    
	/// <summary>
	/// The constructor is public, so instances can also be made apart from Instance; each such
	/// instance has its own fields and needs its own Init call.
	/// </summary>
	public SpriteSomeThing ()
	{
    }
    
    //唯一实例
    public static SpriteSomeThing Instance
    {
        get
        {

            // The instance is created on the first read of Instance and reused after that;
            // creating it loads nothing, so every field stays null until Init runs.
            if (mInstance == null)
            {
                mInstance = new SpriteSomeThing();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Nothing ties a field to its path except these lines, so a new sprite needs both a field and
    /// a matching assignment here.
    /// </summary>
    public void Init()
    {
        AchieveImg52001 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52001");
        AchieveImg52003 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52003");
        AchieveImg52005 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52005");
        AchieveImg52006 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52006");
        AchieveImg52107 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52107");
        AchieveImg52243 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52243");
        AchieveImg52261 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52261");
        AchieveImg52269 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52269");
        AchieveImg52277 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52277");
        AchieveImg52109 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52109");
        AchieveImg52112 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52112");
        AchieveImg52305 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52305");
        AchieveImg52113 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52113");
        AchieveImg52115 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52115");
        AchieveImg52117 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52117");
        AchieveImg52119 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52119");
        AchieveImg52121 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52121");
        AchieveImg52373 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/52373");

        ObtainImg10041 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/10041");
        ObtainImg10042 = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/10042");


        BtnGoFinishImg = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/BtnGoFinish");
        BtnCanGetImg = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/BtnCanGet");
        BtnHadGetImg = ObjectLoader.GetSpriteBySpriteHolder("Image/TaskPanel/BtnHadGet");

    }
}
