using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the Unity player's part. It loads the Title scene, runs the player loop in real
/// time (about 30 frames a second) and reads typed commands, one a line:
/// tap PATH, press PATH, release PATH, slide PATH VALUE, wait SECONDS, show [PATH], tree [PATH], pause, resume, quit.
/// </summary>
public static class Program
{
    const float FrameSeconds = 1f / 30f;

    public static int Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Title);

        BlockingCollection<string> lines = new BlockingCollection<string>();
        // Lines are read on their own thread so a blocking ReadLine never stalls the frames. As a
        // background thread it cannot keep the process alive after Main returns.
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        float waitUntil = 0;
        while (true)
        {
            double now = clock.Elapsed.TotalSeconds;
            // The step is capped at 0.1 s, so a half-second stall advances the game by 0.1 s, not
            // 0.5.
            Engine.Step((float)Math.Min(now - last, 0.1));
            last = now;

            // Commands wait on game time, not the clock: after "wait 2", nothing more is read
            // until Engine.Time passes the mark.
            while (Engine.Time >= waitUntil && lines.TryTake(out string line))
            {
                // Splitting into at most two words keeps the spaces inside the argument. Slide
                // then takes its last word as the value, so the path may hold spaces.
                string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#")) continue;
                string arg = words.Length > 1 ? words[1].Trim() : "";
                switch (words[0])
                {
                    case "tap":
                        Touch(Engine.Tap, arg);
                        break;
                    case "press":
                        Touch(Engine.Press, arg);
                        break;
                    case "release":
                        Touch(Engine.Release, arg);
                        break;
                    case "slide":
                        int cut = arg.LastIndexOf(' ');
                        UnityEngine.UI.Slider slider = cut > 0 ? GameObject.Find(arg.Substring(0, cut))?.GetComponent<UnityEngine.UI.Slider>() : null;
                        if (slider == null || !slider.gameObject.activeInHierarchy) Console.WriteLine("no active slider at " + arg);
                        else slider.value = float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture);
                        break;
                    case "wait":
                        waitUntil = Engine.Time + float.Parse(arg, CultureInfo.InvariantCulture);
                        break;
                    case "show":
                        Console.Write(Display.Show(arg));
                        break;
                    case "tree":
                        Console.Write(Display.Tree(arg));
                        break;
                    case "pause":
                        Engine.Pause(true);
                        break;
                    case "resume":
                        Engine.Pause(false);
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("commands: tap PATH, press PATH, release PATH, slide PATH VALUE, wait SECONDS, show [PATH], tree [PATH], pause, resume, quit");
                        break;
                }
            }
            // Ends once input is closed and any last wait has run out, so a script ending in
            // "wait" still plays it out.
            if (lines.IsCompleted && Engine.Time >= waitUntil) return 0;
            // Sleeps out the rest of the 1/30 s frame. With last at 1.000 and the clock at 1.010,
            // it sleeps 23 ms; a frame that overran sleeps 0.
            Thread.Sleep(Math.Max(0, (int)((last + FrameSeconds - clock.Elapsed.TotalSeconds) * 1000)));
        }
    }

    static void Touch(Func<string, bool> touch, string path)
    {
        if (!touch(path)) Console.WriteLine("nothing active at " + path);
        else if (Engine.CoveredBy != null) Console.WriteLine(path + " is covered: the touch went to " + Engine.CoveredBy);
    }
}
