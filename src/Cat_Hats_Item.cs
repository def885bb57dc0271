/*
 * A shop cell for one cat hat, built on SkinItemBase. Init parses the hat name and loads its price
 * and sprite. Start finds the matching Skin_Hats record by ID to show it as owned or timed, and
 * switches it on if it is the saved hat. The overrides check and report diamonds, save a newly
 * chosen hat, mark a bought hat owned (State 1) and expire a timed one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cat_Hats_Item : SkinItemBase {
    private CatHatsType _hatsType;

    public Cat_Hats_Item () {

    }

    /// <summary>
    /// Init runs before Unity's Start, so it calls base.Start itself to resolve the widgets used
    /// below.
    /// </summary>
    public override void Init (string type) {
        base.Start ();
        // Enum.Parse throws ArgumentException for a name that is not a CatHatsType; the match is
        // case-sensitive.
        _hatsType = (CatHatsType)System.Enum.Parse (typeof (CatHatsType), type);
        price = Singleton<SkinSystemModel>.Instance.GetHatsPrice ((int)_hatsType);
        _priceText.text = price.ToString (string.Empty);
        _image.sprite = Resources.Load<Sprite> ("Sprites/SkinItem/Hats/" + _hatsType);
        _image.GetComponent<RectTransform> ().sizeDelta = new Vector2 (250f, 250f);
    }

    void Start () {
        // If Init has not run first, _hatsType is still its default and the lookup searches for ID
        // 0.
        ItemData = Singleton<SkinSystemModel>.Instance.SkinData.Skin_Hats.Find (p => {
            return p.ID == (int)_hatsType;
        });
        if(ItemData != null) {
            // State 1 is owned, and 2 is owned for a limited time with a countdown; 0 leaves the
            // cell as for sale.
            if(ItemData.State == 1 || ItemData.State == 2) {
                ChangeUIComponent ();
                // This uses the base toggle, so the saved hat is not written again and no select
                // event is reported.
                base.ToggleOnClickEvent (Singleton<SkinSystemModel>.Instance.SkinData.CatHats == _hatsType);
                if(ItemData.State == 2) {
                    ShowCountdown ();
                }
            }
        }
    }

    protected override bool GemIsEnough () {
        bool isEnough = Singleton<DiamondSystemModel>.Instance.DiamondIsEnough (price);
        // Reports buy or no_money, labelled hat_, then the hat name, then _ and the price.
        PlatformUtils.ReportEvent ("skin_shop", isEnough ? "buy" : "no_money", "hat_" + _hatsType + "_" + price);
        return isEnough;
    }

    protected override void ToggleOnClickEvent (bool ison) {
        base.ToggleOnClickEvent (ison);
        // Only switching on changes the saved hat.
        if (ison) {
            Singleton<SkinSystemModel>.Instance.SkinData.CatHats = _hatsType;
            PlatformUtils.ReportEvent ("skin_shop", "select", "hat_" + _hatsType);
        }
    }

    protected override void AddLocalData () {
        base.AddLocalData ();
        // Find must match a record here; a missing one makes the State assignment throw
        // NullReferenceException.
        Singleton<SkinSystemModel>.Instance.SkinData.Skin_Hats.Find (p => {
            return p.ID == (int)_hatsType;
        }).State = 1;
    }

    /// <summary>
    /// On expiry the record drops to unowned and, if this hat was selected, the selection falls
    /// back to Common.
    /// </summary>
    protected override void TimeLimitEndLogic () {
        base.TimeLimitEndLogic ();
        var data = Singleton<SkinSystemModel>.Instance.GetSkinItem (Skin_Type.Hats, (int)_hatsType);
        data.State = 0;
        if (Singleton<SkinSystemModel>.Instance.SkinData.CatHats == _hatsType) {
            Singleton<SkinSystemModel>.Instance.SkinData.CatHats = CatHatsType.Common;
        }
    }
}
