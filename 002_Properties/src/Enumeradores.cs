/// <summary>
/// Pantallas del asistente de alta de cuenta.
/// </summary>
public enum PanelView
{
    First,
    Second,
    Third
}

/// <summary>
/// Secciones de la ventana principal.
/// </summary>
public enum Seccion
{
    Mensajes,
    Contactos
}
