using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Player
{
    /// <summary>The headless player: loads the first scene, then reads console commands; frames run for the real time that passes.</summary>
    public static class Program
    {
        const string Help = "commands: show | click NAME | type NAME TEXT | key KEY | call OBJECT METHOD [ARG] | wait SECONDS | quit   (NAME may be a path a/b, NAME#2 the second of several)";

        public static int Main(string[] args)
        {
            string logPath = Path.Combine(StandIn.Settings.DataFolder, "Player.log");
            using var log = new StreamWriter(logPath, false) { AutoFlush = true };
            Engine.LogSink = (type, text) =>
            {
                log.WriteLine(type + ": " + text);
                if (type != LogType.Log) Console.Error.WriteLine(type + ": " + text);
            };
            Scenes.Register();
            Engine.LoadFirstScene();
            Console.WriteLine("Teen Patti player started (log: " + logPath + "). " + Help);
            var clock = Stopwatch.StartNew();
            double stepped = 0;
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                double now = clock.Elapsed.TotalSeconds;
                if (now > stepped) { Engine.Run((float)(now - stepped)); stepped = now; }
                if (!Engine.QuitRequested) Execute(line.Trim(), clock, ref stepped);
            }
            Engine.LogSink = null;
            Console.WriteLine("bye");
            return 0;
        }

        static void Execute(string line, Stopwatch clock, ref double stepped)
        {
            string[] w = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            switch (w[0])
            {
                case "show": Console.Write(Engine.Describe()); break;
                case "click" when w.Length > 1:
                    Say(Engine.Click(Rest(line, 1)), "no active, interactable button named " + Rest(line, 1)); break;
                case "type" when w.Length > 2: Say(Engine.Type(w[1], w[2]), "no active input field named " + w[1]); break;
                case "key" when w.Length > 1 && Enum.TryParse(w[1], out KeyCode key):
                    Engine.Press(key); Say(true, null); break;
                case "call" when w.Length > 2:
                    string[] c = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                    Say(Engine.Send(c[1], c[2], c.Length > 3 ? c[3] : null), "no active object " + c[1] + " with a script that has " + c[2]); break;
                case "wait" when w.Length > 1 && float.TryParse(w[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds):
                    // frames run paced to the clock, so that answers from the stand-in servers arrive as they would
                    double end = clock.Elapsed.TotalSeconds + seconds;
                    while (!Engine.QuitRequested && stepped < end)
                    {
                        Engine.Step();
                        stepped += Engine.FrameTime;
                        double ahead = stepped - clock.Elapsed.TotalSeconds;
                        if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
                    }
                    break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine(Help); break;
            }
        }

        static string Rest(string line, int words) { return line.Split(new[] { ' ' }, words + 1, StringSplitOptions.RemoveEmptyEntries)[words]; }
        static void Say(bool ok, string otherwise) { Console.WriteLine(ok ? "ok" : otherwise); }
    }
}
