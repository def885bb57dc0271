/*
 * Shop tile for one block-fill theme. SkinShop adds it to a fresh item prefab and calls Init,
 * which finds the tile's widgets through the base Start and fills in the price and artwork.
 * Unity's later Start reads the saved record and, if the fill is owned or time-limited, swaps the
 * buy button for a selection toggle and starts the expiry countdown. Buying, selecting and expiry
 * each write either the fill's record in Skin_Theme or SkinData.BlockFill.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shape_Themes_Item : SkinItemBase {
    private BlockFillType _fillType;

    public Shape_Themes_Item () {
        
    }

    public override void Init (string type) {
        // Runs ahead of Unity's own Start so that _priceText and _image are already found for the
        // lines below.
        base.Start ();
        // type is the enum name built by SkinShop; Enum.Parse throws if the name is not a
        // BlockFillType member.
        _fillType = (BlockFillType)System.Enum.Parse (typeof (BlockFillType), type);
        price = Singleton<SkinSystemModel>.Instance.GetFillsPrice ((int)_fillType);
        _priceText.text = price.ToString (string.Empty);
        _image.sprite = Resources.Load<Sprite> ("Sprites/SkinItem/Themes/" + _fillType);
        _image.GetComponent<RectTransform> ().sizeDelta = new Vector2 (250f, 250f);
    }

    void Start () {
        ItemData = Singleton<SkinSystemModel>.Instance.SkinData.Skin_Theme.Find (p => {
            return p.ID == (int)_fillType;
        });
        if(ItemData != null) {
            // State 1 means owned and 2 means time-limited; any other value keeps the buy button
            // and price panel.
            if(ItemData.State == 1 || ItemData.State == 2) {
                ChangeUIComponent ();
                // Calls the base version directly, so opening the shop neither rewrites BlockFill
                // nor reports a select event.
                base.ToggleOnClickEvent (Singleton<SkinSystemModel>.Instance.SkinData.BlockFill == _fillType);
                if(ItemData.State == 2) {
                    ShowCountdown ();
                }
            }
        }
    }

    protected override bool GemIsEnough () {
        bool isEnough = Singleton<DiamondSystemModel>.Instance.DiamondIsEnough (price);
        // The event is reported whether or not the purchase can go ahead; for example, a fill
        // priced 300 is labelled fill_<name>_300.
        PlatformUtils.ReportEvent ("skin_shop", isEnough ? "buy" : "no_money", "fill_" + _fillType + "_" + price);
        return isEnough;
    }

    protected override void ToggleOnClickEvent (bool ison) {
        base.ToggleOnClickEvent (ison);
        if (ison) {
            Singleton<SkinSystemModel>.Instance.SkinData.BlockFill = _fillType;
            PlatformUtils.ReportEvent ("skin_shop", "select", "fill_" + _fillType);
        }
    }

    protected override void AddLocalData () {
        base.AddLocalData ();
        // Runs after the base has already deducted the price and turned the button into a toggle;
        // the fill is marked owned but is not selected until its toggle is switched on.
        Singleton<SkinSystemModel>.Instance.SkinData.Skin_Theme.Find (p => {
            return p.ID == (int)_fillType;
        }).State = 1;
    }

    /// <summary>
    /// On expiry the record drops back to unowned and, if this fill was selected, the selection
    /// falls back to Common, matching what SkinSystemCtrl does at load time.
    /// </summary>
    protected override void TimeLimitEndLogic () {
        base.TimeLimitEndLogic ();
        var data = Singleton<SkinSystemModel>.Instance.GetSkinItem (Skin_Type.Themes, (int)_fillType);
        data.State = 0;
        if (Singleton<SkinSystemModel>.Instance.SkinData.BlockFill == _fillType) {
            Singleton<SkinSystemModel>.Instance.SkinData.BlockFill = BlockFillType.Common;
        }
    }
}
