#region Using Statements

using System;
using Microsoft.Xna.Framework;

#endregion

namespace WindowsGame01
{
    /// <summary>
    /// One line of a MenuScreen; its menu raises Selected when the player picks it.
    /// </summary>
    class MenuEntry
    {
        #region Properties

        public string Text { get; set; }

        #endregion

        #region Events

        public event EventHandler<PlayerIndexEventArgs> Selected;

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        #endregion

        #region Initialization

        public MenuEntry(string text)
        {
            Text = text;
        }

        #endregion
    }
}
