// Drives the game as the start does: a freshly loaded scene, frames, keys and the pointer.
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static Play() { Scenes.Register(); }

    /// <summary>Loads "game" afresh with nothing saved and the given mode, and runs one frame.</summary>
    public static void Game(string mode = "introGame")
    {
        PlayerPrefs.DeleteAll();
        Boot("game", mode);
        Host.Frame();
    }

    public static void Boot(string scene, string mode = "introGame")
    {
        mainControl.selectMode = mode;
        Screen.width = 1024;
        Screen.height = 600;
        Host.Boot(scene);
    }

    public static T Get<T>(string name) where T : Component { return (T)GameObject.Find(name).GetComponent(typeof(T).Name); }
    public static mainControl Control { get { return Get<mainControl>("mainControl"); } }
    public static soundLibrary Sounds { get { return Get<soundLibrary>("soundLibrary"); } }
    public static Transform Player { get { GameObject p = GameObject.Find("Player"); return p ? p.transform : null; } }
    public static bool Drew(string what) { return Host.drawn.Exists(d => d.what == what); }

    /// <summary>Holds the pointer on the button that the object drew in the last frame, then lifts it.</summary>
    public static void Press(string name, int frames = 1)
    {
        Drawn button = Host.drawn.Find(d => d.owner == name);
        Host.pointer = new Vector2(button.rect.x + button.rect.width / 2f, button.rect.y + button.rect.height / 2f);
        Host.Frames(frames);
        Host.pointer = null;
        Host.Frame();
    }

    public static void Hold(KeyCode key, int frames)
    {
        Host.Hold(key);
        Host.Frames(frames);
        Host.Release(key);
        Host.Frame();
    }

    /// <summary>Runs frames until the condition holds, at most the given number.</summary>
    public static bool Until(Func<bool> condition, int most = 600)
    {
        for (int i = 0; i < most && !condition(); i++) Host.Frame();
        return condition();
    }

    /// <summary>A round in startGame, run until the player stands on the first wagon.</summary>
    public static Transform Landed()
    {
        Game("startGame");
        Assert.True(Until(() => Player.position.y < -1f, 60));
        Host.Frame();
        return Player;
    }
}
