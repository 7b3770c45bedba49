using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace WindowsGame01.Tests
{
    /// <summary>
    /// Save, load, name entry and the buy prompts, through the platform stand-ins.
    /// </summary>
    public class PlatformTests
    {
        static readonly string SaveFile = Path.Combine(GameRun.Home, "SavedGames", "OfSteel", "osas001.sav");

        public PlatformTests()
        {
            GameRun.Reset();
        }

        [Fact]
        public void ExitAndSaveWritesTheSaveFile()
        {
            // The script ends by waiting 600 frames, so the game has to exit on its own before
            // then, which expectExit requires.
            GameRun.Play(ExitAndSave, expectExit: true);

            using (BinaryReader reader = new BinaryReader(File.OpenRead(SaveFile)))
            {
                // The reads follow what ExitAndSave set: character 2, level 6, the name, then
                // music 1, effects 2, vibrate 1, and playerLearnedThree true.
                Assert.Equal(2, reader.ReadInt32());
                Assert.Equal(6, reader.ReadInt32());
                Assert.Equal("Saver", reader.ReadString());
                Assert.Equal(" ", reader.ReadString());
                Assert.Equal(1, reader.ReadInt32());
                Assert.Equal(2, reader.ReadInt32());
                Assert.Equal(1, reader.ReadInt32());
                Assert.True(reader.ReadBoolean());
                Assert.False(reader.ReadBoolean());
            }
        }

        static IEnumerable<object> ExitAndSave(GameRun run)
        {
            foreach (object step in ScreenFrameworkTests.TitleToMenu(run))
                yield return step;
            // Set in the child after reaching the menu, so the save is built from these values
            // rather than from play.
            OptionsMenuScreen.currentCharacter = 2;
            GameplayScreen.currentLevel = 6;
            BackgroundScreen.playerName = "Saver";
            Options2MenuScreen.currentMusic = 1;
            Options2MenuScreen.currentEffects = 2;
            Options2MenuScreen.currentVibrate = 1;
            GameplayScreen.playerLearnedThree = true;

            // Up wraps to "Exit & Save Game".
            run.Press(GameRun.Up);
            yield return 4;
            run.Press(GameRun.A);
            yield return (Func<bool>)(() => run.Top is MessageBoxScreen3);
            run.Press(GameRun.Start);
            // If no exit comes within 600 frames, the script ends, finished is set, and Play fails
            // with "the game did not exit".
            yield return 600;
        }

        [Fact]
        public void TheNextStartLoadsTheSave()
        {
            // A first run with no save checks the defaults; the file written next is read only by
            // the second run.
            GameRun.Play(NoSave);

            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile));
            using (BinaryWriter writer = new BinaryWriter(File.Create(SaveFile)))
            {
                // Written in the order the save is read: character 1, level 6, name, story text,
                // music 3, effects 2, vibrate 1, then two learned flags.
                writer.Write(1);
                writer.Write(6);
                writer.Write("Loaded");
                writer.Write("Said");
                writer.Write(3);
                writer.Write(2);
                writer.Write(1);
                writer.Write(true);
                writer.Write(true);
            }
            GameRun.Play(Load);
        }

        static IEnumerable<object> NoSave(GameRun run)
        {
            yield return 60;
            Assert.Equal(1, GameplayScreen.currentLevel);
            Assert.Equal("Hero", BackgroundScreen.playerName);
        }

        static IEnumerable<object> Load(GameRun run)
        {
            // Loading happens at start, without the menu, so the script only waits for its effect.
            yield return (Func<bool>)(() => GameplayScreen.currentLevel == 6);
            Assert.Equal(1, OptionsMenuScreen.currentCharacter);
            Assert.Equal("Loaded", BackgroundScreen.playerName);
            Assert.Equal("Said", GameplayScreen.text);
            Assert.Equal(3, Options2MenuScreen.currentMusic);
            Assert.Equal(2, Options2MenuScreen.currentEffects);
            Assert.Equal(1, Options2MenuScreen.currentVibrate);
            Assert.True(GameplayScreen.playerLearnedThree && GameplayScreen.playerLearnedFour);
            foreach (object step in ScreenFrameworkTests.TitleToMenu(run))
                yield return step;
            // With a save present, the first main menu entry becomes Continue Game.
            Assert.Equal("Continue Game", GameRun.Entries(run.Top)[0]);
        }

        [Fact]
        public void YOpensTheKeyboardAndEnterNamesTheCharacter()
        {
            GameRun.Play(Name);
        }

        /// <summary>
        /// Opens the keyboard with Y, types and ends with the key given; the menu under it must
        /// not take that key.
        /// </summary>
        static IEnumerable<object> Enter(GameRun run, int backspaces, string text, int key)
        {
            run.Press(GameRun.Y);
            yield return (Func<bool>)(() => Guide.IsVisible);
            for (int i = 0; i < backspaces; i++)
            {
                run.Key(8, true);
                run.Key(8, false);
            }
            run.Type(text);
            yield return 2;
            // The ending key stays down until the keyboard closes and for four frames more, so the
            // menu underneath would see the key if it took it.
            run.Key(key, true);
            yield return (Func<bool>)(() => !Guide.IsVisible);
            yield return 4;
            run.Key(key, false);
            yield return 10;
            Assert.IsType<MainMenuScreen>(run.Top);
        }

        static IEnumerable<object> Name(GameRun run)
        {
            foreach (object step in ScreenFrameworkTests.TitleToMenu(run))
                yield return step;
            // With no save the name starts as Hero, and four backspaces clear it.
            foreach (object step in Enter(run, 4, "Arthur", 13))
                yield return step;
            Assert.Equal("Arthur", BackgroundScreen.playerName);

            // 16 characters at most.
            foreach (object step in Enter(run, 0, "abcdefghijklmnopqrst", 13))
                yield return step;
            // Arthur's 6 letters plus 20 more are cut at 16, which keeps the letters up to j.
            Assert.Equal("Arthurabcdefghij", BackgroundScreen.playerName);

            // Escape keeps the name.
            foreach (object step in Enter(run, 0, "zz", 27))
                yield return step;
            Assert.Equal("Arthurabcdefghij", BackgroundScreen.playerName);

            // An empty name gives "Hero".
            foreach (object step in Enter(run, 16, "", 13))
                yield return step;
            // Sixteen backspaces emptied the 16-character name, and Enter on nothing falls back to
            // Hero.
            Assert.Equal("Hero", BackgroundScreen.playerName);
        }

        [Fact]
        public void TheTrialOffersTheGameAndGuardsStorySelect()
        {
            GameRun.Play(Buy);
        }

        static IEnumerable<object> Buy(GameRun run)
        {
            foreach (object step in ScreenFrameworkTests.TitleToMenu(run))
                yield return step;
            Assert.True(Guide.IsTrialMode);
            // Index 1 of the screen list must be the BackgroundScreen; otherwise the cast throws.
            BackgroundScreen background = (BackgroundScreen)run.Screens.GetScreens()[1];
            Assert.False(GameRun.Field<bool>(background, "cannotPlay"));
            run.Press(GameRun.X);
            yield return 4;
            Assert.True(GameRun.Field<bool>(background, "cannotPlay"));
            Assert.True(Guide.IsTrialMode);

            foreach (object step in ScreenTests.Select(run, 1))
                yield return step;
            // Entry 1 in trial brings up MessageBoxScreen2, which must still be there 30 frames
            // later; it gives way to the main menu only after trial mode is turned off.
            yield return (Func<bool>)(() => run.Top is MessageBoxScreen2);
            yield return 30;
            Assert.IsType<MessageBoxScreen2>(run.Top);
            Guide.IsTrialMode = false;
            yield return (Func<bool>)(() => run.Top is MainMenuScreen);
        }
    }
}
