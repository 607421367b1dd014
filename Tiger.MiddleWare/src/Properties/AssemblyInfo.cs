using System.Reflection;

// FrmNewBase builds the window title from this version: main part, a five-digit line number, build.
[assembly: AssemblyFileVersion("1.0.00000.0")]
