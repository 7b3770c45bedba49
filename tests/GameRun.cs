using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsGame01.Tests
{
    /// <summary>
    /// Runs the real FantasyFighterGame with a script that presses an SDL virtual pad and types
    /// into the window. A script yields a number of drawn frames to wait, or a condition to wait
    /// for.
    /// </summary>
    class GameRun : DrawableGameComponent
    {
        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport("libSDL2-2.0.so.0")]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("libSDL2-2.0.so.0")]
        static extern int SDL_PushEvent(byte[] sdlEvent);

        // SDL's game controller buttons.
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, Up = 11, Down = 12;

        /// <summary>
        /// Each run saves under a home folder of its own.
        /// </summary>
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "ff-test-home");

        IEnumerator<object> script;
        int framesToWait;
        Func<bool> condition;
        int conditionFrames;
        int steps;
        IntPtr pad;
        List<int[]> releases = new List<int[]>();
        Exception failure;
        bool finished;

        public ScreenManager Screens { get; private set; }

        GameRun(Game game, Func<GameRun, IEnumerable<object>> script)
            : base(game)
        {
            this.script = script(this).GetEnumerator();
        }

        /// <summary>
        /// Runs the script's game in a child process, with HOME at Home, and fails with what the
        /// child reports. Fails when the game exited before the script ended, unless expectExit,
        /// where it fails when the game did not exit.
        /// </summary>
        public static void Play(Func<GameRun, IEnumerable<object>> script, bool expectExit = false)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            start.ArgumentList.Add(typeof(GameRun).Assembly.Location);
            start.ArgumentList.Add(script.Method.DeclaringType.FullName);
            start.ArgumentList.Add(script.Method.Name);
            start.ArgumentList.Add(expectExit.ToString());
            start.Environment["HOME"] = Home;
            start.RedirectStandardError = true;
            using (Process child = Process.Start(start))
            {
                string errors = child.StandardError.ReadToEnd();
                child.WaitForExit();
                Assert.True(child.ExitCode == 0, errors);
            }
        }

        /// <summary>
        /// The child process: runs the named script in the real game.
        /// </summary>
        static int Main(string[] args)
        {
            MethodInfo method = typeof(GameRun).Assembly.GetType(args[0]).GetMethod(args[1],
                BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                using (FantasyFighterGame game = new FantasyFighterGame())
                {
                    GameRun run = new GameRun(game,
                        r => (IEnumerable<object>)method.Invoke(null, new object[] { r }));
                    game.Components.Add(run);
                    game.Run();
                    if (run.failure != null)
                        ExceptionDispatchInfo.Capture(run.failure).Throw();
                    bool expectExit = bool.Parse(args[2]);
                    Assert.True(expectExit != run.finished,
                        expectExit ? "the game did not exit" : "the game exited before the script ended");
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 1;
            }
        }

        /// <summary>
        /// Starts over with no save file.
        /// </summary>
        public static void Reset()
        {
            if (Directory.Exists(Home))
                Directory.Delete(Home, true);
        }

        /// <summary>
        /// A private field of a screen.
        /// </summary>
        public static T Field<T>(object screen, string name)
        {
            Type type = screen.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen);
        }

        /// <summary>
        /// The texts of a menu's entries.
        /// </summary>
        public static string[] Entries(GameScreen menu)
        {
            return Field<List<MenuEntry>>(menu, "menuEntries").Select(e => e.Text.Trim()).ToArray();
        }

        /// <summary>
        /// Draws into a clear target of the given size and reads its pixels back, row by row.
        /// </summary>
        public Color[] Render(int width, int height, Action draw)
        {
            using (RenderTarget2D target = new RenderTarget2D(GraphicsDevice, width, height))
            {
                GraphicsDevice.SetRenderTarget(target);
                GraphicsDevice.Clear(Color.Transparent);
                draw();
                GraphicsDevice.SetRenderTarget(null);
                Color[] pixels = new Color[width * height];
                target.GetData(pixels);
                return pixels;
            }
        }

        public GameScreen Top
        {
            get { return Screens.GetScreens().Last(); }
        }

        public bool Has<T>()
        {
            return Screens.GetScreens().Any(s => s is T && !s.IsExiting);
        }

        /// <summary>
        /// Holds a pad button for two drawn frames; the game sees it from the next frame.
        /// </summary>
        public void Press(int button)
        {
            SDL_JoystickSetVirtualButton(pad, button, 1);
            releases.Add(new[] { button, 2 });
        }

        /// <summary>
        /// Types text into the window as SDL text input.
        /// </summary>
        public void Type(string text)
        {
            byte[] e = new byte[56];
            BitConverter.GetBytes(0x303).CopyTo(e, 0);
            Encoding.UTF8.GetBytes(text).CopyTo(e, 12);
            SDL_PushEvent(e);
        }

        /// <summary>
        /// Presses or lets go of a key by its SDL key code (13 Enter, 8 Backspace, 27 Escape).
        /// </summary>
        public void Key(int sdlKey, bool down)
        {
            byte[] e = new byte[56];
            BitConverter.GetBytes(down ? 0x300 : 0x301).CopyTo(e, 0);
            e[12] = (byte)(down ? 1 : 0);
            BitConverter.GetBytes(sdlKey).CopyTo(e, 20);
            SDL_PushEvent(e);
        }

        /// <summary>
        /// Counts drawn frames, for waits and for letting go of a button two frames after its
        /// press: the pad is read once a frame, while a slow frame may run several updates.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (framesToWait > 0)
                framesToWait--;
            foreach (int[] release in releases.ToArray())
            {
                if (--release[1] == 0)
                {
                    SDL_JoystickSetVirtualButton(pad, release[0], 0);
                    releases.Remove(release);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            try
            {
                if (Screens == null)
                {
                    Screens = Game.Components.OfType<ScreenManager>().Single();
                    pad = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
                    framesToWait = 2;
                }
                if (condition != null)
                {
                    if (!condition())
                    {
                        Assert.True(--conditionFrames > 0, "condition " + steps + " was not met in time; top: " + Top);
                        return;
                    }
                    condition = null;
                    // Lets a press still held from the last step go first.
                    framesToWait = 3;
                }
                if (framesToWait > 0)
                    return;
                steps++;
                if (!script.MoveNext())
                {
                    finished = true;
                    Game.Exit();
                }
                else if (script.Current is int)
                    framesToWait = (int)script.Current;
                else
                {
                    condition = (Func<bool>)script.Current;
                    conditionFrames = 60 * 30;
                }
            }
            catch (Exception e)
            {
                failure = e;
                Game.Exit();
            }
        }
    }
}
