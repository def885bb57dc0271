using System.Collections.Generic;
using System.Linq;
using Reg;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelPropsTests : GameTest
{
    /// <summary>
    /// Each call makes a new object with a circle collider. Contacts differ only by the collider's
    /// name and, for the star, an added CanTriggerStar.
    /// </summary>
    private static Collider2D Collider(string name) => Host.Create(name, null, typeof(CircleCollider2D)).GetComponent<Collider2D>();

    /// <summary>
    /// Only direct children whose name ends in "(Clone)" count. That leaves out the Point and the
    /// two inactive prefab children the builder adds, so the count grows by one for each drop
    /// spawned under the faucet.
    /// </summary>
    private static List<Transform> Drops(Component faucet) => Enumerable.Range(0, faucet.transform.childCount).Select(faucet.transform.GetChild).Where(c => c.name.EndsWith("(Clone)")).ToList();

    /// <summary>A faucet with its two drop prefabs (inactive children) and its spawn point turned by the angle given.</summary>
    private static T BuildFaucet<T>(Transform parent, float pointAngle, int waterYield, float initSpeed) where T : Component
    {
        GameObject faucet = Host.Create(typeof(T).Name, parent, typeof(T));
        var point = Host.Create("Point", faucet.transform).transform;
        point.localPosition = new Vector3(1f, 2f, 0f);
        // The pipe test passes 90 for the horizontal faucet and 0 for the vertical one. The
        // expected drop forces there differ only by this turn.
        point.localRotation = Quaternion.Euler(new Vector3(0f, 0f, pointAngle));
        foreach (string drop in new[] { "smallWater", "bigWater" })
        {
            GameObject prefab = Host.Create(drop, faucet.transform, typeof(Rigidbody2D));
            // The prefabs stay inactive and are not named with "(Clone)", so they never count as
            // drops. Only their copies do.
            prefab.SetActive(false);
            // Each field name matches its drop name, so the same string names both the child and
            // the faucet field it fills.
            Host.Set(faucet.GetComponent<T>(), drop, prefab);
        }
        Host.Set(faucet.GetComponent<T>(), "initWaterPoint", point.gameObject);
        Host.Set(faucet.GetComponent<T>(), "waterYield", waterYield);
        Host.Set(faucet.GetComponent<T>(), "initSpeed", initSpeed);
        return faucet.GetComponent<T>();
    }

    /// <summary>The power switch with its button turned to point left, started for one frame; the SET_ISON states it sends go to the list.</summary>
    private static GameObject StartSwitch(bool startsOff, List<bool> states)
    {
        // The listener is registered before the switch exists, so the state the switch sends on
        // its first frame is caught too.
        EventDispatcher.AddEventListener<AppEvent>(AppEventType.SET_ISON, e => states.Add((bool)e.Data));
        GameObject root = Host.Create("Switch", null, typeof(Electric_OnOff));
        GameObject button = Host.Create("OnOffBtn", root.transform, typeof(SpriteRenderer), typeof(Rigidbody2D));
        // The button is turned 90 degrees about z, which is why the later push on it is expected
        // along negative x alone.
        button.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
        var switcher = root.GetComponent<Electric_OnOff>();
        Host.Set(switcher, "OnOffBtn", button);
        // Passing true makes the switch start off. The second test shows that false starts it on.
        Host.Set(switcher, "bl_isTrigger", startsOff);
        // Index 0 is named "on" and index 1 "off", so the sprite name read back shows which state
        // the button displays.
        Host.Set(switcher, "buttonSprites", new[] { new Sprite { name = "on" }, new Sprite { name = "off" } });
        root.SetActive(true);
        Host.Frame();
        return root;
    }

    [Fact]
    public void Power_switch_sends_its_state_and_flips_on_each_contact()
    {
        var states = new List<bool>();
        GameObject root = StartSwitch(true, states);
        SpriteRenderer button = Part<SpriteRenderer>(root, "OnOffBtn");
        // The starting state is sent exactly once, as false, before any contact.
        Assert.Equal(new[] { false }, states);
        Assert.Equal("off", button.sprite.name);

        // Each contact flips the state and sends the new value. The list grows by one per contact,
        // and two contacts bring the switch back to off.
        root.SendMessage("OnTriggerEnter2D", Collider("Ball"));
        Assert.Equal(new[] { false, true }, states);
        Assert.Equal("on", button.sprite.name);
        root.SendMessage("OnTriggerEnter2D", Collider("Ball"));
        Assert.Equal(new[] { false, true, false }, states);
        Assert.Equal("off", button.sprite.name);

        Host.Frame();
        // After one more frame the button has two recorded forces. The last one is checked,
        // rounded to three places to absorb float error.
        Vector2 push = Part<Rigidbody2D>(root, "OnOffBtn").addedForces.Last();
        Assert.Equal(2, Part<Rigidbody2D>(root, "OnOffBtn").addedForces.Count);
        Assert.Equal((-2.0, 0.0), (System.Math.Round(push.x, 3), System.Math.Round(push.y, 3)));
    }

    [Fact]
    public void Power_switch_not_set_to_start_off_starts_on()
    {
        var states = new List<bool>();
        GameObject root = StartSwitch(false, states);
        Assert.Equal(new[] { true }, states);
        Assert.Equal("on", Part<SpriteRenderer>(root, "OnOffBtn").sprite.name);
    }

    [Fact]
    public void Faucet_drops_water_until_its_yield_is_spent()
    {
        // Yield 4 and start force 10, with the spawn point unturned at local (1, 2). Play is
        // called after activation.
        Faucet faucet = BuildFaucet<Faucet>(null, 0f, 4, 1f);
        Host.Set(faucet, "startForce", 10f);
        faucet.gameObject.SetActive(true);
        faucet.Play();
        Host.Frame();
        Assert.Single(Drops(faucet));
        // The first drop exists after one frame, there is no second within 0.06 s, and there is a
        // second by 0.16 s. So the gap between drops falls after 0.06 s and by 0.16 s.
        Host.Run(0.06f);
        Assert.Single(Drops(faucet));
        Host.Run(0.1f);
        Assert.Equal(2, Drops(faucet).Count);

        Host.Run(1f);
        List<Transform> drops = Drops(faucet);
        // With a yield of 4 the faucet stops at four drops, and the third of them is the big one.
        Assert.Equal(new[] { "smallWater(Clone)", "smallWater(Clone)", "bigWater(Clone)", "smallWater(Clone)" }, drops.Select(d => d.name));
        // A drop appears at the spawn point's world position, which equals its local (1, 2) under
        // an unmoved faucet.
        Assert.Equal((1f, 2f), (drops[0].position.x, drops[0].position.y));
        Vector2 push = drops[0].GetComponent<Rigidbody2D>().addedForces.Single();
        // With start force 10 and initial speed 1, the first drop's only force is (-1, -10).
        // Single also checks it was pushed just once.
        Assert.Equal((-1f, -10f), (push.x, push.y));

        // Calling Play again after the yield is spent adds no drops.
        faucet.Play();
        Host.Run(1f);
        Assert.Equal(4, Drops(faucet).Count);

        // A wake-up does not restart a faucet whose yield is spent. The key test shows it does
        // resume one that still has water.
        EventDispatcher.DispatchEventWith(AppEventType.WAKE_UP_GAME);
        Host.Run(1f);
        Assert.Equal(4, Drops(faucet).Count);
    }

    [Fact]
    public void Faucet_keys_start_and_stop_it()
    {
        Faucet faucet = BuildFaucet<Faucet>(null, 0f, 10, 1f);
        faucet.gameObject.SetActive(true);
        // Key 1 starts the faucet without a call to Play, and one drop exists by 0.04 s.
        Host.Press(KeyCode.Alpha1);
        Host.Run(0.04f);
        Assert.Single(Drops(faucet));
        // Key 2 stops it: a full second later there is still only one drop.
        Host.Press(KeyCode.Alpha2);
        Host.Run(1f);
        Assert.Single(Drops(faucet));

        // A wake-up resumes a faucet that still has water.
        EventDispatcher.DispatchEventWith(AppEventType.WAKE_UP_GAME);
        // The second drop comes within 0.12 s of the wake-up.
        Host.Run(0.12f);
        Assert.Equal(2, Drops(faucet).Count);
    }

    [Fact]
    public void Water_pipe_tap_runs_both_faucets_along_their_spawn_points()
    {
        GameObject pipe = Host.Create("WaterPipe", null, typeof(WaterPipe));
        GameObject horizontal = Host.Create("PipeHor", pipe.transform), vertical = Host.Create("PipeVer", pipe.transform);
        // Both faucets are children of the pipe, each with yield 10 and speed 1. Only the spawn
        // point angle differs.
        WaterPipe_faucet hor = BuildFaucet<WaterPipe_faucet>(pipe.transform, 90f, 10, 1f), ver = BuildFaucet<WaterPipe_faucet>(pipe.transform, 0f, 10, 1f);
        GameObject onOff = Host.Create("OnOff", pipe.transform, typeof(WaterPipe_OnOff));
        WaterPipe waterPipe = pipe.GetComponent<WaterPipe>();
        // The pipe type is set before activation. Activating then shows only the vertical pipe
        // part and hides the horizontal one.
        waterPipe._EWaterPipe = WaterPipe.EWaterPipe.Vertical_Pipe;
        Host.Set(onOff.GetComponent<WaterPipe_OnOff>(), "_waterPipe", waterPipe);
        foreach (var (field, value) in new (string, object)[] { ("PipeHor", horizontal), ("PipeVer", vertical), ("waterPipe_hor", hor), ("waterPipe_ver", ver), ("startForce", 5f) })
            Host.Set(waterPipe, field, value);
        pipe.SetActive(true);
        Assert.Equal((false, true), (horizontal.activeSelf, vertical.activeSelf));

        // A click on the on/off part opens the tap. Within 0.15 s each faucet has dropped twice,
        // so both run together.
        onOff.SendMessage("OnMouseDown");
        Host.Run(0.15f);
        Assert.Equal((2, 2), (Drops(hor).Count, Drops(ver).Count));
        Vector2 side = Drops(hor)[0].GetComponent<Rigidbody2D>().addedForces.Single(), up = Drops(ver)[0].GetComponent<Rigidbody2D>().addedForces.Single();
        // With start force 5, the horizontal faucet's drop is pushed by (-5, 0) and the vertical
        // one's by (0, 5). Rounding to three places absorbs float error from the turn.
        Assert.Equal((-5.0, 0.0, 0.0, 5.0), (System.Math.Round(side.x, 3), System.Math.Round(side.y, 3), System.Math.Round(up.x, 3), System.Math.Round(up.y, 3)));

        // A second click closes the tap, and a further second of running adds no drops.
        onOff.SendMessage("OnMouseDown");
        Host.Run(1f);
        Assert.Equal((2, 2), (Drops(hor).Count, Drops(ver).Count));

        // A wake-up reopens both faucets at once: a single frame adds one drop to each.
        EventDispatcher.DispatchEventWith(AppEventType.WAKE_UP_GAME);
        Host.Frame();
        Assert.Equal((3, 3), (Drops(hor).Count, Drops(ver).Count));
    }

    [Fact]
    public void Water_panel_draws_over_the_characters()
    {
        GameObject panel = Host.Create("WaterPanel", null, typeof(MeshRenderer), typeof(WaterPanel));
        panel.SetActive(true);
        // Activation alone puts the renderer on the "Character" sorting layer with order 100.
        Assert.Equal(("Character", 100), (panel.GetComponent<MeshRenderer>().sortingLayerName, panel.GetComponent<MeshRenderer>().sortingOrder));
    }

    [Fact]
    public void Star_counts_once_for_a_collector_then_rises_fades_and_goes()
    {
        // The controller is started first so GameController.Instance exists to count the star.
        Host.Create("GameController", null, typeof(GameController)).SetActive(true);
        GameObject star = Host.Create("Star", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(GetStar));
        star.transform.position = new Vector3(0f, 1f, 0f);
        star.SetActive(true);

        // A collider without CanTriggerStar leaves the count at zero. Only one carrying that
        // component collects the star, and then exactly once.
        star.SendMessage("OnTriggerEnter2D", Collider("Rock"));
        Assert.Equal(0, GameController.Instance.StarCount);
        Collider2D cat = Collider("Cat");
        cat.gameObject.AddComponent<CanTriggerStar>();
        star.SendMessage("OnTriggerEnter2D", cat);
        Assert.Equal(1, GameController.Instance.StarCount);

        // After 0.25 s the star has lost its rigidbody, risen from y 1 to 1.5 and faded to half
        // alpha.
        Host.Run(0.25f, 0.05f);
        Assert.Null(star.GetComponent<Rigidbody2D>());
        Assert.Equal((1.5, 0.5), (System.Math.Round(star.transform.position.y, 3), System.Math.Round(star.GetComponent<SpriteRenderer>().color.a, 3)));
        Host.Run(0.3f);
        // Another 0.3 s destroys it. The check uses Unity's overloaded ==, which is true for a
        // destroyed object.
        Assert.True(star == null);
    }

    [Fact]
    public void Countdown_shows_the_whole_seconds_and_fades_the_rest()
    {
        GameObject countdown = Host.Create("CountDown", null, typeof(CountDownSprite));
        Transform holder = Host.Create("Holder", countdown.transform).transform;
        Text text = Host.Create("Text", holder, typeof(Text)).GetComponent<Text>();
        Host.Set(countdown.GetComponent<CountDownSprite>(), "_countDownText", text);
        countdown.SetActive(true);
        // The text stays hidden until UpdateShow is called.
        Assert.False(text.gameObject.activeSelf);

        CountDownSprite.Instance.UpdateShow(2.25f);
        // For 2.25 s the text shows the whole seconds, "2". Its alpha is the remaining 0.25, and
        // the holder's x scale becomes 1.75.
        Assert.Equal((true, "2", 0.25f, 1.75f), (text.gameObject.activeSelf, text.text, text.color.a, holder.localScale.x));
    }

    [Fact]
    public void First_cat_wakes_when_the_lid_leaves_and_wins_on_its_event()
    {
        GameObject cat = Host.Create("Cat", null, typeof(Animator), typeof(FirstGameCat));
        Collider2D lid = Collider("Lid");
        Host.Set(cat.GetComponent<FirstGameCat>(), "lid", lid.gameObject);
        cat.SetActive(true);
        Animator animator = cat.GetComponent<Animator>();

        // A collider other than the lid leaving does nothing: the animator stays off and no
        // one-shot audio object exists.
        cat.SendMessage("OnTriggerExit2D", Collider("Ball"));
        Assert.Equal((false, false), (animator.enabled, animator.playing));
        Assert.Null(Host.Find("One shot audio"));

        // When the lid leaves, the animator is enabled and playing, and a one-shot audio object
        // plays the "Cat_Meow" clip.
        cat.SendMessage("OnTriggerExit2D", lid);
        Assert.Equal((true, true), (animator.enabled, animator.playing));
        AudioSource meow = Host.Find("One shot audio").GetComponent<AudioSource>();
        Assert.Equal(("Cat_Meow", true), (meow.clip.name, meow.isPlaying));

        int wins = 0;
        // The listener counts GAME_WIN events, and one "Win" message raises exactly one.
        Singleton<EventManager>.Instance.AddEvent(EventsType.GAME_WIN, () => wins++);
        cat.SendMessage("Win");
        Assert.Equal(1, wins);
    }

    [Fact]
    public void Vulture_idles_with_its_sound_and_wins_once_past_its_distance()
    {
        GameObject catPanel = BuildCatPanel();
        GameObject vulture = Host.Create("Vulture", null, typeof(Animator), typeof(Vulture));
        Host.Set(vulture.GetComponent<Vulture>(), "_particleSystem", Host.Create("Feathers", vulture.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>());
        Host.Set(vulture.GetComponent<Vulture>(), "distance", 3f);
        vulture.SetActive(true);
        int wins = 0;
        Singleton<EventManager>.Instance.AddEvent(EventsType.GAME_WIN, () => wins++);
        Host.Frame();
        AudioSource sound = vulture.GetComponent<AudioSource>();
        // After the first frame the vulture idles on Animations 0 and plays its "Game_Vulture"
        // clip at volume 0.5.
        Assert.Equal((0, "Game_Vulture", true, 0.5f), (vulture.GetComponent<Animator>().GetInteger("Animations"), sound.clip.name, sound.isPlaying, sound.volume));

        // At exactly the distance of 3 nothing happens, so the boundary is exclusive.
        vulture.transform.position = new Vector3(3f, 0f, 0f);
        Host.Frame();
        Assert.Equal(0, wins);
        // Just past the distance, at 3.1, the vulture wins within 0.1 s.
        vulture.transform.position = new Vector3(3.1f, 0f, 0f);
        Host.Run(0.1f);
        // It wins once, switches to animation 1, stops its sound and starts the feather particles.
        // The cat panel's eye then shows the smile sprite.
        Assert.Equal((1, 1, false, true), (wins, vulture.GetComponent<Animator>().GetInteger("Animations"), sound.isPlaying, Part<ParticleSystem>(vulture, "Feathers").isPlaying));
        Assert.Equal("smileEyeSprite", Part<Image>(catPanel, "eye").sprite.name);
    }

    [Fact]
    public void Scorpion_wins_once_without_a_dog_game_cat_and_follows_the_keys()
    {
        GameObject scorpion = Host.Create("Scorpion", null, typeof(Animator), typeof(Scorpion));
        Host.Set(scorpion.GetComponent<Scorpion>(), "distance", 1f);
        scorpion.SetActive(true);
        int wins = 0;
        Singleton<EventManager>.Instance.AddEvent(EventsType.GAME_WIN, () => wins++);
        Host.Frame();
        Animator animator = scorpion.GetComponent<Animator>();
        Assert.Equal((0, "Game_Scorpion"), (animator.GetInteger("Animations"), scorpion.GetComponent<AudioSource>().clip.name));

        // With distance 1, moving to y -2 wins once within 0.1 s and switches Animations to 1.
        scorpion.transform.position = new Vector3(0f, -2f, 0f);
        Host.Run(0.1f);
        Assert.Equal((1, 1), (wins, animator.GetInteger("Animations")));

        // Key 0 sets the animation back to 0.
        Host.Press(KeyCode.Alpha0);
        Host.Frame();
        Assert.Equal(0, animator.GetInteger("Animations"));
        // Key 2 disables the animator altogether.
        Host.Press(KeyCode.Alpha2);
        Host.Frame();
        Assert.False(animator.enabled);
        // Key 1 enables the animator again and sets animation 1.
        Host.Press(KeyCode.Alpha1);
        Host.Frame();
        Assert.Equal((true, 1), (animator.enabled, animator.GetInteger("Animations")));
    }
}
