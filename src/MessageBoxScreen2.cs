// This screen encourages players to buy the game if they are
// still playing in trial mode as that feature is unavailable.

#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

#endregion

namespace WindowsGame01
{
    /// <summary>
    /// A message box screen, used for displaying "are you sure?"
    /// confirmation messages.
    /// </summary>
    class MessageBoxScreen2 : GameScreen
    {
        #region Fields

        string message;

        Texture2D gradientTexture;

        Texture2D xTexture;

        Texture2D backTexture;

        #endregion

        #region Events

        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        #endregion

        #region Initialization


        /// <summary>
        /// Constructor automatically includes the standard "A=ok, B=cancel"
        /// usage text in the message.
        /// </summary>
        public MessageBoxScreen2(string message)
            : this(message, true)
        {
        }

        /// <summary>
        /// Constructor lets the caller specify whether to include the standard
        /// "A=ok, B=cancel" usage text.
        /// </summary>
        public MessageBoxScreen2(string message, bool includeUsageText)
        {
            // Here includeUsageText adds only blank lines; the button prompt text is expected in
            // the message itself, as the trial prompt passes it.
            if (includeUsageText)
                this.message = message + "\n\n";
            else
                this.message = message;

            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }


        /// <summary>
        /// Loads graphics for the background box.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;

            gradientTexture = content.Load<Texture2D>("MenuSprites/gradient2");
            xTexture = content.Load<Texture2D>("MenuSprites/x");
            backTexture = content.Load<Texture2D>("MenuSprites/back");
        }


        #endregion

        #region Handle Input


        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;

            // We pass in our ControllingPlayer, which may either be null (to
            // accept input from any player) or a specific index. If we pass a null
            // controlling player, the InputState helper returns to us which player
            // actually provided the input. We pass that through to our Accepted and
            // Cancelled events, so they can tell which player triggered them.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                // Raise the cancelled event, then exit the message box.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Closes itself as soon as the game is no longer a trial, such as after a purchase
            // from the marketplace.
            if (!Guide.IsTrialMode)
            {
                ExitScreen();
            }
        }

        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);



            // Center the message text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (viewportSize - textSize) / 2;
            Rectangle gradientRectangle = new Rectangle(220, 270, 800, 200);
            // The X and back icons are placed to sit in the gaps of the caller's "Press     to"
            // lines.
            Rectangle xRect = new Rectangle(424, 330, 32, 32);
            Rectangle backRect =new Rectangle(430, 370, 30, 25);
            Color color = new Color((byte)255, (byte)255, (byte)255, TransitionAlpha);

            // Draw the background rectangle.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.Draw(gradientTexture, gradientRectangle, color);
            // Text is drawn before the icons so the icons appear on top of it.
            spriteBatch.DrawString(font, message, textPosition, color);
            spriteBatch.Draw(backTexture, backRect, color);
            spriteBatch.Draw(xTexture, xRect, color);

            
           
            spriteBatch.End();
        }


        #endregion
    }
}
