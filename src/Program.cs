namespace WindowsGame01
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            using (FantasyFighterGame game = new FantasyFighterGame())
            {
                game.Run();
            }
        }
    }
#endif
}
