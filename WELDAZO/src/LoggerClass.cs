/*
 * Wraps the GarraVo logger behind level-named methods, and every message is sent with the fixed
 * module name held in _Prefix. LoggerObj creates one shared instance on first access, though the
 * public constructor lets callers create others.
 */
using System;
using GarraVo;

namespace WELDAZO
{
    public class LoggerClass
    {
        private static string _Prefix = "TMPlugin2007";
        private static LoggerClass _thelogger = null;

        private GarraVo.ILogger logger;
        public static LoggerClass LoggerObj
        {
            get
            {
                if (_thelogger == null)
                {
                    _thelogger = new LoggerClass();
                }
                return _thelogger;
            }
        }
        
        public  LoggerClass()
        {
            logger = new GarraVo.LoggerClass();
        }

        private void log(GarraVo.LogLevel level, string message)
        {
            logger.Log(message, level, _Prefix);
        }

        public void debug(string message)
        {
            log(GarraVo.LogLevel.llDebug, message);
        }

        public void info(string message)
        {
            // info is written at the trace level.
            log(GarraVo.LogLevel.llTrace, message);
        }

        public void user(string message)
        {
            log(GarraVo.LogLevel.llUser, message);
        }

        public void warn(string message)
        {
            log(GarraVo.LogLevel.llWarning, message);
        }

        public void error(string message)
        {
            // error maps to the minor-error level, while critical uses the full error level.
            log(LogLevel.llMinorError, message);
        }

        public void error(string message, Exception e)
        {
            // The message and the exception text are joined as they are, so "Save: " and "Disk
            // full" give "Save: Disk full", followed by the stack trace on a new line. A null
            // message counts as empty.
            error((message??"") + e.Message + "\n" + e.StackTrace);
        }

        public  void error(Exception e)
        {
            error("", e);
        }

        public  void critical(string message)
        {
            log(GarraVo.LogLevel.llError, message);
        }
    }
}
