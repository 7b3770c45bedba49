#region Using Statements

using Microsoft.Xna.Framework;

#endregion

namespace WindowsGame01
{
    /// <summary>
    /// The main menu's "Story Select": picks the character, whose story the game then tells,
    /// and whether the menus show that character's controls.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        #region Fields

        MenuEntry characterMenuEntry = new MenuEntry("");
        MenuEntry controlsMenuEntry = new MenuEntry("");

        static string[] characters = { "Knight", "Magician", "Assassin" };

        /// <summary>
        /// 0 Knight, 1 Magician, 2 Assassin; Level, GameplayScreen and the save read it.
        /// </summary>
        public static int currentCharacter = 0;

        /// <summary>
        /// While set, BackgroundScreen draws the character's controls over the menus.
        /// </summary>
        public static bool controls = false;

        /// <summary>
        /// Set when the character changed; with clearScreen, MainMenuScreen rebuilds itself.
        /// </summary>
        public static bool characterSwitch = false;

        /// <summary>
        /// Set as this screen is left after a change, so the main menu rebuilds only then.
        /// </summary>
        public static bool clearScreen = false;

        #endregion

        #region Initialization

        public OptionsMenuScreen()
            : base("")
        {
            SetMenuEntryText();

            characterMenuEntry.Selected += CharacterMenuEntrySelected;
            controlsMenuEntry.Selected += ControlsMenuEntrySelected;

            MenuEntries.Add(characterMenuEntry);
            MenuEntries.Add(controlsMenuEntry);
        }

        void SetMenuEntryText()
        {
            characterMenuEntry.Text = "Character: " + characters[currentCharacter];
            controlsMenuEntry.Text = "Show Controls: " + (controls ? "on" : "off");
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Moves to the next character; the change erases the saved progress.
        /// </summary>
        void CharacterMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            currentCharacter = (currentCharacter + 1) % characters.Length;
            GameplayScreen.currentLevel = 1;
            characterSwitch = true;
            SetMenuEntryText();
        }

        void ControlsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            controls = !controls;
            SetMenuEntryText();
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            if (characterSwitch)
                clearScreen = true;
            base.OnCancel(playerIndex);
        }

        #endregion
    }
}
