/*
 * Checks the skin shop and the skin records behind it. OpenShop follows the launch order:
 * SkinSystemCtrl.UpdateData builds the records from the save and the config, the optional action
 * edits Data, then the shop scene loads and runs its first frame. Tests drive cells through their
 * Button and Toggle and set diamonds through DiamondSystemCtrl. They then read back Data, the
 * diamond model, the log and the active scene. Sections follow the config: grids[0] hats, [1]
 * clothes, [2] themes and [3] traces, with the common skin in cell 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SkinShopTests : GameTest
{
    /// <summary>
    /// The balance is read from the model each time, so each assert sees the value after the last
    /// change.
    /// </summary>
    private static double Diamonds => Singleton<DiamondSystemModel>.Instance.Diamond;

    /// <summary>
    /// Finds a child of the cell by a slash-separated path and returns its Text.
    /// </summary>
    private static string Text(Transform cell, string path) => cell.Find(path).GetComponent<Text>().text;

    /// <summary>Launches as the game's loader does, lets the test change the records, then opens the shop and runs its first frame.</summary>
    private static Scenes.Shop OpenShop(Action records = null)
    {
        // UpdateData runs before the action so the action edits fully built records.
        Singleton<SkinSystemCtrl>.Instance.UpdateData();
        records?.Invoke();
        Scenes.Shop shop = Scenes.LoadShop();
        Host.Frame();
        return shop;
    }

    [Fact]
    public void Shop_opens_with_a_cell_per_config_item()
    {
        // Hat 3 is marked owned before the shop builds its cells, so the pirate cell shows as
        // owned but not picked.
        Scenes.Shop shop = OpenShop(() => Data.Skin_Hats[3].State = 1);
        Host.Run(0.25f);

        // There is one cell per config item: 17 hats, 12 clothes, 3 themes and 3 traces.
        Assert.Equal(new[] { 17, 12, 3, 3 }, shop.grids.Select(g => g.childCount));
        Transform banana = shop.grids[0].GetChild(1), pirate = shop.grids[0].GetChild(3), common = shop.grids[0].GetChild(0);
        // An unowned cell shows its sprite, a price (100 for the banana hat) and a buy button.
        Assert.Equal(("Hat_Banana", "100"), (banana.Find("Image").GetComponent<Image>().sprite.name, Text(banana, "GoldPanel/gold_text")));
        Assert.Equal("Fill_2", shop.grids[2].GetChild(2).Find("Image").GetComponent<Image>().sprite.name);
        Assert.NotNull(banana.GetComponentInChildren<Button>());
        // The common hat is the one picked at start: its toggle is on, and its label differs from
        // the owned, unpicked pirate cell.
        Assert.Equal((true, "使用中"), (common.GetComponentInChildren<Toggle>().isOn, Text(common, "Button/Text")));
        Assert.Equal((false, "使用"), (pirate.GetComponentInChildren<Toggle>().isOn, Text(pirate, "Button/Text")));
        // 17 hats in two columns: 9 rows of 100, 8 spacings of 20, padding 10 + 10; the section adds a spacing and the padding again.
        Assert.Equal(1080f, ((RectTransform)shop.grids[0]).sizeDelta.y);
        Assert.Equal(1120f, ((RectTransform)shop.grids[0].parent).sizeDelta.y);
        // The private "list" field holds each section's scroll offset, and the four sections start
        // 1500 apart.
        var offsets = (List<float>)typeof(SkinShop).GetField("list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shop.root.GetComponent<SkinShop>());
        Assert.Equal(new[] { 0f, 1500f, 3000f, 4500f }, offsets);
    }

    [Fact]
    public void Buying_with_enough_diamonds_owns_the_skin()
    {
        Scenes.Shop shop = OpenShop();
        // With 250 diamonds, buying the shark leaves 100, so it costs 150.
        Singleton<DiamondSystemCtrl>.Instance.UpdateDiamond(250);
        Transform shark = shop.grids[1].GetChild(1);
        shark.GetComponentInChildren<Button>().onClick.Invoke();

        Assert.Equal(100, Diamonds);
        Assert.Equal(1, Data.Skin_Clothers[1].State);
        // Once bought, the buy button is gone, the price panel is hidden and the toggle shows but
        // stays off. Buying does not pick the skin.
        Assert.Null(shark.GetComponentInChildren<Button>());
        Assert.False(shark.GetComponentInChildren<Toggle>().isOn);
        Assert.Equal(("使用", false), (Text(shark, "Button/Text"), shark.Find("GoldPanel").gameObject.activeSelf));
    }

    [Fact]
    public void Refused_buy_changes_nothing_and_reports_no_money()
    {
        Scenes.Shop shop = OpenShop();
        // The balance is one diamond short of the 80 the log line gives for Fill_1.
        Singleton<DiamondSystemCtrl>.Instance.UpdateDiamond(79);
        Transform fill = shop.grids[2].GetChild(1);
        string log = Log(() => fill.GetComponentInChildren<Button>().onClick.Invoke());

        Assert.Contains("skin_shop no_money fill_Fill_1_80", log);
        Assert.Equal((79, 0), (Diamonds, Data.Skin_Theme[1].State));
        // Nothing changes: the balance stays 79, the state stays 0 and the buy button remains.
        Assert.NotNull(fill.GetComponentInChildren<Button>());
    }

    [Fact]
    public void Picking_an_owned_skin_selects_it_and_turns_the_other_off()
    {
        Scenes.Shop shop = OpenShop(() => Data.Skin_Traces[2].State = 1);
        Transform common = shop.grids[3].GetChild(0), trace = shop.grids[3].GetChild(2);
        // Setting isOn runs the toggle's handler, which writes the choice into Data.Traces and
        // turns the common toggle off.
        trace.GetComponentInChildren<Toggle>().isOn = true;

        Assert.Equal(TraceType.Trace_2, Data.Traces);
        Assert.False(common.GetComponentInChildren<Toggle>().isOn);
        Text picked = trace.Find("Button/Text").GetComponent<Text>(), other = common.Find("Button/Text").GetComponent<Text>();
        // The picked label takes Ui_Common's red channel and loses its outline. The other label
        // goes back to a red channel of 1 with its outline on.
        Assert.Equal(("使用中", ColorHelper.Ui_Common.r, false), (picked.text, picked.color.r, picked.GetComponent<Outline>().enabled));
        Assert.Equal(("使用", 1f, true), (other.text, other.color.r, other.GetComponent<Outline>().enabled));
    }

    [Fact]
    public void Timed_gift_shows_its_countdown()
    {
        Singleton<SkinSystemCtrl>.Instance.UpdateData();
        // Granting a timed gift sets state 2 and raises the shop's red point.
        Singleton<SkinSystemCtrl>.Instance.Save_LimitedTime_Skin(Skin_Type.Hats, 5);
        Assert.True(GlobalVariables.showShopRedPoint);
        Assert.Equal(2, Data.Skin_Hats[5].State);

        // Loading the shop clears the red point. Right after the grant, the gift cell has a toggle
        // and shows "23h 59m" left.
        Transform bro = Scenes.LoadShop().grids[0].GetChild(5);
        Host.Frame();
        Assert.NotNull(bro.GetComponentInChildren<Toggle>());
        Assert.Equal("23h 59m", Text(bro, "countdown_text"));
        Assert.False(GlobalVariables.showShopRedPoint);
    }

    [Fact]
    public void Gift_a_day_old_goes_back_on_sale_once()
    {
        Scenes.Shop shop = OpenShop(() =>
        {
            Data.Skin_Traces[1].State = 2;
            // The grant time is set a day back, written with DateTime.ToString, and the shop
            // treats the gift as expired.
            Data.Skin_Traces[1].Get_Time = DateTime.Now.AddDays(-1).ToString();
            Data.Traces = TraceType.Trace_1;
        });
        Transform trace = shop.grids[3].GetChild(1);
        Assert.True(trace.GetComponentInChildren<Button>().image.enabled);
        // Expiry resets the trace to state 0, puts the pick back to Common and shows the price
        // panel again.
        Assert.Equal((0, TraceType.Common, true), (Data.Skin_Traces[1].State, Data.Traces, trace.Find("GoldPanel").gameObject.activeSelf));

        // Bought again and picked, it stays so: the expiry does not come back a minute later.
        Singleton<DiamondSystemCtrl>.Instance.UpdateDiamond(80);
        trace.GetComponentInChildren<Button>().onClick.Invoke();
        trace.GetComponentInChildren<Toggle>().isOn = true;
        // Running just over two minutes in 1 s steps leaves the bought trace at state 1 and still
        // picked.
        Host.Run(121f, 1f);
        Assert.Equal((1, TraceType.Trace_1), (Data.Skin_Traces[1].State, Data.Traces));
        Assert.True(trace.GetComponentInChildren<Toggle>().isOn);
    }

    [Fact]
    public void Gift_that_runs_out_unpicked_leaves_the_pick_alone()
    {
        OpenShop(() =>
        {
            Data.Skin_Traces[1].State = 1;
            Data.Skin_Traces[2].State = 2;
            Data.Skin_Traces[2].Get_Time = DateTime.Now.AddDays(-1).ToString();
            Data.Traces = TraceType.Trace_1;
        });
        // The expired gift drops to 0, but since it was not the pick, Trace_1 stays selected.
        Assert.Equal((0, TraceType.Trace_1), (Data.Skin_Traces[2].State, Data.Traces));
    }

    [Fact]
    public void Tab_moves_to_its_section_and_scrolling_moves_the_tab()
    {
        Scenes.Shop shop = OpenShop();
        Host.Run(0.25f);
        Host.SetMouse(540f, 100f); // on the tab bar, the bottom tenth of the screen
        shop.tabs[2].onClick.Invoke();
        Host.Run(0.4f);
        // Tapping tab 2 scrolls the content to that section's offset of 3000 within 0.4 s. That
        // tab gets the highlight sprite and font size 70, while tab 0 shows the common sprite.
        Assert.Equal(3000f, shop.content.anchoredPosition.y, 0.01f);
        Assert.Equal(("tab_highlight", 70, "tab_common"), (shop.tabs[2].image.sprite.name, shop.tabs[2].GetComponentInChildren<Text>().fontSize, shop.tabs[0].image.sprite.name));

        Host.SetMouse(540f, 1000f);
        // With the mouse away from the tab bar, moving the content to 1000 by hand highlights tab
        // 1 after one frame.
        shop.content.anchoredPosition = new Vector2(0f, 1000f);
        Host.Frame();
        Assert.Equal(("tab_highlight", "tab_common"), (shop.tabs[1].image.sprite.name, shop.tabs[2].image.sprite.name));

        // The first tap after a scroll-driven change still moves the content.
        Host.SetMouse(540f, 100f);
        shop.tabs[3].onClick.Invoke();
        Host.Run(0.4f);
        // Tab 3 then still scrolls the content, to its offset of 4500.
        Assert.Equal(4500f, shop.content.anchoredPosition.y, 0.01f);
    }

    [Fact]
    public void Back_returns_to_the_game_scene_that_opened_the_shop()
    {
        // The game scene is loaded and a level controller started first, so the shop is opened
        // from that scene.
        SceneManager.LoadScene("GameScene");
        Host.Create("Level", null, typeof(BaseSceneController)).SetActive(true);
        OpenShop();
        // Escape leads back just as the back button does.
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Back_goes_to_the_main_menu_from_elsewhere()
    {
        OpenShop().back.onClick.Invoke();
        Assert.Equal("MainMenuScene", SceneManager.GetActiveScene().name);
        // Leaving through back records the shop as the previous scene.
        Assert.Equal("SkinShop", GlobalVariables.PreviousSceneName);
    }

    [Fact]
    public void Launch_syncs_an_old_save_with_the_config()
    {
        string dayOld = DateTime.Now.AddDays(-1).ToString();
        // This old save lists only five hats, with hat 0 owned and hat 4 a day-old gift. CatHats
        // is set to 4, and there are owned lists for hats, clothes and traces.
        PlayerPrefs.SetString("SkinData", "{\"CatHats\":4,\"Skin_Hats\":[{\"ID\":0,\"State\":1},{\"ID\":1},{\"ID\":2},{\"ID\":3},{\"ID\":4,\"State\":2,\"Get_Time\":\"" + dayOld + "\"}],"
            + "\"Cat_Hats\":[0,2,7],\"Cat_Clothers\":[3],\"Traceses\":[0,1]}");
        Singleton<SkinSystemCtrl>.Instance.UpdateData();

        // The records are filled out to the config's counts.
        Assert.Equal(new[] { 17, 12, 3, 3 }, new[] { Data.Skin_Hats.Count, Data.Skin_Clothers.Count, Data.Skin_Theme.Count, Data.Skin_Traces.Count });
        // Hats 0, 2 and 7 come out owned, matching Cat_Hats, and the day-old gift at 4 is back to
        // 0.
        Assert.Equal(new[] { 1, 0, 1, 0, 0, 0, 0, 1 }, Data.Skin_Hats.Take(8).Select(p => p.State));
        Assert.Equal(new[] { 1, 0, 0, 0 }, Data.Skin_Clothers.Take(4).Select(p => p.State));
        // Traces 0 and 1 come out owned, matching Traceses.
        Assert.Equal(new[] { 1, 1, 0 }, Data.Skin_Traces.Select(p => p.State));
        Assert.Equal(new[] { 1, 0, 0 }, Data.Skin_Theme.Select(p => p.State));
        // The saved hat choice falls back to Common.
        Assert.Equal(CatHatsType.Common, Data.CatHats);
    }

    [Fact]
    public void Launch_keeps_a_selected_gift_that_has_time_left()
    {
        Singleton<SkinSystemCtrl>.Instance.UpdateData();
        // A theme gift with time left that is also picked survives a second UpdateData: its state
        // stays 2 and Fill_2 stays chosen.
        Singleton<SkinSystemCtrl>.Instance.Save_LimitedTime_Skin(Skin_Type.Themes, 2);
        Data.BlockFill = BlockFillType.Fill_2;
        Singleton<SkinSystemCtrl>.Instance.UpdateData();
        Assert.Equal((2, BlockFillType.Fill_2), (Data.Skin_Theme[2].State, Data.BlockFill));
    }
}
