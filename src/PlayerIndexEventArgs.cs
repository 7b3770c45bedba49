/*
 * Event data carrying one PlayerIndex, fixed in the constructor and read-only afterwards, for
 * handlers such as menu entry selection.
 */
using Microsoft.Xna.Framework;
using System;

namespace WindowsGame01
{
    class PlayerIndexEventArgs : EventArgs
    {
        private PlayerIndex playerIndex;

        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            this.playerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex
        {
            get { return playerIndex; }
        }
    }
}
