// Stand-in for XNA 3.1's SpriteBlendMode and SpriteBatch.Begin(SpriteBlendMode), which MonoGame
// (the XNA 4.0 API) dropped. The game's calls stay as written and map onto XNA 4.0 blend states.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// The blend modes of XNA 3.1 that the game draws with.
    /// </summary>
    public enum SpriteBlendMode
    {
        /// <summary>
        /// Draws opaque: the sprite replaces what is under it.
        /// </summary>
        None,

        /// <summary>
        /// Blends by the sprite's own alpha (source alpha, inverse source alpha).
        /// </summary>
        AlphaBlend
    }

    /// <summary>
    /// XNA 3.1's SpriteBatch.Begin(SpriteBlendMode), as an extension since no instance Begin
    /// takes that enum.
    /// </summary>
    public static class SpriteBlendModeExtensions
    {
        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred,
                blendMode == SpriteBlendMode.None ? BlendState.Opaque : BlendState.NonPremultiplied);
        }
    }
}
