/*
 * Writes log lines to System.Console, gated by a flag that is always true here.
 */
namespace Tiled2Unity
{
    using System;

    public static class Log
    {
        private static readonly bool Enabled = true;
        
        // Report a log line e.g. System.Console.WriteLine(msg);
        public static void Report(string msg)
        {
            if (Log.Enabled)
            {
                System.Console.WriteLine(msg);
            }
        }

        // Report a log line e.g. System.Console.WriteLine(fmt, arugments..);
        public static void Report(string fmt, params object[] args)
        {
            // Formats first and then delegates, so a placeholder mismatch throws from
            // string.Format before anything is written.
            string msg = string.Format(fmt, args);
            Report(msg);
        }   
    }
}
