/*
 * Builds the main menu and routes each entry to a screen. Play starts through LoadingScreen, and
 * other entries open story select, options or an exit prompt. A GameplayScreen.currentLevel above
 * 1 counts as a saved game: it adds the Continue entry and puts confirmation boxes in front of
 * actions that would discard it. In trial mode, story select shows a purchase box instead. Update
 * watches two static flags on OptionsMenuScreen and replaces this menu with a freshly built one
 * when both are set.
 */
#region File Description
#endregion

#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace WindowsGame01
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        #region Initialization

        public MainMenuScreen() : base("")
        {
            if (Gamer.SignedInGamers.Count == 0)
            {
                // This asks for a sign-in on one pane, without requiring an online profile.
                Guide.ShowSignIn(1, false);
            }

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            // Create our menu entries.
            MenuEntry continueGameMenuEntry = new MenuEntry("Continue Game");
            MenuEntry playGameMenuEntry = new MenuEntry(" Start New Game");
            MenuEntry optionsMenuEntry = new MenuEntry("  Story Select");
            MenuEntry options2MenuEntry = new MenuEntry("   Game Options");
            MenuEntry exitSaveMenuEntry = new MenuEntry("     Exit & Save Game");

            // Hook up menu event handlers.
            continueGameMenuEntry.Selected += ContinueGameMenuEntrySelected;
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            options2MenuEntry.Selected += Options2MenuEntrySelected;
            exitSaveMenuEntry.Selected += OnCancel;

            // Add entries to the menu.
            if (GameplayScreen.currentLevel > 1)
            {
                MenuEntries.Add(continueGameMenuEntry);
            }
           
            MenuEntries.Add(playGameMenuEntry);
            

            MenuEntries.Add(optionsMenuEntry);
            MenuEntries.Add(options2MenuEntry);
            MenuEntries.Add(exitSaveMenuEntry);

           
        }


        #endregion

        #region Handle Input
        void ContinueGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            GameplayScreen.removePopup = true;

            
            
            // The second argument asks LoadingScreen to show loading, and the menu music is
            // stopped after the switch begins.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());


            MediaPlayer.Stop();
        }


        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // With saved progress, the level is reset only if the confirmation box is accepted;
            // cancelling leaves the save intact.
            if (GameplayScreen.currentLevel > 1)
            {
                MessageBoxScreen3 confirmNewMessageBox = new MessageBoxScreen3(
                "Starting a new game \nwill erase your game save!");

                confirmNewMessageBox.Accepted += ConfirmNewMessageBoxAccepted;

                ScreenManager.AddScreen(confirmNewMessageBox, e.PlayerIndex);
            }

            else
            {
                GameplayScreen.currentLevel = 1;
                LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());

                MediaPlayer.Stop();
            }
        }
        void ConfirmNewMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            GameplayScreen.currentLevel = 1;
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());

            MediaPlayer.Stop();
        }

        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The two checks are exclusive. In trial mode the box has no Accepted handler, and
            // MessageBoxScreen2 closes itself once trial mode ends.
            if (Guide.IsTrialMode)
            {
                MessageBoxScreen2 confirmTrialMessageBox = new MessageBoxScreen2(
                "\nBuy the game to access this feature \n" +
                "Press     to buy the game \n" +
                "Press     to cancel");


                ScreenManager.AddScreen(confirmTrialMessageBox, e.PlayerIndex);
            }
            if (!Guide.IsTrialMode)
            {
                // Choosing a character again discards progress, so it needs confirmation when a
                // save exists.
                if (GameplayScreen.currentLevel > 1)
                {
                    MessageBoxScreen3 confirmOptionsMessageBox = new MessageBoxScreen3(
                    "Changing your character \nwill erase your game save!");

                    confirmOptionsMessageBox.Accepted += ConfirmOptionsMessageBoxAccepted;

                    ScreenManager.AddScreen(confirmOptionsMessageBox, e.PlayerIndex);

                }
                else
                {
                    ScreenManager.AddScreen(new OptionsMenuScreen(), e.PlayerIndex);
                }

            }




            
        }

        void ConfirmOptionsMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new OptionsMenuScreen(), e.PlayerIndex);
        }



        void Options2MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new Options2MenuScreen(), e.PlayerIndex);
        }


        /// <summary>
        /// When the user cancels the main menu, ask if they want to exit the game.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Selecting the Exit & Save entry is wired to this same cancel path, so both ask
            // before exiting.
            MessageBoxScreen3 confirmExitMessageBox = new MessageBoxScreen3("Exit Game?");

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Both flags are cleared before the new menu is added, so only one replacement is
            // created. The new menu re-reads currentLevel to decide whether Continue is shown, and
            // its null controlling player lets any pad drive it.
            if (OptionsMenuScreen.characterSwitch && OptionsMenuScreen.clearScreen)
            {
                ExitScreen();
                OptionsMenuScreen.characterSwitch = false;
                OptionsMenuScreen.clearScreen = false;
                ScreenManager.AddScreen(new MainMenuScreen(), null);
            }


        }

        #endregion
    }
}
