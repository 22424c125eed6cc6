using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;

namespace VelviRix.My
{
    /// <summary>
    /// The My module Visual Basic generates: the computer, the application and the default
    /// instances of the forms.
    /// </summary>
    [HideModuleName()]
    [StandardModule]
    [CompilerGenerated()]
    [DebuggerNonUserCode()]
    [GeneratedCode("MyTemplate", "8.0.0.0")]
    internal sealed class MyProject
    {
        private static Computer m_Computer;
        private static MyApplication m_Application;
        private static MyForms m_Forms;

        internal static Computer Computer
        {
            get
            {
                if (m_Computer == null)
                {
                    m_Computer = new Computer();
                }
                return m_Computer;
            }
        }

        internal static MyApplication Application
        {
            get
            {
                if (m_Application == null)
                {
                    m_Application = new MyApplication();
                }
                return m_Application;
            }
        }

        internal static MyForms Forms
        {
            get
            {
                if (m_Forms == null)
                {
                    m_Forms = new MyForms();
                }
                return m_Forms;
            }
        }

        /// <summary>
        /// Each form's default instance is made on first use, and made again once it is disposed.
        /// </summary>
        internal sealed class MyForms
        {
            private frmMain m_frmMain;

            public frmMain frmMain
            {
                get
                {
                    if (m_frmMain == null || m_frmMain.IsDisposed)
                    {
                        m_frmMain = new frmMain();
                    }
                    return m_frmMain;
                }
            }
        }
    }
}
