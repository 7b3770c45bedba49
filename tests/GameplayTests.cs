/*
 * Drives the story and battle screens from scripts, each run inside a fresh game process by
 * GameRun.Play. Scripts reach play through the ScreenFrameworkTests and ScreenTests helpers, then
 * press pad buttons and yield frame counts or conditions. Results are read from private fields of
 * the top screen by reflection and from the static fields of Level, GameplayScreen and the option
 * screens. Only the asset check runs with no game: it builds Level objects directly in the test
 * process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace WindowsGame01.Tests
{
    /// <summary>
    /// The story and battles through the real GameplayScreen, as the main menu reaches it.
    /// </summary>
    public class GameplayTests
    {
        public GameplayTests()
        {
            // xUnit makes a new instance for each test, so every test starts with Home deleted.
            // GameRun's assembly attribute stops tests running at once, so one run cannot wipe
            // another's save.
            GameRun.Reset();
        }

        /// <summary>
        /// Reads levelNumber from whatever screen is on top. If no type in that screen's chain has
        /// the field, Field walks up to a null base type and throws, so call this only while the
        /// gameplay screen is top.
        /// </summary>
        static int LevelNumber(GameRun run)
        {
            return GameRun.Field<int>(run.Top, "levelNumber");
        }

        [Fact]
        public void EveryLevelNamesAssetsTheContentHas()
        {
            string content = Path.Combine(AppContext.BaseDirectory, "Content");
            // Three characters times levels 1 to 21 gives 63 Level constructions. Each fills the
            // static asset names that the inner loop looks for as .xnb files in the Content folder
            // beside the test assembly.
            for (int character = 0; character < 3; character++)
            {
                OptionsMenuScreen.currentCharacter = character;
                for (int level = 1; level <= 21; level++)
                {
                    // The new object is dropped; only its effect on Level's static fields is used.
                    new Level(level);
                    foreach (string asset in new[] { Level.background, Level.overlay, Level.song, Level.enemy,
                        Level.firstTexture, Level.secondTexture, Level.thirdTexture, Level.fourthTexture,
                        Level.fifthTexture, Level.sixthTexture, Level.seventhTexture })
                    {
                        Assert.True(File.Exists(Path.Combine(content, asset + ".xnb")),
                                    "level " + level + " names " + asset);
                    }
                }
            }
        }

        [Fact]
        public void AStoryLineTypesOutAndTheLastOneLoadsTheBattle()
        {
            GameRun.Play(Story);
        }

        static IEnumerable<object> Story(GameRun run)
        {
            // Set in the child process, where the script runs, before the new game starts; the
            // lines asserted below depend on it.
            OptionsMenuScreen.currentCharacter = 1;
            foreach (object step in ScreenFrameworkTests.NewGame(run))
                yield return step;
            yield return (Func<bool>)(() => GameplayScreen.text.StartsWith("Our story begins"));
            // Ten frames into the first line the typing is still going, so isDoneDrawing must be
            // false.
            yield return 10;
            Assert.False(GameRun.Field<bool>(run.Top, "isDoneDrawing"));

            // A shows the rest of the line, A again goes on to the next one.
            run.Press(GameRun.A);
            // Four drawn frames cover Press's two-frame hold and give the game a frame to act on
            // it.
            yield return 4;
            Assert.True(GameRun.Field<bool>(run.Top, "isDoneDrawing"));
            Assert.Equal(GameRun.Field<string>(run.Top, "parsedText"), GameRun.Field<string>(run.Top, "typedText"));
            Assert.StartsWith("Our story begins", GameplayScreen.text);
            run.Press(GameRun.A);
            yield return 4;
            Assert.StartsWith("You seem familiar Mage", GameplayScreen.text);

            // At most ten presses, six frames apart, stopping once levelNumber leaves 1. The cap
            // turns a stuck story into a failed assertion instead of an endless loop.
            for (int i = 0; i < 10 && LevelNumber(run) == 1; i++)
            {
                run.Press(GameRun.A);
                yield return 6;
            }
            Assert.Equal(2, LevelNumber(run));
            Assert.Equal(2, GameplayScreen.currentLevel);
            Assert.Equal("Enemy/02enemy", Level.enemy);
            Assert.Equal("ActionSprites/m01", Level.firstTexture);
        }

        [Fact]
        public void ABattleTakesActionsAndTheEnemyFallsToTheNextStory()
        {
            GameRun.Play(Battle);
        }

        static IEnumerable<object> Battle(GameRun run)
        {
            // Forwards each step of ScreenTests.ContinueInto, so GameRun waits on them just as on
            // this script's own yields.
            foreach (object step in ScreenTests.ContinueInto(run, 2))
                yield return step;
            GameScreen gameplay = run.Top;

            // Without the third action learned, down and up go between the first two.
            run.Press(GameRun.Down);
            // From actionNumber 1, the first Down gives 2 and the second wraps back to 1.
            yield return 4;
            Assert.Equal(2, GameRun.Field<int>(gameplay, "actionNumber"));
            run.Press(GameRun.Down);
            yield return 4;
            Assert.Equal(1, GameRun.Field<int>(gameplay, "actionNumber"));

            // The knight's X, Y and B.
            run.Press(GameRun.X);
            yield return 4;
            Assert.Equal(7, Level.xCool);
            Assert.Equal(7, Level.playerStrength);
            run.Press(GameRun.Y);
            yield return 4;
            Assert.Equal(9, Level.yCool);
            run.Press(GameRun.B);
            yield return 4;
            Assert.Equal(0, Level.potionCount);
            Assert.Equal(12, Level.playerStrength);
            // Taken after B so the wait below can tell whether the enemy's answer lowered it.
            int health = Level.pCurrentHealth;

            // A slashes; the enemy answers half a second later.
            run.Press(GameRun.A);
            yield return 4;
            Assert.True(Level.eCurrentHealth < 540);
            // Any of the three outcomes counts as the enemy having acted, since its turn may deal
            // no damage or heal instead.
            yield return (Func<bool>)(() => Level.pCurrentHealth < health || Level.actualPlayerDamage == 0 ||
                                            Level.actualEnemyHeal > 0);

            // With a health of 1, the next slash finishes the enemy.
            Level.eCurrentHealth = 1;
            // A press made before playerCanHit is set again would go unused, so the script waits
            // for it first.
            yield return (Func<bool>)(() => GameRun.Field<bool>(gameplay, "playerCanHit"));
            run.Press(GameRun.A);
            yield return (Func<bool>)(() => LevelNumber(run) == 3);
            Assert.True(GameplayScreen.enemyDead || GameRun.Field<byte>(gameplay, "enemyalpha") == 255);
            Assert.Equal(3, GameplayScreen.currentLevel);
        }

        [Fact]
        public void AnAnimationFrameIsCutByRowsAndColumns()
        {
            GameRun.Play(SpriteSheet);
        }

        static IEnumerable<object> SpriteSheet(GameRun run)
        {
            yield return 2;
            // Two rows of one column: a 2x2 red frame over a 2x2 blue one.
            Texture2D sheet = new Texture2D(run.GraphicsDevice, 2, 4);
            sheet.SetData(new[] { Color.Red, Color.Red, Color.Red, Color.Red,
                                  Color.Blue, Color.Blue, Color.Blue, Color.Blue });
            AnimatedSprite sprite = new AnimatedSprite(sheet, 2, 1);
            // The target is 4 wide, so pixel (x, y) is at index y * 4 + x. Index 3 is the right
            // end of row 0, inside the red 4x4, and index 20 is row 5, column 0, below it.
            Color[] pixels = run.Render(4, 8, () => sprite.Draw(new SpriteBatch(run.GraphicsDevice), Vector2.Zero));

            // Frame 0 at twice its size: red over the top 4x4, nothing under it.
            Assert.Equal(Color.Red, pixels[3]);
            Assert.Equal(Color.Transparent, pixels[5 * 4]);
        }

        [Fact]
        public void PauseShowsControlsResumesAndQuitsToTheTitle()
        {
            GameRun.Play(Pause);
        }

        static IEnumerable<object> Pause(GameRun run)
        {
            foreach (object step in ScreenTests.ContinueInto(run, 2))
                yield return step;
            GameScreen gameplay = run.Top;

            // The placeholder song is 10 s of silence: pause well before it repeats.
            yield return (Func<bool>)(() => MediaPlayer.State == MediaState.Playing &&
                                            MediaPlayer.PlayPosition < TimeSpan.FromSeconds(8));
            // The wait checks that the pause menu has reached Active before its entries are used.
            run.Press(GameRun.Start);
            yield return (Func<bool>)(() => run.Top is PauseMenuScreen && run.Top.ScreenState == ScreenState.Active);
            Assert.Equal(MediaState.Paused, MediaPlayer.State);
            foreach (object step in ScreenTests.Select(run, 1))
                yield return step;
            // Selecting entry 1 flips the static togglecontrols, and that entry's text follows it.
            Assert.True(PauseMenuScreen.togglecontrols);
            Assert.Equal("Show Controls: on", GameRun.Entries(run.Top)[1]);

            // "Resume": play goes on, with the music, and the battle takes input again.
            foreach (object step in ScreenTests.Select(run, 2))
                yield return step;
            // Waits until the pause menu is gone and popupIsPresent is cleared; only then does the
            // A below reach the battle.
            yield return (Func<bool>)(() => run.Top == gameplay && !GameRun.Field<bool>(gameplay, "popupIsPresent"));
            Assert.False(GameRun.Field<bool>(gameplay, "songpause"));
            yield return (Func<bool>)(() => MediaPlayer.State == MediaState.Playing);
            run.Press(GameRun.A);
            yield return 4;
            Assert.True(Level.eCurrentHealth < 540);

            // Back opens the same pause menu as Start.
            run.Press(GameRun.Back);
            yield return (Func<bool>)(() => run.Top is PauseMenuScreen && run.Top.ScreenState == ScreenState.Active);
            foreach (object step in ScreenTests.Select(run, 2))
                yield return step;
            yield return (Func<bool>)(() => run.Top is MessageBoxScreen3);
            Assert.StartsWith("Quit Game?", GameRun.Field<string>(run.Top, "message"));
            run.Press(GameRun.Start);
            yield return (Func<bool>)(() => run.Top is StartScreen);
            // Quitting leaves StartScreen as the only screen.
            Assert.Single(run.Screens.GetScreens());
        }

        [Fact]
        public void TheLastStoryLineGoesBackToTheMenus()
        {
            GameRun.Play(EndOfStory);
        }

        static IEnumerable<object> EndOfStory(GameRun run)
        {
            // Zeroing the enemy's health ends the battle the script continued into, which moves
            // levelNumber to 21 while GameplayScreen.currentLevel reads 1.
            foreach (object step in ScreenTests.ContinueInto(run, 20))
                yield return step;
            Level.eCurrentHealth = 0;
            yield return (Func<bool>)(() => LevelNumber(run) == 21);
            Assert.Equal(1, GameplayScreen.currentLevel);
            // At most 16 presses of A, six frames apart, stopping once the gameplay screen is no
            // longer on top.
            for (int i = 0; i < 16 && run.Top is GameplayScreen; i++)
            {
                run.Press(GameRun.A);
                yield return 6;
            }
            yield return (Func<bool>)(() => run.Top is MainMenuScreen);
            Assert.True(run.Has<BackgroundScreen>());
            Assert.Equal("Start New Game", GameRun.Entries(run.Top)[0]);
        }
    }
}
