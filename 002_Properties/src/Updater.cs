/*
 * Compares a remote version file against the running assembly's version. When the server is newer
 * and the user accepts, it downloads the installer, shows a notice, asks the application to exit
 * and starts the installer. ParseVersion turns both version strings into longs so they can be
 * compared. The update folder is deleted and recreated at the start of every check, so an
 * installer downloaded earlier is gone before the next download. StartProcess is a separate helper
 * that launches a file through the shell.
 */
#region Using directives
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;

#endregion

internal sealed partial class Updater
{

    #region Atributos

    private static string statusMessage;
    private static string downloadErrorMessage;
    private static string updateReadyMessage;
    private static string progressMessage;

    #endregion

    #region Metodos

    public Updater()
    {
    }

    public static void CheckForUpdates(bool checkOnly)
    {
        Updater.LoadMessages();
        // A file locked inside the folder makes Directory.Delete throw before any network work
        // starts.
        if (Directory.Exists(AppState.updateFolder))
        {
            Directory.Delete(AppState.updateFolder, true);
        }
        Directory.CreateDirectory(AppState.updateFolder);
        Updater.UpdateStatus updateResult = Updater.UpdateStatus.INTERNET_OR_SERVER_ERROR;
        WebClient wc = new WebClient();
        Stream webStream = wc.OpenRead(AppState.VersionInfoUrl);
        StreamReader sr = new StreamReader(webStream);
        string line;
        string serverVersion = string.Empty;
        StringBuilder releaseNotes = new StringBuilder();

        try
        {
            do
            {
                // Every line, including the final null read, is added to the release notes. The
                // version comes from the first line containing either decoded marker: its first
                // space-separated word, minus that word's first 8 characters.
                line = sr.ReadLine();
                releaseNotes.AppendLine(line);
                if (serverVersion == string.Empty && line != null)
                {
                    if ((line.ToUpper().IndexOf(StringLookup.DecodeString(-1993587490)) != -1) || (line.ToUpper().IndexOf(StringLookup.DecodeString(-1993587505)) != -1))
                    {
                        serverVersion = line.Split(' ')[0].Substring(8);
                    }
                }
            } while (line != null);
        }
        finally
        {
            webStream.Close();
            sr.Dispose();
            wc.Dispose();
        }

        bool hayNuevaVersion = false;

        // An empty server version parses to 0, so the installed version never counts as older.
        long intVersionServidor = Updater.ParseVersion(serverVersion);
        long intVersionActual = Updater.ParseVersion(Updater.GetCurrentVersion());

        if (intVersionActual < intVersionServidor)
        {
            // Only an OK from the dialog starts the download. Declining still shows and then
            // closes the progress form.
            if (DialogResult.OK == new UpdateDialog(Updater.GetCurrentVersion(), serverVersion, releaseNotes.ToString()).ShowDialog())
            {
                hayNuevaVersion = true;
                Application.DoEvents();
            }
        }
        else if (checkOnly)
        {
            // Shown only when checkOnly is set and the server version is not newer.
            MessageBox.Show(Localizer.Resources.GetString(StringLookup.DecodeString(-1993585145)));
        }

        // The form is shown on every path, even when nothing will be downloaded. DoEvents lets it
        // paint before the download blocks the UI thread.
        var frm = new DMEraser.Controls.Forms.FormProgreso(Updater.progressMessage, string.Empty);
        frm.Show();
        frm.BringToFront();
        Application.DoEvents();
        if (hayNuevaVersion)
        {
            try
            {
                wc = new WebClient();
                wc.DownloadFile(AppState.UpdateDownloadUrl, AppState.UpdateInstallerPath);
                Application.DoEvents();
                updateResult = Updater.UpdateStatus.UPDATE_SUCCESSFUL;
            }
            catch
            {
                // Any download exception is caught here and reported through the localized error
                // message.
                updateResult = Updater.UpdateStatus.UCA_INTERNET_OR_SERVER_ERROR_1;
            }
        }

        if (updateResult == Updater.UpdateStatus.UCA_INTERNET_OR_SERVER_ERROR_1)
        {
            frm.Dispose();
            MessageBox.Show(Updater.downloadErrorMessage);
        }

        if (updateResult == Updater.UpdateStatus.UPDATE_SUCCESSFUL)
        {
            try
            {
                try
                {
                    frm.Dispose();
                    MessageBox.Show(Updater.updateReadyMessage);
                    Application.DoEvents();
                    Application.Exit();
                }
                catch
                {
                }
            }
            finally
            {
                // Runs from finally, so the installer starts even if the message or the exit
                // request throws. Application.Exit returns after requesting shutdown, so execution
                // reaches this line.
                Process.Start(AppState.UpdateInstallerPath);
            }
        }

        // Disposed on every path; a second Dispose on a form already disposed above has no effect.
        frm.Dispose();
    }

    private static void LoadMessages()
    {
        Updater.statusMessage = Localizer.Resources.GetString(StringLookup.DecodeString(-1993586290));
        Updater.downloadErrorMessage = Localizer.Resources.GetString(StringLookup.DecodeString(-1993587464));
        Updater.updateReadyMessage = Localizer.Resources.GetString(StringLookup.DecodeString(-1993587564));
        Updater.progressMessage = Localizer.Resources.GetString(StringLookup.DecodeString(-1993587569));
    }

    public static string GetCurrentVersion()
    {
        return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
    }

    /// <summary>
    /// Five decimal places for each part, so no part up to 99999 reaches the next one.
    /// </summary>
    public static long ParseVersion(string vStr)
    {
        long r = 0;
        try
        {
            string[] strPartes = vStr.Split('.');
            r += (1000000000000000L * Convert.ToInt32(strPartes[0]));
            r += (10000000000L * Convert.ToInt32(strPartes[1]));
            r += (100000L * Convert.ToInt32(strPartes[2]));
            r += Convert.ToInt32(strPartes[3]);
        }
        catch { }
        return r;
    }

    /// <summary>
    /// Launches a file through the shell with the given arguments and does not wait for it to
    /// finish. Returns the exception message on failure, or an empty string on success.
    /// </summary>
    public static string StartProcess(string fileName, string args)
    {
        string r = string.Empty;
        Process command = new Process();
        command.EnableRaisingEvents = false;
        command.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
        command.StartInfo.CreateNoWindow = true;
        command.StartInfo.RedirectStandardOutput = false;
        command.StartInfo.RedirectStandardInput = false;
        command.StartInfo.UseShellExecute = true;
        command.StartInfo.FileName = fileName;
        command.StartInfo.Arguments = args;
        try
        {
            command.Start();
        }
        catch (Exception theException)
        {
            r = theException.Message;
        }
        return r;
    }

    #endregion
}
