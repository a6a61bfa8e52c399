/*
 * Writes log messages to the console, one line each, with a level tag such as "DEBUG: " or "ERROR:
 * " in front. SetAsCurrentLogger stores the instance in the static Logger.CurrentLogger.
 */
using System;

namespace Veltevik.Util.Logging
{
    public class StdOutLogger : Logger
    {
        public StdOutLogger()
        {
        }

        private void log(string msg)
        {
            Console.WriteLine(msg);
        }

        /// <summary>
        /// This replaces whatever logger was stored before, so the last instance to call it wins.
        /// </summary>
        public void SetAsCurrentLogger()
        {
            Logger.CurrentLogger = this;
        }

        protected override void LogDev(string msg)
        {
            log("DEV: " + msg);
        }

        protected override void LogDebug(string msg)
        {
            log("DEBUG: " + msg);
        }
        protected override void LogInformation(string msg)
        {
            log("INFO: " + msg);
        }
        protected override void LogWarning(string msg)
        {
            log("WARN: " + msg);
        }
        protected override void LogError(string msg)
        {
            log("ERROR: " + msg);
        }
    }
}
