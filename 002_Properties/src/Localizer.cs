using System.Resources;

/// <summary>
/// Textos de la aplicación, con claves legibles, en Localizer.resx (cultura neutra: español).
/// </summary>
internal static class Localizer
{
    /// <summary>
    /// Administrador de los textos. Una clave que no está en el fichero devuelve null.
    /// </summary>
    public static readonly ResourceManager Resources = new ResourceManager("Localizer", typeof(Localizer).Assembly);
}
