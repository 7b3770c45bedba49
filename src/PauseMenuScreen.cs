using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsGame01
{
    class PauseMenuScreen : MenuScreen
    {
        #region Fields

        Texture2D titleTexture;
        Texture2D controlsTexture;
        Rectangle controlsRect;
        Texture2D yTexture;
        SpriteFont actionFont;
        Vector2 toggle = new Vector2(570, 600);

        MenuEntry resumeGameMenuEntry = new MenuEntry("Resume");
        MenuEntry controlsGameMenuEntry = new MenuEntry("Show Controls");
        MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");
        /// <summary>
        /// Static, so the overlay choice carries over to every later pause menu; the constructor
        /// reads it through SetMenuEntryText so the label matches.
        /// </summary>
        public static bool togglecontrols = false;
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public PauseMenuScreen()
            : base("")
        {

            // Flesh out the menu text.
            SetMenuEntryText();

            // This makes the game screen pop up over the existing gameplay screen.
            IsPopup = true;

            // Hook up menu event handlers.
            resumeGameMenuEntry.Selected += OnCancel;
            controlsGameMenuEntry.Selected += ControlsGameMenuEntrySelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(resumeGameMenuEntry);
            MenuEntries.Add(controlsGameMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }


        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent PauseMenuScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            titleTexture = ScreenManager.Game.Content.Load<Texture2D>("MenuSprites/title");
            // Covers the whole 1280x720 back buffer requested by the game.
            controlsRect = new Rectangle(0, 0, 1280, 720);
            controlsTexture = ScreenManager.Game.Content.Load<Texture2D>("MenuSprites/kcontrols");
            yTexture = ScreenManager.Game.Content.Load<Texture2D>("MenuSprites/y");
            actionFont = ScreenManager.Game.Content.Load<SpriteFont>("actionfont2");
            // Characters the font lacks are drawn as '*' instead of throwing.
            actionFont.DefaultCharacter = '*';
            base.LoadContent();
        }

        #endregion

        #region Handle Input


        /// <summary>
        /// Event handler for when the Quit Game menu entry is selected.
        /// </summary>
        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Clearing the flag here means the next pause menu opens with the controls hidden.
            togglecontrols = false;
            GameplayScreen.removePopup = true;
            const string message = "Quit Game?";

            MessageBoxScreen3 confirmQuitMessageBox = new MessageBoxScreen3(message);

            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
        }

        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to quit" message box. This uses the loading screen to
        /// transition from the game back to the start screen.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, false, null, new GameScreen[] { new StartScreen() });
        }

        /// <summary>
        /// "Resume", or B: the battle takes input again once the popup is cleared.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            GameplayScreen.removePopup = true;
            base.OnCancel(playerIndex);
        }

        void ControlsGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            togglecontrols = !togglecontrols;
            SetMenuEntryText();
        }
        void SetMenuEntryText()
        {
            // Must be called after every change to togglecontrols so the label reflects it.
            controlsGameMenuEntry.Text = "Show Controls: " + (togglecontrols ? "on" : "off");
        }
        #endregion

        #region Update and Draw


        /// <summary>
        /// Updates the menu.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }


        /// <summary>
        /// Draws the pause menu screen. This darkens down the gameplay screen
        /// that is underneath us, and then chains to the base MenuScreen.Draw.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
             
            // The texture follows the character before the overlay is drawn. Content.Load caches,
            // so repeated calls return the same asset; values other than 0, 1 or 2 keep the
            // previous texture.
            if (OptionsMenuScreen.currentCharacter == 0)
            {
                controlsTexture = ScreenManager.Game.Content.Load<Texture2D>("MenuSprites/kcontrols");
            }
            if (OptionsMenuScreen.currentCharacter == 1)
            {
                controlsTexture = ScreenManager.Game.Content.Load<Texture2D>("MenuSprites/mcontrols");
            }
            if (OptionsMenuScreen.currentCharacter == 2)
            {
                controlsTexture = ScreenManager.Game.Content.Load<Texture2D>("MenuSprites/acontrols");
            }

            // If controls is toggled on, shows the controls on pause screen
            if (togglecontrols == true)
            {
                // Drawn after the fade and before the title and menu entries, so those stay on top
                // of the controls image.
                ScreenManager.SpriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                ScreenManager.SpriteBatch.Draw(controlsTexture, controlsRect, Color.White);
                ScreenManager.SpriteBatch.End();
            }
                
            
            // Center the title text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            // Centered horizontally and 13% down; at 720 pixels high the title's top sits at about
            // y = 93.6 before the transition offset.
            Vector2 titlePosition = new Vector2((viewportSize.X - titleTexture.Width) / 2,
                                                viewportSize.Y * 0.13f);
            
            // The title text fades in along with the rest of the menu.
            Color titleColor = Color.White;

            // The title text inverts its transition, moving away when exiting.
            titlePosition.Y -= (float)System.Math.Pow(TransitionPosition, 2) * titlePosition.Y;

            // Draw the title
            ScreenManager.SpriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            // Alpha follows TransitionAlpha so the title fades with the menu; the Pow offset above
            // moves it up toward y = 0 as TransitionPosition nears 1.
            ScreenManager.SpriteBatch.Draw(titleTexture, titlePosition, 
            new Color(titleColor.R, titleColor.G, titleColor.B, TransitionAlpha));

            ScreenManager.SpriteBatch.End();

            // Draw the menu entries.
            base.Draw(gameTime);
        }

        #endregion


    }
}
