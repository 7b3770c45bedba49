/*
 * Draws one frame of a sprite sheet laid out as a grid of equal cells. Frames are numbered left to
 * right, then top to bottom. Each Draw call opens and closes its own SpriteBatch, so it must not
 * be called inside another Begin/End pair.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;

namespace WindowsGame01
{
	public class AnimatedSprite
	{
		public Texture2D Texture { get; set; }
		public int Rows { get; set; }
		public int Columns { get; set; }
		public int currentFrame;
		public int totalFrames;
		
		public AnimatedSprite(Texture2D texture, int rows, int columns)
		{
			Texture = texture;
			Rows = rows;
			Columns = columns;
			currentFrame = 0;
			// For example, 4 rows and 5 columns give 20 frames, numbered 0 to 19.
			totalFrames = Rows * Columns;
		}
		public void Update()
		{
		}
		public void Draw(SpriteBatch spriteBatch, Vector2 location)
		{
			// Columns run across the sheet and rows down it.
			int width = Texture.Width / Columns;
			int height = Texture.Height / Rows;
			// Frame 7 on a 5-column sheet gives row 1 and column 2.
			int row = currentFrame / Columns;
			int column = currentFrame % Columns;
			
			Rectangle sourceRectangle = new Rectangle(width * column, height * row, width, height);
			// The destination is twice the cell size, so each frame is drawn at double scale.
			Rectangle destinationRectangle = new Rectangle((int)location.X, (int)location.Y, width * 2, height * 2);
			
			spriteBatch.Begin();
			spriteBatch.Draw(Texture, destinationRectangle, sourceRectangle, Color.White);
			spriteBatch.End();
		}
	}
}
