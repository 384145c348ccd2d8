/*
 * Holds process-wide paths, update addresses, credentials and image caches as static fields, plus
 * helpers for the product name and the UI culture. All of these fields are built once, when the
 * class is first used. Most paths sit under a folder in the user's local application data, while
 * the resources folder follows the running assembly's location. Static initializers run top to
 * bottom, so a field that combines an earlier one must stay below it; moved above, it would see
 * null, and Path.Combine would throw on first use.
 */
#region Using Directives
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
#endregion

public sealed class AppState
{
    public AppState()
    {
    }

    public static string appDataFolder = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), StringLookup.DecodeString(-1993582854));
    public static string settingsFile = Path.Combine(appDataFolder, StringLookup.DecodeString(-1993587550));
    public static string logFile = Path.Combine(appDataFolder, StringLookup.DecodeString(-1993587369));
    public static string tempFolder = Path.Combine(appDataFolder, StringLookup.DecodeString(-1993587381));
    /// <summary>
    /// Directory of the executing assembly's first module, so resource lookups follow the install
    /// location rather than the working directory.
    /// </summary>
    public static string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
    public static string resourcesFolder = Path.Combine(assemblyFolder, StringLookup.DecodeString(-1993587329));
    private static string updateBaseUrl = StringLookup.DecodeString(-1993587355);
    private static string installerFileName = StringLookup.DecodeString(-1993587393);
    private static string releaseNotesFileName = StringLookup.DecodeString(-1993587243);
    private static string versionFileName = StringLookup.DecodeString(-1993587254);
    /// <summary>
    /// Plain concatenation inserts no separator, so any separator needed between the base and the
    /// file name has to be part of one of the two decoded values.
    /// </summary>
    public static string VersionInfoUrl = updateBaseUrl + versionFileName;
    public static string UpdateDownloadUrl = updateBaseUrl + installerFileName;
    public static string ReleaseNotesUrl = updateBaseUrl + releaseNotesFileName;
    public static string accountsFile = Path.Combine(appDataFolder, StringLookup.DecodeString(-1993587208));
    public static string cacheFolder = Path.Combine(appDataFolder, StringLookup.DecodeString(-1993587305));
    public static string updateFolder = Path.Combine(appDataFolder, StringLookup.DecodeString(-1993587328));
    /// <summary>
    /// Reuses the installer file name, so the downloaded installer is saved in the update folder
    /// under the same name it has on the server.
    /// </summary>
    public static string UpdateInstallerPath = Path.Combine(updateFolder, installerFileName);
    public static string ConfigSection = StringLookup.DecodeString(-1993584133);
    public static string ConsumerKey = StringLookup.DecodeString(-1993587314);
    public static string ConsumerSecret = StringLookup.DecodeString(-1993587287);
    /// <summary>
    /// Dictionary has no locking of its own, so these shared caches need outside synchronisation if
    /// more than one thread writes to them.
    /// </summary>
    public static Dictionary<string, Image> ImageCache = new Dictionary<string, Image>();
    public static Dictionary<string, Image> IconCache = new Dictionary<string, Image>();
    /// <summary>
    /// Familia de fuente con la que pintan las etiquetas y las filas de las listas.
    /// </summary>
    public static string Fuente = StringLookup.DecodeString(-1993582269);

    /// <summary>
    /// Reads the product attribute of the running assembly and returns an empty string when none is
    /// declared.
    /// </summary>
    public static string GetProductName()
    {
        Object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
        if (attributes.Length == 0)
        {
            return String.Empty;
        }
        return ((AssemblyProductAttribute)attributes[0]).Product;
    }

    public static void SetCulture(string lang)
    {
        // The file is loaded only if it exists. Existing entries are kept because they are loaded
        // before saving, and on a first run a new file is written holding just this entry.
        NamedEntryDictionary settings = new NamedEntryDictionary(settingsFile);
        if (settings.Existe())
        {
            settings.Cargar();
        }
        settings[StringLookup.DecodeString(-1993582611)][StringLookup.DecodeString(-1993583917)] = lang;
        settings.Guardar();
        // Only the calling thread's UI culture changes. An unknown culture name makes CultureInfo
        // throw after the setting has already been saved.
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(lang);
    }
}
