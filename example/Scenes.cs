using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold, built with the engine stand-in's host controls: each root is
/// built inactive, its serialized fields set, then activated, as Unity loads a scene.
/// </summary>
public static class Scenes
{
    public class Shop
    {
        public GameObject root;
        public RectTransform content;
        public Transform[] grids = new Transform[4];
        public Button[] tabs = new Button[4];
        public Button back;
    }

    private static readonly string[] sections = { "Cat_Hats", "Cat_Clothers", "Shape_Themes", "Traces" };

    private static readonly string[] catParts = { "_BackType", "_ClothType", "_EyeType", "_HatType", "_MouthType", "_NeckType", "_NoseType", "_ShameShadeOutSide", "_ShameShadeInSide" };

    /// <summary>
    /// Loads the "SkinShop" scene: the shop's object (an Image and SkinShop), its content with one
    /// section a category, each holding that category's grid, a tab button a section and Back.
    /// </summary>
    public static Shop LoadShop()
    {
        SceneManager.LoadScene("SkinShop");
        var scene = new Shop { root = Host.Create("SkinShop", null, typeof(Image), typeof(SkinShop)) };
        SkinShop shop = scene.root.GetComponent<SkinShop>();
        scene.content = (RectTransform)Host.Create("Content", scene.root.transform).transform;
        for (int i = 0; i < sections.Length; i++)
        {
            var section = (RectTransform)Host.Create(sections[i] + "_Section", scene.content).transform;
            section.anchoredPosition = new Vector2(0f, -1500f * i);
            GridLayoutGroup grid = Host.Create(sections[i], section, typeof(GridLayoutGroup)).GetComponent<GridLayoutGroup>();
            grid.spacing = new Vector2(20f, 20f);
            grid.padding = new RectOffset { top = 10, bottom = 10 };
            scene.grids[i] = grid.transform;
            Host.Set(shop, sections[i], grid.transform);
            scene.tabs[i] = Host.Create("Tab_" + sections[i], scene.root.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
            Host.Create("Text", scene.tabs[i].transform, typeof(Text));
        }
        scene.back = Host.Create("Back_Button", scene.root.transform, typeof(Image), typeof(Button)).GetComponent<Button>();
        Host.Set(shop, "Back_Button", scene.back);
        Host.Set(shop, "Content_Rect", scene.content);
        Host.Set(shop, "_buttons", scene.tabs);
        Host.Set(shop, "_common_Sprite", new Sprite { name = "tab_common" });
        Host.Set(shop, "higeLight_Sprite", new Sprite { name = "tab_highlight" });
        scene.root.SetActive(true);
        return scene;
    }

    /// <summary>
    /// A cat with DressUpCtrl and its nine SpriteRenderers, each on a child named after its field
    /// ("_HatType", ...). The cat is left inactive: activate it, or a copy of it, to dress it.
    /// </summary>
    public static GameObject BuildCat(string name)
    {
        GameObject cat = Host.Create(name, null, typeof(DressUpCtrl));
        foreach (string part in catParts)
            Host.Set(cat.GetComponent<DressUpCtrl>(), part, Host.Create(part, cat.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>());
        return cat;
    }

    /// <summary>A shop cell as the player sees it: the item's icon name, its price, and for sale, owned or selected.</summary>
    public static string Describe(Transform cell)
    {
        Toggle toggle = cell.GetComponentInChildren<Toggle>();
        string state = toggle == null ? "for sale" : toggle.isOn ? "selected" : "owned";
        Sprite icon = cell.Find("Image").GetComponent<Image>().sprite;
        return $"{(icon ? icon.name : "?"),-16} {cell.Find("GoldPanel/gold_text").GetComponent<Text>().text,5}  {state}";
    }
}
