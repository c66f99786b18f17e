/*
 * Starts the application by running ExportOptionView on the WinForms message loop, and holds a
 * shared log4net logger that the static constructor assigns before Main runs.
 */
using System;
using System.Windows.Forms;
using log4net;
using System.Runtime.CompilerServices;

namespace ExportModule
{
    class ExportLauncher
    {
        internal static log4net.ILog m_objLogFile;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ExportOptionView(false));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExportLauncher() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ExportLauncher()
        {
            m_objLogFile = LogManager.GetLogger("PST Reader Manager");
        }
    }
}
