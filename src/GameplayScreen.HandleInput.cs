/*
 * Turns one frame of gamepad input into battle actions, acting on each button only on the frame it
 * goes from released to pressed. A pause input, or unplugging a gamepad that was connected, opens
 * the pause menu. Otherwise A advances dialogue on odd levels 1 to 21. On even levels 2 to 20,
 * while the enemy lives and no popup is set, the D-pad picks action 1 to 4 and A, X, Y and B run
 * the moves of character 0, 1 or 2. Moves write damage, stats and cooldowns into Level's static
 * fields and raise flags such as playerCanHit and timerStart, and health and mana are clamped at
 * the end.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WindowsGame01
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    internal partial class GameplayScreen : GameScreen
    {
        #region Handle Input

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // A null state would fail on the first array lookup below, so it is rejected up front
            // with the parameter name.
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            // Both states are indexed by the controlling player. ControllingPlayer.Value
            // throws if the screen was added without a controlling player.
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];
            // The previous frame's state lets every check below act only on the
            // released-to-pressed transition, so holding a button fires its action once rather
            // than on every frame it stays down.
            GamePadState lastGamePadState = input.LastGamePadStates[playerIndex];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            //Prevent health and mana from going under 0

            Level.eCurrentHealth = (int)MathHelper.Clamp(Level.eCurrentHealth, 0, Level.eMaxHealth);
            // The enemy values are clamped before the alive test further down, so health pushed
            // below zero by an earlier hit reads as 0 and the combat branch is skipped.
            Level.eCurrentMana = (int)MathHelper.Clamp(Level.eCurrentMana, 0, Level.eMaxMana);

            // The disconnect case only counts when GamePadWasConnected recorded the pad, so
            // keyboard-only play with no pad never triggers the pause.
            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                // The pause menu is added for the same controlling player, and the dialogue and
                // combat handling in the else branch does not run on this frame.
                ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
                {
                    // The music is paused and songpause records that. While popupIsPresent is
                    // true, the combat block below skips all moves.
                    MediaPlayer.Pause();
                    songpause = true;
                    popupIsPresent = true;
                }
            }
            else
            {
                // Dialogue and combat use disjoint level sets (odd 1 to 21 here, even 2 to 20
                // below), so one A press can never both advance text and attack.
                if ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed))
                {
                    // Check for pressing A to dismiss each dialogue popup
                    if (levelNumber == 1 || levelNumber == 3 || levelNumber == 5 || levelNumber == 7 || levelNumber == 9 || levelNumber == 11 || levelNumber == 13
                        || levelNumber == 15 || levelNumber == 17 || levelNumber == 19 || levelNumber == 21)
                    {
                        // The two tests are exclusive. A press while text is still being typed
                        // only zeroes delayInMilliseconds, and a later press, once isDoneDrawing
                        // is true, moves on.
                        if (!isDoneDrawing)
                            delayInMilliseconds = 0;
                        if (isDoneDrawing)
                        {
                            // textMover steps to the next entry, typedTextLength restarts at zero
                            // and isDoneDrawing is cleared so typing begins again. Skipping a
                            // half-typed line and reaching the next one therefore takes two
                            // presses.
                            textMover++;
                            typedTextLength = 0;
                            isDoneDrawing = false;
                        }
                    }
                }

                // Check if the enemy is still alive
                if (Level.eCurrentHealth > 0 && !popupIsPresent && (levelNumber == 2 || levelNumber == 4 || levelNumber == 6 || levelNumber == 8 || levelNumber == 10
                    || levelNumber == 12 || levelNumber == 14 || levelNumber == 16 || levelNumber == 18 || levelNumber == 20))
                {
                    // Prevent enemy health and mana from dropping below 0 or above max
                    Level.eCurrentHealth = (int)MathHelper.Clamp(Level.eCurrentHealth, 0, Level.eMaxHealth);
                    // The enemy values are clamped again inside the branch. By the condition
                    // above, enemy health is already at least 1 here.
                    Level.eCurrentMana = (int)MathHelper.Clamp(Level.eCurrentMana, 0, Level.eMaxMana);

                    ///////////////////////////////
                    // Check for D-PAD UP and DOWN
                    /////////////////////////////
                    // Check if the down arrow is pressed for cycling actions  
                    if ((lastGamePadState.DPad.Down == ButtonState.Released && gamePadState.DPad.Down == ButtonState.Pressed)
                        || (lastGamePadState.IsButtonUp(Buttons.DPadDown) && gamePadState.IsButtonDown(Buttons.DPadDown)))
                    {
                        // Down steps forward and skips actions that have not been learned. With
                        // neither extra action learned, 3 wraps to 1, giving 1, 2. With only
                        // action 3 learned, the cycle is 1, 2, 3 and 4 resets to 1. Once action 4
                        // is learned, all four are visited and 5 wraps to 1.
                        actionNumber += 1;
                        if (actionNumber == 3 && !playerLearnedThree && !playerLearnedFour) // Check if current character can use action 3
                            actionNumber = 1; // If no, skip action 3
                        if (actionNumber == 4 && !playerLearnedFour) // Check if current character can use action 4
                            actionNumber = 1; // If no, skip action 4
                        if (actionNumber == 5)
                            actionNumber = 1;
                    }
                    // Check if the up arrow is pressed for cycling actions  
                    if ((lastGamePadState.DPad.Up == ButtonState.Released && gamePadState.DPad.Up == ButtonState.Pressed)
                        || (lastGamePadState.IsButtonUp(Buttons.DPadUp) && gamePadState.IsButtonDown(Buttons.DPadUp)))
                    {
                        // Up steps backward, and only reaching 0 needs handling. It then wraps to
                        // the highest usable action: 2 with neither extra learned, 3 with only
                        // action 3, and 4 once action 4 is learned. From 1 with only action 3
                        // learned, for example, the result is 3.
                        actionNumber -= 1;
                        if (actionNumber == 0 && !playerLearnedFour && !playerLearnedThree) //Check if current character can use action 3
                            actionNumber = 2; // If no, Go to action 2;
                        if (actionNumber == 0 && !playerLearnedFour && playerLearnedThree)
                            actionNumber = 3;
                        if (actionNumber == 0 && playerLearnedFour)
                            actionNumber = 4;
                    }

                    ///////////////////////////////////
                    // Warrior Character Actions
                    //////////////////////////////////
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        // Player slash attack
                        if (playerCanHit && actionNumber == 1 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // Damage is a randomly drawn multiplier times playerStrength plus a
                            // randomly drawn bonus, both drawn from firstRandom. For example, a
                            // multiplier of 2, strength 10 and a bonus of 3 give 23.
                            Level.actualEnemyDamage = enemyMulti01Damage[firstRandom.Next(enemyMulti01Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                            playCoolThreeAnim = true;
                            timerStart = true;
                            battleTimerStart = true;
                            // Clearing playerCanHit ends the player's turn, so every later A, X, Y
                            // and B handler in this call, all of which require it, does nothing on
                            // this frame.
                            playerCanHit = false;
                            Level.eCurrentHealth -= Level.actualEnemyDamage;
                            procTimerStart = true;
                            // Each regular attack counts down the action-3, X, Y and B cooldowns
                            // by one turn. The abilities themselves set these counters to fixed
                            // values, such as 5, 7, 9 and 2.
                            Level.threeCool--;
                            Level.xCool--;
                            Level.yCool--;
                            Level.bCool--;
                            // The hit sound needs more than 1 damage and the miss sound exactly 0,
                            // so a hit of exactly 1 plays neither.
                            if (Level.actualEnemyDamage > 1)
                            {swordlight.Play(effectsVolume, 0.0f, 0.0f);}
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }

                        // Player sword attack (special)
                        if (playerCanHit && actionNumber == 2 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // The first roll misses 10% of the time. Otherwise a second,
                            // independent roll picks the lifesteal branch 10% of the time, about
                            // 9% of all presses, and the rest are plain heavy hits.
                            if (secondRandom.NextDouble() <= .1)
                            {
                                // A miss deals no damage and only counts down bCool. The turn is
                                // still spent, because the lines after the if-else clear
                                // playerCanHit for every branch.
                                Level.actualEnemyDamage = 0;
                                timerStart = true;
                                Level.bCool--;
                            }
                            else if (thirdRandom.NextDouble() <= .10)
                            {
                                Level.actualEnemyDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                timerStart = true;
                                playCoolThreeAnim = true;
                                battleTimerStart = true;
                                playerCanHit = false;
                                Level.eCurrentHealth -= Level.actualEnemyDamage;
                                // Lifesteal heals the player by exactly the damage dealt, so 23
                                // damage restores 23 health, and the closing clamp caps health at
                                // pMaxHealth.
                                Level.actualPlayerHeal = Level.actualEnemyDamage;
                                Level.pCurrentHealth += Level.actualPlayerHeal;
                                playerheal.Play(effectsVolume, 0.0f, 0.0f);
                                startHealTimer = true;
                                Level.threeCool--;
                                Level.xCool--;
                                Level.yCool--;
                                Level.bCool--;
                                if (Level.actualEnemyDamage > 1)
                                {power.Play(effectsVolume, 0.0f, 0.0f);} 
                            }
                            else
                            {
                                Level.actualEnemyDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                timerStart = true;
                                playCoolThreeAnim = true;
                                battleTimerStart = true;
                                playerCanHit = false;
                                Level.eCurrentHealth -= Level.actualEnemyDamage;
                                Level.threeCool--;
                                Level.xCool--;
                                Level.yCool--;
                                Level.bCool--;
                                if (Level.actualEnemyDamage > 1)
                                {swordheavy.Play(effectsVolume, 0.0f, 0.0f);}
                            }
                            // These flags are set after all three branches so that even the miss
                            // branch, which never touches them, ends the turn.
                            battleTimerStart = true;
                            playerCanHit = false;
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }

                        // Shield bash, chance to daze
                        if (playerCanHit && actionNumber == 3 && playerCanThree && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // Shield bash misses 30% of the time. Of the remaining 70%, three
                            // quarters also daze, about 52.5% of presses overall.
                            if (secondRandom.NextDouble() <= .3)
                            {
                                Level.actualEnemyDamage = 0;
                                timerStart = true;
                                Level.bCool--;
                            }
                            else
                            {
                                if (thirdRandom.NextDouble() <= 0.75)
                                {
                                    // Damage scales with playerThree instead of playerStrength.
                                    // Both hit branches clear playerCanThree and set threeCool to
                                    // 5 rather than counting it down.
                                    Level.actualEnemyDamage = enemyMulti03Damage[firstRandom.Next(enemyMulti03Damage.Length)] * Level.playerThree + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    playerCanThree = false;
                                    playCoolShieldAnim = true;
                                    Level.threeCool = 5;
                                    Level.bCool--;
                                    // The daze branch sets timerStart to false while the plain hit
                                    // sets it to true, and enemyDazed is raised only here.
                                    timerStart = false;
                                    enemyDazed = true;
                                }
                                else
                                {
                                    Level.actualEnemyDamage = enemyMulti03Damage[firstRandom.Next(enemyMulti03Damage.Length)] * Level.playerThree + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    playerCanThree = false;
                                    playCoolShieldAnim = true;
                                    Level.threeCool = 5;
                                    Level.bCool--;
                                    timerStart = true;
                                }
                            }
                            battleTimerStart = true;
                            playerCanHit = false;
                            // Damage is subtracted once after the branches, so a miss subtracts 0.
                            Level.eCurrentHealth -= Level.actualEnemyDamage;
                            if (Level.actualEnemyDamage > 1)
                            {shieldstrike.Play(effectsVolume, 0.0f, 0.0f);}
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }

                        // Earthquake
                        if (playerCanHit && playerCanFour && actionNumber == 4 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // Earthquake uses a fixed multiplier of 3 on playerEarth plus a random
                            // bonus, so playerEarth 8 with a bonus of 2 gives 26. It is gated only
                            // on playerCanFour, which it clears, and it counts down bCool alone.
                            Level.actualEnemyDamage = 3 * Level.playerEarth + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                            playCoolEarthquakeAnim = true;
                            timerStart = true;
                            battleTimerStart = true;
                            playerCanHit = false;
                            Level.eCurrentHealth -= Level.actualEnemyDamage;
                            playerCanFour = false;
                            Level.bCool--;
                            vibrateTimerStart = true;
                            numberFour = true;
                            if (Level.actualEnemyDamage > 1)
                            {earth.Play(effectsVolume, 0.0f, 0.0f);}
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }
                        // Checking if Player can hit 'Endgame' attack
                        if (playerCanHit && !playerCanFour && actionNumber == 4 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // This check follows the Earthquake handler, which has already cleared
                            // playerCanHit, so a successful Earthquake press does not also sound
                            // the error. The error plays only when action 4 is picked while
                            // playerCanFour is false.
                            error.Play(effectsVolume, 0.0f, 0.0f);
                        }

                        // 'X' Button for basic Sword Buff
                        if (playerCanHit && playerCanBuffX && ((lastGamePadState.Buttons.X == ButtonState.Released) && (gamePadState.Buttons.X == ButtonState.Pressed)))
                        {
                            // The X buff adds 5 to playerStrength, marks that stat green and sets
                            // xCool to 7. It leaves playerCanHit untouched, so it does not end the
                            // turn.
                            Level.xCool = 7;
                            xCoolTick = true;
                            Level.playerStrength += 5;
                            pstat1Color = Color.LimeGreen;
                            playerCanBuffX = false;
                            power.Play(effectsVolume, 0.0f, 0.0f);
                        }

                        // 'Y' Button interrupts the enemy special
                        if (playerCanHit && playerCanBuffY && ((lastGamePadState.Buttons.Y == ButtonState.Released) && (gamePadState.Buttons.Y == ButtonState.Pressed)))
                        {
                            // The Y cooldown of 9 is spent on every press. The interrupt itself
                            // only works against an active non-spell special before level 18,
                            // where it stops the special and zeroes the enemy timer.
                            playerCanBuffY = false;
                            Level.yCool = 9;
                            specialInteruptedTimerStart = true;
                            if (startEnemySpecial && !Level.enemyTypeSpell && levelNumber < 18)
                            {
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                specialInterupted = true;
                                Level.eCurrentTimer = 0;
                                debuff.Play(effectsVolume, 0.0f, 0.0f);
                            }
                        }

                        // 'B' for Potion
                        if (Level.potionCount > 0 && playerCanHit && playerCanBuffB && ((lastGamePadState.Buttons.B == ButtonState.Released) && (gamePadState.Buttons.B == ButtonState.Pressed)))
                        {
                            // The warrior potion is a stat buff rather than a heal: it adds 5 to
                            // all three attack stats, marks them green and sets bCool to 2.
                            Level.playerStrength += 5;
                            Level.playerThree += 5;
                            Level.playerEarth += 5;

                            pstat1Color = Color.LimeGreen;
                            pstat2Color = Color.LimeGreen;
                            pstat3Color = Color.LimeGreen;
                            Level.potionCount--;
                            playerheal.Play(effectsVolume, 0.0f, 0.0f);
                            playerCanBuffB = false;
                            startTimerB = true;
                            // Clearing tapB keeps the empty-potion check below from sounding the
                            // error on the same press that used the last potion.
                            tapB = false;
                            bCoolTick = true;
                            Level.bCool = 2;
                        }
                        // The error needs tapB to be true, so the press that has just used a
                        // potion and cleared tapB cannot trigger it.
                        if (Level.potionCount == 0 && tapB && ((lastGamePadState.Buttons.B == ButtonState.Released) && (gamePadState.Buttons.B == ButtonState.Pressed)))
                        {
                            error.Play(effectsVolume, 0.0f, 0.0f);
                        }
                    }
                    /////////////////////////////////////////
                    // Mage Character Actions
                    ////////////////////////////////////////
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        // Player slash attack
                        if (playerCanHit && actionNumber == 1 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // The mage slash uses the same multiplier-times-strength-plus-bonus
                            // formula as the other characters' slashes.
                            Level.actualEnemyDamage = enemyMulti01Damage[firstRandom.Next(enemyMulti01Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                            playCoolThreeAnim = true;
                            timerStart = true;
                            battleTimerStart = true;
                            playerCanHit = false;
                            Level.eCurrentHealth -= Level.actualEnemyDamage;
                            // The slash restores 9 mana only while mana is below 100. From 95,
                            // mana becomes 104, and the closing clamp brings it down to pMaxMana
                            // when that is lower.
                            if (Level.pCurrentMana < 100)
                                Level.pCurrentMana += 9;
                            procTimerStart = true;
                            Level.threeCool--;
                            Level.xCool--;
                            // mageBuffCool is counted down by mage attacks and gates the stat part
                            // of the X buff.
                            mageBuffCool--;
                            Level.yCool--;
                            Level.bCool--;
                            if (Level.actualEnemyDamage > 1)
                            {staffstrike.Play(effectsVolume, 0.0f, 0.0f);}
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }

                        // Staff attack (special), chance to reset cooldowns
                        if (playerCanHit && actionNumber == 2 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // The staff attack misses 8% of the time. Of the rest, 29% also zero
                            // all four cooldowns (about 26.7% overall), and the others are normal
                            // hits. Both hit branches restore 6 mana while it is below 100.
                            if (secondRandom.NextDouble() <= .08)
                            {
                                Level.actualEnemyDamage = 0;
                                timerStart = true;
                            }
                            else if (thirdRandom.NextDouble() <= .29)
                            {
                                Level.actualEnemyDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                timerStart = true;
                                playCoolThreeAnim = true;
                                battleTimerStart = true;
                                playerCanHit = false;
                                Level.eCurrentHealth -= Level.actualEnemyDamage;
                                if (Level.pCurrentMana < 100)
                                    Level.pCurrentMana += 6;
                                mageBuffCool--;
                                // The cooldowns are set straight to 0 instead of counting down,
                                // while mageBuffCool is still only decremented.
                                Level.threeCool = 0;
                                Level.xCool = 0;
                                Level.yCool = 0;
                                Level.bCool= 0;
                                if (Level.actualEnemyDamage > 1)
                                {power.Play(effectsVolume, 0.0f, 0.0f);}
                            }
                            else
                            {
                                Level.actualEnemyDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                timerStart = true;
                                playCoolThreeAnim = true;
                                battleTimerStart = true;
                                playerCanHit = false;
                                Level.eCurrentHealth -= Level.actualEnemyDamage;
                                if (Level.pCurrentMana < 100)
                                    Level.pCurrentMana += 6;
                                Level.threeCool--;
                                Level.xCool--;
                                mageBuffCool--;
                                Level.yCool--;
                                Level.bCool--;
                                if (Level.actualEnemyDamage > 1)
                                {whirlstaff.Play(effectsVolume, 0.0f, 0.0f);}
                            }
                            battleTimerStart = true;
                            playerCanHit = false;
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }

                        // Magic Projectile with 30% chance to trap
                        if (playerCanHit && Level.pCurrentMana > 24 && actionNumber == 3 && playerCanThree && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // The projectile needs more than 24 mana, that is at least 25. A 10%
                            // miss costs no mana and touches no cooldown, yet the turn still ends
                            // after the branches.
                            if (secondRandom.NextDouble() <= .1)
                            {
                                Level.actualEnemyDamage = 0;
                                timerStart = true;
                            }
                            else
                            {
                                if (thirdRandom.NextDouble() <= 0.3)
                                {
                                    // Damage uses playerSpell, and 30% of hits set soulstealEnemy
                                    // to 3. Every hit costs 25 mana, sets threeCool to 2 and
                                    // counts down xCool and mageBuffCool, but not yCool or bCool.
                                    Level.actualEnemyDamage = enemyMulti03Damage[firstRandom.Next(enemyMulti03Damage.Length)] * Level.playerSpell + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    Level.pCurrentMana -= 25;
                                    Level.xCool--;
                                    mageBuffCool--;
                                    playerCanThree = false;
                                    playCoolSpellAnim = true;
                                    Level.threeCool = 2;
                                    timerStart = true;
                                    soulstealEnemy = 3;
                                }
                                else
                                {
                                    Level.actualEnemyDamage = enemyMulti03Damage[firstRandom.Next(enemyMulti03Damage.Length)] * Level.playerSpell + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    Level.pCurrentMana -= 25;
                                    Level.xCool--;
                                    mageBuffCool--;
                                    playerCanThree = false;
                                    playCoolSpellAnim = true;
                                    Level.threeCool = 2;
                                    timerStart = true;
                                }
                            }
                            battleTimerStart = true;
                            playerCanHit = false;
                            Level.eCurrentHealth -= Level.actualEnemyDamage;
                            if (Level.actualEnemyDamage > 1)
                            {spell.Play(effectsVolume, 0.0f, 0.0f);}
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }

                        // Frost Shard
                        if (playerCanHit && Level.pCurrentMana > 74 && playerCanFour && actionNumber == 4 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // Frost Shard needs at least 75 mana and spends exactly that, so 80
                            // mana leaves 5. Damage is 3 times playerIce plus a random bonus.
                            Level.actualEnemyDamage = 3 * Level.playerIce + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                            Level.pCurrentMana -= 75;
                            playCoolIceAnim = true;
                            timerStart = true;
                            battleTimerStart = true;
                            playerCanHit = false;
                            Level.eCurrentHealth -= Level.actualEnemyDamage;
                            playerCanFour = false;
                            vibrateTimerStart = true;
                            numberFour = true;
                            if (Level.actualEnemyDamage > 1)
                            {ice.Play(effectsVolume, 0.0f, 0.0f);}
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }
                        // Checking if Player can hit 'Endgame' attack
                        if (playerCanHit && !playerCanFour && actionNumber == 4 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            error.Play(effectsVolume, 0.0f, 0.0f);
                        }

                        // Boosts spell and strength
                        if (playerCanHit && playerCanBuffX && ((lastGamePadState.Buttons.X == ButtonState.Released) && (gamePadState.Buttons.X == ButtonState.Pressed)))
                        {
                            // xCool is set to 7 on every press. Stats rise (+10 playerSpell, +4
                            // playerStrength) only when mageBuffCool has fallen below 1, and that
                            // gate is then reset to 3.
                            Level.xCool = 7;
                            xCoolTick = true;
                            if (mageBuffCool < 1)
                            {
                                mageBuffCool = 3;
                                mageBuffTick = true;
                                Level.playerSpell += 10;
                                Level.playerStrength += 4;
                                pstat1Color = Color.LimeGreen;
                                pstat2Color = Color.LimeGreen;
                            }
                            playerCanBuffX = false;
                            power.Play(effectsVolume, 0.0f, 0.0f);
                        }

                        // Reduces enemy strength, special and spell
                        if (playerCanHit && playerCanBuffY && ((lastGamePadState.Buttons.Y == ButtonState.Released) && (gamePadState.Buttons.Y == ButtonState.Pressed)))
                        {
                            // The debuff removes fixed fractions truncated to int. With enemy
                            // strength, special and spell all at 50, it removes 21, 40 and 10,
                            // leaving 29, 10 and 40. Setting mageDebuff to 3 blocks a repeat until
                            // it falls below 1.
                            if (mageDebuff < 1 && levelNumber < 18)
                            {
                                pStrengthDebuffer = (int)(Level.enemyStrength * .42);
                                pSpecialDebuffer = (int)(Level.enemySpecial * .80);
                                pSpellDebuffer = (int)(Level.enemySpell * .20);
                                mageDebuff = 3;
                                debuffCoolTick = true;
                                debuff.Play(effectsVolume, 0.0f, 0.0f);
                                Level.enemyStrength -= pStrengthDebuffer;
                                Level.enemySpecial -= pSpecialDebuffer;
                                Level.enemySpell -= pSpellDebuffer;
                            }
                            // The enemy stat colours turn red on any press before level 18,
                            // including presses where mageDebuff kept the debuff itself from
                            // applying.
                            if (levelNumber < 18)
                            {
                                estat1Color = Color.Red;
                                estat2Color = Color.Red;
                            }
                            playerCanBuffY = false;
                            Level.yCool = 9;
                        }

                        // Mana Potion
                        if (Level.potionCount > 0 && playerCanBuffB && Level.pCurrentMana < Level.pMaxMana && playerCanHit && ((lastGamePadState.Buttons.B == ButtonState.Released) && (gamePadState.Buttons.B == ButtonState.Pressed)))
                        {
                            // The mana potion needs mana below pMaxMana and adds 25, with the
                            // closing clamp trimming any excess. It sets bCool to 3.
                            Level.pCurrentMana += 25;
                            startHealTimer = true;
                            Level.potionCount--;
                            playerheal.Play(effectsVolume, 0.0f, 0.0f);
                            playerCanBuffB = false;
                            startTimerB = true;
                            tapB = false;
                            Level.bCool = 3;
                        }
                        if (Level.potionCount == 0 && tapB && ((lastGamePadState.Buttons.B == ButtonState.Released) && (gamePadState.Buttons.B == ButtonState.Pressed)))
                        {
                            error.Play(effectsVolume, 0.0f, 0.0f);
                        }
                    }

                    //////////////////////////////////////////
                    // Assassin Character Actions
                    /////////////////////////////////////////
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        // Player slash attack
                        if (playerCanHit && actionNumber == 1 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            Level.actualEnemyDamage = enemyMulti01Damage[firstRandom.Next(enemyMulti01Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                            playCoolThreeAnim = true;
                            timerStart = true;
                            battleTimerStart = true;
                            playerCanHit = false;
                            Level.eCurrentHealth -= Level.actualEnemyDamage;
                            procTimerStart = true;
                            Level.threeCool--;
                            Level.xCool--;
                            Level.yCool--;
                            Level.bCool--;
                            if (Level.actualEnemyDamage > 1)
                            {daggerquick.Play(effectsVolume, 0.0f, 0.0f);}
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }

                        // Apply Wound
                        if (playerCanHit && actionNumber == 2 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // The attack misses 10% of the time. Otherwise the wound roll succeeds
                            // below 0.30 times speedRate, so with speedRate 1 about 27% of presses
                            // wound, and with speedRate 2 about 54%.
                            if (secondRandom.NextDouble() <= .1)
                            {
                                Level.actualEnemyDamage = 0;
                                timerStart = true;
                            }
                            else if (thirdRandom.NextDouble() <= .30 * speedRate) // Chance at wound
                            {
                                Level.actualEnemyDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                timerStart = true;
                                playCoolThreeAnim = true;
                                battleTimerStart = true;
                                playerCanHit = false;
                                Level.eCurrentHealth -= Level.actualEnemyDamage;
                                // The wound sets woundedEnemy to 3, and this branch plays the
                                // power sound instead of the double-dagger sound.
                                woundedEnemy = 3;
                                Level.threeCool--;
                                Level.xCool--;
                                Level.yCool--;
                                Level.bCool--;
                                if (Level.actualEnemyDamage > 1)
                                {power.Play(effectsVolume, 0.0f, 0.0f);}
                            }
                            else
                            {
                                Level.actualEnemyDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                timerStart = true;
                                playCoolThreeAnim = true;
                                battleTimerStart = true;
                                playerCanHit = false;
                                Level.eCurrentHealth -= Level.actualEnemyDamage;
                                Level.threeCool--;
                                Level.xCool--;
                                Level.yCool--;
                                Level.bCool--;
                                if (Level.actualEnemyDamage > 1)
                                {daggerdouble.Play(effectsVolume, 0.0f, 0.0f);}
                            }
                            battleTimerStart = true;
                            playerCanHit = false;
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }

                        // Stab attack, chance to dodge
                        if (playerCanHit && actionNumber == 3 && playerCanThree && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // The stab misses 20% of the time. A hit sets dodgeRate to 3 when the
                            // second roll is below 0.30 times speedRate, which the X buff doubles.
                            if (secondRandom.NextDouble() <= .2)
                            {
                                Level.actualEnemyDamage = 0;
                                timerStart = true;
                            }
                            else
                            {
                                if (thirdRandom.NextDouble() <= .30 * speedRate)
                                {
                                    // Damage uses playerLightning, and both hit branches set
                                    // threeCool to 5 without counting down any other cooldown.
                                    Level.actualEnemyDamage = enemyMulti03Damage[firstRandom.Next(enemyMulti03Damage.Length)] * Level.playerLightning + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    playerCanThree = false;
                                    playCoolLightningAnim = true;
                                    Level.threeCool = 5;
                                    timerStart = true;
                                    dodgeRate = 3;
                                }
                                else
                                {
                                    Level.actualEnemyDamage = enemyMulti03Damage[firstRandom.Next(enemyMulti03Damage.Length)] * Level.playerLightning + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    playerCanThree = false;
                                    playCoolLightningAnim = true;
                                    Level.threeCool = 5;
                                    timerStart = true;
                                }
                            }
                            battleTimerStart = true;
                            playerCanHit = false;
                            Level.eCurrentHealth -= Level.actualEnemyDamage;
                            if (Level.actualEnemyDamage > 1)
                            {lightning.Play(effectsVolume, 0.0f, 0.0f);}
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }

                        // Flame Slash
                        if (playerCanHit && playerCanFour && actionNumber == 4 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            // Flame Slash is 3 times playerFire plus a random bonus, with no mana
                            // cost. Like the other action-4 moves, it clears playerCanFour.
                            Level.actualEnemyDamage = 3 * Level.playerFire + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                            playCoolFireAnim = true;
                            timerStart = true;
                            battleTimerStart = true;
                            playerCanHit = false;
                            Level.eCurrentHealth -= Level.actualEnemyDamage;
                            playerCanFour = false;
                            vibrateTimerStart = true;
                            numberFour = true;
                            if (Level.actualEnemyDamage > 1)
                            {fire.Play(effectsVolume, 0.0f, 0.0f);}
                            if (Level.actualEnemyDamage == 0)
                            {miss.Play(effectsVolume, 0.0f, 0.0f);}
                        }
                        // Checking if Player can hit 'Endgame' attack
                        if (playerCanHit && !playerCanFour && actionNumber == 4 && ((lastGamePadState.Buttons.A == ButtonState.Released) && (gamePadState.Buttons.A == ButtonState.Pressed)))
                        {
                            error.Play(effectsVolume, 0.0f, 0.0f);
                        }

                        // Boosts the wound and dodge chance multiplier
                        if (playerCanHit && playerCanBuffX && ((lastGamePadState.Buttons.X == ButtonState.Released) && (gamePadState.Buttons.X == ButtonState.Pressed)))
                        {
                            Level.xCool = 7;
                            xCoolTick = true;
                            // A speedRate of 2 doubles the wound and dodge thresholds from 0.30 to
                            // 0.60. This method never sets it back.
                            speedRate = 2;
                            playerCanBuffX = false;
                            power.Play(effectsVolume, 0.0f, 0.0f);
                        }

                        // Interrupts the enemy spell special
                        if (playerCanHit && playerCanBuffY && ((lastGamePadState.Buttons.Y == ButtonState.Released) && (gamePadState.Buttons.Y == ButtonState.Pressed)))
                        {
                            playerCanBuffY = false;
                            Level.yCool = 9;
                            specialInteruptedTimerStart = true;
                            // The interrupt only works against a spell-type special before level
                            // 18, the reverse of the warrior's Y test. The cooldown is spent
                            // either way.
                            if (startEnemySpecial && Level.enemyTypeSpell && levelNumber < 18)
                            {
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                specialInterupted = true;
                                Level.eCurrentTimer = 0;
                                debuff.Play(effectsVolume, 0.0f, 0.0f);
                            }
                        }

                        // Health Potion
                        if (Level.potionCount > 0 && playerCanBuffB && Level.pCurrentHealth < Level.pMaxHealth && playerCanHit && ((lastGamePadState.Buttons.B == ButtonState.Released) && (gamePadState.Buttons.B == ButtonState.Pressed)))
                        {
                            // The heal is playerHealer plus a random bonus, for example 20 + 5 =
                            // 25. It needs health below pMaxHealth, and the closing clamp caps any
                            // overflow.
                            Level.actualPlayerHeal = Level.playerHealer + playerAddHeal[firstRandom.Next(playerAddHeal.Length)];
                            startHealTimer = true;
                            Level.potionCount--;
                            Level.pCurrentHealth += Level.actualPlayerHeal;
                            playerheal.Play(effectsVolume, 0.0f, 0.0f);
                            playerCanBuffB = false;
                            startTimerB = true;
                            tapB = false;
                            Level.bCool = 3;
                        }
                        if (Level.potionCount == 0 && tapB && ((lastGamePadState.Buttons.B == ButtonState.Released) && (gamePadState.Buttons.B == ButtonState.Pressed)))
                        {
                            error.Play(effectsVolume, 0.0f, 0.0f);
                        }
                    }
                }
            }
            // Prevent health and mana from dropping below 0 or above max
            Level.pCurrentHealth = (int)MathHelper.Clamp(Level.pCurrentHealth, 0, Level.pMaxHealth);
            // The closing clamps run on every path, including the pause path, so mana gains above
            // max, lifesteal and potion overflow all end within 0 to the maximum.
            Level.pCurrentMana = (int)MathHelper.Clamp(Level.pCurrentMana, 0, Level.pMaxMana);
            // Enemy health is held at 0 after a killing blow, so 10 health taking 23 damage ends
            // at 0 rather than -13.
            Level.eCurrentHealth = (int)MathHelper.Clamp(Level.eCurrentHealth, 0, Level.eMaxHealth);
            Level.eCurrentMana = (int)MathHelper.Clamp(Level.eCurrentMana, 0, Level.eMaxMana);
        }
        #endregion
    }
}
