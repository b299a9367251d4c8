// The start: does Unity's part for one screen and no more (see README.md).
// dotnet run --project example -- SCREEN HOST PORT   (SCREEN: game6, game7 or point)
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

class Program
{
    static int Main(string[] args)
    {
        // Exactly three arguments and a known screen are required; anything else prints the usage
        // and exits with code 2.
        if (args.Length != 3 || !new[] { "game6", "game7", "point" }.Contains(args[0]))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- game6|game7|point HOST PORT");
            return 2;
        }
        string screen = args[0];
        UnityHost.Reset();
        Screens.SignIn();
        NetHelper.Connect(args[1], int.Parse(args[2]));
        Console.WriteLine("connected to " + args[1] + ":" + args[2] + "; waiting for the room-enter reply");

        var input = new BlockingCollection<string>();
        // Reads stdin on its own thread so frames keep running while no line is typed. The thread
        // is marked background so it cannot keep the process alive.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) input.Add(line);
            // Once input ends and every queued line has been taken, IsCompleted turns true and the
            // main loop returns 0.
            input.CompleteAdding();
        }) { IsBackground = true }.Start();

        // Read under a lock on the list itself, so any other code touching the cache must lock the
        // same object for the count to be sound.
        List<object> cache = LMMonoSingleton<LobbyManager>.GetInstance().MessageCache;
        bool started = false;
        while (!input.IsCompleted)
        {
            // A server line is handed on in the frame after it came: print what it changed.
            bool received;
            // Checked before RunFrame, so the Print after this frame covers the lines that were
            // waiting when the frame began.
            lock (cache) received = cache.Count > 0;
            UnityHost.RunFrame(0.02f);
            // The screen starts once, on the first frame after the room-enter reply is present.
            // The extra frame lets it run before the first print.
            if (!started && LMMonoSingleton<LobbyManager>.GetInstance().GetRoomEnterBody() != null)
            {
                started = true;
                Screens.Start(screen);
                UnityHost.RunFrame(0.02f);
                Print();
            }
            else if (started && received) Print();
            // Waits at most 20 ms, about one 0.02-second frame, so frames keep running while no
            // command arrives.
            if (!input.TryTake(out string command, 20)) continue;
            Apply(command.Trim());
            // Five frames, 0.1 seconds of game time, let the command take effect before the screen
            // is printed.
            for (int i = 0; i < 5; i++) UnityHost.RunFrame(0.02f);
            Print();
        }
        return 0;
    }

    static void Apply(string command)
    {
        // After "click " the rest stays one word, so "click A/B C" gives ["click", "A/B C"]. Other
        // commands split into at most three words, so "tilt 0.5 -1" gives ["tilt", "0.5", "-1"].
        string[] words = command.Split(' ', command.StartsWith("click ") ? 2 : 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "click")
        {
            if (!UnityHost.Click(words[1])) Console.WriteLine("no active button " + words[1]);
        }
        else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
            UnityHost.SetKeyDown(key);
        else if (words.Length == 3 && words[0] == "tilt")
            UnityHost.SetAcceleration(new Vector3(float.Parse(words[1]), float.Parse(words[2])));
        else if (words.Length > 0)
            Console.WriteLine("commands: click NAME | click OWNER/NAME | key Escape | tilt X Y");
    }

    // What the screen shows: the active Texts, then the open dialogs.
    static void Print()
    {
        Console.WriteLine("---- screen");
        foreach (GameObject root in UnityHost.Roots)
            foreach (Text text in root.GetComponentsInChildren<Text>())
                if (!string.IsNullOrEmpty(text.text)) Console.WriteLine("  " + text.name + ": " + text.text);
        Transform dialogs = UIPrefabLoader.GetCommonUIParent();
        // Only direct children of the common dialog parent that are themselves active are listed;
        // an empty list prints "none".
        string open = string.Join(", ", dialogs.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
        Console.WriteLine("---- dialogs: " + (open.Length == 0 ? "none" : open));
        foreach (string error in UnityHost.Errors) Console.WriteLine("  [error] " + error.Split('\n')[0]);
        // Only the first line of each error is shown, and the list is cleared so each error prints
        // once.
        UnityHost.Errors.Clear();
    }
}
