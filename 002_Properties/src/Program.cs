using System;
using System.Windows.Forms;
using MiMenu;

/// <summary>
/// Arranque de la aplicación.
/// </summary>
internal static class Program
{
    /// <summary>
    /// Aplica el idioma guardado, muestra la pantalla de inicio mientras se crea la ventana
    /// principal y la ejecuta.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        string idioma;
        if (NamedEntryDictionary.Leer(AppState.settingsFile)[StringLookup.DecodeString(-1993582611)].TryGetValue(StringLookup.DecodeString(-1993583917), out idioma))
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(idioma);
        }
        SplashScreen.Instance.Show();
        MainForm principal = new MainForm();
        SplashScreen.Instance.Hide();
        Application.Run(principal);
    }
}
