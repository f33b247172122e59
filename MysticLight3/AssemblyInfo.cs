using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("MysticLight")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("MysticLight")]
[assembly: AssemblyCopyright("Copyright © Notebook 2017")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion("3.0.0.50")]
[assembly: AssemblyFileVersion("3.0.0.50")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

#if !MONO // Mono has no PresentationFramework: this attribute would stop it from reading InternalsVisibleTo
[assembly: ThemeInfo(
    ResourceDictionaryLocation.None, 
   //(used if a resource is not found in the page,
    // or application resource dictionaries)
    ResourceDictionaryLocation.SourceAssembly 
   //(used if a resource is not found in the page, 
    // app, or any theme specific resource dictionaries)
)]
#endif

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MysticLight.Tests")]
