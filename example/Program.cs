// The start: plays Unity's part for the game (loads the first scene, runs frames, reads typed commands).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        /// <summary>
        /// Seconds the game is left running after start-up and after each click or key, so that it
        /// can react and answers from the server can arrive before the next prompt.
        /// </summary>
        private const float IdleSeconds = 0.5f;

        private const string Help =
            "commands:\n" +
            "  click <path>     NGUI click on the object at <path> (from a root object, e.g. Root/Child)\n" +
            "  key <KeyCode>    press a key for one frame (e.g. key Escape)\n" +
            "  wait <seconds>   run the game for that many seconds\n" +
            "  print [path]     show the tree under <path> (every root when none)\n" +
            "  help             this text\n" +
            "  quit             leave";

        private const string Usage = "usage: Example [--server URL] [--prefs FILE]";

        /// <summary>
        /// Returns 2 on a bad argument, 1 when loading the first scene or its first frames throws,
        /// and 0 otherwise; later errors are reported per command and do not end the program.
        /// </summary>
        public static int Main(string[] args)
        {
            string server = null;
            string prefs = "playerprefs.txt";
            // Each option takes the next argument as its value, so an option given last (such as a
            // lone "--server") or any other word prints Usage and exits with 2.
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--server" && i + 1 < args.Length) server = args[++i];
                else if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
                else
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
            }

            UnityHost.ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
            // A relative prefs path is resolved against the current directory, not the program's
            // folder.
            PlayerPrefs.FilePath = Path.GetFullPath(prefs);
            if (server != null) NorberoHTTPMsgManager.ServerAddress = server;
            // Seeding from the tick count gives each run different random values.
            UnityEngine.Random.seed = Environment.TickCount;

            Console.WriteLine("server: " + NorberoHTTPMsgManager.ServerAddress);
            Console.WriteLine("prefs:  " + PlayerPrefs.FilePath);
            Console.WriteLine(Help);

            try
            {
                Application.LoadLevel("STARTGAME");
                RunFor(IdleSeconds);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("start failed: " + e);
                return 1;
            }
            Console.Write(UnityHost.Print(null));

            string line;
            // The loop ends on quit or exit, at end of input (ReadLine returns null), or once the
            // game has asked to quit during frames.
            while (!UnityHost.QuitRequested && (line = Prompt()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                // Splitting into at most two parts keeps spaces inside the argument, so "click
                // Root/My Child" gives "click" and "Root/My Child"; the trimmed line is not empty,
                // so parts[0] always exists.
                string[] parts = line.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                // Only the command is lower-cased; the argument keeps its case because object
                // paths and key names are matched against it.
                string command = parts[0].ToLowerInvariant();
                string argument = parts.Length > 1 ? parts[1].Trim() : null;
                if (command == "quit" || command == "exit") break;
                try
                {
                    Execute(command, argument);
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            if (UnityHost.QuitRequested) Console.WriteLine("the game quit (Application.Quit)");
            return 0;
        }

        private static string Prompt()
        {
            Console.Write("> ");
            return Console.ReadLine();
        }

        private static void Execute(string command, string argument)
        {
            // Counting before the command lets the loop at the end print only script errors
            // recorded while this command ran.
            int errorsBefore = UnityHost.Exceptions.Count;
            switch (command)
            {
                case "click":
                {
                    if (argument == null) throw new ArgumentException("click <path>");
                    GameObject go = UnityHost.FindPath(argument);
                    if (go == null)
                    {
                        Console.WriteLine("no object at " + argument);
                        return;
                    }
                    // Frames still run when the click is not taken, so the game advances either
                    // way.
                    bool taken = UnityHost.Click(go);
                    RunFor(IdleSeconds);
                    Console.WriteLine(taken ? "clicked " + argument : argument + " is inactive or takes no clicks");
                    break;
                }
                case "key":
                {
                    if (argument == null) throw new ArgumentException("key <KeyCode>");
                    // Key names match without regard to case, and an unknown name throws, which
                    // Main reports as an error.
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), argument, true);
                    UnityHost.PressKey(key);
                    RunFor(IdleSeconds);
                    Console.WriteLine("pressed " + key);
                    break;
                }
                case "wait":
                {
                    // A missing argument parses the empty string, which throws and is reported by
                    // Main.
                    float seconds = float.Parse(argument ?? "", System.Globalization.CultureInfo.InvariantCulture);
                    // Zero or negative waits still run one frame, though the message repeats the
                    // number that was asked for.
                    RunFor(Math.Max(seconds, UnityHost.FrameSeconds));
                    Console.WriteLine("waited " + seconds + " s (game time " + Time.time.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + " s)");
                    break;
                }
                case "print":
                {
                    GameObject go = null;
                    if (argument != null)
                    {
                        go = UnityHost.FindPath(argument);
                        if (go == null)
                        {
                            Console.WriteLine("no object at " + argument);
                            return;
                        }
                    }
                    Console.Write(UnityHost.Print(go));
                    break;
                }
                case "help":
                    Console.WriteLine(Help);
                    break;
                default:
                    Console.WriteLine("unknown command '" + command + "' (help lists them)");
                    break;
            }
            // Only exceptions added since the command began are printed, each as a script error.
            for (int i = errorsBefore; i < UnityHost.Exceptions.Count; i++)
                Console.WriteLine("script error: " + UnityHost.Exceptions[i].Message);
        }

        /// <summary>Runs frames for that many seconds at the real pace, so answers from the server can arrive.</summary>
        private static void RunFor(float seconds)
        {
            // The frame count is seconds divided by frame length, rounded up, with at least one
            // frame; the small subtraction keeps an exact multiple that lands just above a whole
            // number from adding a frame, e.g. 0.5 s at 0.1 s per frame gives 5 frames, not 6.
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / UnityHost.FrameSeconds - 1e-4));
            Stopwatch clock = Stopwatch.StartNew();
            // Stops early once the game has asked to quit.
            for (int i = 0; i < frames && !UnityHost.QuitRequested; i++)
            {
                UnityHost.Frame();
                // Each frame's deadline is measured from the start, so a slow frame is made up by
                // shorter sleeps afterwards instead of the pace drifting.
                int ahead = (int)((i + 1) * UnityHost.FrameSeconds * 1000) - (int)clock.ElapsedMilliseconds;
                if (ahead > 0) Thread.Sleep(ahead);
            }
        }
    }
}
