#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

#endregion

namespace WindowsGame01
{
    /// <summary>
    /// A message box screen, used for displaying "are you sure?"
    /// confirmation messages.
    /// </summary>
    class MessageBoxScreen3 : GameScreen
    {
        #region Fields

        string message;

        Texture2D gradientTexture;

        Texture2D startTexture;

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
        public MessageBoxScreen3(string message)
            : this(message, true)
        {
        }

        /// <summary>
        /// Constructor lets the caller specify whether to include the standard
        /// "A=ok, B=cancel" usage text.
        /// </summary>
        public MessageBoxScreen3(string message, bool includeUsageText)
        {
            // The gaps in the usage text leave room for the start and back button icons drawn at
            // fixed positions over the message.
            if (includeUsageText)
                this.message = message + "\n" +
                "Press     to confirm\n" +
                "Press     to cancel";
            else
                this.message = message;

            // As a popup, the screens beneath stay drawn and are darkened in Draw instead of
            // transitioning off.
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
            startTexture = content.Load<Texture2D>("MenuSprites/start");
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

                // Accepted runs before ExitScreen, so a handler that adds a new screen adds it
                // while this box is still transitioning off.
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
            // The text is centred on the viewport, but the box and icons use fixed pixel
            // rectangles sized for a 1280x720 layout; a different viewport or message length moves
            // the text off the icons.
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            Vector2 textPosition = (viewportSize - textSize) / 2;
            Rectangle gradientRectangle = new Rectangle(220, 270, 800, 200);

            // These icon rectangles line up with the two "Press" lines added by includeUsageText;
            // without that text they float over the message.
            Rectangle startRect = new Rectangle(515, 365, 30, 25);
            Rectangle backRect = new Rectangle(515, 395, 30, 25);

            // Fading alpha with TransitionAlpha makes the whole box fade in and out over the 0.2
            // second transitions.
            Color color = new Color((byte)255, (byte)255, (byte)255, TransitionAlpha);

            // Draw the background rectangle.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.Draw(gradientTexture, gradientRectangle, color);
            
            spriteBatch.Draw(startTexture, startRect, color);
            spriteBatch.Draw(backTexture, backRect, color);
            spriteBatch.DrawString(font, message, textPosition, color);
            spriteBatch.End();
        }


        #endregion
    }
}
