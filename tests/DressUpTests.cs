/*
 * Checks how saved hat and cloth picks become cat sprites, positions, angles and sorting. It
 * covers DressUp.SetValue's slot mapping, the level cat and menu cat, Instantiate copies of the
 * menu cat, and the dog-game cat panel with its face changes and tap. Most tests set Data, build a
 * cat, activate it and run one Host.Frame before asserting.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressUpTests : GameTest
{
    [Fact]
    public void SetValue_takes_the_slots_of_the_hat_and_cloth()
    {
        var dressUp = new DressUp();
        dressUp.SetValue("Hat_Pirate", "Cloth_Clown");
        // Pirate fills both the hat and eye slots and leaves the nose an empty string. Clown goes
        // to the neck slot, and the neck turns to -101.23.
        Assert.Equal(("Hat_Pirate_Hat", "Hat_Pirate_EyeGlasses", "", "Cloth_Clown", ""), (dressUp._HatType, dressUp._EyeType, dressUp._NoseType, dressUp._NeckType, dressUp._BackType));
        Assert.Equal(-101.23f, dressUp.NeckRotate);

        // A second call replaces the first. Common with an unknown cloth leaves the four checked
        // slots null rather than empty, and sets the angles to -149.23 and -168.
        dressUp.SetValue("Common", "Cloth_Unknown");
        Assert.Equal(((string)null, (string)null, (string)null, (string)null), (dressUp._HatType, dressUp._EyeType, dressUp._NeckType, dressUp._BackType));
        Assert.Equal((-149.23f, -168f), (dressUp.NeckRotate, dressUp.HatRotate));
    }

    [Fact]
    public void Level_cat_wears_the_saved_picks()
    {
        Data.CatHats = CatHatsType.Hat_Pirate;
        Data.CatClothers = CatClothersType.Cloth_Shark;
        GameObject cat = Scenes.BuildCat("Cat");
        cat.SetActive(true);
        Host.Frame();

        Assert.Equal("Hat_Pirate_Hat", Part<SpriteRenderer>(cat, "_HatType").sprite.name);
        Assert.Equal("Hat_Pirate_EyeGlasses", Part<SpriteRenderer>(cat, "_EyeType").sprite.name);
        Assert.Equal("Cloth_Shark", Part<SpriteRenderer>(cat, "_BackType").sprite.name);
        // On the level cat the Shark cloth is a single sprite on _BackType itself, with no child
        // renderers.
        Assert.Equal(0, cat.transform.Find("_BackType").childCount);
        Assert.Equal(-149.23f, cat.transform.Find("_NeckType").localRotation.eulerAngles.z);
    }

    [Fact]
    public void Common_clears_the_cat_sprites()
    {
        GameObject cat = Scenes.BuildCat("Cat");
        // Pre-filled sprites show that a Common pick clears each slot instead of leaving it as it
        // was.
        foreach (string part in new[] { "_HatType", "_EyeType", "_NoseType", "_NeckType", "_BackType" })
            Part<SpriteRenderer>(cat, part).sprite = new Sprite();
        cat.SetActive(true);
        Host.Frame();

        foreach (string part in new[] { "_HatType", "_EyeType", "_NoseType", "_NeckType", "_BackType" })
            Assert.Null(Part<SpriteRenderer>(cat, part).sprite);
    }

    [Fact]
    public void Menu_cat_grows_a_flipped_wing_pair()
    {
        Data.CatClothers = CatClothersType.Cloth_Angel;
        GameObject cat = Scenes.BuildCat("ShowPanelCat");
        cat.SetActive(true);
        Host.Frame();

        Transform back = cat.transform.Find("_BackType");
        Assert.Equal(2, back.childCount);
        SpriteRenderer left = back.GetChild(0).GetComponent<SpriteRenderer>(), right = back.GetChild(1).GetComponent<SpriteRenderer>();
        // Angel on the menu cat gives two child renderers under _BackType. The left is flipped at
        // x -2.38, the right unflipped at 2.38, and both sit on layer Character at order -15.
        Assert.Equal(("_dressUp._BackType0", "Cloth_Angel", true, -2.38f), (left.name, left.sprite.name, left.flipX, left.transform.localPosition.x));
        Assert.Equal(("Cloth_Angel", false, 2.38f), (right.sprite.name, right.flipX, right.transform.localPosition.x));
        Assert.Equal(("Character", -15), (left.sortingLayerName, left.sortingOrder));
        Assert.Equal(-90f, cat.transform.Find("_NeckType").localRotation.eulerAngles.z);
    }

    [Fact]
    public void Menu_cat_copy_draws_its_wings_on_the_UI_layer()
    {
        Data.CatClothers = CatClothersType.Cloth_Butterfly;
        // The copy is made before activation, so only the clone is activated and checked.
        GameObject copy = Object.Instantiate(Scenes.BuildCat("ShowPanelCat"));
        copy.SetActive(true);
        Host.Frame();

        Transform back = copy.transform.Find("_BackType");
        Assert.Equal("ShowPanelCat(Clone)", copy.name);
        SpriteRenderer left = back.GetChild(0).GetComponent<SpriteRenderer>(), right = back.GetChild(1).GetComponent<SpriteRenderer>();
        // On the copy the wings go to layer UI at order 510, turned 90 and -90 degrees.
        Assert.Equal((90f, true, "UI", 510), (left.transform.localRotation.eulerAngles.z, left.flipX, left.sortingLayerName, left.sortingOrder));
        Assert.Equal((-90f, false, "UI", 510), (right.transform.localRotation.eulerAngles.z, right.flipX, right.sortingLayerName, right.sortingOrder));
    }

    [Fact]
    public void Menu_sword_sits_at_its_offset_higher_on_the_copy()
    {
        Data.CatClothers = CatClothersType.Close_Sword;
        GameObject cat = Scenes.BuildCat("ShowPanelCat");
        GameObject copy = Object.Instantiate(cat);
        cat.SetActive(true);
        copy.SetActive(true);
        Host.Frame();

        SpriteRenderer sword = Part<SpriteRenderer>(cat, "_BackType");
        // The original cat's sword sits at (1.77, -1.58) with order 20; the copy in the same frame
        // gets order 550.
        Assert.Equal(("Close_Sword", 1.77f, -1.58f, 20), (sword.sprite.name, sword.transform.localPosition.x, sword.transform.localPosition.y, sword.sortingOrder));
        Assert.Equal(550, Part<SpriteRenderer>(copy, "_BackType").sortingOrder);
    }

    [Fact]
    public void Menu_Bro_neck_moves_half_a_unit_left()
    {
        Data.CatClothers = CatClothersType.Cloth_Bro;
        GameObject cat = Scenes.BuildCat("ShowPanelCat");
        // The neck starts at x 1; after the Bro cloth it ends at 0.5.
        cat.transform.Find("_NeckType").localPosition = new Vector3(1f, 2f, 0f);
        cat.SetActive(true);
        Host.Frame();

        Assert.Equal(0.5f, cat.transform.Find("_NeckType").localPosition.x);
        Assert.Equal("Cloth_Bro", Part<SpriteRenderer>(cat, "_NeckType").sprite.name);
    }

    [Fact]
    public void Dog_game_cat_takes_the_saved_hat_and_changes_face()
    {
        Data.CatHats = CatHatsType.Hat_Pirate;
        GameObject root = BuildCatPanel();
        DogGame_CatPanel panel = root.GetComponent<DogGame_CatPanel>();

        Image eye = Part<Image>(root, "_EyeType"), hat = Part<Image>(root, "_HatType");
        // The Pirate glasses take pivot (0.45, 0.4), scale 0.45 and width 1, and the hat takes
        // pivot y 0.2 and scale y 0.45; the nose stays empty.
        Assert.Equal(("Hat_Pirate_EyeGlasses", 0.45f, 0.4f, 0.45f, 1f), (eye.sprite.name, ((RectTransform)eye.transform).pivot.x, ((RectTransform)eye.transform).pivot.y, eye.transform.localScale.x, ((RectTransform)eye.transform).sizeDelta.x));
        Assert.Equal(("Hat_Pirate_Hat", 0.2f, 0.45f), (hat.sprite.name, ((RectTransform)hat.transform).pivot.y, hat.transform.localScale.y));
        Assert.Null(Part<Image>(root, "_NoseType").sprite);

        panel.ChangeSmile();
        // ChangeSmile and ChangeCry swap the sprites of both the eye and month images.
        Assert.Equal(("smileEyeSprite", "smileMonthSprite"), (Part<Image>(root, "eye").sprite.name, Part<Image>(root, "month").sprite.name));
        panel.ChangeCry();
        Assert.Equal(("cryEyeSprite", "cryMonthSprite"), (Part<Image>(root, "eye").sprite.name, Part<Image>(root, "month").sprite.name));
    }

    [Fact]
    public void Dog_game_hat_without_its_own_pivot_keeps_the_pivot()
    {
        Data.CatHats = CatHatsType.Hat_Hero;
        GameObject root = BuildCatPanel();
        Image hat = Part<Image>(root, "_HatType");
        // Hat_Hero keeps the RectTransform's default pivot of (0.5, 0.5).
        Assert.Equal(("Hat_Hero", 0.5f, 0.5f), (hat.sprite.name, ((RectTransform)hat.transform).pivot.x, ((RectTransform)hat.transform).pivot.y));
    }

    [Fact]
    public void Tap_on_the_dog_game_cat_shows_the_balloon_only_where_there_is_one()
    {
        GameObject root = BuildCatPanel();
        // The first tap comes before any BalloonToolTipsUI exists and must not throw.
        Part<Button>(root, "catBtn").onClick.Invoke();

        GameObject tips = Host.Create("Tips", null, typeof(BalloonToolTipsUI));
        GameObject balloon = Host.Create("Balloon", tips.transform);
        balloon.SetActive(false);
        // The inactive balloon is put into the tips' balloon field, so the next tap has something
        // to show.
        Host.Set(tips.GetComponent<BalloonToolTipsUI>(), "balloon", balloon);
        tips.SetActive(true);
        Part<Button>(root, "catBtn").onClick.Invoke();
        Assert.True(balloon.activeSelf);
    }
}
