using System.Reflection;
using System.Windows.Forms;
using System.IO;

/// <summary>
/// Clase contenedora con valores globales que se usan a lo largo de todo el core de la aplicacion.
/// </summary>
internal sealed class AppPaths
{
    public AppPaths()
    {
    }

    /// <summary>
    /// Directory of the file holding the first module of this assembly, not the process's working
    /// directory.
    /// </summary>
    public static string ModuleDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

    /// <summary>
    /// The properties file is always looked for beside the module, so moving the library moves
    /// where it is read from.
    /// </summary>
    public static string DataFilePath = Path.Combine(ModuleDirectory, @"DMEraser.properties"); 
}
