using System.Reflection;
using System.Runtime.InteropServices;

// The company and the product name decide where the user settings are kept
// (LocalApplicationData\Jalvanor\<program>), which the project manager looks for on the first start.
[assembly: AssemblyTitle("Jalvanor.SRM3006.Shell")]
[assembly: AssemblyDescription("The shell of the SRM3006 tools: it starts the services and loads the modules.")]
[assembly: AssemblyCompany("Jalvanor")]
[assembly: AssemblyProduct("SRM3006 Tools")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
