/*
 * Runs the game without a screen from a console. Engine log lines go to a file in the data folder,
 * and any type other than Log also goes to stderr. It registers the scenes, loads the first one,
 * then reads one command per line. Before each command the engine runs for the real time elapsed
 * since its last advance, while wait steps whole frames and sleeps to keep pace with the clock.
 * Reading stops on end of input or once the engine asks to quit.
 */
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
            // The file is overwritten on each run, and AutoFlush writes each line out at once.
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
            // Clock seconds the engine has been advanced to. Execute takes it by ref so the frames
            // run by wait count too, and the next catch-up only runs the rest.
            double stepped = 0;
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                double now = clock.Elapsed.TotalSeconds;
                // For example, if the engine was last advanced at 2.0 s and a line arrives at 5.5
                // s, Run(3.5) is called once. If wait has already carried stepped past the clock,
                // nothing runs.
                if (now > stepped) { Engine.Run((float)(now - stepped)); stepped = now; }
                // Checked again because the catch-up run may have asked to quit.
                if (!Engine.QuitRequested) Execute(line.Trim(), clock, ref stepped);
            }
            Engine.LogSink = null;
            Console.WriteLine("bye");
            return 0;
        }

        static void Execute(string line, Stopwatch clock, ref double stepped)
        {
            // At most three pieces, so the text of type keeps its spaces: "type Name hello world"
            // gives "type", "Name" and "hello world".
            string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            switch (words[0])
            {
                case "show": Console.Write(Engine.Describe()); break;
                case "click" when words.Length > 1:
                    Say(Engine.Click(Rest(line, 1)), "no active, interactable button named " + Rest(line, 1)); break;
                case "type" when words.Length > 2: Say(Engine.Type(words[1], words[2]), "no active input field named " + words[1]); break;
                case "key" when words.Length > 1 && Enum.TryParse(words[1], out KeyCode key):
                    Engine.Press(key); Say(true, null); break;
                case "call" when words.Length > 2:
                    // Four pieces here, so the argument keeps its spaces.
                    string[] parts = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
                    Say(Engine.Send(parts[1], parts[2], parts.Length > 3 ? parts[3] : null), "no active object " + parts[1] + " with a script that has " + parts[2]); break;
                case "wait" when words.Length > 1 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds):
                    // frames run paced to the clock, so that answers from the stand-in servers arrive as they would
                    double end = clock.Elapsed.TotalSeconds + seconds;
                    // Runs whole frames until game time reaches the clock time plus the wait. The
                    // loop sleeps only while the frames are ahead of the clock, so it catches up
                    // without sleeping when behind.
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

        /// <summary>
        /// Splits into words + 1 pieces and returns the last: Rest("click a b", 1) gives "a b".
        /// </summary>
        static string Rest(string line, int words) { return line.Split(new[] { ' ' }, words + 1, StringSplitOptions.RemoveEmptyEntries)[words]; }
        static void Say(bool ok, string otherwise) { Console.WriteLine(ok ? "ok" : otherwise); }
    }
}
