/*
 * A shop cell for one cat cloth, built on SkinItemBase. Init parses the cloth name and loads its
 * price and sprite. Start then finds the saved Skin_Clothers record with the same ID, shows it as
 * owned or timed, and switches it on if it is the selected cloth. The overrides handle the rest:
 * GemIsEnough checks and reports the diamonds for a purchase, ToggleOnClickEvent saves a new pick,
 * AddLocalData marks the record owned, and TimeLimitEndLogic expires it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cat_Clothers_Item : SkinItemBase {
    private CatClothersType _clothersType;

    public Cat_Clothers_Item () {

    }

    /// <summary>
    /// Init runs before Unity's Start, so it calls base.Start itself to resolve the widgets used
    /// below.
    /// </summary>
    public override void Init (string type) {
        base.Start ();
        // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is not a
        // CatClothersType.
        _clothersType = (CatClothersType)System.Enum.Parse (typeof (CatClothersType), type);
        price = Singleton<SkinSystemModel>.Instance.GetClothersPrice ((int)_clothersType);
        _priceText.text = price.ToString (string.Empty);
        _image.sprite = Resources.Load<Sprite> ("Sprites/SkinItem/Clothers/" + _clothersType);
        _image.GetComponent<RectTransform> ().sizeDelta = new Vector2 (250f, 250f);
    }

    void Start () {
        // Start relies on Init having set _clothersType; otherwise it looks up the record whose ID
        // is 0.
        ItemData = Singleton<SkinSystemModel>.Instance.SkinData.Skin_Clothers.Find (p => {
            return p.ID == (int)_clothersType;
        });
        if(ItemData != null) {
            // State 0 is unowned, 1 owned and 2 owned for a limited time, which also shows a
            // countdown.
            if(ItemData.State == 1 || ItemData.State == 2) {
                ChangeUIComponent ();
                // This calls the base toggle directly, so restoring the look neither re-saves the
                // selection nor reports a select event.
                base.ToggleOnClickEvent (Singleton<SkinSystemModel>.Instance.SkinData.CatClothers == _clothersType);
                if(ItemData.State == 2) {
                    ShowCountdown ();
                }
            }
        }
    }

    protected override bool GemIsEnough () {
        bool isEnough = Singleton<DiamondSystemModel>.Instance.DiamondIsEnough (price);
        // Both outcomes are reported, labelled cloth_, then the cloth name, then _ and the price.
        PlatformUtils.ReportEvent ("skin_shop", isEnough ? "buy" : "no_money", "cloth_" + _clothersType + "_" + price);
        return isEnough;
    }

    protected override void ToggleOnClickEvent (bool ison) {
        base.ToggleOnClickEvent (ison);
        // Only switching on saves; switching off leaves the saved pick for the toggle that is
        // switched on to overwrite.
        if (ison) {
            Singleton<SkinSystemModel>.Instance.SkinData.CatClothers = _clothersType;
            PlatformUtils.ReportEvent ("skin_shop", "select", "cloth_" + _clothersType);
        }
    }

    protected override void AddLocalData () {
        base.AddLocalData ();
        // The record is assumed to exist; without one, Find returns null and setting State throws
        // NullReferenceException.
        Singleton<SkinSystemModel>.Instance.SkinData.Skin_Clothers.Find (p => {
            return p.ID == (int)_clothersType;
        }).State = 1;
    }

    /// <summary>
    /// On expiry the record drops to unowned and, if this cloth was selected, the selection falls
    /// back to Common.
    /// </summary>
    protected override void TimeLimitEndLogic () {
        base.TimeLimitEndLogic ();
        var data = Singleton<SkinSystemModel>.Instance.GetSkinItem (Skin_Type.Clothers, (int)_clothersType);
        data.State = 0;
        if (Singleton<SkinSystemModel>.Instance.SkinData.CatClothers == _clothersType) {
            Singleton<SkinSystemModel>.Instance.SkinData.CatClothers = CatClothersType.Common;
        }
    }
}
