#region Using Statements

using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace WindowsGame01
{
    /// <summary>
    /// A screen of menu entries: up and down move the selection, select picks the entry and
    /// cancel leaves.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        List<MenuEntry> menuEntries = new List<MenuEntry>();
        int selectedEntry = 0;
        string menuTitle;

        /// <summary>
        /// Where the first entry is drawn on the 1280x720 screen; each next one goes a line lower.
        /// </summary>
        Vector2 entriesPosition = new Vector2(150, 160);

        #endregion

        #region Properties

        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        #endregion

        #region Initialization

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Moves the selection, wrapping at both ends, and picks or cancels.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input.IsMenuUp(ControllingPlayer))
            {
                selectedEntry--;

                if (selectedEntry < 0)
                    selectedEntry = menuEntries.Count - 1;
            }

            if (input.IsMenuDown(ControllingPlayer))
            {
                selectedEntry++;

                if (selectedEntry >= menuEntries.Count)
                    selectedEntry = 0;
            }

            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                menuEntries[selectedEntry].OnSelectEntry(playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }

        /// <summary>
        /// Leaves the menu.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// Lets an entry's Selected event cancel the menu.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        #endregion

        #region Draw

        /// <summary>
        /// Draws the title and the entries, the selected one in yellow; they slide in from the
        /// left and fade with the transition.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;

            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);
            Vector2 position = entriesPosition;
            position.X -= transitionOffset * 256;

            spriteBatch.Begin();

            Vector2 titlePosition = new Vector2(viewport.Width / 2, 80);
            Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
            titlePosition.Y -= transitionOffset * 100;
            spriteBatch.DrawString(font, menuTitle, titlePosition,
                                   Color.White * (TransitionAlpha / 255f),
                                   0, titleOrigin, 1, SpriteEffects.None, 0);

            for (int i = 0; i < menuEntries.Count; i++)
            {
                Color color = i == selectedEntry ? Color.Yellow : Color.White;

                spriteBatch.DrawString(font, menuEntries[i].Text, position,
                                       color * (TransitionAlpha / 255f));
                position.Y += font.LineSpacing;
            }

            spriteBatch.End();
        }

        #endregion
    }
}
