/*
 * Sits behind the menus and plays the intro song once. It shows the background, the player's name
 * and class, the controls overlay and the trial-mode purchase prompts. It also applies the music
 * volume and vibration test chosen on the options screen. Update reads static settings on
 * OptionsMenuScreen and Options2MenuScreen and turns them, with pad input, into fields such as
 * chooseName, characterClass, controlsTexture and cannotPlay. Draw then renders those fields with
 * the transition fade. All assets come from a local ContentManager created in LoadContent and
 * emptied in UnloadContent.
 */
#region File Description
#endregion

#region Using Statements

using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace WindowsGame01
{
    /// <summary>
    /// The background screen sits behind all the other menu screens.
    /// It draws a background image that remains fixed in place regardless
    /// of whatever transitions the screens on top of it may be doing.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        #region Fields

        /// <summary>
        /// Every asset below is loaded through this manager, so all of them share its lifetime.
        /// </summary>
        ContentManager Content;

        
        Texture2D backgroundTexture;

        Song intro;
        /// <summary>
        /// Derived from Options2MenuScreen.currentMusic, where levels 0 to 3 map to 1, 0.65, 0.3
        /// and 0.
        /// </summary>
        float musicVolume;

        /// <summary>
        /// Counts Update calls during the vibration test, stopping at 40, and the pad vibrates only
        /// while the count is below 30. It is static, so the count outlives this screen instance.
        /// </summary>
        public static int shortCounter = 0;
        /// <summary>
        /// Makes MediaPlayer.Play run only on the first active Update of this instance.
        /// </summary>
        bool songstart = false;
        /// <summary>
        /// Static so other screens can read it; Update keeps it at most 16 characters long and
        /// falls back to "Hero" for empty input.
        /// </summary>
        public static string playerName = "Hero";
        SpriteFont actionFont;
        Vector2 buyGame = new Vector2(150, 620);
        /// <summary>
        /// The name, class and prompt lines are drawn 25 pixels apart from this point, and the Y
        /// icon fills the blank in the third line.
        /// </summary>
        Vector2 newName = new Vector2(605, 570);
        Texture2D xTexture;
        Texture2D yTexture;
        Texture2D trialTexture;
        Rectangle trialRect;
        Texture2D controlsTexture;
        Rectangle controlsRect;
        /// <summary>
        /// Set when X is pressed by a profile that cannot buy; nothing in this class clears it, so
        /// the message stays for the rest of trial mode.
        /// </summary>
        bool cannotPlay = false;

        /// <summary>
        /// Written by the keyboard callback. It is null until a result arrives and is then
        /// re-applied to playerName on every active Update.
        /// </summary>
        string chooseName;
        string title = "Name";
        string description = "Choose a name for your Character";
        /// <summary>
        /// Null until the first active Update, and string concatenation draws null as an empty
        /// class name.
        /// </summary>
        string characterClass;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public BackgroundScreen()
        {
            // Draw uses TransitionAlpha as its fade, so the fade lasts one second in each
            // direction.
            TransitionOnTime = TimeSpan.FromSeconds(1.0);
            TransitionOffTime = TimeSpan.FromSeconds(1.0);

        }


        /// <summary>
        /// Loads graphics content for this screen. The background texture is quite
        /// big, so we use our own local ContentManager to load it. This allows us
        /// to unload before going from the menus into the game itself, wheras if we
        /// used the shared ContentManager provided by the Game class, the content
        /// would remain loaded forever.
        /// </summary>
        public override void LoadContent()
        {
            // A manager is created only once, so calling LoadContent again after UnloadContent
            // reuses it.
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");

            intro = Content.Load<Song>("Audio/intro");
            MediaPlayer.IsRepeating = false;

            actionFont = Content.Load<SpriteFont>("actionfont2");
            // Characters missing from the font, such as some typed in a name, are drawn as '*'
            // instead of making DrawString throw.
            actionFont.DefaultCharacter = '*';
            xTexture = Content.Load<Texture2D>("MenuSprites/x");
            yTexture = Content.Load<Texture2D>("MenuSprites/y");
            trialTexture = Content.Load<Texture2D>("MenuSprites/trial");
            // The controls overlay covers the whole 1280x720 frame.
            controlsRect = new Rectangle(0, 0, 1280, 720);
            trialRect = new Rectangle(250, 400, 252, 48);
            backgroundTexture = Content.Load<Texture2D>("MenuSprites/background");
            // The Knight sheet is loaded as the default so Draw has a texture before Update picks
            // one for the current character.
            controlsTexture = Content.Load<Texture2D>("MenuSprites/kcontrols");

        }


        /// <summary>
        /// Unloads graphics content used by this screen.
        /// </summary>
        public override void UnloadContent()
        {
            // This also releases the per-character control sheets that Update loads.
            Content.Unload();
        }


        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the background screen. Unlike most screens, this should not
        /// transition off even if it has been covered by another screen: it is
        /// supposed to be covered, after all! This overload forces the
        /// coveredByOtherScreen parameter to false in order to stop the base
        /// Update method wanting to transition off.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, false, false);
            // Casting ControllingPlayer requires that the screen was added with a player, because
            // a null value throws here.
            GamePadState gamePadState = GamePad.GetState((PlayerIndex)ControllingPlayer);

            // The volume applied on this call is the one computed on the previous call, so a
            // changed option takes effect one frame later. On the very first call it is 0, the
            // field's default.
            MediaPlayer.Volume = musicVolume;
            if (Options2MenuScreen.currentMusic == 0)
            {
                musicVolume = 1f;
            }
            if (Options2MenuScreen.currentMusic == 1)
            {
                musicVolume = 0.65f;
            }
            if (Options2MenuScreen.currentMusic == 2)
            {
                musicVolume = 0.3f;
            }
            if (Options2MenuScreen.currentMusic == 3)
            {
                musicVolume = 0.0f;
            }
            if (Options2MenuScreen.testVibrate)
            {
                if (Options2MenuScreen.currentVibrate == 0)
                {
                    // Traced from a count of 0, calls 1 to 29 leave the count below 30 and vibrate
                    // the pad. Call 30 turns vibration off, and the count then stops at 40.
                    if (shortCounter < 40) shortCounter++;
                    if (shortCounter < 30) GamePad.SetVibration((PlayerIndex)ControllingPlayer, 1, 1);
                    else GamePad.SetVibration((PlayerIndex)ControllingPlayer, 0, 0);
                }

                if (Options2MenuScreen.currentVibrate == 1)
                {
                    // Level 1 stops any vibration at once.
                    GamePad.SetVibration((PlayerIndex)ControllingPlayer, 0, 0);
                }
            }

            if (IsActive)
            {
                if (!songstart)
                {
                    MediaPlayer.Play(intro);
                    songstart = true;
                }

                // Held Y opens the keyboard input once; it is not asked for again while the Guide
                // is visible.
                if ((gamePadState.Buttons.Y == ButtonState.Pressed) && !Guide.IsVisible)
                {
                    // The request is asynchronous: the lambda runs when the keyboard closes, so
                    // chooseName changes on a later frame. The keyboard is pre-filled with the
                    // current name.
                    Guide.BeginShowKeyboardInput((PlayerIndex)ControllingPlayer, title, description, playerName, result =>
                    {
                        chooseName = Guide.EndShowKeyboardInput(result);
                    }, null);
                }
               
                // The three checks run in order. A 20-character entry keeps its first 16
                // characters, and a 16-character entry is kept whole by the first check. A
                // 5-character entry is taken by the second check. An empty entry is set to "" by
                // the second check, then to "Hero" by the third.
                if ((chooseName != null) && (chooseName.Length > 15))
                {
                    playerName = chooseName.Substring(0, 16);

                }
                if ((chooseName != null) && (chooseName.Length < 16))
                {
                    playerName = chooseName;

                }
                if ((chooseName != null) && (chooseName.Length < 1))
                {
                    playerName = "Hero";
                }

                if ((gamePadState.Buttons.X == ButtonState.Pressed))
                {
                    // Only a profile allowed to purchase opens the Marketplace; otherwise Draw
                    // shows the sign-in message.
                    if (((PlayerIndex)ControllingPlayer).CanBuyGame())
                    {
                        Guide.ShowMarketplace((PlayerIndex)ControllingPlayer);
                    }
                    else
                    {
                        cannotPlay = true;
                    }

                }
                // ContentManager returns the cached asset when the same name is loaded again, so
                // this per-frame load does not reread the file. A value outside 0 to 2 leaves the
                // previous texture and class unchanged.
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    controlsTexture = Content.Load<Texture2D>("MenuSprites/kcontrols");
                    characterClass = "Knight";
                }
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    controlsTexture = Content.Load<Texture2D>("MenuSprites/mcontrols");
                    characterClass = "Magician";
                }
                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    controlsTexture = Content.Load<Texture2D>("MenuSprites/acontrols");
                    characterClass = "Assassin";
                }

            }
        }

       





        #endregion

        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // .Value throws when ControllingPlayer is null, so this screen needs an assigned
            // player.
            int playerIndex = (int)ControllingPlayer.Value;
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // A pad counts as disconnected only if it is off now and InputState records it as
            // having been connected, so a pad that was never plugged in does not pause the game.
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            }
        }

        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // TransitionAlpha is used as a grey level, from white at 255 to black at 0, so
            // everything tinted with it fades with the transition.
            byte fade = TransitionAlpha;
            Rectangle backRect = new Rectangle(230, 620, 32, 32);
            Rectangle yRect = new Rectangle(690, 620, 32, 32);

            

            // With no blending, the background is drawn opaque over whatever was there before.
            spriteBatch.Begin(SpriteBlendMode.None);
            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));
            spriteBatch.End();

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.DrawString(actionFont, "Character Name: " + playerName, newName, new Color(fade, fade, fade));
            spriteBatch.End();

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.DrawString(actionFont, "Current Class: " + characterClass, new Vector2(newName.X, newName.Y + 25), new Color(fade, fade, fade));
            spriteBatch.End();

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            // The blank after "Press" is filled by the Y icon at yRect: the icon is at y 620,
            // which equals newName.Y + 50.
            spriteBatch.DrawString(actionFont, "Press      to choose your name", new Vector2(newName.X, newName.Y + 50), new Color(fade, fade, fade));
            spriteBatch.End();

            spriteBatch.Begin();
            spriteBatch.Draw(yTexture, yRect, new Color(fade, fade, fade));
            spriteBatch.End();

            if (OptionsMenuScreen.controls)
            {
                
                
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    // The overlay is tinted white rather than faded, and it is drawn after the
                    // name lines, so it covers them.
                    spriteBatch.Draw(controlsTexture, controlsRect, Color.White);
                    spriteBatch.End();
                
               
                
            }

            if (Guide.IsTrialMode)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                // The X icon at backRect, y 620, fills the blank in this line.
                spriteBatch.DrawString(actionFont, "Press     to buy this Game!", new Vector2(buyGame.X, buyGame.Y), new Color(fade, fade, fade));
                spriteBatch.End();
                if (cannotPlay)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    spriteBatch.DrawString(actionFont, "Please sign into a profile that\n may purchase games", new Vector2(buyGame.X + 500, buyGame.Y - 125), new Color(fade, fade, fade));
                    spriteBatch.End();
                }

                spriteBatch.Begin();
                spriteBatch.Draw(xTexture, backRect, new Color(fade, fade, fade));
                spriteBatch.End();

                spriteBatch.Begin();
                spriteBatch.Draw(trialTexture, trialRect, new Color(fade, fade, fade));
                spriteBatch.End();
            }

        }
    }

}
