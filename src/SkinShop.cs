/*
 * Scene controller for the skin shop. Awake wires the tab buttons and builds one item tile per
 * config entry into four category containers, each given a ToggleGroup and resized to fit a
 * two-column grid. Start records each section's vertical offset a moment later; Update then
 * scrolls the background texture and highlights whichever tab matches the current scroll. Tapping
 * a tab tweens the content to that section, and Back or Escape returns to the previous game scene
 * or the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// 皮肤商店场景控制器
/// </summary>
public class SkinShop : BaseSceneController {
    [SerializeField] private Button Back_Button;

    [Space (20f)]
    [SerializeField] private RectTransform Content_Rect;
    [Space (20f)]
    [SerializeField] private Transform Cat_Clothers;
    [SerializeField] private Transform Cat_Hats;
    [SerializeField] private Transform Shape_Themes;
    [SerializeField] private Transform Traces;

    [Space (20f)]
    [SerializeField] private Button[] _buttons;
    [Space (20f)]
    [SerializeField] private Sprite _common_Sprite;
    [Space (20f)]
    [SerializeField] private Sprite higeLight_Sprite;
    private Button _currentBtn;

    /// <summary>
    /// Units per second by which the background texture offset drifts, left along x and up along y.
    /// </summary>
    private float offectSpeed = 0.3f;
    private Material mate;
    private bool notClick = false;

    /// <summary>
    /// index is the section found under the scroll in this frame, and cur_index is the section
    /// whose tab is highlighted.
    /// </summary>
    private int index = 0;
    private int cur_index = 0;
    /// <summary>
    /// Negated anchored y of each Content child, in child order, filled once by Start.
    /// </summary>
    List<float> list = new List<float>();

    private void Awake () {
        UIOnClickEvent ();
        // The tiles are created in Awake, so their Init calls come before Unity runs Start on any
        // tile.
        SkinItemInit ();
    }

    protected override void Start () {
        mate = GetComponent<Image> ().material;
        // The offsets are read 0.2 s after Start rather than at once.
        Timer.Schedule (0.2f, () => {
            for (int i = 0; i < Content_Rect.childCount; i++) {
                list.Add (-Content_Rect.GetChild (i).GetComponent<RectTransform> ().anchoredPosition.y);
            }
        }, this);
        GlobalVariables.showShopRedPoint = false;
    }

    protected override void Update () {
        if(Input.GetKeyDown(KeyCode.Escape)) {
            OnClickBackEvent();
        }
        mate.mainTextureOffset = new Vector2 (mate.mainTextureOffset.x - Time.deltaTime * offectSpeed, mate.mainTextureOffset.y + Time.deltaTime * offectSpeed);
        // Tab tracking is skipped while the pointer is in the bottom tenth of the screen.
        if (Input.mousePosition.y > Screen.height * 0.1f) {
            for (int i = 0; i < list.Count; i++) {
                // Picks the last section whose offset has come within half a screen; for example,
                // with offsets 0, 1200, 2500 and a 1920 px screen, a scroll of 500 beats 0-960 and
                // 1200-960 but not 2500-960, giving index 1.
                if (Content_Rect.anchoredPosition.y > list[i] - Screen.height * 0.5f) {
                    index = i;
                } else {
                    break;
                }
            }

            if (cur_index != index) {
                cur_index = index;
                // This needs one tab button for each Content child, in the same order.
                ChangeStateBtn (_buttons[cur_index]);
            }
        }
    }

    private void UIOnClickEvent () {
        if (_buttons.Length > 0) {
            for (int i = 0; i < _buttons.Length; i++) {
                // Each listener captures its own copy of the index rather than the shared loop
                // variable.
                int id = i;
                _buttons[i].onClick.AddListener (() => {
                    ChangeStateBtn (_buttons[id]);
                    SetContentPos (id);
                    // Tabs are reported starting from 1.
                    PlatformUtils.ReportEvent ("skin_shop", "click", (id + 1).ToString ());
                });
            }
            _currentBtn = _buttons[0];
        }
        Back_Button.onClick.AddListener (OnClickBackEvent);
    }

    private void OnClickBackEvent () {
        // Only a previous scene whose name contains "Game" is returned to; any other scene leads
        // to MainMenuScene.
        if (GlobalVariables.PreviousSceneName.Contains ("Game")) {
            SceneManager.LoadScene (GlobalVariables.PreviousSceneName);
        } else {
            SceneManager.LoadScene ("MainMenuScene");
        }
    }

    private void SetContentPos (int id) {
        _buttons[id].GetComponentInChildren<Text> ().fontSize = 70;
        // notClick lets one call keep its font change but skip the scroll, then resets itself.
        if (notClick) {
            notClick = false;
            return;
        }
        Vector2 position = Content_Rect.transform.GetChild (id).GetComponent<RectTransform> ().anchoredPosition;
        // Scrolls to the negated child offset, putting that section's top at the top of the view,
        // over 0.4 s.
        Content_Rect.DOAnchorPosY (-position.y, 0.4f);
        // cur_index is set to the tapped tab, so Update changes the highlight only when the scroll
        // reaches a different section.
        cur_index = id;
    }

    private void SkinItemInit () {
        // One ToggleGroup per category makes only one owned item in that category selectable at a
        // time.
        Cat_Clothers.gameObject.AddComponent<ToggleGroup> ();
        Cat_Hats.gameObject.AddComponent<ToggleGroup> ();
        Shape_Themes.gameObject.AddComponent<ToggleGroup> ();
        Traces.gameObject.AddComponent<ToggleGroup> ();

        List<SkinConfigItemData> cat_hats = Singleton<SkinSystemModel>.Instance.Config.cat_hats;
        GameObject _itemPrefab = Resources.Load<GameObject> ("Prefabs/UI/Skin_Item");
        for (int i = 0; i < cat_hats.Count; i++) {
            var g = Instantiate (_itemPrefab);
            // The config id is cast to the enum and passed as its name; Init parses it back, and a
            // number with no named member passes through as digits.
            g.AddComponent<Cat_Hats_Item>().Init(((CatHatsType)cat_hats[i].id).ToString());
            // Init runs before the tile is parented; the later ChangeUIComponent reads the
            // parent's ToggleGroup, which is in place by then.
            g.transform.SetParent (Cat_Hats, false);
        }
        List<SkinConfigItemData> cat_clothers = Singleton<SkinSystemModel>.Instance.Config.cat_clothers;
        for (int i = 0; i < cat_clothers.Count; i++) {
            var g = Instantiate (_itemPrefab);
            g.AddComponent<Cat_Clothers_Item>().Init(((CatClothersType)cat_clothers[i].id).ToString());
            g.transform.SetParent (Cat_Clothers, false);
        }
        List<SkinConfigItemData> fills = Singleton<SkinSystemModel>.Instance.Config.cat_themes;
        for (int i = 0; i < fills.Count; i++) {
            var g = Instantiate (_itemPrefab);
            g.AddComponent<Shape_Themes_Item>().Init(((BlockFillType)fills[i].id).ToString());
            g.transform.SetParent (Shape_Themes, false);
        }
        List<SkinConfigItemData> traces = Singleton<SkinSystemModel>.Instance.Config.cat_traceses;
        for (int i = 0; i < traces.Count; i++) {
            var g = Instantiate (_itemPrefab);
            g.AddComponent<Traces_Item>().Init(((TraceType)traces[i].id).ToString());
            g.transform.SetParent (Traces, false);
        }

        SetRectSize (Cat_Hats.transform);
        SetRectSize (Cat_Clothers.transform);
        SetRectSize (Shape_Themes.transform);
        SetRectSize (Traces.transform);
    }

    private void SetRectSize (Transform trans) {
        Transform content = trans.transform.parent; //content
        RectTransform pRect = content.GetComponent<RectTransform>();
        RectTransform rectTransform = trans.GetComponent<RectTransform> ();
        float content_Height = 0f;
        if (trans.transform.childCount > 0) {
            GridLayoutGroup grison = rectTransform.GetComponent<GridLayoutGroup> ();
            // Rows in a two-column grid, rounded up: 5 items give (5+1)/2 = 3 rows.
            int count = (rectTransform.childCount + 1) / 2;
            // The first child's height is taken as every cell's height.
            content_Height += trans.transform.GetChild (0).GetComponent<RectTransform> ().sizeDelta.y * count; //面板RectTransform尺寸
            if (grison) {
                content_Height += grison.spacing.y * (count - 1);
                // For example, 3 rows of 300 with spacing 20 and padding 10 + 10 give 900 + 40 +
                // 20 = 960.
                content_Height += grison.padding.top + grison.padding.bottom;
            }
            rectTransform.sizeDelta = new Vector2 (rectTransform.sizeDelta.x, content_Height);
        }
        var tip = content.transform.Find ("Tip");
        var grid = rectTransform.GetComponent<GridLayoutGroup>();
        if(grid) {
            // The parent section adds one more spacing and another set of paddings, plus the Tip
            // height; with an empty category it receives only these.
            content_Height += grid.spacing.y + grid.padding.top + grid.padding.bottom;
        }
        if(tip) {
            content_Height += tip.GetComponent<RectTransform>().sizeDelta.y;
        }
        pRect.sizeDelta = new Vector2 (pRect.sizeDelta.x, content_Height);
    }

    private void ChangeStateBtn (Button btn) {
        // The old tab returns to the plain sprite at font size 54, and the new one gets the
        // highlight at size 70.
        _currentBtn.image.sprite = _common_Sprite;
        _currentBtn.GetComponentInChildren<Text> ().fontSize = 54;
        _currentBtn = btn;
        _currentBtn.image.sprite = higeLight_Sprite;
        _currentBtn.GetComponentInChildren<Text> ().fontSize = 70;
    }

    protected override void OnDestroy () {
        if (null != mate) {
            // Returns the texture offset to zero, so the scrolled value is not left on the
            // material.
            mate.mainTextureOffset = Vector2.zero;
        }
        base.OnDestroy ();
    }
}
