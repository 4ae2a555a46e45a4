/*
 * Gives out log4net loggers by name.
 */
using log4net;

namespace Pelnetec.Rest
{
    public static class LogHelper
    {
        public static ILog GetLogger(string name)
        {
            return LogManager.GetLogger(name);
        }
    }
}
