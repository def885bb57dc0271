/*
 * Shop tile for one trace skin. It is set up like the theme tile: Init parses the TraceType name,
 * looks up the trace price and artwork, and Start turns an owned or time-limited trace into a
 * selection toggle. The selected trace is written to SkinData.Traces, and the record lives in
 * Skin_Traces.
 */
using UnityEngine;
using UnityEngine.UI;

public class Traces_Item : SkinItemBase {
    private TraceType _traceType;
    
    public Traces_Item () {

    }

    public override void Init (string type) {
        base.Start ();
        // Throws if the name from SkinShop is not a TraceType member.
        _traceType = (TraceType)System.Enum.Parse (typeof (TraceType), type);
        price = Singleton<SkinSystemModel>.Instance.GetTracesPrice((int)_traceType);
        _priceText.text = price.ToString (string.Empty);
        _image.sprite = Resources.Load<Sprite> ("Sprites/SkinItem/Traces/" + _traceType);
        _image.GetComponent<RectTransform> ().sizeDelta = new Vector2 (250f, 250f);
    }

    void Start () {
        ItemData = Singleton<SkinSystemModel>.Instance.SkinData.Skin_Traces.Find (p => {
            return p.ID == (int)_traceType;
        });
        if(ItemData != null) {
            // Records with State 0, or none found, keep the buy button.
            if(ItemData.State == 1 || ItemData.State == 2) {
                ChangeUIComponent ();
                // Using the base version marks the saved selection on screen without writing
                // Traces or reporting an event.
                base.ToggleOnClickEvent (Singleton<SkinSystemModel>.Instance.SkinData.Traces == _traceType);
                if(ItemData.State == 2) {
                    ShowCountdown ();
                }
            }
        }
    }

    protected override bool GemIsEnough () {
        bool isEnough = Singleton<DiamondSystemModel>.Instance.DiamondIsEnough (price);
        // For example, a trace priced 200 is reported as trace_<name>_200, whether or not the
        // purchase can go ahead.
        PlatformUtils.ReportEvent ("skin_shop", isEnough ? "buy" : "no_money", "trace_" + _traceType + "_" + price);
        return isEnough;
    }

    protected override void ToggleOnClickEvent (bool ison) {
        base.ToggleOnClickEvent (ison);
        if (ison) {
            // Only switching on selects the trace; the group switching this toggle off leaves
            // Traces to whichever item was switched on.
            Singleton<SkinSystemModel>.Instance.SkinData.Traces = _traceType;
            PlatformUtils.ReportEvent ("skin_shop", "select", "trace_" + _traceType);
        }
    }

    protected override void AddLocalData () {
        base.AddLocalData ();
        // The base call has already deducted the price; this marks the trace owned, leaving it
        // unselected.
        Singleton<SkinSystemModel>.Instance.SkinData.Skin_Traces.Find (p => {
            return p.ID == (int)_traceType;
        }).State = 1;
    }

    /// <summary>
    /// On expiry the record drops to unowned and, if this trace was selected, the selection falls
    /// back to Common.
    /// </summary>
    protected override void TimeLimitEndLogic () {
        base.TimeLimitEndLogic ();
        var data = Singleton<SkinSystemModel>.Instance.GetSkinItem (Skin_Type.Traces, (int)_traceType);
        data.State = 0;
        if (Singleton<SkinSystemModel>.Instance.SkinData.Traces == _traceType) {
            Singleton<SkinSystemModel>.Instance.SkinData.Traces = TraceType.Common;
        }
    }
}
