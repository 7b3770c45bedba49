/*
 * Holds static progress state shared with the menus, where a currentLevel above 1 marks saved
 * progress. It also provides a word-wrapping helper that fits text to a pixel width by inserting
 * line breaks.
 */
#region File Description
#endregion

#region Using Statements

using System;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;

#endregion

namespace WindowsGame01
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    internal partial class GameplayScreen : GameScreen
    {
        #region Fields

        public static int currentLevel = 1;
        public static string text = " ";

        public static bool playerLearnedThree = false;
        public static bool playerLearnedFour = false;

        #endregion

        #region Initialization

        public string WrapText(SpriteFont spriteFont, string text, float maxLineWidth)
        {
            string[] words = text.Split(' ');
            StringBuilder sb = new StringBuilder();
            float lineWidth = 0f;
            float spaceWidth = spriteFont.MeasureString(" ").X;

            foreach (string word in words)
            {
                Vector2 size = spriteFont.MeasureString(word);
                // The test adds only the word's width, not the trailing space already counted in
                // lineWidth.
                if (lineWidth + size.X < maxLineWidth)
                {
                    sb.Append(word + " ");
                    lineWidth += size.X + spaceWidth;
                }
                else
                {
                    sb.Append("\n" + word + " ");
                    lineWidth = size.X + spaceWidth;
                }
            }

            return sb.ToString();
        }
        #endregion
    }
}
