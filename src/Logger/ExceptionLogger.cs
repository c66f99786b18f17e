using System;
using log4net;

// Reads the log4net section of the program's configuration file on the first logger request.
[assembly: log4net.Config.XmlConfigurator]

namespace Logger
{
    /// <summary>
    /// Writes errors through log4net to the log file set in the configuration file, each under the
    /// logger named when the instance was made.
    /// </summary>
    public class ExceptionLogger
    {
        private readonly ILog m_objLog;

        public ExceptionLogger(string p_strLoggerName)
        {
            m_objLog = LogManager.GetLogger(p_strLoggerName);
        }

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage)
        {
            m_objLog.Error(p_strClassName + "." + p_strMethodName + ": " + p_strMessage);
        }

        public void LogError(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            m_objLog.Error(p_strClassName + "." + p_strMethodName + ": " + p_objException.Message, p_objException);
        }
    }
}
