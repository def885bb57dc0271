/*
 * Shared behaviour for one skin-shop tile. Each tile starts as a buy Button; once the item is
 * bought or found owned, ChangeUIComponent swaps it for a Toggle in the category's ToggleGroup.
 * TimeLimitEndLogic swaps it back when a time-limited item runs out. Subclasses supply the price
 * check, parse their own enum in Init, and extend purchase, selection and expiry to write their
 * record in SkinSystemModel. The widget lookup in Start must run before either UI swap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class SkinItemBase : MonoBase {
    /// <summary>
    /// Save record for this tile, looked up by the subclass's Start; ShowCountdown does nothing
    /// while it is null.
    /// </summary>
    protected Skin_Item_Data ItemData;

    protected Text _priceText;
    private Text _stateText;
    protected Button _button;
    protected Image _image;
    private Image IO_image;
    private Toggle _toggle;
    protected double price;
    private GameObject _goldPanel;

    protected Text _countdownText;
    /// <summary>
    /// Index 0 labels the selected item and index 1 an owned item that is not selected, as chosen
    /// by SetTextStyle.
    /// </summary>
    private string[] stateInfos = new string[] { "使用中", "使用" };

    protected abstract bool GemIsEnough ();

    //初始化界面item信息
    public abstract void Init (string value);

    private System.DateTime targetTime;
    private Coroutine countdown;
    private Sprite buy_btn_sprite;
    private Sprite use_btn_sprite;

    protected virtual void Start () {
        // The first Text found under the tile becomes the state label, so the prefab's hierarchy
        // decides which label this is.
        _stateText = GetComponentInChildren<Text> ();
        _button = transform.GetComponentInChildren<Button> ();
        _image = transform.Find ("Image").GetComponent<Image> ();
        _goldPanel = transform.Find ("GoldPanel").gameObject;
        _priceText = _goldPanel.transform.Find ("gold_text").GetComponent<Text> ();
        _countdownText = transform.Find("countdown_text").GetComponent<Text> ();
        IO_image = _button.image;
        _button.onClick.AddListener (ButtonOnClickEvent);
        buy_btn_sprite = Resources.Load<Sprite>("Sprites/SkinItem/Shop_UI/buy_btn");
        use_btn_sprite = Resources.Load<Sprite>("Sprites/SkinItem/Shop_UI/use_btn");
    }

    private void ButtonOnClickEvent () {
        // Only reachable while the tile is still a Button; after ChangeUIComponent, clicks go to
        // the Toggle instead.
        if (GemIsEnough ()) {
            AddLocalData ();
        }
    }

    protected virtual void AddLocalData () {
        Singleton<DiamondSystemCtrl>.Instance.UpdateDiamond (-price);
        ChangeUIComponent ();
    }

    protected void ChangeUIComponent () {
        // Unity's overloaded null check also treats a destroyed Button as false, so a second call
        // returns early.
        if (!_button)
            return;
        GameObject g = _button.gameObject;
        // The Button is removed at once, before a Toggle is added to the same GameObject.
        DestroyImmediate (_button);
        _toggle = g.AddComponent<Toggle> ();
        // The parent is the category container, which SkinShop has given a ToggleGroup, so
        // switching one item on switches the others off.
        _toggle.group = transform.parent.GetComponent<ToggleGroup> ();
        _toggle.onValueChanged.AddListener (ToggleOnClickEvent);
        _stateText.text = stateInfos[1];
        _goldPanel.gameObject.SetActive (false);
        if (IO_image) {
            IO_image.sprite = use_btn_sprite;
        }
    }

    protected virtual void ToggleOnClickEvent (bool ison) {
        SetTextStyle (ison);
        _toggle.isOn = ison;
        if (IO_image) {
            // The selected item hides its button graphic and shows only the styled label.
            IO_image.enabled = !ison;
        }
        LongClass.mInstance.post_show_inter(-1, 1000L, 3);
    }

    protected virtual void ShowCountdown () {
        if (ItemData != null) {
            targetTime = System.DateTime.Parse (ItemData.Get_Time);
            // A time-limited item lasts one day from Get_Time, the same rule that SkinSystemCtrl
            // applies at load.
            targetTime = targetTime.AddDays (1);
            countdown = StartCoroutine (Countdown ());
        }
    }

    protected virtual void TimeLimitEndLogic () {
        // Reverses ChangeUIComponent: the Toggle is removed and a fresh Button with the purchase
        // listener takes its place.
        GameObject g = _toggle.gameObject;
        Toggle _toggle_temp = g.GetComponent<Toggle> ();
        if (g && _toggle_temp) {
            DestroyImmediate (_toggle_temp);
        }
        _button = g.AddComponent<Button> ();
        _button.onClick.AddListener (ButtonOnClickEvent);
        IO_image.sprite = buy_btn_sprite;
        IO_image.enabled = true;
        _goldPanel.gameObject.SetActive (true);
        _stateText.text = string.Empty;
    }

    IEnumerator Countdown () {
        while (true) {
            System.TimeSpan span = targetTime - System.DateTime.Now;
            // Only the hours, minutes and seconds parts are tested; for example, 5:07:30 left
            // shows "5h 7m", and zero or negative time ends the loop.
            if (span.Hours > 0 || span.Minutes > 0 || span.Seconds > 0) {
                _countdownText.text = string.Format ("{0}h {1}m", span.Hours, span.Minutes);
            } else {
                TimeLimitEndLogic ();
                if (countdown != null) {
                    StopCoroutine (countdown);
                }
                yield break;
            }
            // The label shows only hours and minutes, so it refreshes once a minute.
            yield return new WaitForSeconds (60f);
        }
    }

    private void SetTextStyle (bool ison) {
        if (ison) {
            _stateText.text = stateInfos[0];
            _stateText.color = ColorHelper.Ui_Common;
            _stateText.GetComponent<Outline> ().enabled = false;
        } else {
            _stateText.text = stateInfos[1];
            _stateText.color = Color.white;
            _stateText.GetComponent<Outline> ().enabled = true;
        }
    }
}
