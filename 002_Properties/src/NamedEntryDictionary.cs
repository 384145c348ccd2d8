using System.Collections.Generic;
using Twitterizer;

/// <summary>
/// Clase que controla los datos de los distintos usuarios que encuentra.
/// </summary>
public sealed class NamedEntryDictionary : Dictionary<string, ValueMap>
{
    #region Constructores
    /// <summary>
    /// Entries are keyed by string; the given user is only stored alongside them.
    /// </summary>
    public NamedEntryDictionary(string user)
    {
        this._User = user;
    }
    #endregion

    #region Campos
    private string _User;
    #endregion
}
