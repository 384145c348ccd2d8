/*
 * Creates the folder named by AppState.appDataFolder when an instance is built and the folder is
 * missing.
 */
using System.IO;

//////////////////////////////////////////////////////////////////////
//  Clase encargada del bootstrapping de los datos de la aplicación 
//////////////////////////////////////////////////////////////////////
public sealed class StorageBootstrap
{
    #region Constructores
    public StorageBootstrap()
    {
        if (!Directory.Exists(AppState.appDataFolder))
        {
            Directory.CreateDirectory(AppState.appDataFolder);
        }
    }
    #endregion

    #region Miembros
    /// <summary>
    /// One TwitterSession shared by all instances, created with the type.
    /// </summary>
    private static TwitterSession _Cache = new TwitterSession();
    #endregion
}
