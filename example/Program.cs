// The start: does the host's part that Unity does for the game. It loads scene 0 ("opener") from the
// scene stand-in and runs frames of the engine stand-in, reading one command a line:
//   frames N          run N frames
//   hold KEY N        hold Escape, UpArrow or DownArrow for N frames, then release it (one more frame)
//   press NAME N      hold the pointer on the on-screen button of the object NAME for N frames, then lift it (one more frame)
//   show              print the game's state and what GUI drew in the last frame
using System;
using UnityEngine;

static class Program
{
    static int frame;

    static void Main()
    {
        Scenes.Register();
        Host.echoLog = true;
        Host.Boot("opener");
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            int count = words.Length > 2 ? int.Parse(words[2]) : words.Length > 1 ? int.Parse(words[1]) : 0;
            if (words[0] == "frames") Run(count);
            else if (words[0] == "hold")
            {
                KeyCode key = Enum.Parse<KeyCode>(words[1]);
                Host.Hold(key);
                Run(count);
                Host.Release(key);
                Run(1);
            }
            else if (words[0] == "press") Press(words[1], count);
            else if (words[0] == "show") Show();
            else Console.WriteLine("unknown command: " + words[0]);
            Console.WriteLine(Status());
        }
        Console.WriteLine(Host.quit ? "the game quit" : "end of input");
    }

    static void Run(int count)
    {
        for (int i = 0; i < count && !Host.quit; i++, frame++) Host.Frame();
    }

    static void Press(string name, int count)
    {
        Drawn button = Host.drawn.Find(d => d.owner == name);
        if (button == null) { Console.WriteLine("no button " + name + " on screen"); return; }
        Host.pointer = new Vector2(button.rect.x + button.rect.width / 2f, button.rect.y + button.rect.height / 2f);
        Run(count);
        Host.pointer = null;
        Run(1);
    }

    static mainControl Control()
    {
        GameObject o = GameObject.Find("mainControl");
        return o ? (mainControl)o.GetComponent("mainControl") : null;
    }

    static string Status()
    {
        return "[frame " + frame + "] scene " + Host.sceneName + (Host.sceneName == "game" ? ", mode " + mainControl.selectMode : "");
    }

    static void Show()
    {
        mainControl control = Control();
        if (control)
        {
            GameObject player = GameObject.Find("Player");
            Console.WriteLine("  paused " + control.pauseGame + ", round coins " + control.gameplayCoin + ", total coins " + control.totalCoin
                + ", level " + control.level + ", wagons " + control.maxVagonCount + ", player " + (player ? player.transform.position.ToString() : "none"));
        }
        foreach (Drawn d in Host.drawn) Console.WriteLine("  drew " + d);
    }
}
