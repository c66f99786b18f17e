/*
 * Provides one log4net logger that code within the assembly can share.
 */
using TORTEZA.Writer;
using log4net;
using System.Data.SqlClient;

namespace TORTEZA.VcardWriter
{
    class MessageClass
    {
        internal static log4net.ILog m_ObjLogger;

        /// <summary>
        /// Runs before first access, so m_ObjLogger is set before any read.
        /// </summary>
        static MessageClass()
        {
            m_ObjLogger = log4net.LogManager.GetLogger("");
        }
    }
}
