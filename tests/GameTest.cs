using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Engine and game state are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts in a new world: no scene objects, no saved prefs, new singletons.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        foreach (Type type in typeof(SkinShop).Assembly.GetTypes().Where(t => t.BaseType is { IsGenericType: true } b && b.GetGenericTypeDefinition() == typeof(Singleton<>)))
            type.BaseType.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GlobalVariables.PreviousSceneName = string.Empty;
        GlobalVariables.showShopRedPoint = false;
    }

    protected static SkinSystemData Data => Singleton<SkinSystemModel>.Instance.SkinData;

    protected static T Part<T>(GameObject root, string path) => root.transform.Find(path).GetComponent<T>();

    /// <summary>What the action writes to the log.</summary>
    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>The dog game's UI cat: eye and mouth, the seven part images, the four face sprites and the cat's button.</summary>
    protected static GameObject BuildCatPanel()
    {
        GameObject root = Host.Create("CatPanel", null, typeof(DogGame_CatPanel));
        var panel = root.GetComponent<DogGame_CatPanel>();
        foreach (string image in new[] { "eye", "month", "_EyeType", "_HatType", "_MouthType", "_NeckType", "_NoseType", "_ShameShadeOutSide", "_ShameShadeInSide" })
            Host.Set(panel, image, Host.Create(image, root.transform, typeof(Image)).GetComponent<Image>());
        foreach (string face in new[] { "cryEyeSprite", "smileEyeSprite", "cryMonthSprite", "smileMonthSprite" })
            Host.Set(panel, face, new Sprite { name = face });
        Host.Set(panel, "catBtn", Host.Create("catBtn", root.transform, typeof(Image), typeof(Button)).GetComponent<Button>());
        root.SetActive(true);
        return root;
    }
}
