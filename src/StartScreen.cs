/*
 * Title screen: draws a full-screen background tinted by the transition alpha, with a pulsing
 * "Press Start to Begin" prompt. When A or Start is pressed, it pushes a BackgroundScreen and then
 * a MainMenuScreen for the pressing player. It keeps its own ContentManager, loaded in LoadContent
 * and released in UnloadContent. Update ramps selectionFade toward 1, and Draw multiplies the
 * prompt's pulse by it so the pulsing eases in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace WindowsGame01
{
    class StartScreen : GameScreen
    {
        #region Fields
        /// <summary>
        /// Private to this screen, so UnloadContent frees only its own assets and leaves the game's
        /// shared content alone.
        /// </summary>
        ContentManager Content;

        Texture2D backgroundTexture;

        /// <summary>
        /// Starts at 0 and stays within 0 to 1; it scales how strongly the prompt pulses.
        /// </summary>
        float selectionFade;
        

        Color color;
        string text;
        SpriteFont font;
        #endregion

        #region Initialization
        /// <summary>
        /// Constructor.
        /// </summary>
        public StartScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
            
            
        }

        public override void LoadContent()
        {
            // Created only once, so loading the screen again reuses the same manager.
            if (Content == null)
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            backgroundTexture = Content.Load<Texture2D>("MenuSprites/bg2");
            font = Content.Load<SpriteFont>("boldmenu");

        }


        public override void UnloadContent()
        {
            Content.Unload();
        }
        #endregion

        #region Update and Handle Input


        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passes false for coveredByOtherScreen whatever the caller reports, so the screen
            // updates as if uncovered even while menus sit on top of it.
            base.Update(gameTime, otherScreenHasFocus, false);

            // Gradually fade in the pulsing of the start prompt.
                float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;
                    // At 4 per second the fade reaches 1 after 0.25 s; for example, at 60 fps each
                    // update adds about 0.067.
                    selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
        }

        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            PlayerIndex player;
            // The out parameter reports which controller pressed the button, and that index
            // becomes the controlling player of both new screens.
            if (input.IsNewButtonPress(Buttons.A, ControllingPlayer, out player) ||
                input.IsNewButtonPress(Buttons.Start, ControllingPlayer, out player))
            {

                ScreenManager.AddScreen(new BackgroundScreen(), player);
                ScreenManager.AddScreen(new MainMenuScreen(), player);
            }

        }
        #endregion

        #region Draw

        /// <summary>
        /// Draw the values to the screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);

            byte fadeAlpha = TransitionAlpha;

            double time = gameTime.TotalGameTime.TotalSeconds;

            // sin(4t) + 1 swings between 0 and 2, so with selectionFade at 1 the scale runs from 1
            // to 1.1; at t = 0 it is 1.05.
            float pulsate = (float)Math.Sin(time * 4) + 1;
            float scale = 1 + pulsate * 0.05f * selectionFade;

            color = Color.White;
            text = "Press Start to Begin";
            // The text is scaled around this point, and this point is placed at textPosition.
            Vector2 textOrigin = new Vector2(50f, 50f);
            Vector2 textPosition = new Vector2(500, 500);
            
            // With no blending the background is opaque, so a low fadeAlpha darkens it toward
            // black instead of letting it show through. The text is blended over it.
            spriteBatch.Begin(SpriteBlendMode.None);
            spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fadeAlpha, fadeAlpha, fadeAlpha));
            spriteBatch.End();
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.DrawString(font, text, textPosition, color, 0, textOrigin, scale, SpriteEffects.None, 0); 
            spriteBatch.End();
        }

        #endregion
    }
}
