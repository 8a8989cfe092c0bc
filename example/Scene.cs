// The host's part: the scene that Unity would load, and the player's input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Reads commands until standard input ends and prints each step's listing followed by a blank
    /// line.
    /// </summary>
    public static void Main()
    {
        Load();
        while (Console.ReadLine() is string line) Console.WriteLine(Step(line) + "\n");
    }

    /// <summary>
    /// Clears the scene before building it, so each call starts afresh, as each test's call does;
    /// AddComponent runs Awake at once, so a component must come after whatever its Awake looks up.
    /// </summary>
    public static void Load()
    {
        Player.Load();
        var tv = new GameObject("tv");
        Camera.main = tv.AddComponent<Camera>();
        tv.AddComponent<GameManager>();
        tv.AddComponent<AudioSource>();
        // The AudioSource is added first because SfxManager's Awake caches it.
        tv.AddComponent<SfxManager>().audio_pat = new AudioClip();
        var real = tv.AddComponent<RealGameManager>();
        var screen = tv.AddComponent<TVScreen>();
        screen.DebugText = tv.AddComponent<Text>();
        screen.gameCam = new GameObject("").AddComponent<Camera>();
        tv.AddComponent<Animator>();
        var pat = tv.AddComponent<Pat>();
        Set(pat, "key", KeyCode.Space);
        Set(pat, "dir", new Vector2(0, 1));
        Set(pat, "vfx_dust", tv.AddComponent<ParticleSystem>());
        var fist = new GameObject("fist");
        fist.AddComponent<Animator>();
        Set(screen, "fist", fist);
        Set(screen, "vfx_punchDust", fist.AddComponent<ParticleSystem>());
        // Both start inactive, so they stay out of the listing until shown.
        real.sprite_NoSignal = new GameObject("no signal") { activeSelf = false };
        real.sprite_BlueScreen = new GameObject("blue screen") { activeSelf = false };
        var bug = new GameObject("bug") { activeSelf = false, transform = { position = new(-3, -3) } };
        bug.AddComponent<Rigidbody2D>();
        bug.AddComponent<Collider2D>();
        Set(real, "bugPrefab", bug.AddComponent<Bug>());
        bug.GetComponent<Bug>().speed = 2;
        var dvd = new GameObject("dvd");
        // At 1 unit per second and 0.1-second steps, the dvd moves 0.1 in x each step and reaches
        // (0.3, 0.0) after three.
        dvd.AddComponent<Rigidbody2D>().velocity = new(1, 0);
        dvd.AddComponent<Collider2D>();
        dvd.AddComponent<DVDIcon>();
        var saucer = new GameObject("ufo") { transform = { position = new(3, 0) } };
        saucer.AddComponent<Collider2D>();
        saucer.AddComponent<ufo>();
    }

    public static string Step(string line)
    {
        // "Space" presses the key, and two numbers press the mouse at that screen point, for this
        // step only; any other line just advances time.
        if (line == "Space") Input.keyDown = KeyCode.Space;
        else if (line.Split(' ') is [var a, var b] && float.TryParse(a, out var x) && float.TryParse(b, out var y))
        {
            Input.mousePosition = new(x, y);
            Input.mouseDown = true;
        }
        Player.Frame(.1f);
        // Unnamed objects such as the game camera are left out, and TrimEnd drops the trailing
        // space when an object has no Animator state.
        return string.Join("\n", GameObject.scene.Where(o => o.activeSelf && o.name != "")
            .Select(o => $"{o.name} {o.transform.position} {o.GetComponent<Animator>()?.state}".TrimEnd()));
    }

    /// <summary>
    /// GetField finds only non-public fields, so an unknown or public name gives null and SetValue
    /// then throws.
    /// </summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
