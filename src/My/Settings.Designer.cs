using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace VelviRix.My
{
    [CompilerGenerated()]
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.13.0.0")]
    internal sealed partial class MySettings : ApplicationSettingsBase
    {
    }
}
namespace VelviRix.My
{
    [HideModuleName()]
    [StandardModule]
    [CompilerGenerated()]
    [DebuggerNonUserCode()]
    [GeneratedCode("My.Settings", "17.13.0.0")]
    internal sealed class MySettingsProperty
    {
    }
}
