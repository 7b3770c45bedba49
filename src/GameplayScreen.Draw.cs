/*
 * Renders one frame of the gameplay screen and picks its layout from levelNumber: odd levels 1 to
 * 21 get a conversation layout with background, typed text, portrait, speaker name and continue
 * icon, and even levels 2 to 20 get a battle layout with the fading enemy sprite, ability icons,
 * status icons, health and mana bars, stat text, cooldowns and damage floaters. All state comes
 * from fields of this partial class and from static members of Level, OptionsMenuScreen and
 * BackgroundScreen, which other code updates between frames. Draw mostly reads that state but also
 * writes enemyalpha, enemyDead, enemyBuffed, playerDebuffed and pstat4Color. Every group of
 * sprites sits in its own Begin/End pair, so later calls paint over earlier ones and a Begin must
 * be closed before the next opens. Level numbers outside 1 to 21 get only the white clear and the
 * overlay.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WindowsGame01
{
    internal partial class GameplayScreen : GameScreen
    {
#region Draw

        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Every Begin/End pair below uses this one shared batch; XNA's SpriteBatch throws if
            // Begin is called again before End, so each block must stay balanced.
            SpriteBatch sb = ScreenManager.SpriteBatch;

            // The clear is white, so any area the current level leaves undrawn shows as white.
            ScreenManager.GraphicsDevice.Clear(Color.White);

            // All level textures are looked up by asset name before any drawing, on every frame;
            // ContentManager keeps loaded assets by name, so only the first Load of a name reads
            // from disk and later calls return that same cached instance.
            enemyTexture = Content.Load<Texture2D>(Level.enemy);
            firstTexture = Content.Load<Texture2D>(Level.firstTexture);
            secondTexture = Content.Load<Texture2D>(Level.secondTexture);
            // The third and fourth textures are loaded only once the matching skill is learned;
            // the icon draws further down test the same flags, so these fields are never drawn
            // while unset.
            if (playerLearnedThree)
                thirdTexture = Content.Load<Texture2D>(Level.thirdTexture);
            if (playerLearnedFour)
                fourthTexture = Content.Load<Texture2D>(Level.fourthTexture);
            fifthTexture = Content.Load<Texture2D>(Level.fifthTexture);
            sixthTexture = Content.Load<Texture2D>(Level.sixthTexture);
            seventhTexture = Content.Load<Texture2D>(Level.seventhTexture);
            overlayTexture = Content.Load<Texture2D>(Level.overlay);
            // Unlike the other assets, the portrait name comes from a field of this screen rather
            // than from Level.
            portraitTexture = Content.Load<Texture2D>(portrait);
            backgroundTexture = Content.Load<Texture2D>(Level.background);

            // Draw the overlay
            sb.Begin(SpriteBlendMode.AlphaBlend);
            // The overlay is drawn first for every level; on conversation levels the background
            // drawn next covers it, so it is drawn again on top there.
            sb.Draw(overlayTexture, overlayRect, Color.White);
            sb.End();

            // Once enemy health is zero or less, enemyalpha drops by one per Draw call, and it is
            // also the alpha of the enemy tint below, so the sprite fades out; the fade therefore
            // lasts as many frames as the starting alpha, for example 255 frames from 255.
            if (Level.eCurrentHealth <= 0 && !enemyDead)
                enemyalpha--;
            
            // When the alpha reaches zero the enemy is marked dead, which stops the decrement
            // above, and both buff flags are cleared so their status icons disappear from the next
            // status pass onward.
            if (enemyalpha <= 0)
            {
                enemyDead = true;
                enemyBuffed = false;
                playerDebuffed = false;
            }
          
#region Dialog Drawing
            // Draw the background area
            if (levelNumber == 1 || levelNumber == 3 || levelNumber == 5 || levelNumber == 7 || levelNumber == 9 ||
                levelNumber == 11 || levelNumber == 13 || levelNumber == 15 || levelNumber == 17 || levelNumber == 19 ||
                levelNumber == 21)
            {
                // Conversation levels: the background covers the first overlay, so the overlay is
                // drawn again in its own batch to stay on top of it.
                sb.Begin(SpriteBlendMode.AlphaBlend);
                sb.Draw(backgroundTexture, backgroundRect, Color.White);
                sb.End();

                sb.Begin(SpriteBlendMode.AlphaBlend);
                sb.Draw(overlayTexture, overlayRect, Color.White);
                sb.End();

            }
#endregion
#region Battle Drawing
            // Battle levels; the status block and the stats block below repeat this exact
            // even-level test, so all three must be changed together if the level set changes.
            if (levelNumber == 2 || levelNumber == 4 || levelNumber == 6 || levelNumber == 8 || levelNumber == 10 ||
                levelNumber == 12 || levelNumber == 14 || levelNumber == 16 || levelNumber == 18 || levelNumber == 20)
            {
                // The battle background goes first so the enemy, icons and bars all land on top of
                // it.
                sb.Begin(SpriteBlendMode.AlphaBlend);
                sb.Draw(backgroundTexture, backgroundRect, Color.White);
                sb.End();

                // Draw enemy
                sb.Begin(SpriteBlendMode.AlphaBlend);
                // The enemy is tinted with Level.enemyColor and the fading enemyalpha, which is
                // how the death fade above becomes visible.
                sb.Draw(enemyTexture, enemyRect, new Color(Level.enemyColor,enemyalpha));
                sb.End();

                // Draw the texts and icons
                sb.Begin(SpriteBlendMode.AlphaBlend);
                // First Icon
                sb.Draw(backTexture, firstRect, Color.White);
                // Each of the first two slots draws a white backing, then the icon with alpha01;
                // both slots share alpha01, so they always show at the same opacity.
                sb.Draw(firstTexture, firstRect, new Color((byte)255, (byte)255, (byte)255, alpha01));

                // Second Icon
                sb.Draw(backTexture, secondRect, Color.White);
                sb.Draw(secondTexture, secondRect, new Color((byte)255, (byte)255, (byte)255, alpha01));

                // Third Icon
                if (playerLearnedThree)
                {
                    // Slot three appears only after playerLearnedThree, with its own alpha03,
                    // matching the conditional texture load earlier.
                    sb.Draw(backTexture, thirdRect, Color.White);
                    sb.Draw(thirdTexture, thirdRect, new Color((byte)255, (byte)255, (byte)255, alpha03));
                }

                // Fourth Icon
                if (playerLearnedFour)
                {
                    // Slot four follows the same pattern, gated by playerLearnedFour and using
                    // alpha04.
                    sb.Draw(backTexture, fourthRect, Color.White);
                    sb.Draw(fourthTexture, fourthRect, new Color((byte)255, (byte)255, (byte)255, alpha04));
                }

                // Fifth icon
                sb.Draw(blackTexture, fifthRect, Color.White);
                // Slots five to seven use a black backing, the icon at its own alpha, then
                // holderTexture drawn last over the icon with a fixed tint per slot.
                sb.Draw(fifthTexture, fifthRect, new Color((byte)255, (byte)255, (byte)255, alpha05));
                sb.Draw(holderTexture, fifthRect, new Color((byte)0, (byte)78, (byte)255, (byte)255));

                // Sixth Icon
                sb.Draw(blackTexture, sixthRect, Color.White);
                sb.Draw(sixthTexture, sixthRect, new Color((byte)255, (byte)255, (byte)255, alpha06));
                // The sixth holder uses the yellow tint and the seventh the red one, so the three
                // lower slots differ only by texture, alpha field and holder tint.
                sb.Draw(holderTexture, sixthRect, Color.Yellow);

                // Seventh Icon
                sb.Draw(blackTexture, seventhRect, Color.White);
                sb.Draw(seventhTexture, seventhRect, new Color((byte)255, (byte)255, (byte)255, alpha07));
                sb.Draw(holderTexture, seventhRect, Color.Red);
                // One End closes the batch holding all seven slots, so everything inside draws in
                // call order with each holder above its icon.
                sb.End();

                // The parameterless Begin uses XNA's default alpha blending; the selector gets its
                // own batch after the icons so it always sits above them.
                sb.Begin();
                sb.Draw(selectorTexture, selectorOneRect, Color.White);
                sb.End();
            }

            // Ability Status images
            if (levelNumber == 2 || levelNumber == 4 || levelNumber == 6 || levelNumber == 8 || levelNumber == 10 ||
                levelNumber == 12 || levelNumber == 14 || levelNumber == 16 || levelNumber == 18 || levelNumber == 20)
            {
                // One batch covers the status icons, the bar holders and every bar until the
                // single End after the player bars.
                sb.Begin();
                // Counter-style effects show while their value is above zero; the daze icon is
                // driven by a flag instead.
                if (soulstealEnemy > 0)
                    sb.Draw(soulTexture, soulRect, Color.White);
                if (mageDebuff > 0)
                    sb.Draw(debuffTexture, debuffRect, Color.White);
                if (woundedEnemy > 0)
                    sb.Draw(woundTexture, woundRect, Color.White);
                if (enemyDazed)
                    sb.Draw(dazeTexture, dazeRect, Color.White);
                // The xCool threshold depends on the character: above 4 for characters 0 and 1,
                // above 5 for character 2, so with xCool at 5 character 0 shows the strength icon
                // but character 2 gets no speed icon.
                if (Level.xCool > 4 && OptionsMenuScreen.currentCharacter == 0)
                    sb.Draw(strengthTexture, strengthRect, Color.White);
                if (Level.xCool > 4 && OptionsMenuScreen.currentCharacter == 1)
                    sb.Draw(spellTexture, spellRect, Color.White);
                if (Level.xCool > 5 && OptionsMenuScreen.currentCharacter == 2)
                    sb.Draw(speedTexture, speedRect, Color.White);
                // The stats icon is tied to bCool and appears only for character 0.
                if (Level.bCool > 0 && OptionsMenuScreen.currentCharacter == 0)
                    sb.Draw(statsTexture, statsRect, Color.White);
                if (enemyBuffed)
                    sb.Draw(enemybuffTexture, enemybuffRect, Color.White);
                if (playerDebuffed)
                    sb.Draw(playerdebuffTexture, playerdebuffRect, Color.White);
                // Besides drawing the dodge icon, this sets pstat4Color, which the Dodge stat text
                // later in this same method reads, so this must stay ahead of the stats block; any
                // dodgeRate of 1 or less gives white text.
                if (dodgeRate > 1)
                {
                    sb.Draw(dodgeTexture, dodgeRect, Color.White);
                    pstat4Color = Color.LimeGreen;
                }
                else
                    pstat4Color = Color.White;


                // Draw healthbars
                sb.Draw(pHolder, pRect, Color.White);
                // Both bar holders are drawn before any bar so the bars render over them.
                sb.Draw(eHolder, eRect, Color.White);

                // Draw Stun bar
                if (Level.eCurrentTimer > 1 && Level.eCurrentTimer < Level.eMaxTimer)
                {
                    // The stun bar appears only while eCurrentTimer is strictly between 1 and
                    // eMaxTimer, drawn over its own holder at (100, 140).
                    sb.Draw(eHolder, sRect, Color.White);
                    // Every bar is three layers from one texture: a black backing from the rows
                    // starting at 42, a fill, then the frame from rows 0 to 41 drawn on top.
                    sb.Draw(eHealthBar,
                   new Rectangle(100, 140, eHealthBar.Width, 42),
                   new Rectangle(0, 42, eHealthBar.Width, 42),
                   Color.Black);

                    // The fill stretches the single source row 42 to the bar height, and its width
                    // is the texture width times the current/max ratio; with a 200-pixel texture
                    // and timer 30 of 60 it is 100 pixels. The double cast keeps the ratio
                    // fractional even when both values are integers.
                    sb.Draw(eHealthBar,
                    new Rectangle(100, 140, (int)(eHealthBar.Width * ((double)Level.eCurrentTimer / Level.eMaxTimer)), 42),
                    new Rectangle(0, 42, eHealthBar.Width, 1),
                    Color.Yellow);

                    // The frame goes last so its outline covers the edge of the fill.
                    sb.Draw(eHealthBar,
                    new Rectangle(100, 140, eHealthBar.Width, 42),
                    new Rectangle(0, 0, eHealthBar.Width, 42),
                    Color.White);
                }

                // Health bar single
                if (!Level.enemyTypeSpell)
                {
                    // Non-spell enemies get one 42-pixel health bar at (800, 60); with a 300-pixel
                    // texture and 75 of 150 health, the red fill is 150 pixels wide.
                    sb.Draw(eHealthBar,
                    new Rectangle(800, 60, eHealthBar.Width, 42),
                    new Rectangle(0, 42, eHealthBar.Width, 42),
                    Color.Black);

                    sb.Draw(eHealthBar,
                    new Rectangle(800, 60, (int)(eHealthBar.Width * ((double)Level.eCurrentHealth / Level.eMaxHealth)), 42),
                    new Rectangle(0, 42, eHealthBar.Width, 1),
                    Color.Red);

                    sb.Draw(eHealthBar,
                    new Rectangle(800, 60, eHealthBar.Width, 42),
                    new Rectangle(0, 0, eHealthBar.Width, 42),
                    Color.White);
                }

                // Spell enemies use eBar2 at 21 pixels high: health at y 60 and mana at y 81, so
                // the two stacked bars fill the same 42-pixel area as the single bar.
                if (Level.enemyTypeSpell)
                {
                    sb.Draw(eBar2,
                  new Rectangle(800, 60, eBar2.Width, 21),
                  new Rectangle(0, 21, eBar2.Width, 21),
                  Color.Black);

                    // The health fill width is scaled by eBar2's width times the
                    // eCurrentHealth/eMaxHealth ratio, in the same way as the single bar.
                    sb.Draw(eBar2,
                    new Rectangle(800, 60, (int)(eBar2.Width * ((double)Level.eCurrentHealth / Level.eMaxHealth)), 21),
                    new Rectangle(0, 21, eHealthBar.Width, 1),
                    Color.Red);

                    sb.Draw(eBar2,
                    new Rectangle(800, 60, eBar2.Width, 21),
                    new Rectangle(0, 0, eBar2.Width, 21),
                    Color.White);

                    // mana bar
                    sb.Draw(eBar2,
                  new Rectangle(800, 81, eBar2.Width, 21),
                  new Rectangle(0, 21, eBar2.Width, 21),
                  Color.Black);

                    // The mana fill uses eCurrentMana over eMaxMana on the lower half, tinted
                    // blue.
                    sb.Draw(eBar2,
                    new Rectangle(800, 81, (int)(eBar2.Width * ((double)Level.eCurrentMana / Level.eMaxMana)), 21),
                    new Rectangle(0, 21, eBar2.Width, 1),
                    Color.Blue);

                    sb.Draw(eBar2,
                    new Rectangle(800, 81, eBar2.Width, 21),
                    new Rectangle(0, 0, eBar2.Width, 21),
                    Color.White);
                }

                // player health bar
                if (OptionsMenuScreen.currentCharacter == 0 || OptionsMenuScreen.currentCharacter == 2)
                {
                    // Characters 0 and 2 get a single 42-pixel player health bar at (395, 635),
                    // which is chosen by character, not by Level.playerTypeSpell.
                    sb.Draw(pHealthBar,
                    new Rectangle(395, 635, pHealthBar.Width, 42),
                    new Rectangle(0, 42, pHealthBar.Width, 42),
                    Color.Black);

                    sb.Draw(pHealthBar,
                    new Rectangle(395, 635, (int)(pHealthBar.Width * ((double)Level.pCurrentHealth / Level.pMaxHealth)), 42),
                    new Rectangle(0, 42, pHealthBar.Width, 1),
                    Color.Red);

                    sb.Draw(pHealthBar,
                    new Rectangle(395, 635, pHealthBar.Width, 42),
                    new Rectangle(0, 0, pHealthBar.Width, 42),
                    Color.White);
                }

                // Character 1 gets stacked 21-pixel health and mana bars, with mana at y 656,
                // which is 635 plus 21.
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Health bar
                    sb.Draw(pBar2,
                   new Rectangle(395, 635, pBar2.Width, 21),
                   new Rectangle(0, 21, pBar2.Width, 21),
                   Color.Black);

                    sb.Draw(pBar2,
                    new Rectangle(395, 635, (int)(pBar2.Width * ((double)Level.pCurrentHealth / Level.pMaxHealth)), 21),
                    new Rectangle(0, 21, pHealthBar.Width, 1),
                    Color.Red);

                    sb.Draw(pBar2,
                    new Rectangle(395, 635, pBar2.Width, 21),
                    new Rectangle(0, 0, pBar2.Width, 21),
                    Color.White);

                    // mana bar
                    sb.Draw(pBar2,
                   new Rectangle(395, 656, pBar2.Width, 21),
                   new Rectangle(0, 21, pBar2.Width, 21),
                   Color.Black);

                    sb.Draw(pBar2,
                    new Rectangle(395, 656, (int)(pBar2.Width * ((double)Level.pCurrentMana / Level.pMaxMana)), 21),
                    new Rectangle(0, 21, pHealthBar.Width, 1),
                    Color.Blue);

                    sb.Draw(pBar2,
                    new Rectangle(395, 656, pBar2.Width, 21),
                    new Rectangle(0, 0, pBar2.Width, 21),
                    Color.White);
                }
                // This End closes the batch opened for the status icons, so none of the draws
                // between them may be moved outside it.
                sb.End();
            }

            // Draw stats
            if (levelNumber == 2 || levelNumber == 4 || levelNumber == 6 || levelNumber == 8 || levelNumber == 10 ||
                levelNumber == 12 || levelNumber == 14 || levelNumber == 16 || levelNumber == 18 || levelNumber == 20)
            {
                // Draw player stats 
                if (!Level.playerTypeSpell)
                {
                    // Player bar text layout follows Level.playerTypeSpell while the bar layout
                    // follows the character, so the two must agree for the text to line up; a
                    // single bar gets its label 11 pixels down to sit inside the 42-pixel bar.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(barfont, BackgroundScreen.playerName + ": " + Level.pCurrentHealth.ToString() + "/" +
                        Level.pMaxHealth,
                        new Vector2(pHealthDrawPoints.X, pHealthDrawPoints.Y + 11), Color.White);
                    sb.End();
                }

                if (Level.playerTypeSpell)
                {
                    // For spell users the health label sits at the base point and the mana label
                    // 45 pixels right and 22 down, over the lower stacked bar.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(barfont, BackgroundScreen.playerName + ": " + Level.pCurrentHealth.ToString() + "/" +
                        Level.pMaxHealth,
                        pHealthDrawPoints, Color.White);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(barfont, "Mana: " + Level.pCurrentMana.ToString() + "/" +
                        Level.pMaxMana,
                        new Vector2(pHealthDrawPoints.X + 45, pHealthDrawPoints.Y + 22), Color.White);
                    sb.End();
                }

                // Draw enemy stats
                if (!Level.enemyTypeSpell)
                {
                    // Enemy labels sit 30 pixels left of eHealthDrawPoints; a non-spell enemy's
                    // label is moved 11 down in the same way as the player's.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(barfont, Level.enemyName + ": " + Level.eCurrentHealth.ToString() + "/" +
                        Level.eMaxHealth,
                        new Vector2(eHealthDrawPoints.X - 30, eHealthDrawPoints.Y + 11), Color.White);
                    sb.End();
                }

                if (Level.enemyTypeSpell)
                {
                    // Spell enemies print health at the base height and mana 45 right and 22 down,
                    // matching the stacked enemy bars.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(barfont, Level.enemyName + ": " + Level.eCurrentHealth.ToString() + "/" +
                        Level.eMaxHealth,
                        new Vector2(eHealthDrawPoints.X - 30, eHealthDrawPoints.Y), Color.White);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(barfont, "Mana: " + Level.eCurrentMana.ToString() + "/" +
                        Level.eMaxMana,
                        new Vector2(eHealthDrawPoints.X + 45, eHealthDrawPoints.Y + 22), Color.White);
                    sb.End();
                }

                // Each battle level shows three enemy stats: the main stat at enemyDrawStats, the
                // element at +25 and Special at +50, even though Special is drawn second. By
                // level: 2 and 6 Strength/Earth, 8, 12 and 18 Strength/Fire, 4 and 20 Spell/Ice,
                // 10 and 16 Spell/Lightning, 14 Spell/Earth.
                if (levelNumber == 2)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Strength: " + Level.enemyStrength.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Earth: " + Level.enemyEarth.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }
                // Same three-line layout as level 2, with the Spell stat and the Ice element;
                // estat1Color to estat3Color keep the same rows on every level.
                if (levelNumber == 4)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Spell: " + Level.enemySpell.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Ice: " + Level.enemyIce.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }
                if (levelNumber == 6)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Strength: " + Level.enemyStrength.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Earth: " + Level.enemyEarth.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }
                if (levelNumber == 8)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Strength: " + Level.enemyStrength.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Fire: " + Level.enemyFire.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }
                if (levelNumber == 10)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Spell: " + Level.enemySpell.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Lightning: " + Level.enemyLightning.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }
                if (levelNumber == 12)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Strength: " + Level.enemyStrength.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Fire: " + Level.enemyFire.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }
                if (levelNumber == 14)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Spell: " + Level.enemySpell.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Earth: " + Level.enemyEarth.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }
                if (levelNumber == 16)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Spell: " + Level.enemySpell.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Lightning: " + Level.enemyLightning.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }
                if (levelNumber == 18)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Strength: " + Level.enemyStrength.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Fire: " + Level.enemyFire.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }
                if (levelNumber == 20)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Spell: " + Level.enemySpell.ToString(),
                    enemyDrawStats, estat1Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Special: " + Level.enemySpecial.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 50), estat2Color);
                    sb.End();

                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Ice: " + Level.enemyIce.ToString(),
                    new Vector2(enemyDrawStats.X, enemyDrawStats.Y + 25), estat3Color);
                    sb.End();
                }

                // Player stats
                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Every character shows Strength first; the third-skill stat appears at +25
                    // after playerLearnedThree and the element stat at +50 after
                    // playerLearnedFour.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Strength: " + Level.playerStrength.ToString(),
                    playerDrawStats, pstat1Color);
                    sb.End();

                    if (playerLearnedThree)
                    {
                        sb.Begin(SpriteBlendMode.AlphaBlend);
                        sb.DrawString(statsfont, "Shield: " + Level.playerThree.ToString(),
                        new Vector2(playerDrawStats.X, playerDrawStats.Y + 25), pstat2Color);
                        sb.End();
                    }
                    if (playerLearnedFour)
                    {
                        sb.Begin(SpriteBlendMode.AlphaBlend);
                        sb.DrawString(statsfont, "Earth: " + Level.playerEarth.ToString(),
                        new Vector2(playerDrawStats.X, playerDrawStats.Y + 50), pstat3Color);
                        sb.End();
                    }
                }

                // Character 1 shows Spell as its third stat and Ice as its element, on the same
                // rows as character 0.
                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Strength: " + Level.playerStrength.ToString(),
                    playerDrawStats, pstat1Color);
                    sb.End();

                    if (playerLearnedThree)
                    {
                        sb.Begin(SpriteBlendMode.AlphaBlend);
                        sb.DrawString(statsfont, "Spell: " + Level.playerSpell.ToString(),
                        new Vector2(playerDrawStats.X, playerDrawStats.Y + 25), pstat2Color);
                        sb.End();
                    }
                    if (playerLearnedFour)
                    {
                        sb.Begin(SpriteBlendMode.AlphaBlend);
                        sb.DrawString(statsfont, "Ice: " + Level.playerIce.ToString(),
                        new Vector2(playerDrawStats.X, playerDrawStats.Y + 50), pstat3Color);
                        sb.End();
                    }
                }

                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "Strength: " + Level.playerStrength.ToString(),
                    playerDrawStats, pstat1Color);
                    sb.End();

                    if (playerLearnedThree)
                    {
                        sb.Begin(SpriteBlendMode.AlphaBlend);
                        // Character 2 has four rows: Lightning at +25, Dodge at +50, and its
                        // element, Fire, pushed down to +75.
                        sb.DrawString(statsfont, "Lightning: " + Level.playerLightning.ToString(),
                        new Vector2(playerDrawStats.X, playerDrawStats.Y + 25), pstat2Color);
                        sb.End();
                    }
                    if (playerLearnedThree)
                    {
                        sb.Begin(SpriteBlendMode.AlphaBlend);
                        // Dodge is gated by playerLearnedThree and printed as the dodgeRate value
                        // plus an "x", in the pstat4Color set by the status block.
                        sb.DrawString(statsfont, "Dodge: " + dodgeRate.ToString() + "x",
                        new Vector2(playerDrawStats.X, playerDrawStats.Y + 50), pstat4Color);
                        sb.End();
                    }
                    if (playerLearnedFour)
                    {
                        sb.Begin(SpriteBlendMode.AlphaBlend);
                        sb.DrawString(statsfont, "Fire: " + Level.playerFire.ToString(),
                        new Vector2(playerDrawStats.X, playerDrawStats.Y + 75), pstat3Color);
                        sb.End();
                    }
                }


                // Draw special messages on top
                if (startEnemySpecial)
                {
                    // The enemy special message is drawn after all stats so it sits above them.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, enemyStart01,
                    enemyDrawSpecial, Color.White);
                    sb.End();
                }

                if (specialInterupted)
                {
                    // The interrupt message uses the same position as the enemy special message,
                    // so if both flags are set this text prints over the other.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, playerInterupt01,
                    enemyDrawSpecial, Color.White);
                    sb.End();
                }

                // Cooldowns
                if (Level.threeCool > 0)
                {
                    // The int cast drops any fraction of a fractional cooldown, so 2.7 shows as 2;
                    // firstX is used here as the vertical coordinate, at +70 for this number.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, ((int)Level.threeCool).ToString(),
                new Vector2(335, firstX + 70), Color.Orange);
                    sb.End();
                }

                if (!playerCanFour)
                {
                    // When playerCanFour is false a dash is shown 30 pixels below the slot-three
                    // cooldown instead of a number.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, "-",
                new Vector2(335, firstX + 100), Color.Orange);
                    sb.End();
                }

                if (Level.xCool > 0)
                {
                    // The xCool count sits at playerDrawCool; yCool goes 40 right and 45 up from
                    // it.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, ((int)Level.xCool).ToString(),
                playerDrawCool, Color.Orange);
                    sb.End();
                }
                if (Level.yCool > 0)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, ((int)Level.yCool).ToString(),
                new Vector2(playerDrawCool.X + 40, playerDrawCool.Y - 45), Color.Orange);
                    sb.End();
                }

                if (Level.bCool > 0 && Level.potionCount > 0)
                {
                    // bCool is shown 80 right of playerDrawCool, and only while at least one
                    // potion remains.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(statsfont, ((int)Level.bCool).ToString(),
                new Vector2(playerDrawCool.X + 80, playerDrawCool.Y), Color.Orange);
                    sb.End();
                }

                // Draw potion count
                sb.Begin(SpriteBlendMode.AlphaBlend);
                // The potion count is always drawn, including when it is 0.
                sb.DrawString(statsfont, Level.potionCount.ToString(),
                new Vector2(playerDrawStats.X + 340, playerDrawStats.Y + 70), Color.White);
                sb.End();

                //Draw damage floaters
                if (Level.actualEnemyProcDamage > 1)
                {
                    // Damage floaters appear only for values above 1, so a value of exactly 1
                    // shows nothing; a value of 0 is handled separately by the Miss, Deflected and
                    // Dodged texts.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "Hit: " + Level.actualEnemyProcDamage.ToString(),
                    new Vector2(eHealthDrawPoints.X - 30, eHealthDrawPoints.Y + 130), Color.Red);
                    sb.End();
                }

                if (Level.actualEnemyDotDamage > 1 && OptionsMenuScreen.currentCharacter == 2)
                {
                    // The enemy DoT floater is placed 150 right for character 2 but 30 left for
                    // character 1, and character 0 never shows one.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "DoT: " + Level.actualEnemyDotDamage.ToString(),
                    new Vector2(eHealthDrawPoints.X + 150, eHealthDrawPoints.Y + 130), Color.Red);
                    sb.End();
                }

                if (Level.actualEnemyDotDamage > 1 && OptionsMenuScreen.currentCharacter == 1)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "DoT: " + Level.actualEnemyDotDamage.ToString(),
                    new Vector2(eHealthDrawPoints.X - 30, eHealthDrawPoints.Y + 130), Color.Red);
                    sb.End();
                }

                if (Level.actualEnemyDamage > 1 && numberFour && OptionsMenuScreen.currentCharacter == 0)
                {
                    // When numberFour is set, the damage label names the character's element
                    // (Earth, Ice or Fire for characters 0, 1 and 2); otherwise it reads Hit. All
                    // four variants share one spot 90 below the enemy label.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "Earth: " + Level.actualEnemyDamage.ToString(),
                    new Vector2(eHealthDrawPoints.X - 30, eHealthDrawPoints.Y + 90), Color.Red);
                    sb.End();
                }
                if (Level.actualEnemyDamage > 1 && numberFour && OptionsMenuScreen.currentCharacter == 1)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "Ice: " + Level.actualEnemyDamage.ToString(),
                    new Vector2(eHealthDrawPoints.X - 30, eHealthDrawPoints.Y + 90), Color.Red);
                    sb.End();
                }
                if (Level.actualEnemyDamage > 1 && numberFour && OptionsMenuScreen.currentCharacter == 2)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "Fire: " + Level.actualEnemyDamage.ToString(),
                    new Vector2(eHealthDrawPoints.X - 30, eHealthDrawPoints.Y + 90), Color.Red);
                    sb.End();
                }

                if (Level.actualEnemyDamage > 1 && !numberFour)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "Hit: " + Level.actualEnemyDamage.ToString(),
                    new Vector2(eHealthDrawPoints.X - 30, eHealthDrawPoints.Y + 90), Color.Red);
                    sb.End();
                }

                if (Level.actualPlayerDamage > 1)
                {
                    // Damage to the player floats above the player label: normal hits at 90 up and
                    // special hits at 135 up, so both can show at once without overlapping.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "Hit: " + Level.actualPlayerDamage.ToString(),
                    new Vector2(pHealthDrawPoints.X - 5, pHealthDrawPoints.Y - 90), Color.Red);
                    sb.End();
                }

                if (Level.actualPlayerSpecialDamage > 1)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "Special: " + Level.actualPlayerSpecialDamage.ToString(),
                    new Vector2(pHealthDrawPoints.X - 5, pHealthDrawPoints.Y - 135), Color.Red);
                    sb.End();
                }
                if (Level.actualEnemyDamage == 0)
                {
                    // Miss uses a fixed screen point rather than an offset from eHealthDrawPoints,
                    // and it stays on screen on every frame that actualEnemyDamage remains exactly
                    // 0.
                    Vector2 spot = new Vector2(802, 148);
                    sb.Begin();
                    sb.DrawString(outlineFont, "Miss!", spot, Color.Red);
                    sb.End();
                }

                if (Level.actualPlayerDamage == 0 && OptionsMenuScreen.currentCharacter == 0)
                {
                    // A player damage of 0 reads Deflected for character 0 and Dodged for
                    // character 2 at the same point; character 1 gets no zero-damage text.
                    Vector2 spot = new Vector2(390, 527);
                    sb.Begin();
                    sb.DrawString(outlineFont, "Deflected!", spot, Color.Red);
                    sb.End();
                }

                if (Level.actualPlayerDamage == 0 && OptionsMenuScreen.currentCharacter == 2)
                {
                    Vector2 spot = new Vector2(390, 527);
                    sb.Begin();
                    sb.DrawString(outlineFont, "Dodged!", spot, Color.Red);
                    sb.End();
                }

                if (Level.actualPlayerHeal > 0)
                {
                    // Heal floaters use a threshold above 0 rather than the damage floaters'
                    // threshold above 1, so a 1-point heal still shows.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "Heal: " + Level.actualPlayerHeal.ToString(),
                    new Vector2(pHealthDrawPoints.X + 235, pHealthDrawPoints.Y - 90), Color.LimeGreen);
                    sb.End();
                }
                if (Level.actualEnemyHeal > 0)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(outlineFont, "Heal: " + Level.actualEnemyHeal.ToString(),
                    new Vector2(eHealthDrawPoints.X + 150, eHealthDrawPoints.Y + 90), Color.LimeGreen);
                    sb.End();
                }

                // No batch is open at this call, so any drawing the animated sprite does with sb
                // needs its own Begin/End; it is drawn after all text at a fixed position.
                animatedSprite.Draw(sb, new Vector2(510, 275));

                // Draw fade screen
                if (TransitionPosition > 0)
                {
                    // The fade runs only on battle levels and after everything else, so it darkens
                    // the whole frame; a TransitionAlpha of 200 passes 55 to
                    // FadeBackBufferToBlack.
                    ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
                }
            }
#endregion
#region Dialog Drawing 2
            // Second conversation pass: it runs after the battle branch but for odd levels only,
            // so its text and portrait draw over the background and overlay from the first pass,
            // and no fade is applied here.
            if (levelNumber == 1 || levelNumber == 3 || levelNumber == 5 || levelNumber == 7 || levelNumber == 9 ||
    levelNumber == 11 || levelNumber == 13 || levelNumber == 15 || levelNumber == 17 || levelNumber == 19 ||
    levelNumber == 21)
            {
                sb.Begin(SpriteBlendMode.AlphaBlend);
                // The dialog text is drawn before the portrait, so the portrait covers any text
                // that overlaps portraitRect.
                sb.DrawString(spriteFont, typedText, drawText, dialogColor);
                sb.End();

                // Draw the portrait
                sb.Begin(SpriteBlendMode.AlphaBlend);
                sb.Draw(portraitTexture, portraitRect, Color.White);
                sb.End();

                // Draw name
                if (playerIsTalking)
                {
                    // The two speaker flags are tested separately, so if both are set both names
                    // are drawn, at drawName and drawOther.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(spriteFont, BackgroundScreen.playerName, drawName, Color.White);
                    sb.End();
                }
                if (otherIsTalking)
                {
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.DrawString(spriteFont, otherName, drawOther, Color.White);
                    sb.End();
                }

                //Draw continue button
                if (isDoneDrawing)
                {
                    // The continue icon appears only once isDoneDrawing is set, and its opacity
                    // follows alphaFlasher.
                    sb.Begin(SpriteBlendMode.AlphaBlend);
                    sb.Draw(aTexture, aRectangle, new Color((byte)255, (byte)255, (byte)255, alphaFlasher));
                    sb.End();
                }

#endregion
            }
        }
#endregion
    }
}
