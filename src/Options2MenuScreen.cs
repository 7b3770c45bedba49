/*
 * Lets the player cycle music volume, effects volume and vibration, keeping each choice in static
 * fields so it survives leaving and reopening this screen. Each entry's Selected handler steps its
 * value with wrap-around, then SetMenuEntryText rewrites all three labels from the current values.
 * The constructor fills the labels, hooks the handlers and adds the entries in display order:
 * music, effects, vibration.
 */
#region Using Statements

using Microsoft.Xna.Framework;

#endregion

namespace WindowsGame01
{
    /// <summary>
    /// The main menu's "Game Options": music and effects volume, and vibration.
    /// </summary>
    class Options2MenuScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// Entries start blank; SetMenuEntryText fills them before the menu first draws.
        /// </summary>
        MenuEntry musicMenuEntry = new MenuEntry("");
        MenuEntry effectsMenuEntry = new MenuEntry("");
        MenuEntry vibrateMenuEntry = new MenuEntry("");

        /// <summary>
        /// The stored volume steps index this array, so they must stay between 0 and volumes.Length
        /// - 1 or the label lookup throws.
        /// </summary>
        static string[] volumes = { "full", "65%", "30%", "off" };

        /// <summary>
        /// Volume steps 0 to 3: full, 65%, 30%, off.
        /// </summary>
        public static int currentMusic = 0;
        public static int currentEffects = 0;

        /// <summary>
        /// 0 on, 1 off.
        /// </summary>
        public static int currentVibrate = 0;

        /// <summary>
        /// Set once vibration has been chosen, so BackgroundScreen runs its rumble test.
        /// </summary>
        public static bool testVibrate = false;

        #endregion

        #region Initialization

        public Options2MenuScreen()
            : base("")
        {
            SetMenuEntryText();

            musicMenuEntry.Selected += MusicMenuEntrySelected;
            effectsMenuEntry.Selected += EffectsMenuEntrySelected;
            vibrateMenuEntry.Selected += VibrateMenuEntrySelected;

            MenuEntries.Add(musicMenuEntry);
            MenuEntries.Add(effectsMenuEntry);
            MenuEntries.Add(vibrateMenuEntry);
        }

        void SetMenuEntryText()
        {
            musicMenuEntry.Text = "Music: " + volumes[currentMusic];
            effectsMenuEntry.Text = "Sound Effects: " + volumes[currentEffects];
            vibrateMenuEntry.Text = "Vibration: " + (currentVibrate == 0 ? "on" : "off");
        }

        #endregion

        #region Handle Input

        void MusicMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Wraps past the last step: from 3 (off), (3 + 1) % 4 = 0, back to full.
            currentMusic = (currentMusic + 1) % volumes.Length;
            SetMenuEntryText();
        }

        void EffectsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            currentEffects = (currentEffects + 1) % volumes.Length;
            SetMenuEntryText();
        }

        /// <summary>
        /// Toggles vibration and reruns BackgroundScreen's rumble test.
        /// </summary>
        void VibrateMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // (0 + 1) % 2 = 1 and (1 + 1) % 2 = 0, so each pick flips between on and off.
            currentVibrate = (currentVibrate + 1) % 2;
            testVibrate = true;
            BackgroundScreen.shortCounter = 0;
            SetMenuEntryText();
        }

        #endregion
    }
}
