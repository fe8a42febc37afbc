// Test harness: the real PushCrates2D run frame by frame on one thread of its own (MonoGame's
// OpenGL context stays on the thread that made it), with keys handed to the pad stand-in.
// Saves and music go to a folder of the tests' own, never to the user's.
extern alias game;
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PushCrates2D.Tests
{
    static class Play
    {
        public static PushCrates2D Game;
        public static double SplashSeconds;
        /// <summary>
        /// The process id keeps two test runs at once from sharing saves.
        /// </summary>
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "PushCrates2D.Tests." + Environment.ProcessId);
        public static readonly string SaveFile = Path.Combine(Home, "data", "PushCrates2D", "GameData.sav");
        static KeyboardState keys;
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>
        /// HOME and XDG_DATA_HOME are set here, before any PushCrates2D is made, so every save of
        /// every test lands under Home. The songs are copied in because music is read from the same
        /// folder.
        /// </summary>
        static Play()
        {
            Directory.CreateDirectory(Path.Combine(Home, "Music"));
            foreach (string song in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Music")))
                File.Copy(song, Path.Combine(Home, "Music", Path.GetFileName(song)), true);
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            game::Microsoft.Xna.Framework.Input.GamePad.ReadKeyboard = () => keys;
            // This is the only thread that runs game code. Each Run queues its body here and waits
            // for it. As a background thread it does not keep the test process alive.
            Thread thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            thread.Start();
        }

        // runs a test's body on the game's thread, the game started first
        public static void Run(Action body)
        {
            // An exception is caught on the game thread and thrown again on the test thread with
            // its first stack. done is set after the catch, so a failing body never leaves Wait
            // hanging.
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        // The first Run starts the game lazily, on this thread, so the OpenGL
                        // context belongs to it.
                        if (Game == null) Start("en-US");
                        // Keys are released before each body, so keys held at the end of one test
                        // never reach the next.
                        keys = new KeyboardState();
                        body();
                    }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null) error.Throw();
        }

        // a new start of the program, as a player starts it, up to the Press Start screen
        public static void Start(string culture)
        {
            if (Game != null)
            {
                // the old program's end: its sound banks go with it
                object sonido = Get<object>(Game, "sonido");
                // soundBank is a static field of Musica, which is why the Type is passed. Both
                // banks go before the audio engine they were made from.
                Get<IDisposable>(typeof(Musica), "soundBank").Dispose();
                Get<IDisposable>(sonido, "waveBank").Dispose();
                Get<IDisposable>(sonido, "audioEngine").Dispose();
                Game.Dispose();
            }
            // The culture is set on the game thread before construction, so the new program reads
            // it from the start.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            PushCrates2D.GAME = "QuanoTor";
            Game = new PushCrates2D();
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            // The splash is over once GAME leaves the value set just above. SplashSeconds is
            // wall-clock time, not a count of frames.
            Until(() => PushCrates2D.GAME != "QuanoTor");
            SplashSeconds = clock.Elapsed.TotalSeconds;
        }

        // Start at Press Start: the storage selector, then the main menu
        public static void TakeControl()
        {
            PushCrates2D.GAME = "Press Start";
            Hold(Keys.Enter);
            Hold();
            Until(() => PushCrates2D.GAME == "menu");
        }

        // level n chosen in the level select and started with A
        public static void Level(int n)
        {
            PushCrates2D.GAME = "Choose";
            PushCrates2D.chooseLevel = n;
            // Press gives one frame down and one up. After it the level must already be running.
            Press(Keys.A);
            Assert.Equal("Game", PushCrates2D.GAME);
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Game.RunOneFrame();
        }

        // runs frames until the condition holds (ten seconds at most); returns how many
        public static int Until(Func<bool> done)
        {
            int n = 0;
            // 600 frames is ten seconds at 60 frames a second. done is asked once more below, so a
            // condition that turns true on the last frame still passes.
            while (!done() && n < 600) { Game.RunOneFrame(); n++; }
            Assert.True(done(), "timed out in " + PushCrates2D.GAME);
            return n;
        }

        public static void Hold(params Keys[] down)
        {
            keys = new KeyboardState(down);
            Game.RunOneFrame();
        }

        // one frame with the keys down, one with them up
        public static void Press(params Keys[] down)
        {
            // The release frame gives the game a fresh press each time. Without it the key would
            // count as held.
            Hold(down);
            Hold();
        }

        // U D L R: one tap of the arrow each
        public static void Moves(string moves)
        {
            foreach (char m in moves)
                Press(m == 'U' ? Keys.Up : m == 'D' ? Keys.Down : m == 'L' ? Keys.Left : Keys.Right);
        }

        // what the program writes to the console meanwhile
        public static string Output(Action action)
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        public static T Get<T>(object from, string field)
        {
            return (T)Field(from, field).GetValue(from);
        }

        public static void Set(object on, string field, object value)
        {
            Field(on, field).SetValue(on, value);
        }

        // the name a texture was loaded under, e.g. Sprites\PauseA
        public static string Tex(object from, string field)
        {
            return Get<Microsoft.Xna.Framework.Graphics.Texture2D>(from, field).Name;
        }

        public static Game Juego
        {
            get { return Get<Game>(Game, "juego"); }
        }

        static FieldInfo Field(object o, string name)
        {
            // A Type reads static fields, anything else the fields of its runtime type. An unknown
            // name gives null, and Get or Set then fails.
            Type t = o as Type ?? o.GetType();
            return t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
        }
    }
}
