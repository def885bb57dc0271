/*
 * Walks the game's scripts through one session and prints what it sees. After loading the shop it
 * lists each grid's cells, buys from the first cell that offers a button, and prints that cell and
 * the diamonds. It then taps Back to report the active scene, and last activates the menu cat and
 * prints each part's sprite and the neck angle.
 */
using System;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Does Unity's part for the game's scripts: launch, the skin shop, a purchase, Back, the menu cat.
Singleton<SkinSystemCtrl>.Instance.UpdateData();

Scenes.Shop shop = Scenes.LoadShop();
Host.Run(1f);
Transform onSale = null;
foreach (Transform grid in shop.grids)
{
    Console.WriteLine($"== {grid.name}: {grid.childCount} cells");
    for (int i = 0; i < grid.childCount; i++)
    {
        Console.WriteLine("  " + Scenes.Describe(grid.GetChild(i)));
        // Only the first cell with a reachable Button is kept; GetComponentInChildren skips
        // inactive objects, so a hidden buy button is not counted.
        if (onSale == null && grid.GetChild(i).GetComponentInChildren<Button>() != null) onSale = grid.GetChild(i);
    }
}

Console.WriteLine("== Buy: tap the buy button of the first cell on sale");
onSale.GetComponentInChildren<Button>().onClick.Invoke();
Host.Frame();
Console.WriteLine("  " + Scenes.Describe(onSale));
Console.WriteLine("  diamonds: " + Singleton<DiamondSystemModel>.Instance.Diamond);

Console.WriteLine("== Back");
shop.back.onClick.Invoke();
Console.WriteLine("  active scene: " + SceneManager.GetActiveScene().name);

Console.WriteLine("== Menu cat");
GameObject cat = Scenes.BuildCat("ShowPanelCat");
cat.SetActive(true);
Host.Frame();
for (int i = 0; i < cat.transform.childCount; i++)
{
    SpriteRenderer part = cat.transform.GetChild(i).GetComponent<SpriteRenderer>();
    Console.WriteLine($"  {part.name,-20} {(part.sprite ? part.sprite.name : "none")}");
}
Console.WriteLine("  neck rotation: " + cat.transform.Find("_NeckType").localRotation.eulerAngles.z);
