/*
 * Wraps an NLog logger created lazily, plus a current-user name. The name defaults to Lang._get of
 * a fixed label, which returns that label unchanged.
 */
namespace Meltetix
{
    using NLog;

    internal class Record
    {
        private static string defaultUser = Lang._get("系统");
        private static string currentUsername = defaultUser;
        private static NLog.Logger logger;

        public static NLog.Logger init()
        {
            if (logger == null)
            {
                logger = LogManager.GetCurrentClassLogger();
            }
            return logger;
        }

        public static void ChangeUser(string username)
        {
            currentUsername = username;
        }

        public static void Debug()
        {
        }

        public static void Info()
        {
        }

        public static void Error(string message)
        {
            // Uses the logger field directly, so init must run first. The message is prefixed with
            // the level name, for example "Error disk full".
            logger.Error(LogLevel.Error + " " + message);
        }
    }
}
