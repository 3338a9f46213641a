// The start: does the engine's part and no more. Builds the first scene, runs the frame loop in real
// time, turns each typed line into a touch on the object it names, and writes the screen as text.
// Usage: Player [--frames N] [--fast]
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = int.MaxValue;
        bool fast = false;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--frames" && i + 1 < args.Length)
            {
                frames = int.Parse(args[++i]);
            }
            else if (args[i] == "--fast")
            {
                fast = true;
            }
        }

        Queue<string> lines = new Queue<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                lock (lines)
                {
                    lines.Enqueue(line.Trim());
                }
            }
        });
        reader.IsBackground = true;
        reader.Start();

        Scenes.StartGame();
        DateTime next = DateTime.UtcNow;
        for (int frame = 0; frame < frames && !EngineLoop.QuitRequested; frame++)
        {
            lock (lines)
            {
                while (lines.Count > 0)
                {
                    string name = lines.Dequeue();
                    if (name.Length > 0)
                    {
                        Console.WriteLine(ScreenText.Touch(name) ? "touched " + name : "nothing to touch named " + name);
                    }
                }
            }
            EngineLoop.Step();
            ScreenText.WriteIfChanged(Console.Out);
            if (!fast)
            {
                next = next.AddSeconds(EngineLoop.FrameTime);
                TimeSpan wait = next - DateTime.UtcNow;
                if (wait > TimeSpan.Zero)
                {
                    Thread.Sleep(wait);
                }
            }
        }
        if (!EngineLoop.QuitRequested)
        {
            EngineLoop.RequestQuit();
        }
        return 0;
    }
}
