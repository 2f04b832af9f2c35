using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

// Le informazioni generali relative a un assembly sono controllate dal seguente
// set di attributi. Modificare i valori di questi attributi per modificare le informazioni
// associate a un assembly.

[assembly:AssemblyVersion("1.0.0.0")]
[assembly: System.CLSCompliant(true)]
[assembly: TargetFrameworkAttribute(".NETFramework,Version=v4.0",
	FrameworkDisplayName = ".NET Framework 4")]
