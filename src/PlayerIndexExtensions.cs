/*
 * Adds an extension method that tells whether the gamer signed in on a given controller may buy
 * content.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace WindowsGame01
{
    /// <summary>
    /// Extension methods for the PlayerIndex class.
    /// </summary>
    public static class PlayerIndexExtensions
    {
        public static Boolean CanBuyGame(this PlayerIndex player)
        {
            SignedInGamer gamer = Gamer.SignedInGamers[player];
            // If no gamer is signed in on that index, purchases are not allowed.
            if (gamer == null)
                return false;
            return gamer.Privileges.AllowPurchaseContent;
        }
    }
}
