#region File Description
//-----------------------------------------------------------------------------
// GameplayScreen.cs
//
#endregion

#region Using Statements
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace WindowsGame01
{
    partial class GameplayScreen : GameScreen
    {

        /// <summary>
        /// Per-frame update for the story and battle screen. It turns option indexes into rumble
        /// and volume settings, places the pause selector, and refreshes music and the level. Then,
        /// only while IsActive is true, it fills the dialog text for story levels and runs the
        /// battle clock: level switching, enemy turns with dodge, hit and heal rolls,
        /// damage-over-time ticks, display and cooldown timers, ability animations, the enemy's
        /// one-time special and character procs. State lives in fields of this partial class and
        /// statics on Level and the option screens, and several sections rely on this order within
        /// one frame.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // The base screen update runs before any game logic. Its two flags are also forwarded
            // unchanged to the level update below, so both see the same focus and cover state this
            // frame.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // ControllingPlayer is a nullable PlayerIndex, and reading Value when it is null
            // throws, so this screen needs a controlling player; the same index drives every
            // rumble call below. The pad snapshot is taken once per frame, and only the popup
            // section reads it, to wait until both A and B are released.
            GamePadState currentState = GamePad.GetState(ControllingPlayer.Value);

            //Options Parse***********************************************************

            if (Options2MenuScreen.currentVibrate == 0)
                enableVibrate = true;
            // Rumble option: index 0 enables vibration and index 1 disables it. Any other index
            // matches neither test, so enableVibrate keeps whatever it held on the previous frame.
            // The rumble section near the end of the method is skipped entirely while the flag is
            // false.
            if (Options2MenuScreen.currentVibrate == 1)
                enableVibrate = false;

            // Music option index to volume, re-read every frame so a change made in the options
            // menu takes effect during play: 0 gives 1.0, 1 gives 0.65, 2 gives 0.30 and 3 gives
            // 0.0. An index outside 0 to 3 matches no test and leaves musicVolume at its last
            // value.
            if (Options2MenuScreen.currentMusic == 0)
            {
                musicVolume = 1.0f;
            }
            if (Options2MenuScreen.currentMusic == 1)
            {
                musicVolume = 0.65f;
            }
            if (Options2MenuScreen.currentMusic == 2)
            {
                musicVolume = 0.30f;
            }
            if (Options2MenuScreen.currentMusic == 3)
            {
                // Index 3 mutes by volume alone; playback is not stopped here, so the song keeps
                // its position and is heard again as soon as a louder index is chosen.
                musicVolume = 0.0f;
            }
            // Effects option index to volume, on the same four steps as the music option. The
            // result is passed as the volume argument of every SoundEffect.Play call below; their
            // pitch and pan arguments are always 0, meaning no pitch shift and a centred sound.
            if (Options2MenuScreen.currentEffects == 0)
            {
                effectsVolume = 1.0f;
            }
            if (Options2MenuScreen.currentEffects == 1)
            {
                effectsVolume = 0.65f;
            }
            if (Options2MenuScreen.currentEffects == 2)
            {
                effectsVolume = 0.30f;
            }
            if (Options2MenuScreen.currentEffects == 3)
            {
                // At index 3 the effect calls still run, only at zero volume, so no game logic
                // changes when effects are muted.
                effectsVolume = 0.0f;
            }

            // Dead-enemy cleanup, done before any battle logic so the rest of the frame already
            // sees the cleared special state. It runs on every frame while the enemy's health is
            // zero or below, on story levels as well if that static still holds a non-positive
            // value.
            if (Level.eCurrentHealth <= 0)
            {
                // eCurrentTimer is the gauge the special-attack section raises one step per frame;
                // zeroing it keeps a special that was charging from showing progress on a dead
                // enemy.
                Level.eCurrentTimer = 0;
                // Rumble has to be stopped here because the rumble section only advances
                // vibrateTimer while the enemy is alive. If the enemy dies mid-rumble that timer
                // stalls somewhere between 0 and 500 ms, reaching neither the reset nor the
                // motors-off check, so without this call the pad would keep shaking.
                GamePad.SetVibration(ControllingPlayer.Value, 0.0f, 0.0f);
                // Clearing startEnemySpecial cancels a special that was still counting down.
                // stopEnemySpecial is left as it is; only the battle-level branches of the level
                // changer reset it.
                startEnemySpecial = false;
            }

            //Updater Dialog*********************************************************

            dialogColor = Color.White;

            // Dialog text colour is rebuilt every frame from the talking flags: white by default,
            // dark goldenrod for narration.
            if (narrateIsTalking)
                dialogColor = Color.DarkGoldenrod;
            // The updater test comes second, so when narrateIsTalking and updaterIsTalking are
            // both true the text is lime green. Player and other-speaker lines keep the default
            // white.
            if (updaterIsTalking)
                dialogColor = Color.LimeGreen;

            //Pause Menu Selector****************************************************

            if (actionNumber == 1)
            {
                // Pause menu selector: each option sits 35 pixels below the previous one, so
                // option n is at firstX + 35 × (n − 1), giving offsets 0, 35, 70 and 105. firstX
                // serves as the base Y value here. An actionNumber outside 1 to 4 leaves
                // selectorPosY where it was.
                selectorPosY = firstX;
            }
            if (actionNumber == 2)
            {
                selectorPosY = firstX + 35;
            }
            if (actionNumber == 3)
            {
                selectorPosY = firstX + 70;
            }
            if (actionNumber == 4)
            {
                selectorPosY = firstX + 105;
            }

            // The 25 by 25 selector rectangle is built before the horizontal bob further down
            // moves selectorPosX, so it uses the X value from the previous frame.
            selectorOneRect = new Rectangle(selectorPosX, selectorPosY, 25, 25);

            //Level Music Droper******************************************************

            song = Content.Load<Song>(Level.song);
            // The song is loaded every frame by the name in Level.song; ContentManager returns its
            // cached instance for a name it has already loaded, so repeated calls within a level
            // do not reload the file. Repeat and volume are set every frame too, while playback
            // itself starts only in the music section below, when songstart is false.
            MediaPlayer.IsRepeating = true;
            // Applying the volume every frame is what makes the music option take effect without
            // restarting the song.
            MediaPlayer.Volume = musicVolume;

            //static world utility****************************************************

            level.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            //Game Over**************************************************************

            if (!overstart && Level.pCurrentHealth < 1 && levelNumber > 1)
            {
                // One-shot game-over cue: the overstart latch lets this run on a single frame,
                // stopping the level music and playing the game-over effect once. Level 1 is
                // excluded by the levelNumber > 1 test, so running out of health there does
                // nothing here. Nothing in this method clears overstart.
                overstart = true;
                MediaPlayer.Stop();
                // Played at the effects volume, so muting effects also mutes this cue.
                gameover.Play(effectsVolume, 0.0f, 0.0f);
            }


            //text******************************************************************

            if (IsActive)
            {
                // Speaker name and text are reset to a single space on every active frame. A level
                // with no dialog block, which includes every even level, keeps this placeholder,
                // so WrapText below gets a one-space string rather than the last story line.
                otherName = " ";
                text = " ";

                //Levels
                //----------------------------------------------------------------------------
                // LEVEL 1
                //----------------------------------------------------------------------------
                if (levelNumber == 1)
                {
                    // Level 1 dialog. Each character choice (currentCharacter 0, 1 or 2) has its
                    // own script indexed by textMover; this method reads textMover and only ever
                    // writes it to reset it to 1. An index with no matching step leaves the
                    // placeholder text set above.
                    otherName = "City Merchant";

                    // Step layout of this script: 1 narration, 2 other speaker, 3 player, 4 other
                    // speaker, 5 updater notice, 6 end. Each step sets the text, the portrait and
                    // the talking flags that choose the text colour.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            // BackgroundScreen.playerName is concatenated into the line; in C# a
                            // null string in a concatenation contributes nothing, so a missing
                            // name leaves a gap rather than throwing.
                            text = "Our story begins with our Hero coming upon a city doused in flames. " + BackgroundScreen.playerName + " approaches the city and is stopped by a local merchant...";
                            // Narration and notice steps use the blank sprite as their portrait,
                            // while spoken steps name a Dialog portrait for the speaker.
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "I had no idea you were a Knight, " + BackgroundScreen.playerName + "! At any rate, you've shown up just in time. There's a giant eagle outside the city gates, and we need someone to vanquish it!";
                            portrait = "Dialog/portraitmerchant";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I've only recently taken up this sword, but I vow to do what I must to save the city.";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Thank you so much! It appeared just as the princess had vanished. I fear this may not be the easiest of tasks... be very careful, those eagles can be very cunning!";
                            portrait = "Dialog/portraitmerchant";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "Prepare for battle! You can check the controls for your character from the Pause Menu at any time.";
                            portrait = "GameSprites/blank";
                            // dialogColor is chosen near the top of Update, before this step runs,
                            // so the green colour for this notice follows the flags one frame
                            // later.
                            updaterIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        // Final step hands control to the battle: levelChanger 2 is read by the
                        // level changer section later in this same Update call, which loads level
                        // 2 and puts levelChanger back to 1.
                        if (textMover == 6)
                        {
                            levelChanger = 2;
                            // textMover goes back to 1 so the next script starts at its first
                            // step; every final step in this method does the same.
                            textMover = 1;
                            text = " ";
                            // updaterIsTalking is cleared so the green notice colour does not
                            // carry into the battle.
                            updaterIsTalking = false;
                            portrait = "GameSprites/blank";
                            // removePopup starts the popup timer in the popup section, which hides
                            // the dialog popup about 100 ms later, counting only while A and B are
                            // both released.
                            removePopup = true;
                        }
                    }

                    // Mage script for level 1: the same six-step layout and the same hand-off as
                    // the knight script; only the second, third and fourth lines differ.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "Our story begins with our Hero coming upon a city doused in flames. " + BackgroundScreen.playerName + " approaches the city and is stopped by a local merchant...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "You seem familiar Mage, have we met before? At any rate " + BackgroundScreen.playerName + ", you've shown up just in time. There's a giant eagle outside the city gates, and we need help immediately!";
                            portrait = "Dialog/portraitmerchant";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I saw the flames and smoke from afar, and I came to help. There is no need for you to worry.";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Oh thank you, thank you so much! I hope you are up to the task... but be very careful, that eagle is enormous!";
                            portrait = "Dialog/portraitmerchant";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "Prepare for battle! You can check the controls for your character from the Pause Menu at any time.";
                            portrait = "GameSprites/blank";
                            updaterIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        // Same end step: levelChanger 2, script reset, notice colour cleared and
                        // popup removal started.
                        if (textMover == 6)
                        {
                            levelChanger = 2;
                            textMover = 1;
                            text = " ";
                            updaterIsTalking = false;
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Assassin script for level 1, again six steps with the same hand-off to level
                    // 2.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "Our story begins with our Hero coming upon a city doused in flames. " + BackgroundScreen.playerName + " approaches the city and is stopped by a local merchant...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Although your kind is not normally allowed here Assassin, we need your help " + BackgroundScreen.playerName + ". A giant eagle is destroying our city and is outside the city gates!";
                            portrait = "Dialog/portraitmerchant";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I assume there will be payment involved, correct?";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "(With a look of disgust) You are all the same. Just as well, just help us and you can have anything you want!";
                            portrait = "Dialog/portraitmerchant";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "Prepare for battle! You can check the controls for your character from the Pause Menu at any time.";
                            portrait = "GameSprites/blank";
                            updaterIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        // Final assassin step, identical in effect to the other characters' end
                        // steps.
                        if (textMover == 6)
                        {
                            levelChanger = 2;
                            textMover = 1;
                            text = " ";
                            updaterIsTalking = false;
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }
                }

                //----------------------------------------------------------------------------
                // LEVEL 3
                //----------------------------------------------------------------------------
                if (levelNumber == 3)
                {
                    // Level 3 story, reached after the level 2 battle. Each script here runs seven
                    // steps, and none shows an updater notice, so updaterIsTalking is not touched.
                    otherName = "City Patron";

                    // Knight script: narration, other speaker, player, other speaker, player,
                    // narration, then the end step.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "Confident after victory, our Hero travels back to the city to learn more...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Thank goodness you defeated that monstrous being! Like the merchant said, the Princess has disappeared and with all the fires, the entire Royal family is in shambles.";
                            portrait = "Dialog/portraitpatron";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I will see what I can do to help. Are there any clues as to where I can find the Princess?";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "I know not where she may be, but she was last seen with a young man named Edmond from a neighboring town. He left for the Ice Caverns three days ago and has not been seen.";
                            portrait = "Dialog/portraitpatron";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "Then that is where I shall begin my search. I will gather some supplies while I am here and head out as soon as I can. I will come back and inform you of what I find.";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        // Closing narration: narrateIsTalking is set here and the end step does
                        // not clear it, so it is still true when the next level starts.
                        if (textMover == 6)
                        {
                            text = "A short distance away from the city, " + BackgroundScreen.playerName + " finds the Ice Cavern but all is not as expected...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // End step: levelChanger 4 triggers the level 4 battle setup later in this
                        // frame; textMover returns to 1 and removePopup starts the popup fade.
                        if (textMover == 7)
                        {
                            levelChanger = 4;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Mage script: same seven-step order and the same move to level 4.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "Triumphant by victory, our Hero travels back to the city to learn more...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Thank goodness you defeated that monstrous being! Like the merchant said, the Princess has disappeared and with all the fires, the entire Royal family is in shambles.";
                            portrait = "Dialog/portraitpatron";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I am confident that your Princess is fine, wherever she may be. Where did that creature come from?";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "It appeared to emerge yonder by the Ice Caverns. We all heard a loud shriek and shortly after it came and started destroying everything!";
                            portrait = "Dialog/portraitpatron";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "Then that is where I shall begin my search. I will gather some supplies while I am here and head out as soon as I can. I will let you know I find.";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "A Short distance away from the city, " + BackgroundScreen.playerName + " finds the Ice Cavern and finds it heavily guarded...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Mage end step, same hand-off to level 4.
                        if (textMover == 7)
                        {
                            levelChanger = 4;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }


                    // Assassin script: same seven-step order ending in level 4.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "Confident after victory, our Hero travels back to the city to collect the reward...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Thank goodness you defeated that monstrous being! Like the merchant said, the Princess has disappeared and with all the fires, the entire Royal family is in shambles.";
                            portrait = "Dialog/portraitpatron";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "If there is more money involved, I will gladly help. Where can I find the Princess? I am sure I can get a hefty sum for that.";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "(Sigh) I know not where she may be, but she was last seen with a young man named Edmond from a neighboring town. He left for the Ice Caverns three days ago and has not been seen.";
                            portrait = "Dialog/portraitpatron";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "Then that I will start there. I will gather some supplies while I am here and head out as soon as I can. Please make sure my payment is ready when I return.";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "A Short distance away from the city, " + BackgroundScreen.playerName + " finds the Ice Cavern but all is not as expected...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Assassin end step to level 4.
                        if (textMover == 7)
                        {
                            levelChanger = 4;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }
                }

                //----------------------------------------------------------------------------
                // LEVEL 5
                //----------------------------------------------------------------------------
                if (levelNumber == 5)
                {
                    // Level 5 story after the level 4 battle; otherName holds the other speaker's
                    // name for the whole level, whatever step is current.
                    otherName = "Royal Guard";

                    // Knight script: two narration steps, then player, other speaker, player,
                    // other speaker, and the end at step 7.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "The slain ghost of Edmond dropped only a note as his soul dissipated into the air. It reads: 'Thank you for your help Edmond. I will seek out King Einwest immediately'";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Two narration steps in a row set the same flags, so the colour stays
                        // dark goldenrod across both.
                        if (textMover == 2)
                        {
                            text = "Our Hero travels back to the city to inform the people and to try to decipher the meaning of the note that was found...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I only found this note, which says the Princess plans to seek out King Einwest. It does not make any sense, didn't he die many years ago?";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Yes, you are right. His Kingdom is across the Swamp of Gloom, and his people set up a shrine for him within his castle long ago.";
                            portrait = "Dialog/portraitguard";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "Well, that very well may be. But dead or not, if the Princess is headed there, she may be in danger. I will find her and bring her back.";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "Be very careful when crossing the swamp, brave adventurer. There are many perils and monsters that have made even the strongest men go mad...";
                            portrait = "Dialog/portraitguard";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        // End step: levelChanger 6 starts the level 6 battle, whose changer branch
                        // keeps both learned-ability flags off.
                        if (textMover == 7)
                        {
                            levelChanger = 6;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }


                    // Mage script: the same flag pattern over seven steps with different lines.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "The slain ghost of Edmond appeared to be guarding a large glowing gem.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Our Hero travels back to the city to inform the people and to try to decipher the meaning of the gem that was found...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I found this shard at the Ice Caverns and I am quite fearful for what I believe it to mean.";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Yes, you are right. That gem you hold is a part of the Great Seal. Please speak to the Royal Oracle, I am sure she can help you...";
                            portrait = "Dialog/portraitguard";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "First I will travel to King Einwest's Castle. I hear there is an ancient relic there that may be of some assistance to me.";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "Be very careful in your travels brave one, you will need to cross the Swamp of Gloom to reach his castle. There will be many perils ahead...";
                            portrait = "Dialog/portraitguard";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        // Mage end step to level 6.
                        if (textMover == 7)
                        {
                            levelChanger = 6;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Assassin script, same order and seven steps.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "The slain ghost of Edmond dropped only a note as his soul dissipated into the air. It reads: 'Thank you for your help Edmond. I will seek out King Einwest immediately'";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "The Assassin travels back to the city to inform the people and to try to decipher the meaning of the note that was found...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I only found this note, which says the Princess plans to seek out King Einwest. Does this mean that I won't get paid?";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "If you travel to his his Kingdom across the Swamp of Gloom, I am sure you will find many riches held within.";
                            portrait = "Dialog/portraitguard";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "That sounds good enough for me. If the Princess is there, I guess I could bring her back too.";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "Be very careful when crossing the swamp, Assassin. There are many perils even for the cunning such as yourself...";
                            portrait = "Dialog/portraitguard";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        // Assassin end step to level 6.
                        if (textMover == 7)
                        {
                            levelChanger = 6;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }
                }

                //----------------------------------------------------------------------------
                // LEVEL 7
                //----------------------------------------------------------------------------
                if (levelNumber == 7)
                {
                    // Level 7 story. Every script here has a level-up notice at step 5; the
                    // matching playerLearnedThree flag was already set to true by the level 7
                    // changer branch that loaded this level.
                    otherName = "Posted Sign";

                    // Knight script: narration, sign text as the other speaker, player, narration,
                    // level-up notice, end.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "After crossing the dangerous swamp, " + BackgroundScreen.playerName + " finds the seemingly abandoned castle, some small footprints, a sturdy shield, and a very old sign.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "'To all those who wish to enter this domain, the only way in is through the dungeon. Yet there will be no escape'";
                            portrait = "Dialog/portraitother";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I must press on. It seems as though someone was here, and hopefully it was the Princess. I can't waste any time over what may be inside.";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Taking all the caution into consideration, our Hero enters through the dungeon gates with a torch in hand.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Level-up notice step. Its text and flags are written on every frame
                        // while textMover is 5, but the sound must play only once.
                        if (textMover == 5)
                        {
                            // playLevelUp works as a one-shot latch: the first frame at this step
                            // plays the level-up effect and clears the latch, and later frames at
                            // the same step skip the sound.
                            if (playLevelUp)
                            {
                                levelUp.Play(effectsVolume, 0.0f, 0.0f);
                                playLevelUp = false;
                            }

                            text = BackgroundScreen.playerName + " can now use the ability 'Shield Strike'";
                            portrait = "GameSprites/blank";
                            updaterIsTalking = true;
                            narrateIsTalking = false;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // End step: re-arms playLevelUp for the next notice, clears the green
                        // updater colour and moves on to the level 8 battle.
                        if (textMover == 6)
                        {
                            playLevelUp = true;
                            updaterIsTalking = false;
                            // levelChanger 8 is read later this frame; that branch keeps
                            // playerLearnedThree true.
                            levelChanger = 8;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Mage script: the same six steps and the same one-shot level-up sound.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "After crossing the dangerous swamp, " + BackgroundScreen.playerName + " finds the seemingly abandoned castle, and a very old sign.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "'To all those who wish to enter this domain, the only way in is through the dungeon. Yet there will be no escape'";
                            portrait = "Dialog/portraitother";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I suppose this is the only way through.";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Taking all the caution into consideration, our Hero enters through the dungeon gates with a torch in hand.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Mage level-up step, guarded by the same latch.
                        if (textMover == 5)
                        {
                            if (playLevelUp)
                            {
                                levelUp.Play(effectsVolume, 0.0f, 0.0f);
                                playLevelUp = false;
                            }
                            text = "Inufused with some strange energy, " + BackgroundScreen.playerName + " can now use the ability 'SpellCast'";
                            portrait = "GameSprites/blank";
                            updaterIsTalking = true;
                            narrateIsTalking = false;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Mage end step: latch re-armed, notice colour cleared, level 8 next.
                        if (textMover == 6)
                        {
                            playLevelUp = true;
                            updaterIsTalking = false;
                            levelChanger = 8;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Assassin script, same six steps.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "After crossing the dangerous swamp, " + BackgroundScreen.playerName + " finds the seemingly abandoned castle, some snakes and a very old sign.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "'To all those who wish to enter this domain, the only way in is through the dungeon. Yet there will be no escape'";
                            portrait = "Dialog/portraitother";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "(Grunts) Why does it always have to be snakes?";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Oblivious to the surroundings, the Assassin enters through the dungeon gates while trying to count his earnings.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Assassin level-up step using the shared playLevelUp latch.
                        if (textMover == 5)
                        {
                            if (playLevelUp)
                            {
                                levelUp.Play(effectsVolume, 0.0f, 0.0f);
                                playLevelUp = false;
                            }
                            text = BackgroundScreen.playerName + " can now use the Ability 'Lightning Strike'";
                            portrait = "GameSprites/blank";
                            updaterIsTalking = true;
                            narrateIsTalking = false;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Assassin end step to level 8.
                        if (textMover == 6)
                        {
                            playLevelUp = true;
                            updaterIsTalking = false;
                            levelChanger = 8;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }
                }

                //----------------------------------------------------------------------------
                // LEVEL 9 // 10
                //----------------------------------------------------------------------------
                if (levelNumber == 9)
                {
                    // Level 9 story has no named speaker; otherName stays a single space, and each
                    // script is two narration steps followed by the end step.
                    otherName = " ";

                    // Knight script: two narration steps, then the move to level 10.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "Next to the slain corpse of the spider, " + BackgroundScreen.playerName + " notices a small glowing fragment on the ground. After close observation, it appears to be a part of something larger.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "The giant steel door on the other end of the dungeon is ajar, and our Hero proceeds through it in this quest for answers.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // End step at textMover 3 sends play to level 10, and removePopup starts
                        // the popup fade.
                        if (textMover == 3)
                        {
                            levelChanger = 10;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Mage script: the same three steps.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "Next to the slain corpse of the spider, " + BackgroundScreen.playerName + " notices a another glowing fragment on the ground.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "The giant steel door on the other end of the dungeon is ajar, and our Hero proceeds through it in this quest for answers.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            levelChanger = 10;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Assassin script: the same three steps.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "Next to the slain corpse of the spider, " + BackgroundScreen.playerName + " notices small glowing fragments on the ground. He abandons them as they burn to the touch.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "The giant steel door on the other end of the dungeon is ajar, and the Assassin proceeds through it in search of gold and treasure.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Assassin end step to level 10.
                        if (textMover == 3)
                        {
                            levelChanger = 10;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }
                }

                //----------------------------------------------------------------------------
                // LEVEL 11
                //----------------------------------------------------------------------------
                if (levelNumber == 11)
                {
                    // Level 11 story, with twelve steps per script.
                    otherName = "Royal Oracle";

                    // Knight script: two narration steps, then alternating player and speaker
                    // lines with narration at steps 4 and 11, ending at step 12.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "After defeating the mummified remains of King Einwest our Hero, slightly shaken, returns to town with the fragment and a loose gem also found near the mummy.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "The Royal Oracle should be of great help, and " + BackgroundScreen.playerName + " quickly seeks her out at the edge of the city.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I come with news, but perhaps not the news you wish to hear. I did not find the Princess, but I am told these items I found may be of use to you.";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "The oracle's hands burn as she tries to hold the gems and sets them down. She gives " + BackgroundScreen.playerName + " a very curious look.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "I recognize these stones. And I believe I understand what may be happening. It also explains the recent tragedies, including the giant eagle that attacked.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "I don't understand. What do these items have to do with anything?";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 7)
                        {
                            text = "Long ago, before any of our people came to this land, it was guarded by dragons. In order for people to live here, the High Dragon was banished under a seal by a powerful Magician.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 8)
                        {
                            text = "And the gems, what about them? What do they mean?";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 9)
                        {
                            text = "They mean that some one is trying to break the seal and release the High Dragon. His minions would appear to prepare for his coming, and that eagle was one of them.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 10)
                        {
                            text = "I don't know how the Princess is involved, but I can tell you that you must travel to the Fire Cavern where the seal is. If all this is true, your answers will be there.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 11)
                        {
                            text = "Hoping the Princess is safe and is not behind the breaking of the seal, our Hero sets out for the treacherous Fire Cavern.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // End step at 12: levelChanger 12 starts the next battle later this frame.
                        if (textMover == 12)
                        {
                            levelChanger = 12;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Mage script: the same speaker order over twelve steps.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "After defeating the mummified remains of King Einwest our Hero, slightly shaken, returns to town with the fragments and an ancient relic in hand.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "The Royal Oracle should be of great help, and " + BackgroundScreen.playerName + " quickly seeks her out at the edge of the city.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I come with news, but perhaps not the news you wish to hear. I am told these items I found may be of use to you.";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "The Oracle's eyes light up as she gazes upon the gems. She gives " + BackgroundScreen.playerName + " an astonished look.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "I recognize these stones. And I believe I understand what may be happening. It also explains the recent tragedies, including the giant eagle that attacked.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "I agree. Could it be that someone is trying to break the Great Seal? What is behind it, anyway?";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 7)
                        {
                            text = "Long ago, before any of our people came to this land, it was guarded by dragons. In order for people to live here, the High Dragon was banished under a seal by a powerful Magician.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 8)
                        {
                            text = "But why would the gems be scattered about in such a way?";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 9)
                        {
                            text = "Someone has probably dropped them in their haste to release the High Dragon. His minions would appear to prepare for his coming, and that eagle was one of them.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 10)
                        {
                            text = "You must travel to the Fire Cavern where the seal is. If all this is true, your answers will be there.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 11)
                        {
                            text = "Hero sets out for the treacherous Fire Cavern, hoping for the best and prepared for the worst.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Mage end step to level 12.
                        if (textMover == 12)
                        {
                            levelChanger = 12;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Assassin script: the same twelve-step order.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "After defeating the mummified remains of King Einwest our Hero, slightly shaken, returns to town with a backback full of random treasure.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "The Royal Oracle should be of great help, and " + BackgroundScreen.playerName + " quickly seeks her out at the edge of the city.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I come with news, but perhaps not the news you wish to hear. I did not find the Princess, but I am told these items I found may be of use to you. Just don't touch them.";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "The Oracle rummages through the backback. She gives " + BackgroundScreen.playerName + " a very curious look.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "Did you have to aquire so much? Anyway, I recognize these stones. And I believe I understand what may be happening. It also explains the recent tragedies, including the giant eagle that attacked.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "I don't understand. Can I have some more money now??";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 7)
                        {
                            text = "(Sigh) Long ago, before any of our people came to this land, it was guarded by dragons. In order for people to live here, the High Dragon was banished under a seal by a powerful Magician.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 8)
                        {
                            text = "And the gems, what about them? What do they mean? How much money can I get for them on today's declining market?";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 9)
                        {
                            text = "They mean that some one is trying to break the seal and release the High Dragon. His minions would appear to prepare for his coming, and that eagle was one of them.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 10)
                        {
                            text = "I don't know how the Princess is involved, but I can tell you that you must travel to the Fire Cavern where the seal is. If all this is true, your answers will be there.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 11)
                        {
                            text = "Hoping the Princess is safe so he can collect the reward, the Assassin sets out for the treacherous Fire Cavern.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Assassin end step to level 12.
                        if (textMover == 12)
                        {
                            levelChanger = 12;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }
                }

                //----------------------------------------------------------------------------
                // LEVEL 13 // 14
                //----------------------------------------------------------------------------
                if (levelNumber == 13)
                {
                    // Level 13 story, seventeen steps per script with a level-up notice at step
                    // 16; the level 13 changer branch already set playerLearnedFour to true.
                    otherName = "Royal Oracle";

                    // Knight script: narration, then alternating speaker and player lines through
                    // step 9, narration at 10 and 15, speaker lines at 11, 12 and 14, a player
                    // line at 13, the notice at 16 and the end at 17.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "Once again our Hero returns to the city, but this time with very grave news, and a very terrified look.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "I can tell by looking at you that things are not well?";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "The seal... it was removed. I was attacked... by a dragon!";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Then it is much worse than I had hoped. I fear that you will have to forget about the Princess. You need to create another seal.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "But I am no Magician, Oracle. I wouldn't know the first thing about any of this.";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "Perhaps, but you were able to hold these fragments and yet I was not. I do believe you were chosen for this task.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 7)
                        {
                            text = "You make a valid point, but what is there that I can do?";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 8)
                        {
                            text = "You must resurrect Sage, the very Magician who created the first seal. It is likely that his spirit will be of no use to you, however.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 9)
                        {
                            text = "So what is the plan then?";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 10)
                        {
                            text = "The oracle reaches into a locked container and hands our Hero a small bowl filled with blue flames.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 11)
                        {
                            text = "You must defeat Sage if he will not help us, and place his remains into the flame. You will find his resting place far to the east.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 12)
                        {
                            text = "You must go now, but the sacred grounds are across the Endless Desert and you should prepare well before your journey.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 13)
                        {
                            text = "What will I do when I have the ashes from Sage?";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 14)
                        {
                            text = "They can be used to reinforce the seal. We can only hope that the High Dragon is not released before then. Hurry, you must go now!";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 15)
                        {
                            text = "With a backpack full of supplies and water, our Hero wanders for days in the scorching desert sands. Our Hero is suddenly ambushed...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Level-up notice: the same one-shot latch as in level 7, so the sound
                        // plays once although this step is re-run every frame.
                        if (textMover == 16)
                        {
                            if (playLevelUp)
                            {
                                levelUp.Play(effectsVolume, 0.0f, 0.0f);
                                playLevelUp = false;
                            }

                            text = BackgroundScreen.playerName + " can now use the Ability 'Earthquake'";
                            portrait = "GameSprites/blank";
                            updaterIsTalking = true;
                            narrateIsTalking = false;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // End step: re-arms the latch, clears the notice colour and moves to level
                        // 14, where both learned flags stay true.
                        if (textMover == 17)
                        {
                            playLevelUp = true;
                            updaterIsTalking = false;

                            levelChanger = 14;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Mage script with the same seventeen-step order.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "Once again our Hero returns to the city, but this time with very grave news, and a very terrified look.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "I can tell by looking at you that things are not well?";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "The seal... it was removed. I was attacked... by a dragon!";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Then it is much worse than I had hoped. You alone will have to create another seal.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "There are very few left of my kind, Oracle. I don't know that I have been trained enough for this.";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "Perhaps, I see you have obtained the relic of Sage. I do believe you were chosen for this task.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 7)
                        {
                            text = "Yes, I had the foresight that it would help me in this journey, but what is there that I can do?";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 8)
                        {
                            text = "You must resurrect Sage, the very Magician who created the first seal. It is likely that his spirit can help us.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 9)
                        {
                            text = "He has been dead a very long time Oracle. Surely his ghost would have been consumed by the darkness by now?";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 10)
                        {
                            text = "The oracle reaches into a locked container and hands our Hero a small bowl filled with blue flames.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 11)
                        {
                            text = "If you wear the amulet after placing it into the flames, the Sage should be able to help us once again.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 12)
                        {
                            text = "You must go now, but the sacred grounds are across the Endless Desert and you should prepare well before your journey.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 13)
                        {
                            text = "What will I do when I have the Sage on our side?";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 14)
                        {
                            text = "You will need to re-create the seal. We can only hope that the High Dragon is not released before then. Hurry, you must go now!";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 15)
                        {
                            text = "With a backpack full of supplies and water, our Hero wanders for days in the scorching desert sands. Our Hero is suddenly ambushed...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Mage level-up notice behind the same latch.
                        if (textMover == 16)
                        {
                            if (playLevelUp)
                            {
                                levelUp.Play(effectsVolume, 0.0f, 0.0f);
                                playLevelUp = false;
                            }
                            text = BackgroundScreen.playerName + " can now use the ability 'IceCast'";
                            portrait = "GameSprites/blank";
                            updaterIsTalking = true;
                            narrateIsTalking = false;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Mage end step to level 14.
                        if (textMover == 17)
                        {
                            playLevelUp = true;
                            updaterIsTalking = false;

                            levelChanger = 14;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Assassin script, same order.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "Once again the Assassin returns to the city, but this time with very grave news, and a very terrified look.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "I can tell by looking at you that things are not well?";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "I fought a big ol' dragon! It was huge! It probably ate the Princess, you know! I barely got out of there alive...";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Then it is much worse than I had hoped. I fear that you will have to forget about the Princess. You need to help make another seal.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "You're crazy. Did you hear me? I just killed a D-R-A-G-O-N. There is no way I am getting mixed up in all of this!";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "Perhaps, but the Royal Family will surely pay you any amount you wish if you help us.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 7)
                        {
                            text = "Yeah I'm in.";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 8)
                        {
                            text = "You must resurrect Sage, the very Magician who created the first seal. It is likely that his spirit will be of no use to you, however.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 9)
                        {
                            text = "So what is the plan then?";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 10)
                        {
                            text = "The oracle reaches into a locked container and hands our Hero a small bowl filled with blue flames.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 11)
                        {
                            text = "You must defeat Sage if he will not help us, and place his remains into the flame. You will find his resting place far to the east.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 12)
                        {
                            text = "You must go now, but the sacred grounds are across the Endless Desert and you should prepare well before your journey.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 13)
                        {
                            text = "What will I do when I have the ashes from Sage?";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 14)
                        {
                            text = "They can be used to reinforce the seal. We can only hope that the High Dragon is not released before then. Hurry, you must go now!";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 15)
                        {
                            text = "With a backpack full of supplies and water, our Hero wanders for days in the scorching desert sands. The Assassin is suddenly ambushed...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Assassin level-up notice.
                        if (textMover == 16)
                        {
                            if (playLevelUp)
                            {
                                levelUp.Play(effectsVolume, 0.0f, 0.0f);
                                playLevelUp = false;
                            }
                            text = BackgroundScreen.playerName + " can now use the Ability 'Fire Strike'";
                            portrait = "GameSprites/blank";
                            updaterIsTalking = true;
                            narrateIsTalking = false;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Assassin end step to level 14.
                        if (textMover == 17)
                        {
                            playLevelUp = true;
                            updaterIsTalking = false;

                            levelChanger = 14;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }
                }
                //----------------------------------------------------------------------------
                // LEVEL 15 // 16
                //----------------------------------------------------------------------------
                if (levelNumber == 15)
                {
                    // Level 15 story has no named speaker: two narration steps and an end step per
                    // script.
                    otherName = " ";

                    // Knight script: two narration steps, then the move to level 16.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "Now on the other end of the desert, a stark contrast of grass can be seen up ahead.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = BackgroundScreen.playerName + " slowly approaches a small mound to rest upon, as the ground moves and a disturbed spirit arises!";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // End step to the level 16 battle.
                        if (textMover == 3)
                        {
                            levelChanger = 16;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Mage script: the same three steps.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "Now on the other end of the desert, a stark contrast of grass can be seen up ahead.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = BackgroundScreen.playerName + " approaches the giant stones and begins to chant a spell. Suddenly, a disturbed spirit arises!";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            levelChanger = 16;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Assassin script: the same three steps.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "Now on the other end of the desert, a stark contrast of grass can be seen up ahead.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = BackgroundScreen.playerName + " rests on the grass and dreams of women and gold. Suddenly the ground moves and a spirit arises!";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Assassin end step to level 16.
                        if (textMover == 3)
                        {
                            levelChanger = 16;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                }

                //----------------------------------------------------------------------------
                // LEVEL 17 // 18
                //----------------------------------------------------------------------------
                if (levelNumber == 17)
                {
                    // Level 17 story: a narration step, one line from the other speaker, then the
                    // end step.
                    otherName = "Reaper";

                    // Knight script, three steps ending in level 18.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "Just as our Hero places the ashes into the fire, shards of cement and smoke pummel the ground as they come flying from a nearby cemetary.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "You shall not take those remains! The bodies of the dead belong to ME. Prepare to meet death!";
                            portrait = "Dialog/portraitreaper";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        // End step sends play to level 18.
                        if (textMover == 3)
                        {
                            levelChanger = 18;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Mage script: the same three steps.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "Just as the soul of Sage is cleansed, shards of cement and smoke pummel the ground as they come flying from a nearby cemetary.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "You shall not turn his soul! The dead belong to ME. Prepare to meet death!";
                            portrait = "Dialog/portraitreaper";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            levelChanger = 18;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Assassin script: the same three steps.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "As the Assassin places the ashes into the fire, shards of cement and smoke pummel the ground as they come flying from a nearby cemetary.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "You shall not take those remains! The bodies of the dead belong to ME. Prepare to meet death!";
                            portrait = "Dialog/portraitreaper";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }

                        // Assassin end step to level 18.
                        if (textMover == 3)
                        {
                            levelChanger = 18;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }
                }

                //----------------------------------------------------------------------------
                // LEVEL 19
                //----------------------------------------------------------------------------
                if (levelNumber == 19)
                {
                    // Level 19 story, thirteen steps per script, ending with the move to the final
                    // battle on level 20.
                    otherName = "Royal Oracle";

                    // Knight script: two narration steps, three speaker lines, a player line, two
                    // speaker lines, a player line, two speaker lines, a closing narration and the
                    // end step.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "Wounded and angry but not defeated, the Reaper vanishes into the air with the wail of a banshee. Our Hero travels back to the Fire Caven but finds nothing but collapsed remains...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Making the very long journey back to the city, our Hero once again seeks out the Royal Oracle.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "You have done well, brave Knight. Though all has not gone to plan, there is still hope. Once the twisted ghost of Sage was defeated, his spirit appeared.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Although we cannot seal the High Dragon any longer, he was able to open the plane between our worlds where the High Dragon is residing.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "You must go there and defeat the High Dragon, once and for all.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "You manage to put a lot of faith in my actions. This is one task that I fear that I cannot complete.";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 7)
                        {
                            text = "Fear not, young prince. It is fortold that one day the High Dragon will be slain. And this shall be that day.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 8)
                        {
                            text = "For only one of true Royal blood can defeat him, and only one of this blood can wield the seal fragments.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 9)
                        {
                            text = "Even if any of this is true, how will it help me to defeat the High Dragon?";
                            portrait = "Dialog/portraitknight";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 10)
                        {
                            text = "I believe in you, and you must believe in yourself. You are our only hope. Sage has infused the fragments into your sword.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 11)
                        {
                            text = "This is the only way you can cause damage to the High Dragon without the use of magic. Please, help us. Sage has the portal open but I do not know how long it can hold.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 12)
                        {
                            text = "Reluctantly, and heavy with the arduous task, " + BackgroundScreen.playerName + " steps into the portal without looking back.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // End step: levelChanger 20 starts the last battle later this frame.
                        if (textMover == 13)
                        {
                            levelChanger = 20;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }

                    // Mage script: the same thirteen-step order.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "Wounded and angry but not defeated, the Reaper vanishes into the air with the wail of a banshee. Our Hero and Sage travel back to the Fire Caven but finds nothing but collapsed remains...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Making the very long journey back to the city, our Hero once again seeks out the Royal Oracle.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "You have done well, young Mage. Though all has not gone to plan, there is still hope. Sage can still be of great help to us.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Although we cannot seal the High Dragon any longer, Sage can open the plane between our worlds where the High Dragon is residing.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "You must go there and defeat the High Dragon, once and for all.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "You manage to put a lot of faith in my actions. Even with all my magic... how could I possibly defeat him?";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 7)
                        {
                            text = "Fear not, young Princess. It is fortold that one day the High Dragon will be slain. And this shall be that day. These fragments are the key.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 8)
                        {
                            text = "For only one of true Royal blood can defeat him, and only one of this blood can wield the seal fragments.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 9)
                        {
                            text = "How... how did you know?";
                            portrait = "Dialog/portraitmage";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 10)
                        {
                            text = "I can see through your magic, but you are our only hope. Sage has infused the fragments into your staff.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 11)
                        {
                            text = "This will augment your damage to the High Dragon along side your magic. Please, help us. Sage has the portal open now, you must go.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 12)
                        {
                            text = "Reluctantly, and heavy with the arduous task, " + BackgroundScreen.playerName + " steps into the portal without looking back.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Mage end step to level 20.
                        if (textMover == 13)
                        {

                            levelChanger = 20;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }


                    // Assassin script: the same thirteen-step order.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "Wounded and angry but not defeated, the Reaper vanishes into the air with the wail of a banshee. Our Hero travels back to the Fire Caven but finds nothing but collapsed remains...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Making the very long journey back to the city, the Assassin once again seeks out the Royal Oracle.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = "You have done well, Assassin. Though all has not gone to plan, there is still hope. Once the twisted ghost of Sage was defeated, his spirit appeared.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "Although we cannot seal the High Dragon any longer, he was able to open the plane between our worlds where the High Dragon is residing.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "You must go there and defeat the High Dragon, once and for all.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            text = "What is there that I can do? I am just an Assassin.";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 7)
                        {
                            text = "We now have a powerful ally on our side, and you have some resources that will be of great help to us.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 8)
                        {
                            text = "Your great speed and determination just might be enough to help bring the Dragon down.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 9)
                        {
                            text = "Even if any of this is true, how will it help me to defeat the High Dragon?";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 10)
                        {
                            text = "Sage will use what little power he has left to draw energy out of the Dragon.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 11)
                        {
                            text = "This is the only way you can cause damage to the High Dragon without the use of magic. Please, help us. Sage has the portal open but I do not know how long it can hold.";
                            portrait = "Dialog/portraitoracle";
                            otherIsTalking = true;
                            playerIsTalking = false;
                            narrateIsTalking = false;
                        }
                        if (textMover == 12)
                        {
                            text = "Reluctantly, and heavy with the arduous task, " + BackgroundScreen.playerName + " steps into the portal without looking back.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Assassin end step to level 20.
                        if (textMover == 13)
                        {
                            levelChanger = 20;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;
                        }
                    }
                }

                //----------------------------------------------------------------------------
                // LEVEL 21
                //----------------------------------------------------------------------------
                if (levelNumber == 21)
                {
                    // Level 21 epilogue; otherName is an empty string here rather than the single
                    // space used elsewhere.
                    otherName = "";

                    // Knight script: five narration steps, then the end step, which leaves this
                    // screen.
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        if (textMover == 1)
                        {
                            text = "As the dragon flails in defeat, a body can be seen far in the distance. The portal seems to be closing, but our Hero runs to investigate.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Our Hero picks up the body of a young girl, dressed up like a magician. She appears alive, but unconscious. The portal light grows dim...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = BackgroundScreen.playerName + " races toward the portal and leaps for the portal, body in hand. Everything turns white all around...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "...  ...  ...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            // The closing tag is joined after a run of spaces inside the same
                            // string and goes through the same WrapText call as every other line.
                            text = "Our Hero awakens to a crowd of cheering people but no recollection of the events that had just transpired... " +
                                "           -End of Story I-";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // End of the game for this character: levelChanger 1 matches no branch of
                        // the level changer, so no level is loaded, and the script, text and popup
                        // are reset before the screen change.
                        if (textMover == 6)
                        {
                            levelChanger = 1;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;

                            // LoadingScreen.Load is given the ScreenManager, the controlling
                            // player and a new BackgroundScreen and MainMenuScreen, returning play
                            // to the main menu.
                            LoadingScreen.Load(ScreenManager, false, ControllingPlayer.Value,
                    new BackgroundScreen(),
                    new MainMenuScreen());
                        }
                    }

                    // Mage epilogue: five narration steps and the same exit on step 6.
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        if (textMover == 1)
                        {
                            text = "As the dragon flails in defeat, his body burns and ignites into gleaming ashes.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "The Princess stares out into the endless void unaware that the portal is closing around her...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = BackgroundScreen.playerName + " collapses to the ground as the overwhelming power is too much to bare...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "...  ...  ...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "The Princess awakens to her people cheering but no recollection of the events that had just transpired... the ghost of Sage fades into the distance..." +
                                "                          -End of Story II-";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        // Mage end step, same reset as the knight's.
                        if (textMover == 6)
                        {
                            levelChanger = 1;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;

                            // Same return to the main menu.
                            LoadingScreen.Load(ScreenManager, false, ControllingPlayer.Value,
                    new BackgroundScreen(),
                    new MainMenuScreen());
                        }
                    }

                    // Assassin epilogue runs seven steps: five narration steps, a player line with
                    // the assassin portrait at step 6 and the exit at step 7.
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        if (textMover == 1)
                        {
                            text = "As the dragon flails in defeat, a body can be seen far in the distance. The portal seems to be closing, but our Hero runs to investigate.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 2)
                        {
                            text = "Our Hero picks up the body of a young girl, dressed up like a magician. She appears alive, but unconscious. The portal light grows dim...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 3)
                        {
                            text = BackgroundScreen.playerName + " uses his immense speed and dashes toward the portal, body in hand.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 4)
                        {
                            text = "...  ...  ...";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 5)
                        {
                            text = "The Heroic Assassin lands firmly on the other side of the portal with the Princess in his arms.";
                            portrait = "GameSprites/blank";
                            narrateIsTalking = true;
                            otherIsTalking = false;
                            playerIsTalking = false;
                        }
                        if (textMover == 6)
                        {
                            // This final line is spoken by the player, so playerIsTalking is set
                            // and the default white colour applies.
                            text = "So... How much do I get for this one?" +
                                "                                        -The End-";
                            portrait = "Dialog/portraitassassin";
                            playerIsTalking = true;
                            otherIsTalking = false;
                            narrateIsTalking = false;
                        }

                        // Assassin exit at step 7 instead of 6, with the same reset.
                        if (textMover == 7)
                        {
                            levelChanger = 1;
                            textMover = 1;
                            text = " ";
                            portrait = "GameSprites/blank";
                            removePopup = true;

                            // Loads the same two screens as the other characters' endings.
                            LoadingScreen.Load(ScreenManager, false, ControllingPlayer.Value,
                    new BackgroundScreen(),
                    new MainMenuScreen());
                        }
                    }
                }

                // Typewriter effect. The current text is wrapped every frame to maxLineWidth with
                // spriteFont, and typedText shows a growing prefix of that wrapped result.
                parsedText = WrapText(spriteFont, text, maxLineWidth);

                // Once a line has fully appeared, the per-character delay goes back to 50 ms, the
                // value used for the next animation.
                if (isDoneDrawing)
                    delayInMilliseconds = 50;

                // Typing runs only while isDoneDrawing is false; the story-level changer branches
                // clear it and set typedTextLength to 0, which restarts typing for a new story
                // level.
                if (!isDoneDrawing)
                {
                    // A zero delay shows the whole wrapped text at once and marks it done; it also
                    // keeps the zero out of the division below.
                    if (delayInMilliseconds == 0)
                    {
                        typedText = parsedText;
                        isDoneDrawing = true;
                    }
                    else if (typedTextLength < parsedText.Length)
                    {
                        // typedTextLength is a fractional character count: elapsed milliseconds
                        // divided by the delay. At 60 frames per second a frame lasts about 16.7
                        // ms, so with a 50 ms delay each frame adds about 0.33 characters, roughly
                        // 20 characters a second; a 120-character line takes about 6 seconds.
                        typedTextLength += gameTime.ElapsedGameTime.TotalMilliseconds / delayInMilliseconds;

                        // Clamping to the text length keeps Substring within range and ends the
                        // animation on the frame the count passes the end.
                        if (typedTextLength >= parsedText.Length)
                        {
                            typedTextLength = parsedText.Length;
                            isDoneDrawing = true;
                        }

                        // The count is truncated to whole characters, so 2.9 shows two. If
                        // parsedText becomes shorter than the count while typing, the outer test
                        // fails and typedText keeps its previous prefix.
                        typedText = parsedText.Substring(0, (int)typedTextLength);
                    }
                }
            }

            //End text******************************************************************
            if (IsActive)
            {

                //Menu Selector Color*************************************************

                if (selectorPosX < 71)
                    moveTarget = true;
                // Selector bob, only while the screen is active: selectorPosX moves one pixel per
                // frame and turns around outside 71 to 90. Starting at 80 and moving right it
                // reaches 91, turns and falls to 70, then turns again, so it sweeps 70 to 91,
                // about 42 frames per cycle or 0.7 s at 60 frames per second. The speed follows
                // the frame rate, not elapsed time.
                if (selectorPosX > 90)
                    moveTarget = false;
                if (moveTarget)
                    selectorPosX++;
                // The two moves are exclusive, so exactly one pixel step happens each frame.
                if (!moveTarget)
                    selectorPosX--;

                //Flasher*******************************************************************

                flasher += gameTime.ElapsedGameTime.Milliseconds;
                // Blink timer: flasher gathers frame milliseconds; from 250 ms the alpha drops to
                // 0, and past 500 ms it returns to 255 and the timer restarts, giving about a
                // quarter second shown and a quarter second hidden. Milliseconds is only the
                // millisecond part of the TimeSpan, so a single frame longer than a second adds
                // just its leftover milliseconds.
                if (flasher >= 250)
                    alphaFlasher = 0;
                // Using > 500 rather than >= 500 means a frame landing exactly on 500 stays hidden
                // one more frame.
                if (flasher > 500)
                {
                    alphaFlasher = 255;
                    flasher = 0f;
                }

                //Popup***********************************************************************
                if (removePopup && currentState.Buttons.A == ButtonState.Released && currentState.Buttons.B == ButtonState.Released)
                {
                    // Popup removal timer: it counts only while removePopup is set and both A and
                    // B are released, so a held button keeps the popup up. The dialog end steps
                    // set removePopup.
                    popupTimer += gameTime.ElapsedGameTime.Milliseconds;
                }
                // From 100 ms the popup is hidden. Traced with 16 ms frames: 16, 32 … 96, then 112
                // passes both tests in the same frame, hiding the popup and resetting the timer.
                if (popupTimer >= 100)
                {
                    popupIsPresent = false;
                }
                // The reset uses > 100, so a timer landing exactly on 100 hides the popup one
                // frame before it clears removePopup. popupIsPresent also gates the enemy special
                // at the end of the battle section.
                if (popupTimer > 100)
                {
                    popupTimer = 0f;
                    removePopup = false;
                }

                // Disables the player when dead.*********************************************

                if (Level.eCurrentHealth < 1)
                {
                    // A defeated enemy disables the player's attack, which also dims every ability
                    // icon below, since each icon goes to 130 whenever playerCanHit is false.
                    playerCanHit = false;
                } //End Disable

                //GameOver********************************************************************
                if (Level.pCurrentHealth < 1 && levelNumber > 1)
                {
                    // Game over on levels after the first: rumble stops and a GameOverScreen is
                    // added for the controlling player.
                    GamePad.SetVibration(ControllingPlayer.Value, 0.0f, 0.0f);
                    ScreenManager.AddScreen(new GameOverScreen("Game Over"), ControllingPlayer);
                } //End GameOver
                //Music Player***************************************************************

                if (!songstart)
                {
                    // Starts the level's song once; songstart latches after Play. Every
                    // level-changer branch clears songstart, and since those branches run after
                    // this block, the new song starts on the following frame, after the top of
                    // Update has loaded whatever Level.song names by then.
                    MediaPlayer.Play(song);
                    songstart = true;
                }

                // songpause is a one-shot request set outside this method; the next active frame
                // resumes playback and clears it.
                if (songpause)
                {
                    MediaPlayer.Resume();
                    songpause = false;
                } //End Music Player

                //Level Changer**************************************************************

                if (Level.levelChange == 2)
                {
                    // Level changer. A switch is requested either by Level.levelChange, a static
                    // set outside this method, or by a dialog end step setting levelChanger. Each
                    // branch resets battle or story state and builds a new Level, and setting
                    // levelChanger back to 1, which matches no branch, makes each switch run once.
                    levelChanger = 2;
                }

                // Battle level 2 setup, the pattern every even level follows: roll the special
                // threshold, clear debuffs, damage-over-time charges and special state, re-enable
                // every ability, restart the music and create the level.
                if (levelChanger == 2)
                {
                    // enemySpecialHP is one value picked at random from enemySpecialStart;
                    // Random.Next(n) returns 0 to n − 1, so any entry can be chosen and the array
                    // must not be empty. The special arms once enemy health falls below this
                    // value.
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 2;
                    levelNumber = 2;
                    enemyDead = false;
                    enemyalpha = 255;
                    // mageDebuff and dodgeRate go back to neutral: dodgeRate 1 gives the base 15
                    // percent dodge, and a zero debuff count lets the debuff restore run as soon
                    // as its tick flag is set.
                    mageDebuff = 0;
                    dodgeRate = 1;
                    // Clearing soulstealEnemy and woundedEnemy drops any damage-over-time charges
                    // left from the previous fight.
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    // stopEnemySpecial is what keeps the special to one use; it is cleared here
                    // and set again when the special fires.
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    // All ability flags are set so every button starts usable in the new fight.
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanThree = true;
                    playerCanBuffB = true;
                    playerCanFour = true;
                    songstart = false;
                    // The new Level is built after levelNumber is set, from the same number.
                    level = new Level(levelNumber);
                    // Back to the idle value 1, so this branch does not run again next frame
                    // unless a new request arrives.
                    levelChanger = 1;
                    // Level 2 starts with neither extra ability learned.
                    playerLearnedThree = false;
                    playerLearnedFour = false;
                }

                // Story level 3 requested through Level.levelChange.
                if (Level.levelChange == 3)
                {
                    levelChanger = 3;
                }

                // Story level 3 setup, the pattern every odd level follows: show the popup,
                // restart the typewriter, stop enemy-turn and rumble timers, restart the music,
                // create the level, and clear proc and cooldown ticks and the stat colours.
                if (levelChanger == 3)
                {
                    // popupIsPresent keeps the enemy special from running until a dialog end step
                    // sets removePopup and the popup timer hides the popup again.
                    popupIsPresent = true;
                    currentLevel = 3;
                    levelNumber = 3;
                    enemyDead = false;
                    enemyalpha = 255;
                    // isDoneDrawing false and typedTextLength 0 restart the typewriter from the
                    // first character.
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    // vibrateTimer, timerStart and vibrateTimerStart are cleared so a pending
                    // enemy turn or rumble from the fight does not carry into the story.
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = false;
                    playerLearnedFour = false;
                    // Clears the proc start flag and the buff tick flags that the cooldown section
                    // checks.
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    // Stat colours return to white, the same value the cooldown section sets when
                    // a buff or debuff ends.
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;

                } //End Level Change

                // Battle level 4 requested through Level.levelChange.
                if (Level.levelChange == 4)
                {
                    levelChanger = 4;
                }

                // Battle level 4 setup, the same as level 2, with neither extra ability learned.
                if (levelChanger == 4)
                {
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 4;
                    levelNumber = 4;
                    enemyDead = false;
                    enemyalpha = 255;
                    mageDebuff = 0;
                    dodgeRate = 1;
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanThree = true;
                    playerCanBuffB = true;
                    playerCanFour = true;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = false;
                    playerLearnedFour = false;
                } //End Level Change

                // Story level 5 requested through Level.levelChange.
                if (Level.levelChange == 5)
                {
                    levelChanger = 5;
                }

                // Story level 5 setup, the same as level 3; both learned flags are off.
                if (levelChanger == 5)
                {
                    popupIsPresent = true;
                    currentLevel = 5;
                    levelNumber = 5;
                    enemyDead = false;
                    enemyalpha = 255;
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = false;
                    playerLearnedFour = false;
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;
                }

                // Battle level 6 requested through Level.levelChange.
                if (Level.levelChange == 6)
                {
                    levelChanger = 6;
                }

                // Battle level 6 setup; both learned flags are still off here.
                if (levelChanger == 6)
                {
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 6;
                    levelNumber = 6;
                    enemyDead = false;
                    enemyalpha = 255;
                    mageDebuff = 0;
                    dodgeRate = 1;
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanThree = true;
                    playerCanBuffB = true;
                    playerCanFour = true;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = false;
                    playerLearnedFour = false;
                }

                // Story level 7 requested through Level.levelChange.
                if (Level.levelChange == 7)
                {
                    levelChanger = 7;
                }

                // Story level 7 setup.
                if (levelChanger == 7)
                {
                    popupIsPresent = true;
                    currentLevel = 7;
                    levelNumber = 7;
                    enemyDead = false;
                    enemyalpha = 255;
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    // playerLearnedThree turns on here, matching the ability notice in this
                    // level's dialog, and stays on for levels 8 to 12.
                    playerLearnedThree = true;
                    playerLearnedFour = false;
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;
                } //End Level Change

                // Battle level 8 requested through Level.levelChange.
                if (Level.levelChange == 8)
                {
                    levelChanger = 8;
                }

                // Battle level 8 setup, with the third ability kept and the fourth not yet
                // learned.
                if (levelChanger == 8)
                {
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 8;
                    levelNumber = 8;
                    enemyDead = false;
                    enemyalpha = 255;
                    mageDebuff = 0;
                    dodgeRate = 1;
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanBuffB = true;
                    playerCanThree = true;
                    playerCanFour = true;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = false;
                } //End Level Change

                // Story level 9 requested through Level.levelChange.
                if (Level.levelChange == 9)
                {
                    levelChanger = 9;
                }

                // Story level 9 setup, third ability on.
                if (levelChanger == 9)
                {
                    popupIsPresent = true;
                    currentLevel = 9;
                    levelNumber = 9;
                    enemyDead = false;
                    enemyalpha = 255;
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = false;
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;
                }

                // Battle level 10 requested through Level.levelChange.
                if (Level.levelChange == 10)
                {
                    levelChanger = 10;
                }

                // Battle level 10 setup, third ability on.
                if (levelChanger == 10)
                {
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 10;
                    levelNumber = 10;
                    enemyDead = false;
                    enemyalpha = 255;
                    mageDebuff = 0;
                    dodgeRate = 1;
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanBuffB = true;
                    playerCanThree = true;
                    playerCanFour = true;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = false;
                } //End Level Change

                // Story level 11 requested through Level.levelChange.
                if (Level.levelChange == 11)
                {
                    levelChanger = 11;
                }

                // Story level 11 setup, third ability on.
                if (levelChanger == 11)
                {
                    popupIsPresent = true;
                    currentLevel = 11;
                    levelNumber = 11;
                    enemyDead = false;
                    enemyalpha = 255;
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = false;
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;
                }

                // Battle level 12 requested through Level.levelChange.
                if (Level.levelChange == 12)
                {
                    levelChanger = 12;
                }

                // Battle level 12 setup, the last battle before the fourth ability.
                if (levelChanger == 12)
                {
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 12;
                    levelNumber = 12;
                    enemyDead = false;
                    enemyalpha = 255;
                    mageDebuff = 0;
                    dodgeRate = 1;
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanBuffB = true;
                    playerCanThree = true;
                    playerCanFour = true;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = false;
                } //End Level Change

                // Story level 13 requested through Level.levelChange.
                if (Level.levelChange == 13)
                {
                    levelChanger = 13;
                }

                // Story level 13 setup.
                if (levelChanger == 13)
                {
                    popupIsPresent = true;
                    currentLevel = 13;
                    levelNumber = 13;
                    enemyDead = false;
                    enemyalpha = 255;
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    // playerLearnedFour turns on here, matching the second ability notice in this
                    // level's dialog; both flags stay on through level 20.
                    playerLearnedFour = true;
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;
                }

                // Battle level 14 requested through Level.levelChange.
                if (Level.levelChange == 14)
                {
                    levelChanger = 14;
                }

                // Battle level 14 setup with both extra abilities learned.
                if (levelChanger == 14)
                {
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 14;
                    levelNumber = 14;
                    enemyDead = false;
                    enemyalpha = 255;
                    mageDebuff = 0;
                    dodgeRate = 1;
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanBuffB = true;
                    playerCanThree = true;
                    playerCanFour = true;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = true;
                }

                // Story level 15 requested through Level.levelChange.
                if (Level.levelChange == 15)
                {
                    levelChanger = 15;
                }

                // Story level 15 setup, both abilities on.
                if (levelChanger == 15)
                {
                    popupIsPresent = true;
                    currentLevel = 15;
                    levelNumber = 15;
                    enemyDead = false;
                    enemyalpha = 255;
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = true;
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;
                }

                // Battle level 16 requested through Level.levelChange.
                if (Level.levelChange == 16)
                {
                    levelChanger = 16;
                }

                // Battle level 16 setup, both abilities on.
                if (levelChanger == 16)
                {
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 16;
                    levelNumber = 16;
                    enemyDead = false;
                    enemyalpha = 255;
                    mageDebuff = 0;
                    dodgeRate = 1;
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanBuffB = true;
                    playerCanThree = true;
                    playerCanFour = true;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = true;
                }

                // Story level 17 requested through Level.levelChange.
                if (Level.levelChange == 17)
                {
                    levelChanger = 17;
                }

                // Story level 17 setup, both abilities on.
                if (levelChanger == 17)
                {
                    popupIsPresent = true;
                    currentLevel = 17;
                    levelNumber = 17;
                    enemyDead = false;
                    enemyalpha = 255;
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = true;
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;
                }

                // Battle level 18 requested through Level.levelChange.
                if (Level.levelChange == 18)
                {
                    levelChanger = 18;
                }

                // Battle level 18 setup, both abilities on.
                if (levelChanger == 18)
                {
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 18;
                    levelNumber = 18;
                    enemyDead = false;
                    enemyalpha = 255;
                    mageDebuff = 0;
                    dodgeRate = 1;
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanBuffB = true;
                    playerCanThree = true;
                    playerCanFour = true;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = true;
                }

                // Story level 19 requested through Level.levelChange.
                if (Level.levelChange == 19)
                {
                    levelChanger = 19;
                }

                // Story level 19 setup, both abilities on.
                if (levelChanger == 19)
                {
                    popupIsPresent = true;
                    currentLevel = 19;
                    levelNumber = 19;
                    enemyDead = false;
                    enemyalpha = 255;
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = true;
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;
                }

                // Battle level 20 requested through Level.levelChange.
                if (Level.levelChange == 20)
                {
                    levelChanger = 20;
                }

                // Battle level 20 setup, the last fight; its special damages the player and raises
                // enemy strength and spell by 5.
                if (levelChanger == 20)
                {
                    enemySpecialHP = enemySpecialStart[firstRandom.Next(enemySpecialStart.Length)];
                    currentLevel = 20;
                    levelNumber = 20;
                    enemyDead = false;
                    enemyalpha = 255;
                    mageDebuff = 0;
                    dodgeRate = 1;
                    soulstealEnemy = 0;
                    woundedEnemy = 0;
                    stopEnemySpecial = false;
                    enemySpecialTimer = 0f;
                    Level.enemyColor = Color.White;
                    playerCanHit = true;
                    playerCanBuffX = true;
                    playerCanBuffY = true;
                    playerCanBuffB = true;
                    playerCanThree = true;
                    playerCanFour = true;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    playerLearnedThree = true;
                    playerLearnedFour = true;
                }

                // Epilogue level 21 requested through Level.levelChange.
                if (Level.levelChange == 21)
                {
                    levelChanger = 21;
                }

                // Epilogue setup, following the story-level pattern.
                if (levelChanger == 21)
                {
                    popupIsPresent = true;
                    // currentLevel is set to 1 while levelNumber becomes 21; the dialog and battle
                    // code in this method tests levelNumber.
                    currentLevel = 1;
                    levelNumber = 21;
                    enemyDead = false;
                    enemyalpha = 255;
                    isDoneDrawing = false;
                    typedTextLength = 0;
                    vibrateTimer = 0f;
                    timerStart = false;
                    vibrateTimerStart = false;
                    songstart = false;
                    level = new Level(levelNumber);
                    levelChanger = 1;
                    // Both learned flags are switched off for the epilogue.
                    playerLearnedThree = false;
                    playerLearnedFour = false;
                    procTimerStart = false;
                    xCoolTick = false;
                    bCoolTick = false;
                    debuffCoolTick = false;
                    mageBuffTick = false;
                    pstat1Color = Color.White;
                    pstat2Color = Color.White;
                    pstat3Color = Color.White;
                    pstat4Color = Color.White;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                    estat3Color = Color.White;
                }

                // Icon dimming: each ability icon gets alpha 255 when usable and 130 when not.
                // alpha01 follows playerCanHit alone.
                if (playerCanHit)
                    alpha01 = 255;
                if (!playerCanHit)
                    alpha01 = 130;

                if (playerCanHit)
                    alpha03 = 255;
                // Ability three needs playerCanHit, playerCanThree and at least 25 mana. With
                // playerCanHit true and 20 mana, the first test sets 255 and this one overrides it
                // to 130; the later test always wins.
                if (!playerCanHit || !playerCanThree || Level.pCurrentMana < 25)
                    alpha03 = 130;

                if (playerCanHit)
                    alpha04 = 255;
                // Ability four needs playerCanFour and at least 75 mana as well as playerCanHit.
                if (!playerCanHit || !playerCanFour || Level.pCurrentMana < 75)
                    alpha04 = 130;

                if (playerCanHit)
                    alpha05 = 255;
                // The X buff icon follows playerCanBuffX.
                if (!playerCanHit || !playerCanBuffX)
                    alpha05 = 130;

                if (playerCanHit)
                    alpha06 = 255;
                // The Y buff icon follows playerCanBuffY.
                if (!playerCanHit || !playerCanBuffY)
                    alpha06 = 130;

                if (playerCanHit)
                    alpha07 = 255;
                // The B icon also dims when Level.potionCount is zero, so it shows as usable only
                // with a potion left and its cooldown over.
                if (!playerCanHit || Level.potionCount == 0 || !playerCanBuffB)
                    alpha07 = 130;

                //Player Dodge chance************************************************************************
                if (timerStart && Level.eCurrentHealth > 0)
                {
                    // Enemy turn. timerStart, set outside this method, opens a half-second window;
                    // the outcome is re-rolled every frame, and only the roll on the frame the
                    // timer reaches 0.5 s counts. The knight and assassin dodge with probability
                    // 0.15 × dodgeRate; otherwise 80 percent of rolls are an attack and 20 percent
                    // an enemy heal. For the knight at dodgeRate 1 that is 15 percent dodge, 68
                    // percent attack, 17 percent heal; the mage never dodges, so 80 and 20. A
                    // dodgeRate of 7 or more makes the dodge certain.
                    if (secondRandom.NextDouble() <= 0.15 * dodgeRate && (OptionsMenuScreen.currentCharacter == 0 || OptionsMenuScreen.currentCharacter == 2))
                    {
                        // Each branch adds the frame time to the same timer, so the window lasts
                        // 0.5 s whichever branches earlier frames took.
                        timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        // Dodge outcome: no damage and the miss sound, and the window closes at
                        // once because timerStart is cleared here.
                        if (timer >= 0.5f && Level.eCurrentHealth > 0)
                        {
                            displayTimerStart = true;
                            // actualPlayerDamage is set to 0 for the dodge; displayTimerStart is
                            // set above, so the display timer puts it back to 1 after 1.5 s.
                            Level.actualPlayerDamage = 0;
                            enemymiss.Play(effectsVolume, 0.0f, 0.0f);
                            timerStart = false;

                            // Wound charges still tick on a dodged turn: one charge is used and
                            // the enemy takes damage-over-time.
                            if (woundedEnemy > 0 && Level.eCurrentHealth > 0)
                            {
                                woundedEnemy--;
                                // Tick damage = a random entry of enemyMulti02Damage ×
                                // Level.playerStrength + a random entry of enemyAddDamage. If the
                                // picks were 2 and 3 with strength 10, the tick would be 2 × 10 +
                                // 3 = 23.
                                Level.actualEnemyDotDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength
                                     + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                playCoolThreeAnim = true;
                                Level.eCurrentHealth -= Level.actualEnemyDotDamage;
                                startDotTimer = true;
                                // The bleed sound depends on Level.actualEnemyDamage, which the
                                // battle timers below set back to 1 when they expire.
                                if (Level.actualEnemyDamage > 1)
                                {
                                    bleed.Play(effectsVolume, 0.0f, 0.0f);
                                }
                            }
                            // Soul steal ticks on the same turns with the same damage formula, and
                            // heals the player by exactly the damage dealt.
                            if (soulstealEnemy > 0)
                            {
                                soulstealEnemy--;
                                Level.actualEnemyDotDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength
                                     + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                playCoolThreeAnim = true;
                                Level.eCurrentHealth -= Level.actualEnemyDotDamage;
                                // The heal equals this tick's damage: a 23-point tick adds 23 to
                                // pCurrentHealth, and the heal timer later sets actualPlayerHeal
                                // back to 0.
                                Level.actualPlayerHeal = Level.actualEnemyDotDamage;
                                Level.pCurrentHealth += Level.actualPlayerHeal;
                                playerheal.Play(effectsVolume, 0.0f, 0.0f);
                                startHealTimer = true;
                                startDotTimer = true;
                                if (Level.actualEnemyDamage > 1)
                                {
                                    bleed.Play(effectsVolume, 0.0f, 0.0f);
                                }
                            }
                        }
                        // Closing the window: once more than 0.5 s has gathered, the timer is
                        // cleared along with timerStart, so the next enemy turn starts from zero.
                        if (timer > 0.5f)
                        {
                            timer = 0f;
                            timerStart = false;
                        }
                    }
                    else
                    {
                        // Not a dodge: a second roll, from firstRandom, splits the turn into an
                        // attack (up to 0.8) and an enemy heal.
                        if (firstRandom.NextDouble() <= 0.8)
                        {
                            timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                            if (timer >= 0.5f && Level.eCurrentHealth > 0)
                            {
                                displayTimerStart = true;

                                // Physical enemies scale their damage by Level.enemyStrength.
                                if (!(Level.enemyTypeSpell))
                                {
                                    // Player damage = a random entry of playerMultiDamage × the
                                    // enemy stat + a random entry of playerAddDamage; with picks 2
                                    // and 4 and strength 8 the hit is 2 × 8 + 4 = 20.
                                    Level.actualPlayerDamage = playerMultiDamage[firstRandom.Next(playerMultiDamage.Length)] * Level.enemyStrength
                                        + playerAddDamage[firstRandom.Next(playerAddDamage.Length)];
                                }
                                if (Level.enemyTypeSpell)
                                {
                                    // Spell enemies use Level.enemySpell instead and spend 3 mana
                                    // per cast; enemy mana is clamped to zero and eMaxMana only in
                                    // the special section on battle levels.
                                    Level.actualPlayerDamage = playerMultiDamage[firstRandom.Next(playerMultiDamage.Length)] * Level.enemySpell
                                        + playerAddDamage[firstRandom.Next(playerAddDamage.Length)];
                                    Level.eCurrentMana -= 3;
                                }


                                if (!(Level.enemyTypeSpell))
                                    enemyhit.Play(effectsVolume, 0.0f, 0.0f);
                                if (Level.enemyTypeSpell)
                                    enemymagic.Play(effectsVolume, 0.0f, 0.0f);
                                // The damage is subtracted from pCurrentHealth here; the game-over
                                // checks, which run earlier in Update, see the result on the next
                                // frame.
                                Level.pCurrentHealth -= Level.actualPlayerDamage;

                                // Each enemy attack lowers a raised dodgeRate by one toward 1. If
                                // it had been set to 3, the next two attacks bring it to 2, then
                                // 1; dodged and heal turns do not count.
                                if (dodgeRate > 1)
                                    dodgeRate--;

                                // mageDebuff counts enemy attack and heal turns; when it reaches 0
                                // the debuff cooldown section gives the enemy its stats back.
                                if (mageDebuff > 0)
                                    mageDebuff--;

                                // Wound and soul-steal ticks on an attack turn work as on a dodged
                                // turn.
                                if (woundedEnemy > 0 && Level.eCurrentHealth > 0)
                                {
                                    woundedEnemy--;
                                    Level.actualEnemyDotDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength
                                         + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    playCoolThreeAnim = true;
                                    Level.eCurrentHealth -= Level.actualEnemyDotDamage;
                                    startDotTimer = true;
                                    if (Level.actualEnemyDamage > 1)
                                    {
                                        bleed.Play(effectsVolume, 0.0f, 0.0f);
                                    }
                                }
                                // Soul-steal tick on an attack turn, with the same damage and
                                // equal heal.
                                if (soulstealEnemy > 0)
                                {
                                    soulstealEnemy--;
                                    Level.actualEnemyDotDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength
                                         + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    playCoolThreeAnim = true;
                                    Level.eCurrentHealth -= Level.actualEnemyDotDamage;
                                    Level.actualPlayerHeal = Level.actualEnemyDotDamage;
                                    Level.pCurrentHealth += Level.actualPlayerHeal;
                                    playerheal.Play(effectsVolume, 0.0f, 0.0f);
                                    startHealTimer = true;
                                    startDotTimer = true;
                                    if (Level.actualEnemyDamage > 1)
                                    {
                                        bleed.Play(effectsVolume, 0.0f, 0.0f);
                                    }
                                }
                            }
                            // Window reset; on this branch timerStart is cleared here, not at the
                            // moment the attack lands.
                            if (timer > 0.5f)
                            {
                                timer = 0f;
                                timerStart = false;
                            }
                        }
                        else
                        {
                            // Enemy heal outcome, about 20 percent of non-dodged turns.
                            timer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                            if (timer >= 0.5f && Level.eCurrentHealth > 0)
                            {
                                displayTimerStart = true;
                                // Heal = Level.enemyHealer + a random entry of enemyAddHeal; with
                                // enemyHealer 10 and a pick of 5 the enemy gains 15. Health may
                                // pass eMaxHealth here; the special section clamps it on battle
                                // levels.
                                Level.actualEnemyHeal = Level.enemyHealer + enemyAddHeal[firstRandom.Next(enemyAddHeal.Length)];
                                startEnemyHealTimer = true;
                                enemyheal.Play(effectsVolume, 0.0f, 0.0f);
                                Level.eCurrentHealth += Level.actualEnemyHeal;
                                // A heal turn also restores 6 enemy mana, twice the cost of one
                                // spell attack.
                                Level.eCurrentMana += 6;

                                // A heal turn uses up a debuff turn but does not lower dodgeRate.
                                if (mageDebuff > 0)
                                    mageDebuff--;

                                if (woundedEnemy > 0 && Level.eCurrentHealth > 0)
                                {
                                    woundedEnemy--;
                                    Level.actualEnemyDotDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength
                                         + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    playCoolThreeAnim = true;
                                    Level.eCurrentHealth -= Level.actualEnemyDotDamage;
                                    startDotTimer = true;
                                    if (Level.actualEnemyDamage > 1)
                                    {
                                        bleed.Play(effectsVolume, 0.0f, 0.0f);
                                    }
                                }
                                if (soulstealEnemy > 0)
                                {
                                    soulstealEnemy--;
                                    Level.actualEnemyDotDamage = enemyMulti02Damage[firstRandom.Next(enemyMulti02Damage.Length)] * Level.playerStrength
                                         + enemyAddDamage[firstRandom.Next(enemyAddDamage.Length)];
                                    playCoolThreeAnim = true;
                                    Level.eCurrentHealth -= Level.actualEnemyDotDamage;
                                    Level.actualPlayerHeal = Level.actualEnemyDotDamage;
                                    Level.pCurrentHealth += Level.actualPlayerHeal;
                                    playerheal.Play(effectsVolume, 0.0f, 0.0f);
                                    startHealTimer = true;
                                    startDotTimer = true;
                                    if (Level.actualEnemyDamage > 1)
                                    {
                                        bleed.Play(effectsVolume, 0.0f, 0.0f);
                                    }
                                }
                            }
                            // Window reset for the heal branch, same rule as the attack branch.
                            if (timer > 0.5f)
                            {
                                timer = 0f;
                                timerStart = false;
                            }
                        }
                    }
                } //End Player Dodge chance

                //Enemy Damage Rotator*************************************************************************

                if (enableVibrate)
                {
                    // Rumble while vibrateTimerStart is set and the enemy is alive: both motors at
                    // full strength and vibrateTimer counting milliseconds. The enemy special sets
                    // vibrateTimerStart.
                    if (vibrateTimerStart && Level.eCurrentHealth > 0)
                    {
                        GamePad.SetVibration(ControllingPlayer.Value, 1.0f, 1.0f);
                        vibrateTimer += gameTime.ElapsedGameTime.Milliseconds;
                    }
                    // After 500 ms the rumble ends: with 16 ms frames the count goes 16, 32 … 496,
                    // 512, then resets to 0, and the off check below stops the motors in the same
                    // frame.
                    if (vibrateTimer >= 500)
                    {
                        vibrateTimer = 0f;
                        vibrateTimerStart = false;
                    }
                    // While idle the timer sits at 0, so the motors are told to stop on every
                    // frame with vibration enabled.
                    if (vibrateTimer == 0f)
                    {
                        GamePad.SetVibration(ControllingPlayer.Value, 0.0f, 0.0f);
                    }
                } //End Enemy Damage Rotator

                //Timer for Display*********************************************************
                if (displayTimerStart)
                {
                    // Display timer, started by enemy turns and enemy specials, counting seconds.
                    displayTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                // From 1.5 s actualPlayerDamage goes back to 1. This test uses >= while the reset
                // below uses >, so at exactly 1.5 the value is set one frame before the timer is
                // cleared.
                if (displayTimer >= 1.5f)
                {
                    Level.actualPlayerDamage = 1;
                }

                // Stopping the timer here means a new displayTimerStart begins again from zero.
                if (displayTimer > 1.5f)
                {
                    displayTimer = 0f;
                    displayTimerStart = false;
                }//End Timer for Display

                //enemy countered**********************************************************
                if (enemyCountered)
                {
                    // Counter timer: once enemyCountered is set elsewhere, this waits 1000 ms,
                    // then puts actualEnemyProcDamage back to 1 and clears the flag.
                    counteredTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                }

                if (counteredTimer > 1000)
                {
                    counteredTimer = 0f;
                    Level.actualEnemyProcDamage = 1;
                    enemyCountered = false;
                }//End enemy countered

                // Start Enemy Hit Timer*******************************************************
                if (startHitTimer)
                {
                    // Hit timer: 1500 ms after startHitTimer, actualEnemyProcDamage returns to 1.
                    // The counter timer resets the same value, so whichever expires first writes
                    // it.
                    hitTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                }

                if (hitTimer > 1500)
                {
                    hitTimer = 0f;
                    Level.actualEnemyProcDamage = 1;
                    startHitTimer = false;
                }//End Start Enemy Hit Timer

                // Start Special Hit Timer*******************************************************
                if (startSpecialTimer)
                {
                    // Special timer: started when the enemy special fires; 1500 ms later
                    // actualPlayerSpecialDamage returns to 1.
                    specialTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                }

                if (specialTimer > 1500)
                {
                    specialTimer = 0f;
                    Level.actualPlayerSpecialDamage = 1;
                    startSpecialTimer = false;
                }//End Start Special Hit Timer

                // Start Enemy DoT Damage Timer*******************************************************
                if (startDotTimer)
                {
                    // Damage-over-time timer: started by each wound or soul-steal tick; 1500 ms
                    // later actualEnemyDotDamage returns to 1. Setting startDotTimer again while
                    // it runs does not restart it, so the value can reset less than 1.5 s after
                    // the latest tick.
                    dotTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                }

                if (dotTimer > 1500)
                {
                    dotTimer = 0f;
                    Level.actualEnemyDotDamage = 1;
                    startDotTimer = false;
                }//End Start Enemy DoT Damage Timer

                // Debuffer Cooldown***********************************************************************

                if (mageDebuff < 1 & debuffCoolTick)
                {
                    // Debuff restore: once mageDebuff has counted down to 0 and debuffCoolTick is
                    // set, the amounts in pStrengthDebuffer, pSpecialDebuffer and pSpellDebuffer
                    // are added back to the enemy's strength, special and spell, once, and the two
                    // enemy stat colours turn white.
                    Level.enemyStrength += pStrengthDebuffer;
                    Level.enemySpecial += pSpecialDebuffer;
                    Level.enemySpell += pSpellDebuffer;
                    debuffCoolTick = false;
                    estat1Color = Color.White;
                    estat2Color = Color.White;
                } //End Debuffer Cooldown

                //Cool Downs*****************************************************************

                if (Level.threeCool < 1)
                {
                    // Ability three becomes usable again once Level.threeCool is below 1; that
                    // counter is advanced outside this method.
                    playerCanThree = true;
                }

                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Knight X buff end: once Level.xCool is below 5, 5 strength is subtracted
                    // once, guarded by xCoolTick. The strength change therefore ends while the
                    // button still waits for xCool to drop below 1.
                    if (Level.xCool < 5 && xCoolTick)
                    {
                        Level.playerStrength -= 5;
                        xCoolTick = false;
                        // The strength colour goes white only if the B cooldown is also over,
                        // since the knight's B end also subtracts strength.
                        if (Level.bCool < 1)
                            pstat1Color = Color.White;
                    }
                }

                if (OptionsMenuScreen.currentCharacter == 1)
                {
                    // Mage buff end: when mageBuffCool, a field of this class rather than of
                    // Level, falls below 1, 10 spell and 4 strength are subtracted once and both
                    // stat colours turn white.
                    if (mageBuffCool < 1 && mageBuffTick)
                    {
                        Level.playerSpell -= 10;
                        pstat2Color = Color.White;
                        Level.playerStrength -= 4;
                        pstat1Color = Color.White;
                        mageBuffTick = false;
                    }
                }

                if (OptionsMenuScreen.currentCharacter == 2)
                {
                    // Assassin X buff end: with Level.xCool below 6, speedRate returns to 1, which
                    // brings the assassin proc chance back to 25 percent.
                    if (Level.xCool < 6 && xCoolTick)
                    {
                        speedRate = 1;
                        xCoolTick = false;
                    }
                }

                // The X, Y and B buttons come back once their Level counters fall below 1.
                if (Level.xCool < 1)
                {
                    playerCanBuffX = true;
                }
                if (Level.yCool < 1)
                {
                    playerCanBuffY = true;
                }
                if (Level.bCool < 1)
                {
                    playerCanBuffB = true;
                }

                if (OptionsMenuScreen.currentCharacter == 0)
                {
                    // Knight B end: when bCool is below 1 and bCoolTick is set, 5 is subtracted
                    // from strength, playerThree and playerEarth once and three stat colours turn
                    // white. It runs after the button re-enable above, in the same frame.
                    if (Level.bCool < 1 && bCoolTick)
                    {
                        Level.playerStrength -= 5;
                        Level.playerThree -= 5;
                        Level.playerEarth -= 5;
                        pstat1Color = Color.White;
                        pstat2Color = Color.White;
                        pstat3Color = Color.White;
                        bCoolTick = false;
                    }
                }
                //End cooldown*****************************************************************

                // Start player heal Timer******************************************************
                if (startHealTimer)
                {
                    // Player heal timer: started by soul steal or the mage proc; from 1.5 s
                    // actualPlayerHeal is 0, and once past 1.5 s the timer stops.
                    healTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                if (healTimer >= 1.5f)
                {
                    Level.actualPlayerHeal = 0;
                }

                if (healTimer > 1.5f)
                {
                    healTimer = 0f;
                    startHealTimer = false;
                }
                //End heal Timer





                // Start enemy heal Timer******************************************************
                if (startEnemyHealTimer)
                {
                    // Enemy heal timer: the same 1.5 s pattern for actualEnemyHeal, started by
                    // enemy heal turns.
                    enemyHealTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                if (enemyHealTimer >= 1.5f)
                {
                    Level.actualEnemyHeal = 0;
                }

                if (enemyHealTimer > 1.5f)
                {
                    enemyHealTimer = 0f;
                    startEnemyHealTimer = false;
                }
                //End heal Timer

                // Start Battle Timer******************************************************
                if (battleTimerStart)
                {
                    // Battle timer, started outside this method; from 1.5 s the player may attack
                    // again.
                    battleTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                if (battleTimer >= 1.5f)
                {
                    playerCanHit = true;
                }

                // Once past 1.5 s the timer stops, resets actualEnemyDamage to 1 and clears
                // enemyDazed and numberFour.
                if (battleTimer > 1.5f)
                {
                    battleTimer = 0f;
                    battleTimerStart = false;
                    Level.actualEnemyDamage = 1;
                    enemyDazed = false;
                    numberFour = false;
                }
                //End Battle Timer

                // Start Timer B******************************************************
                if (startTimerB)
                {
                    // Tap timer: 0.25 s after startTimerB, tapB is set and the timer stops.
                    timerB += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                if (timerB >= 0.25f)
                {
                    tapB = true;
                }

                if (timerB > 0.25f)
                {
                    timerB = 0f;
                    startTimerB = false;
                }
                //End Timer B

                //Start Battle Short Timer******************************************************
                if (battleTimerShortStart)
                {
                    // Short battle timer: like the battle timer with a 1 s wait, and without
                    // touching enemyDazed or numberFour.
                    battleTimerShort += (float)gameTime.ElapsedGameTime.TotalSeconds;
                }

                if (battleTimerShort >= 1f)
                {
                    playerCanHit = true;
                }

                if (battleTimerShort > 1f)
                {
                    battleTimerShort = 0f;
                    battleTimerShortStart = false;
                    Level.actualEnemyDamage = 1;
                }
                //End Battle Short Timer

                //Animated Sprite

                animatedSprite.Update();

                //Animation Three Timer
                if (playCoolThreeAnim)
                {
                    // Ability animations share one coolTimer in milliseconds. The cascaded tests
                    // mean the last threshold passed wins: at 120 ms the frame is set to 1, then
                    // 2, then 3, ending on 3. The enemy is tinted red while one plays.
                    coolTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    // The > 0 test gives a nonzero frame on the first frame the flag is seen,
                    // which keeps the frame-0 reset below from cancelling the animation straight
                    // away; a zero-length frame leaves coolTimer at 0, and the animation is then
                    // cancelled.
                    if (coolTimer > 0f)
                    {
                        animatedSprite.currentFrame = 1;
                        Level.enemyColor = Color.Red;
                    }
                    if (coolTimer > 50f)
                    {
                        animatedSprite.currentFrame = 2;
                    }
                    if (coolTimer > 100f)
                    {
                        animatedSprite.currentFrame = 3;
                    }
                    // Past 150 ms the frame returns to 0 and the tint to white, and frame 0 tells
                    // the reset below the animation is over. With 16 ms frames the frame is 1 up
                    // to 48 ms, 2 from 64, 3 from 112 and 0 at 160.
                    if (coolTimer > 150f)
                    {
                        animatedSprite.currentFrame = 0;
                        Level.enemyColor = Color.White;
                    }
                }

                //animation Earth Timer
                if (playCoolEarthquakeAnim)
                {
                    // Earthquake animation: frames 8 to 15, one every 50 ms, back to frame 0 after
                    // 400 ms.
                    coolTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (coolTimer > 0f)
                    {
                        animatedSprite.currentFrame = 8;
                        Level.enemyColor = Color.Red;
                    }
                    if (coolTimer > 50f)
                    {
                        animatedSprite.currentFrame = 9;
                    }
                    if (coolTimer > 100f)
                    {
                        animatedSprite.currentFrame = 10;
                    }
                    if (coolTimer > 150f)
                    {
                        animatedSprite.currentFrame = 11;
                    }
                    if (coolTimer > 200f)
                    {
                        animatedSprite.currentFrame = 12;
                    }
                    if (coolTimer > 250f)
                    {
                        animatedSprite.currentFrame = 13;
                    }
                    if (coolTimer > 300f)
                    {
                        animatedSprite.currentFrame = 14;
                    }
                    if (coolTimer > 350f)
                    {
                        animatedSprite.currentFrame = 15;
                    }
                    // After 400 ms this animation ends on frame 0 with the tint cleared.
                    if (coolTimer > 400f)
                    {
                        animatedSprite.currentFrame = 0;
                        Level.enemyColor = Color.White;
                    }
                }

                //animation Ice Timer
                if (playCoolIceAnim)
                {
                    // Ice animation: frames 16 to 23 with the same 50 ms steps and 400 ms end.
                    coolTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (coolTimer > 0f)
                    {
                        animatedSprite.currentFrame = 16;
                        Level.enemyColor = Color.Red;
                    }
                    if (coolTimer > 50f)
                    {
                        animatedSprite.currentFrame = 17;
                    }
                    if (coolTimer > 100f)
                    {
                        animatedSprite.currentFrame = 18;
                    }
                    if (coolTimer > 150f)
                    {
                        animatedSprite.currentFrame = 19;
                    }
                    if (coolTimer > 200f)
                    {
                        animatedSprite.currentFrame = 20;
                    }
                    if (coolTimer > 250f)
                    {
                        animatedSprite.currentFrame = 21;
                    }
                    if (coolTimer > 300f)
                    {
                        animatedSprite.currentFrame = 22;
                    }
                    if (coolTimer > 350f)
                    {
                        animatedSprite.currentFrame = 23;
                    }
                    if (coolTimer > 400f)
                    {
                        animatedSprite.currentFrame = 0;
                        Level.enemyColor = Color.White;
                    }
                }

                //animation Fire Timer
                if (playCoolFireAnim)
                {
                    // Fire animation: frames 24 to 31, same timing.
                    coolTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (coolTimer > 0f)
                    {
                        animatedSprite.currentFrame = 24;
                        Level.enemyColor = Color.Red;
                    }
                    if (coolTimer > 50f)
                    {
                        animatedSprite.currentFrame = 25;
                    }
                    if (coolTimer > 100f)
                    {
                        animatedSprite.currentFrame = 26;
                    }
                    if (coolTimer > 150f)
                    {
                        animatedSprite.currentFrame = 27;
                    }
                    if (coolTimer > 200f)
                    {
                        animatedSprite.currentFrame = 28;
                    }
                    if (coolTimer > 250f)
                    {
                        animatedSprite.currentFrame = 29;
                    }
                    if (coolTimer > 300f)
                    {
                        animatedSprite.currentFrame = 30;
                    }
                    if (coolTimer > 350f)
                    {
                        animatedSprite.currentFrame = 31;
                    }
                    if (coolTimer > 400f)
                    {
                        animatedSprite.currentFrame = 0;
                        Level.enemyColor = Color.White;
                    }
                }

                //animation Shield Timer
                if (playCoolShieldAnim)
                {
                    // Shield animation: four frames, 48 to 51, so it ends sooner, after 200 ms.
                    coolTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (coolTimer > 0f)
                    {
                        animatedSprite.currentFrame = 48;
                        Level.enemyColor = Color.Red;
                    }
                    if (coolTimer > 50f)
                    {
                        animatedSprite.currentFrame = 49;
                    }
                    if (coolTimer > 100f)
                    {
                        animatedSprite.currentFrame = 50;
                    }
                    if (coolTimer > 150f)
                    {
                        animatedSprite.currentFrame = 51;
                    }
                    if (coolTimer > 200f)
                    {
                        animatedSprite.currentFrame = 0;
                        Level.enemyColor = Color.White;
                    }
                }

                //animation Spell Timer
                if (playCoolSpellAnim)
                {
                    // Spell animation: frames 32 to 39, ending after 400 ms.
                    coolTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (coolTimer > 0f)
                    {
                        animatedSprite.currentFrame = 32;
                        Level.enemyColor = Color.Red;
                    }
                    if (coolTimer > 50f)
                    {
                        animatedSprite.currentFrame = 33;
                    }
                    if (coolTimer > 100f)
                    {
                        animatedSprite.currentFrame = 34;
                    }
                    if (coolTimer > 150f)
                    {
                        animatedSprite.currentFrame = 35;
                    }
                    if (coolTimer > 200f)
                    {
                        animatedSprite.currentFrame = 36;
                    }
                    if (coolTimer > 250f)
                    {
                        animatedSprite.currentFrame = 37;
                    }
                    if (coolTimer > 300f)
                    {
                        animatedSprite.currentFrame = 38;
                    }
                    if (coolTimer > 350f)
                    {
                        animatedSprite.currentFrame = 39;
                    }
                    if (coolTimer > 400f)
                    {
                        animatedSprite.currentFrame = 0;
                        Level.enemyColor = Color.White;
                    }
                }

                //animation Lightning Timer
                if (playCoolLightningAnim)
                {
                    // Lightning animation: frames 40 to 47, ending after 400 ms.
                    coolTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (coolTimer > 0f)
                    {
                        animatedSprite.currentFrame = 40;
                        Level.enemyColor = Color.Red;
                    }
                    if (coolTimer > 50f)
                    {
                        animatedSprite.currentFrame = 41;
                    }
                    if (coolTimer > 100f)
                    {
                        animatedSprite.currentFrame = 42;
                    }
                    if (coolTimer > 150f)
                    {
                        animatedSprite.currentFrame = 43;
                    }
                    if (coolTimer > 200f)
                    {
                        animatedSprite.currentFrame = 44;
                    }
                    if (coolTimer > 250f)
                    {
                        animatedSprite.currentFrame = 45;
                    }
                    if (coolTimer > 300f)
                    {
                        animatedSprite.currentFrame = 46;
                    }
                    if (coolTimer > 350f)
                    {
                        animatedSprite.currentFrame = 47;
                    }
                    if (coolTimer > 400f)
                    {
                        animatedSprite.currentFrame = 0;
                        Level.enemyColor = Color.White;
                    }
                }

                // Once the frame is 0, every animation flag is cleared and the shared timer reset.
                // This runs every frame, so the flags are also held off whenever no animation is
                // playing.
                if (animatedSprite.currentFrame == 0)
                {
                    animatedSprite.currentFrame = 0;
                    playCoolThreeAnim = false;
                    playCoolEarthquakeAnim = false;
                    playCoolFireAnim = false;
                    playCoolIceAnim = false;
                    playCoolShieldAnim = false;
                    playCoolSpellAnim = false;
                    playCoolLightningAnim = false;
                    coolTimer = 0f;
                }
                //End Animation Three Timer

                //Enemy Special Attack***************************************
                if (Level.eCurrentHealth > 0 && !popupIsPresent && (levelNumber == 2 || levelNumber == 4 || levelNumber == 6 || levelNumber == 8 || levelNumber == 10 || levelNumber == 12 || levelNumber == 14 || levelNumber == 16 || levelNumber == 18 || levelNumber == 20))
                {
                    // Enemy special runs only on battle levels 2 to 20, with the popup gone and
                    // the enemy alive. Health and mana are clamped to their ranges first: a heal
                    // that left 105 of 100 health becomes 100. Because health must be above 0 to
                    // enter, a negative value is not raised to 0 here.
                    Level.eCurrentHealth = (int)MathHelper.Clamp(Level.eCurrentHealth, 0, Level.eMaxHealth);
                    Level.eCurrentMana = (int)MathHelper.Clamp(Level.eCurrentMana, 0, Level.eMaxMana);

                    // The special arms when health drops below the threshold rolled at level
                    // start, and only while stopEnemySpecial is false, so it fires at most once
                    // per battle level.
                    if (Level.eCurrentHealth < enemySpecialHP && !stopEnemySpecial)
                    {
                        startEnemySpecial = true;
                    }

                    if (startEnemySpecial && !stopEnemySpecial)
                    {
                        // eCurrentTimer is a gauge raised one step per frame up to eMaxTimer; at
                        // 60 frames per second the 2 s charge adds about 120 steps.
                        if (Level.eCurrentTimer < Level.eMaxTimer)
                            Level.eCurrentTimer++;

                        // enemySpecialTimer counts seconds since the special armed.
                        enemySpecialTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

                        // At 2 s the current level's special fires. Every branch sets
                        // stopEnemySpecial, clears startEnemySpecial, empties the gauge and starts
                        // rumble and the special timer, so nothing here runs again until the next
                        // battle level.
                        if (enemySpecialTimer >= 2f)
                        {
                            if (levelNumber == 2)
                            {
                                displayTimerStart = true;

                                // Level 2: damage = 2 × Level.enemySpecial + a random entry of
                                // playerAddDamage. With enemySpecial 10 and a pick of 4 the player
                                // loses 24.
                                Level.actualPlayerSpecialDamage = 2 * Level.enemySpecial + playerAddDamage[firstRandom.Next(playerAddDamage.Length)];
                                Level.pCurrentHealth -= Level.actualPlayerSpecialDamage;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }

                            // Level 4 drains: damage = 1 × enemySpecial + a random entry, and the
                            // enemy is healed by the same amount.
                            if (levelNumber == 4)
                            {
                                displayTimerStart = true;

                                Level.actualPlayerSpecialDamage = 1 * Level.enemySpecial + playerAddDamage[firstRandom.Next(playerAddDamage.Length)];
                                Level.pCurrentHealth -= Level.actualPlayerSpecialDamage;
                                // With enemySpecial 10 and a pick of 4 the player loses 14 and the
                                // enemy gains 14; the clamp on the next frame keeps enemy health
                                // within its maximum.
                                Level.eCurrentHealth += Level.actualPlayerSpecialDamage;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }

                            // Level 6: the same double-strength hit as level 2.
                            if (levelNumber == 6)
                            {
                                displayTimerStart = true;
                                Level.actualPlayerSpecialDamage = 2 * Level.enemySpecial + playerAddDamage[firstRandom.Next(playerAddDamage.Length)];
                                Level.pCurrentHealth -= Level.actualPlayerSpecialDamage;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }

                            if (levelNumber == 8)
                            {
                                displayTimerStart = true;
                                // Level 8 deals no damage: it lowers the player's strength by 2
                                // and spell by 5 and sets playerDebuffed.
                                Level.playerStrength -= 2;
                                Level.playerSpell -= 5;
                                playerDebuffed = true;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }

                            // Level 10: the same drain as level 4.
                            if (levelNumber == 10)
                            {
                                displayTimerStart = true;
                                Level.actualPlayerSpecialDamage = 1 * Level.enemySpecial + playerAddDamage[firstRandom.Next(playerAddDamage.Length)];
                                Level.pCurrentHealth -= Level.actualPlayerSpecialDamage;
                                Level.eCurrentHealth += Level.actualPlayerSpecialDamage;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }

                            if (levelNumber == 12)
                            {
                                displayTimerStart = true;
                                // Level 12 buffs the enemy instead: strength and spell each rise
                                // by 2 and enemyBuffed is set, with no damage.
                                Level.enemyStrength += 2;
                                Level.enemySpell += 2;
                                enemyBuffed = true;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }

                            // Level 14: double-strength hit.
                            if (levelNumber == 14)
                            {
                                displayTimerStart = true;
                                Level.actualPlayerSpecialDamage = 2 * Level.enemySpecial + playerAddDamage[firstRandom.Next(playerAddDamage.Length)];
                                Level.pCurrentHealth -= Level.actualPlayerSpecialDamage;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }

                            // Level 16: double-strength hit.
                            if (levelNumber == 16)
                            {
                                displayTimerStart = true;
                                Level.actualPlayerSpecialDamage = 2 * Level.enemySpecial + playerAddDamage[firstRandom.Next(playerAddDamage.Length)];
                                Level.pCurrentHealth -= Level.actualPlayerSpecialDamage;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }

                            if (levelNumber == 18)
                            {
                                // Level 18 deals Level.enemySpecial with no random part, then
                                // applies the same stat loss as level 8.
                                Level.actualPlayerSpecialDamage = Level.enemySpecial;
                                Level.pCurrentHealth -= Level.actualPlayerSpecialDamage;
                                displayTimerStart = true;
                                Level.playerStrength -= 2;
                                Level.playerSpell -= 5;
                                playerDebuffed = true;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }

                            if (levelNumber == 20)
                            {
                                // Level 20 deals enemySpecial, then raises enemy strength and
                                // spell by 5 each.
                                Level.actualPlayerSpecialDamage = Level.enemySpecial;
                                Level.pCurrentHealth -= Level.actualPlayerSpecialDamage;
                                displayTimerStart = true;
                                Level.enemyStrength += 5;
                                Level.enemySpell += 5;
                                enemyBuffed = true;
                                enemyspecial.Play(effectsVolume, 0.0f, 0.0f);
                                vibrateTimerStart = true;
                                stopEnemySpecial = true;
                                startEnemySpecial = false;
                                Level.eCurrentTimer = 0;
                                startSpecialTimer = true;
                            }
                        }

                        // The timer wraps past 3.5 s, though once a special fires stopEnemySpecial
                        // keeps this block from running; the battle-level changer zeroes the
                        // timer.
                        if (enemySpecialTimer > 3.5f)
                        {
                            enemySpecialTimer = 0f;
                        }
                    }
                    // End Enemy Special Attack***************************************

                    // Player Procs***************************************
                    if (OptionsMenuScreen.currentCharacter == 0)
                    {
                        //Dark Knight Procs***************************************
                        if (OptionsMenuScreen.currentCharacter == 0)
                        {
                            // Knight proc: procTimer counts milliseconds while procTimerStart is
                            // set and the enemy is alive.
                            if (procTimerStart && Level.eCurrentHealth > 0)
                            {
                                procTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                            }
                            // A dead enemy cancels any pending proc window.
                            if (!(Level.eCurrentHealth > 0))
                            {
                                procTimerStart = false;
                                procTimer = 0f;
                            }
                            // After 800 ms there is one 20 percent roll; the window then closes
                            // whether or not it succeeded.
                            if (procTimer >= 800)
                            {
                                if (thirdRandom.NextDouble() <= 0.2 && procTimerStart)
                                {
                                    // KnightProc receives this frame's GameTime.
                                    KnightProc(gameTime);
                                }
                                procTimerStart = false;
                                procTimer = 0f;
                            }
                        }//End Dark Knight Procs***************************************

                        //Special Attack Interupt***************************************************

                        if (specialInteruptedTimerStart)
                        {
                            // Interrupt timer: from 1.5 s after specialInteruptedTimerStart,
                            // specialInterupted is cleared, and once past 1.5 s the timer stops.
                            // The mage and assassin blocks repeat this for their characters.
                            specialInteruptedTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        }

                        if (specialInteruptedTimer >= 1.5f)
                        {
                            specialInterupted = false;
                        }

                        if (specialInteruptedTimer > 1.5f)
                        {
                            specialInteruptedTimer = 0f;
                            specialInteruptedTimerStart = false;
                        }//End Special Attack Interupt***************************************************

                    }
                    // End player procs***************************************

                    // Player Procs***************************************
                    if (OptionsMenuScreen.currentCharacter == 1)
                    {
                        //Mage Procs***************************************
                        if (OptionsMenuScreen.currentCharacter == 1)
                        {
                            // Mage proc: the same window, but it needs strictly more than 800 ms.
                            if (procTimerStart && Level.eCurrentHealth > 0)
                            {
                                procTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                            }
                            if (!(Level.eCurrentHealth > 0))
                            {
                                procTimerStart = false;
                                procTimer = 0f;
                            }
                            // One 25 percent roll at the end of the window, then the window
                            // closes.
                            if (procTimer > 800)
                            {
                                if (thirdRandom.NextDouble() <= 0.25 && procTimerStart)
                                {
                                    // The heal is 8 plus a random entry of playerAddHeal; with a
                                    // pick of 4 the player gains 12, and the heal timer later puts
                                    // actualPlayerHeal back to 0.
                                    Level.actualPlayerHeal = 8 + playerAddHeal[firstRandom.Next(playerAddHeal.Length)];
                                    startHealTimer = true;
                                    playerheal.Play(effectsVolume, 0.0f, 0.0f);
                                    Level.pCurrentHealth += Level.actualPlayerHeal;
                                }
                                procTimer = 0f;
                                procTimerStart = false;
                            }
                        }//End Mage Procs***************************************

                        //Special Attack Interupt***************************************************

                        if (specialInteruptedTimerStart)
                        {
                            // Mage interrupt timer with the same 1.5 s rule.
                            specialInteruptedTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        }

                        if (specialInteruptedTimer >= 1.5f)
                        {
                            specialInterupted = false;
                        }

                        if (specialInteruptedTimer > 1.5f)
                        {
                            specialInteruptedTimer = 0f;
                            specialInteruptedTimerStart = false;
                        }//End Special Attack Interupt***************************************************

                    }
                    // End player procs***************************************

                    // Player Procs***************************************
                    if (OptionsMenuScreen.currentCharacter == 2)
                    {
                        //Assassin Procs***************************************
                        if (OptionsMenuScreen.currentCharacter == 2)
                        {
                            // Assassin proc: no waiting window; on the first frame procTimerStart
                            // is seen with the enemy alive, one roll is made and the window
                            // closes.
                            if (procTimerStart && Level.eCurrentHealth > 0)
                            {
                                if (!(Level.eCurrentHealth > 0))
                                {
                                    procTimerStart = false;
                                    procTimer = 0f;
                                }
                                // The chance is 0.25 × speedRate, so a speedRate of 2 makes it 50
                                // percent and 4 or more makes it certain; the X buff end resets
                                // speedRate to 1.
                                if (thirdRandom.NextDouble() <= 0.25 * speedRate && procTimerStart)
                                {
                                    // Both assassin procs run together, AssassinProcOne first and
                                    // then AssassinProcTwo, each with this frame's GameTime.
                                    AssassinProcOne(gameTime);
                                    AssassinProcTwo(gameTime);
                                }
                                procTimerStart = false;
                                procTimer = 0f;
                            }
                        }//End Assassin Procs***************************************

                        //Special Attack Interupt***************************************************

                        if (specialInteruptedTimerStart)
                        {
                            // Assassin interrupt timer with the same 1.5 s rule.
                            specialInteruptedTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        }

                        if (specialInteruptedTimer >= 1.5f)
                        {
                            specialInterupted = false;
                        }

                        if (specialInteruptedTimer > 1.5f)
                        {
                            specialInteruptedTimer = 0f;
                            specialInteruptedTimerStart = false;
                        }//End Special Attack Interupt***************************************************

                    }
                    // End player procs***************************************
                }




            }
            else
                GamePad.SetVibration(ControllingPlayer.Value, 0.0f, 0.0f);

        }//End Main
    }
}
