/*
 * Drives the game's screen stack from the title into the main menu and the start of play, using a
 * coroutine per test that GameRun.Play runs. Each coroutine yields either an int pause or a
 * Func<bool> condition between presses and checks. TitleToMenuWith is the shared opening that
 * later coroutines, including those in ScreenTests, replay before going further.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace WindowsGame01.Tests
{
    /// <summary>
    /// The screen framework as FantasyFighterGame joins it: title, main menu, loading.
    /// </summary>
    public class ScreenFrameworkTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from freshly reset
        /// GameRun state.
        /// </summary>
        public ScreenFrameworkTests()
        {
            GameRun.Reset();
        }

        [Fact]
        public void StartOnTheTitleBringsUpTheMainMenu()
        {
            GameRun.Play(TitleToMenu);
        }

        internal static IEnumerable<object> TitleToMenu(GameRun run)
        {
            return TitleToMenuWith(run, GameRun.Start);
        }

        /// <summary>
        /// The title must be on top, so this has to be a run's first step; button lets callers
        /// leave the title with Start or A.
        /// </summary>
        internal static IEnumerable<object> TitleToMenuWith(GameRun run, int button)
        {
            Assert.IsType<StartScreen>(run.Top);
            yield return 30;
            run.Press(button);
            // The menu counts as reached only once it is Active, not while it is still
            // transitioning in.
            yield return (Func<bool>)(() => run.Top is MainMenuScreen && run.Top.ScreenState == ScreenState.Active);
            Assert.True(run.Has<BackgroundScreen>());
        }

        [Fact]
        public void TheTitlePromptReadsOverItsArt()
        {
            GameRun.Play(TitleArt);
        }

        /// <summary>
        /// Swapping the private backgroundTexture for one white pixel means any dark pixel in the
        /// checked band comes from the prompt itself.
        /// </summary>
        static IEnumerable<object> TitleArt(GameRun run)
        {
            GameScreen title = run.Top;
            yield return (Func<bool>)(() => title.ScreenState == ScreenState.Active);

            // White text over white art stays light; a glyph's clear edges drawn opaque show dark.
            Texture2D white = new Texture2D(run.GraphicsDevice, 1, 1);
            white.SetData(new[] { Color.White });
            typeof(StartScreen).GetField("backgroundTexture", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(title, white);
            Color[] pixels = run.Render(1280, 720, () => title.Draw(new GameTime()));
            // Pixels are row-major at 1280 wide, so (x, y) sits at y * 1280 + x; for example (430,
            // 440) is index 563630.
            for (int y = 440; y < 520; y++)
            {
                for (int x = 430; x < 880; x++)
                    Assert.True(pixels[y * 1280 + x].R > 150, "dark at " + x + ", " + y);
            }
        }

        [Fact]
        public void MenuSelectionMovesWrapsSelectsAndCancels()
        {
            GameRun.Play(Menu);
        }

        static IEnumerable<object> Menu(GameRun run)
        {
            foreach (object step in TitleToMenuWith(run, GameRun.A))
                yield return step;
            Assert.Equal(new[] { "Start New Game", "Story Select", "Game Options", "Exit & Save Game" },
                         GameRun.Entries(run.Top));

            // Down twice: "Game Options".
            run.Press(GameRun.Down);
            yield return 4;
            run.Press(GameRun.Down);
            yield return 4;
            run.Press(GameRun.A);
            yield return (Func<bool>)(() => run.Top is Options2MenuScreen);
            run.Press(GameRun.B);
            yield return (Func<bool>)(() => run.Top is MainMenuScreen);

            // Up twice and once more wraps past the top to "Exit & Save Game".
            for (int i = 0; i < 3; i++)
            {
                // From Game Options at index 2 the presses go to 1, then 0, then 3, the last
                // entry.
                run.Press(GameRun.Up);
                yield return 4;
            }
            run.Press(GameRun.A);
            yield return (Func<bool>)(() => run.Top is MessageBoxScreen3);
            // Only the opening words of the private message field are checked.
            Assert.StartsWith("Exit Game?", GameRun.Field<string>(run.Top, "message"));
            run.Press(GameRun.B);
            yield return (Func<bool>)(() => run.Top is MainMenuScreen);

            // B on the menu asks too.
            run.Press(GameRun.B);
            yield return (Func<bool>)(() => run.Top is MessageBoxScreen3);
            Assert.StartsWith("Exit Game?", GameRun.Field<string>(run.Top, "message"));
        }

        [Fact]
        public void StartNewGamePassesThroughLoadingIntoLevelOne()
        {
            GameRun.Play(NewGame);
        }

        /// <summary>
        /// Once gameplay is reached, Single proves nothing else is left on the stack, and the level
        /// number and Level.background both show level one.
        /// </summary>
        internal static IEnumerable<object> NewGame(GameRun run)
        {
            foreach (object step in TitleToMenuWith(run, GameRun.A))
                yield return step;
            run.Press(GameRun.A);
            yield return (Func<bool>)(() => run.Top is LoadingScreen);
            yield return (Func<bool>)(() => run.Top is GameplayScreen);
            Assert.Single(run.Screens.GetScreens());
            Assert.Equal(1, GameRun.Field<int>(run.Top, "levelNumber"));
            Assert.Equal("GameSprites/01dialog", Level.background);
        }
    }
}
