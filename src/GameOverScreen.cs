namespace WindowsGame01
{
    /// <summary>
    /// The popup GameplayScreen adds when the player falls in battle. Either answer leaves the
    /// battle for the menus; currentLevel is kept, so "Continue Game" retries that battle.
    /// </summary>
    class GameOverScreen : MessageBoxScreen3
    {
        public GameOverScreen(string message)
            : base(message)
        {
            Accepted += LeaveBattle;
            Cancelled += LeaveBattle;
        }

        void LeaveBattle(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
                               new BackgroundScreen(),
                               new MainMenuScreen());
        }
    }
}
