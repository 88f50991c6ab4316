/*
 * Shows a panel of activity cards and routes a click on a card to a detail panel. OnCreate finds
 * the close button and the card template under PropList. Each OnShow rebuilds the cards from that
 * template, and each card loads its two images from the DLActivityData row for its id. A click on
 * a card's cost button passes the card's id back to the panel, which hides itself and opens
 * DLActiviyExplicationPanel with that id.
 */
using UnityEngine;

public class DLActiviyPanel2 : UIBoxBase {
    private UIButton CloseBtn;
    //GoodsItem
    private GameObject GoodsSample;
    /// <summary>
    /// One card cloned from the template; it keeps only its id and raises OnItemClickGoods with it,
    /// leaving the reaction to the owning panel.
    /// </summary>
    private class GoodsItem : UIElement {

        private const string ActivityImagesPath = "Image/DLActiviyPanel/{0}";
        private int id ;
        public delegate void GoodsDelegate(int GooodsId);
        public GoodsDelegate OnItemClickGoods;

        private UIButton CostBtnSpace;
        private UIImage Content;
        private UIImage HeadImg;


        protected override void OnCreate () {
            base.OnCreate ();
            CostBtnSpace = GetElement<UIButton> ("CostBtnSpace");
            CostBtnSpace.OnBindEventClick (OnBuyGoodsClick);
            Content      = GetElement<UIImage>("Content");
            HeadImg      = GetElement<UIImage>("HeadImg");
        }

        private void OnBuyGoodsClick ( GameObject go) {
            if ( OnItemClickGoods!=null){
                OnItemClickGoods(id);
            }
        }

        /// <summary>
        /// The id must be a key of DLActivityData.dataMap, or the indexer throws; content and
        /// headImg are file names put into the image path, e.g. id 2 whose content is "a" loads
        /// Image/DLActiviyPanel/a.
        /// </summary>
        public void SetUI(int goodsId) {
            id = goodsId;
            Content.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ActivityImagesPath, ConfigDataT<DLActivityData>.dataMap[id].content)));
            HeadImg.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(string.Format(ActivityImagesPath, ConfigDataT<DLActivityData>.dataMap[id].headImg)));
        }
    }

    protected override void OnCreate() {
        base.OnCreate();
        CloseBtn = this.GetElement<UIButton>("CloseBtn");
        CloseBtn.OnBindEventClick (BtnClick);
        // The template is looked up by path once here; the cards are clones of it added at show
        // time.
        GoodsSample = transform.Find("PropList/MiddleScroll/Content/GoodsItem").gameObject;

    }

    protected override void OnShow() {
        base.OnShow();
        InitGoodsItem();
    }

    /// <summary>
    /// Runs on every show: the cards of the last show are dropped, then four cards named GoodsItem1 to
    /// GoodsItem4 are added, using ids 1 to 4.
    /// </summary>
    private void InitGoodsItem() {
        RemoveDynamicElements(true, 0);
        for (int i = 1; i <= 4; i++) {
            GoodsItem item = AddElement<GoodsItem> ( GoodsSample, string.Format ("GoodsItem{0}",i));
            item.SetUI(i);
            item.OnItemClickGoods = OnItemClickGoods;
            item.Show();
        }
    }

    protected override void OnHide() {}

    private void BtnClick ( GameObject go){
        if (go.name.Equals("CloseBtn")) {
            Hide();
        }
    }

    private void  OnItemClickGoods(int ItemID) {
        // This panel hides before the detail panel is created, so only the detail panel stays
        // open.
        Hide();
        DLActiviyExplicationPanel panel  = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLActiviyExplicationPanel>(null, null);
        panel.setparam(ItemID);
        if (null!=panel){
            panel.Show(); 
        }
    }

}
