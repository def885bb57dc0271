/*
 * Drives the cat face in the dog game. A static Instance lets other scripts, such as the vulture's
 * win logic, switch the eye and mouth sprites between smiling and crying. On Awake it hooks the
 * cat button to the balloon tooltip. It then reads the cat hat and clothes from the skin model
 * into a DressUp record and applies that record's eye, hat and nose entries. Each accessory is
 * loaded by name from the Hats sprite folder, gets a per-name pivot where one is listed, and is
 * sized and scaled down.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// C# 小狗遊戲貓咪UI
/// </summary>
public class DogGame_CatPanel : MonoBehaviour
{
    /// <summary>
    /// ChangeSmile and ChangeCry swap these face parts. The mouth image is resized to each new
    /// sprite and the eye image is not.
    /// </summary>
    [SerializeField] private Image eye;
    [SerializeField] private Image month;
    [SerializeField] private Sprite cryEyeSprite;
    [SerializeField] private Sprite smileEyeSprite;
    [SerializeField] private Sprite cryMonthSprite;
    [SerializeField] private Sprite smileMonthSprite;
    [SerializeField] private Button catBtn;
    /// <summary>
    /// Set in Awake to the panel that woke last and not cleared in this class, so callers
    /// null-check it.
    /// </summary>
    public static DogGame_CatPanel Instance;
    /// <summary>
    /// Built by ReadData. DressUpProp reads its eye, hat and nose fields.
    /// </summary>
    private DressUp _dressUp;

    [SerializeField] private Image _EyeType;
    [SerializeField] private Image _HatType;
    [SerializeField] private Image _MouthType;
    [SerializeField] private Image _NeckType;
    [SerializeField] private Image _NoseType;
    [SerializeField] private Image _ShameShadeOutSide;
    [SerializeField] private Image _ShameShadeInSide;


    private void Awake()
    {
        Instance = this;
        Init();
    }

    private void Init()
    {
        //按鈕按下去會有泡泡
        catBtn.onClick.AddListener(delegate () {
            // When no tooltip instance exists, the click does nothing.
            if (BalloonToolTipsUI.Instance != null)
                BalloonToolTipsUI.Instance.Show();
        });

        // ReadData must run before DressUpProp, which dereferences _dressUp.
        ReadData();
        DressUpProp();

    }

    /// <summary>
    /// 換成微笑
    /// </summary>
    public void ChangeSmile(){ 
        eye.sprite = smileEyeSprite;
        month.sprite = smileMonthSprite;
        // Only the mouth is reset to its sprite's native size. The eye keeps its current rect.
        month.SetNativeSize();
    }
    /// <summary>
    /// 換成哭
    /// </summary>
    public void ChangeCry() { 
        eye.sprite = cryEyeSprite;
        month.sprite = cryMonthSprite;
        month.SetNativeSize();
    }

    #region 換裝
    /// <summary>
    /// 讀取資料
    /// </summary>
    private void ReadData()
    {
        // Both skin values go through ToString, so DressUp receives their string forms whatever
        // their types are.
        string _CatHat = Singleton<SkinSystemModel>.Instance.SkinData.CatHats.ToString();
        string _CatClother = Singleton<SkinSystemModel>.Instance.SkinData.CatClothers.ToString();

        // All ten fields start empty. Any field SetValue leaves empty is skipped by DressUpProp.
        _dressUp = new DressUp(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

        _dressUp.SetValue(_CatHat, _CatClother);
    }

    /// <summary>
    /// 換裝
    /// </summary>
    private void DressUpProp()
    {
        // Only the eye, hat and nose slots are applied here, each just for a non-null, non-empty
        // name. A skipped slot keeps the sprite its Image already had.
        if (_dressUp._EyeType != null && _dressUp._EyeType != string.Empty)
        {
            Update_EyeType(_dressUp._EyeType);
        }
        if (_dressUp._HatType != null && _dressUp._HatType != string.Empty)
        {
            Update_HatType(_dressUp._HatType);
        }
        if (_dressUp._NoseType != null && _dressUp._NoseType != string.Empty)
        {
            Update_NoseType(_dressUp._NoseType);
        }
    }

    /// <summary>
    /// 特殊調整眼睛位置
    /// </summary>
    /// <param name="name"></param>
    void Update_EyeType(string name)
    {
        // Eye accessories load from the Hats folder like every other slot, so the name must match
        // a sprite there, e.g. Hat_Student.
        _EyeType.sprite = Resources.Load<Sprite>("Sprites/SkinItem/Hats/" + name);
        // Listed names get a hand-set pivot. Any other name keeps the pivot the RectTransform
        // already had.
        switch (name)
        {
            case "Hat_Bro":
                _EyeType.GetComponent<RectTransform>().pivot = new Vector2(0.495f, 0.75f);
                break;
            case "Hat_Pirate_EyeGlasses":
                _EyeType.GetComponent<RectTransform>().pivot = new Vector2(0.45f, 0.4f);
                break;
            case "Hat_Student":
                _EyeType.GetComponent<RectTransform>().pivot = new Vector2(0.47f, 0.45f);
                break;
        }
        // SetNativeSize runs after the pivot is set. The scale is then multiplied, not assigned:
        // from a scale of 1, one call gives 0.45 and a second call on the same Image gives 0.2025.
        _EyeType.SetNativeSize();
        _EyeType.transform.localScale *= 0.45f;
    }
    /// <summary>
    /// 特殊調整帽子位置
    /// </summary>
    /// <param name="name"></param>
    void Update_HatType(string name)
    {
        _HatType.sprite = Resources.Load<Sprite>("Sprites/SkinItem/Hats/" + name);
        // A pivot outside 0 to 1, such as Hat_Angel's -0.7, puts the anchor point below the
        // sprite, so the hat is drawn above its anchored position.
        switch (name)
        {
            case "Hat_Banana_Hat":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                break;
            case "Hat_Clown_Hat":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
                break;
            case "Hat_Magician":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
                break;
            case "Hat_Pirate_Hat":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.2f);
                break;

            case "Hat_Angel":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.5f, -0.7f);
                break;
            case "Hat_Bat":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.5f,0.1f);
                break;
            case "Hat_bird":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.6f, 0f);
                break;
            case "Hat_Christmas":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.4f, 0.2f);
                break;
            case "Hat_Cook":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.48f, 0f);
                break;
            case "Hat_Hat1":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.38f, 0.2f);
                break;
            case "Hat_Hat2":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.3f);
                break;
            case "Hat_Hat3":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.55f, 0.15f);
                break;
            case "Hat_OuterSpace":
                _HatType.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.55f);
                break;
        }
        _HatType.SetNativeSize();
        _HatType.transform.localScale *= 0.45f;
    }
    /// <summary>
    /// 嘴巴
    /// </summary>
    /// <param name="name"></param>
    void Update_MouthType(string name)
    {
        // Mouths get no pivot change and keep the Image's existing pivot.
        _MouthType.sprite = Resources.Load<Sprite>("Sprites/SkinItem/Hats/" + name);
        _MouthType.SetNativeSize();
        _MouthType.transform.localScale *= 0.45f;
    }


    /// <summary>
    /// 特殊調整鼻子
    /// </summary>
    /// <param name="name"></param>
    void Update_NoseType(string name)
    {
        _NoseType.sprite = Resources.Load<Sprite>("Sprites/SkinItem/Hats/" + name);
        switch (name)
        {
            case "Hat_Clown_Nose":
                _NoseType.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                break;
        }
        _NoseType.SetNativeSize();
        _NoseType.transform.localScale *= 0.45f;
    }

    /// <summary>
    /// 換上內圈羞恥陰影
    /// </summary>
    /// <param name="name"></param>
    void Update_ShameShadeInsideType(string name)
    {
        _ShameShadeInSide.sprite = Resources.Load<Sprite>("Sprites/SkinItem/Hats/" + name);
        _ShameShadeInSide.SetNativeSize();
        _ShameShadeInSide.transform.localScale *= 0.45f;
    }
    /// <summary>
    /// 換上外圈羞恥陰影
    /// </summary>
    /// <param name="name"></param>
    void Update_ShameShaderOutSideType(string name)
    {
        _ShameShadeOutSide.sprite = Resources.Load<Sprite>("Sprites/SkinItem/Hats/" + name);
        _ShameShadeOutSide.SetNativeSize();
        _ShameShadeOutSide.transform.localScale *= 0.45f;
    }

    #endregion
}
