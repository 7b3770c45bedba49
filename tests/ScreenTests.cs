/*
 * Covers Story Select, Game Options and Game Over by scripted presses that start from the title
 * through ScreenFrameworkTests.TitleToMenu. The screens keep their settings in static fields, such
 * as OptionsMenuScreen.currentCharacter, Options2MenuScreen.currentMusic and
 * GameplayScreen.currentLevel. The tests set these beforehand and assert them afterwards, so each
 * run relies on GameRun.Reset. Select is the common move through every menu.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace WindowsGame01.Tests
{
    /// <summary>
    /// Story Select, Game Options and Game Over, reached from their menu entries and events.
    /// </summary>
    public class ScreenTests
    {
        public ScreenTests()
        {
            GameRun.Reset();
        }

        /// <summary>
        /// Presses Down downs times, pausing 4 after each, then A; with downs 0 it activates the
        /// entry already highlighted.
        /// </summary>
        internal static IEnumerable<object> Select(GameRun run, int downs)
        {
            for (int i = 0; i < downs; i++)
            {
                run.Press(GameRun.Down);
                yield return 4;
            }
            run.Press(GameRun.A);
            yield return 4;
        }

        [Fact]
        public void StorySelectChangesTheCharacterAndErasesTheSave()
        {
            // The first run leaves character, controls and level changed in static fields, so a
            // Reset must come before the second.
            GameRun.Play(StorySelect);
            GameRun.Reset();
            GameRun.Play(StorySelectPastLevelOne);
        }

        static IEnumerable<object> StorySelect(GameRun run)
        {
            Guide.IsTrialMode = false;
            foreach (object step in ScreenFrameworkTests.TitleToMenu(run))
                yield return step;
            // Kept so the later wait can tell a rebuilt main menu from this instance.
            GameScreen mainMenu = run.Top;
            foreach (object step in Select(run, 1))
                yield return step;
            yield return (Func<bool>)(() => run.Top is OptionsMenuScreen);
            Assert.Equal(new[] { "Character: Knight", "Show Controls: off" }, GameRun.Entries(run.Top));

            // A on the character entry sets currentCharacter to 1 and relabels it Magician.
            run.Press(GameRun.A);
            yield return 4;
            Assert.Equal(1, OptionsMenuScreen.currentCharacter);
            foreach (object step in Select(run, 1))
                yield return step;
            Assert.True(OptionsMenuScreen.controls);
            Assert.Equal(new[] { "Character: Magician", "Show Controls: on" }, GameRun.Entries(run.Top));

            // Leaving rebuilds the main menu, once.
            Assert.False(OptionsMenuScreen.clearScreen);
            run.Press(GameRun.B);
            // A different MainMenuScreen instance on top shows B rebuilt the menu rather than
            // returning to the saved one.
            yield return (Func<bool>)(() => run.Top is MainMenuScreen && run.Top != mainMenu);
            Assert.False(OptionsMenuScreen.characterSwitch);
            Assert.Equal("Magician", GameRun.Field<string>(run.Screens.GetScreens()[1], "characterClass"));
        }

        static IEnumerable<object> StorySelectPastLevelOne(GameRun run)
        {
            Guide.IsTrialMode = false;
            // With a saved level of 4 the first entry reads Continue Game, and the Story Select
            // path takes two downs instead of one.
            GameplayScreen.currentLevel = 4;
            foreach (object step in ScreenFrameworkTests.TitleToMenu(run))
                yield return step;
            Assert.Equal("Continue Game", GameRun.Entries(run.Top)[0]);
            foreach (object step in Select(run, 2))
                yield return step;
            yield return (Func<bool>)(() => run.Top is MessageBoxScreen3);
            Assert.StartsWith("Changing your character", GameRun.Field<string>(run.Top, "message"));
            // Start accepts the warning before the Story Select screen opens.
            run.Press(GameRun.Start);
            yield return (Func<bool>)(() => run.Top is OptionsMenuScreen);

            run.Press(GameRun.A);
            yield return 4;
            // Changing character here resets currentLevel to 1, so the rebuilt menu offers Start
            // New Game again.
            Assert.Equal(1, GameplayScreen.currentLevel);
            run.Press(GameRun.B);
            yield return (Func<bool>)(() => run.Top is MainMenuScreen && run.Top.ScreenState == ScreenState.Active);
            Assert.Equal("Start New Game", GameRun.Entries(run.Top)[0]);
        }

        [Fact]
        public void GameOptionsStepVolumesAndRerunTheRumbleTest()
        {
            GameRun.Play(GameOptions);
        }

        static IEnumerable<object> GameOptions(GameRun run)
        {
            foreach (object step in ScreenFrameworkTests.TitleToMenu(run))
                yield return step;
            foreach (object step in Select(run, 2))
                yield return step;
            yield return (Func<bool>)(() => run.Top is Options2MenuScreen);
            Assert.Equal(new[] { "Music: full", "Sound Effects: full", "Vibration: on" }, GameRun.Entries(run.Top));

            // Select(run, 0) steps Music once and Select(run, 1) moves to Sound Effects and steps
            // it, taking both from full to 65%.
            foreach (object step in Select(run, 0))
                yield return step;
            foreach (object step in Select(run, 1))
                yield return step;
            Assert.Equal(new[] { "Music: 65%", "Sound Effects: 65%", "Vibration: on" }, GameRun.Entries(run.Top));

            // Preset to 40 so the drop to 0 when vibration is turned off shows.
            BackgroundScreen.shortCounter = 40;
            foreach (object step in Select(run, 1))
                yield return step;
            Assert.Equal(1, Options2MenuScreen.currentVibrate);
            Assert.True(Options2MenuScreen.testVibrate);
            Assert.Equal(0, BackgroundScreen.shortCounter);

            // On again: the rumble test runs its 40 frames.
            foreach (object step in Select(run, 0))
                yield return step;
            Assert.Equal("Vibration: on", GameRun.Entries(run.Top)[2]);
            yield return (Func<bool>)(() => BackgroundScreen.shortCounter == 40);

            // Down wraps to the music, and three more steps wrap it back to full.
            foreach (object step in Select(run, 1))
                yield return step;
            for (int i = 0; i < 2; i++)
            {
                foreach (object step in Select(run, 0))
                    yield return step;
            }
            // Music took one step earlier and three here, and after those four steps currentMusic
            // is back at 0.
            Assert.Equal(0, Options2MenuScreen.currentMusic);
        }

        [Fact]
        public void GameOverLeavesTheBattleForTheMenusKeepingTheLevel()
        {
            GameRun.Play(GameOver);
        }

        /// <summary>
        /// The level is set before the title so the menu's first entry continues it; the wait ends
        /// only once gameplay is active with no popup present.
        /// </summary>
        internal static IEnumerable<object> ContinueInto(GameRun run, int level)
        {
            GameplayScreen.currentLevel = level;
            foreach (object step in ScreenFrameworkTests.TitleToMenu(run))
                yield return step;
            run.Press(GameRun.A);
            yield return (Func<bool>)(() => run.Top is GameplayScreen && run.Top.IsActive &&
                                            !GameRun.Field<bool>(run.Top, "popupIsPresent"));
        }

        static IEnumerable<object> GameOver(GameRun run)
        {
            foreach (object step in ContinueInto(run, 2))
                yield return step;
            // Setting the player's health to 0 from outside is enough to bring up GameOverScreen.
            Level.pCurrentHealth = 0;
            yield return (Func<bool>)(() => run.Top is GameOverScreen);
            Assert.StartsWith("Game Over", GameRun.Field<string>(run.Top, "message"));
            run.Press(GameRun.Start);
            yield return (Func<bool>)(() => run.Top is MainMenuScreen && run.Top.IsActive);
            Assert.True(run.Has<BackgroundScreen>());
            // Game Over keeps currentLevel at 2, so the menu still offers Continue Game.
            Assert.Equal(2, GameplayScreen.currentLevel);
            Assert.Equal("Continue Game", GameRun.Entries(run.Top)[0]);
        }
    }
}
