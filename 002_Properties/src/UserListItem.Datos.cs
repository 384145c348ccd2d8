using Twitterizer;

public sealed partial class UserListItem
{
    #region Datos del contacto
    public TwitterUser ObtenerDatosUsuario()
    {
        return this._DatosUsuario;
    }

    /// <summary>
    /// Nombre con el que se guardó la cuenta; se muestra cuando no hay datos del usuario.
    /// </summary>
    public string ObtenerUserId()
    {
        return this._UserId;
    }

    public RequestResult ObtenerRequestResult()
    {
        return this._RequestResult;
    }

    public bool ComprobarRequestAddFriend()
    {
        return this._EstáSiendoAñadido;
    }

    public void EstablecerDatosUsuario(TwitterUser usuario)
    {
        this._DatosUsuario = usuario;
    }

    public void EstablecerUserId(string userId)
    {
        this._UserId = userId;
    }

    public void EstablecerRequestResult(RequestResult resultado)
    {
        this._RequestResult = resultado;
    }
    #endregion
}
