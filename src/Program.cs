using System;

namespace PixelMix
{
    /// <summary>
    /// Starts the game; if it throws, the crash screen shows the exception instead.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            try
            {
                // Not disposed: after a disposed game the crash screen's window cannot start
                new Game1().Run();
            }
            catch (Exception e)
            {
                using (CrashDebugGame game = new CrashDebugGame(e))
                    game.Run();
            }
        }
    }
}
