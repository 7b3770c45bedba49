using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace WindowsGame01
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class FantasyFighterGame : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;
        StorageDevice device;
        /// <summary>
        /// Pending storage-device selector request; null when none is outstanding. It must be ended
        /// exactly once, so it is cleared after EndShowStorageDeviceSelector.
        /// </summary>
        IAsyncResult result = null;
        /// <summary>
        /// Stays true until one load finishes or is abandoned; after that Update never reads the
        /// save again.
        /// </summary>
        Boolean GameLoadRequested = true;
        /// <summary>
        /// Set once the selector has been opened, so it opens only once and not every frame after
        /// the delay.
        /// </summary>
        Boolean selectorOpened = false;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FantasyFighterGame()
        {
            this.Content.RootDirectory = "Content";
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // Guide and Gamer.SignedInGamers, used in Update and OnExiting, need this component
            // registered first.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));
            // Create the screen manager component.
            screenManager = new ScreenManager(this);

            Components.Add(screenManager);

            // Activate the first screens.
            screenManager.AddScreen(new StartScreen(), null);
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            if (GameLoadRequested)
            {
                // A selector that returned no device, or a disconnected one, ends the load attempt
                // with the current values kept.
                if ((result != null) && result.IsCompleted)
                {
                    device = Guide.EndShowStorageDeviceSelector(result);
                    result = null;
                    if ((device == null) || !device.IsConnected)
                    {
                        GameLoadRequested = false;
                    }
                }
                if (device != null)
                {
                    if (device.IsConnected)
                    {
                        GetSavedData();
                        GameLoadRequested = false;
                    }
                }
            }
            // Milliseconds is only the 0–999 part of the elapsed time, not the total, so
            // selectorOpened is what stops a second selector.
            if (gameTime.TotalGameTime.Milliseconds > 500)
            {
                if (!selectorOpened)
                {
                    try
                    {
                        selectorOpened = true;
                        // This throws if no gamer is signed in on PlayerIndex.One or the selector
                        // cannot be shown; the catch resets both flags so a later frame tries
                        // again.
                        result = Guide.BeginShowStorageDeviceSelector(Gamer.
                           SignedInGamers[PlayerIndex.One].PlayerIndex, null, null);
                    }
                    catch
                    {
                        selectorOpened = false;
                        result = null;
                    }
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            // The real drawing happens inside the screen manager component.
            base.Draw(gameTime);
        }

        protected override void OnExiting(object sender, EventArgs args)
        {
            // A selector that completed but was not yet ended still yields a device to save to; if
            // it is still pending, nothing is saved.
            if ((result != null) && result.IsCompleted)
            {
                device = Guide.EndShowStorageDeviceSelector(result);
                result = null;
            }
            if (device != null)
            {
                if (device.IsConnected)
                {
                    SaveGameData();
                }
            }
            base.OnExiting(sender, args);
        }

        /// <summary>
        /// Fields are read in exactly the order and types SaveGameData writes them: int, int,
        /// string, string, int, int, int, bool, bool. Changing either side alone breaks existing
        /// save files.
        /// </summary>
        private void GetSavedData()
        {
            using (StorageContainer container = device.OpenContainer("OfSteel"))
            {
                string filename = Path.Combine(container.Path, "osas001.sav");

                // With no save file yet, the current in-memory values stay as they are.
                if (!File.Exists(filename))
                {

                    return;
                }

                using (FileStream stream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read))
                {
                    BinaryReader reader = new BinaryReader(stream);

                    // A file that ends early keeps the fields read so far and the rest as they are.
                    try
                    {
                        OptionsMenuScreen.currentCharacter = reader.ReadInt32();
                        GameplayScreen.currentLevel = reader.ReadInt32();
                        BackgroundScreen.playerName = reader.ReadString();
                        GameplayScreen.text = reader.ReadString();
                        Options2MenuScreen.currentMusic = reader.ReadInt32();
                        Options2MenuScreen.currentEffects = reader.ReadInt32();
                        Options2MenuScreen.currentVibrate = reader.ReadInt32();
                        GameplayScreen.playerLearnedThree = reader.ReadBoolean();
                        GameplayScreen.playerLearnedFour = reader.ReadBoolean();
                    }
                    catch (EndOfStreamException)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Write order must match GetSavedData field for field.
        /// </summary>
        private void SaveGameData()
        {
            using (StorageContainer container = device.OpenContainer("OfSteel"))
            {
                string filename = Path.Combine(container.Path, "osas001.sav");

                // Open the file, creating it if necessary
                FileStream stream = File.Open(filename, FileMode.OpenOrCreate);
                // OpenOrCreate does not truncate, so bytes left from a longer earlier save remain
                // past the new data; GetSavedData stops reading after the last field.
                BinaryWriter writer = new BinaryWriter(stream);

                writer.Write(OptionsMenuScreen.currentCharacter);
                writer.Write(GameplayScreen.currentLevel);
                // BinaryWriter.Write(string) throws on null, so playerName and text must be set
                // before exit.
                writer.Write(BackgroundScreen.playerName);
                writer.Write(GameplayScreen.text);
                writer.Write(Options2MenuScreen.currentMusic);
                writer.Write(Options2MenuScreen.currentEffects);
                writer.Write(Options2MenuScreen.currentVibrate);
                writer.Write(GameplayScreen.playerLearnedThree);
                writer.Write(GameplayScreen.playerLearnedFour);

                // Closing the writer flushes its buffer before the container is disposed.
                writer.Close();
                stream.Close();
            }
        }
    }
}
