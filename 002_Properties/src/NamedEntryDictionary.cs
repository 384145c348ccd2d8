using System.Collections.Generic;
using System.IO;
using System.Text;
using Twitterizer;

/// <summary>
/// Los pares clave=valor de una sección.
/// </summary>
public sealed class ValueMap : Dictionary<string, string>
{
}

/// <summary>
/// Clase que controla los datos de los distintos usuarios que encuentra.
/// </summary>
public sealed class NamedEntryDictionary : Dictionary<string, ValueMap>
{
    #region Constructores
    /// <summary>
    /// Entries are keyed by section name; the given path is the file they are read from and
    /// written to.
    /// </summary>
    public NamedEntryDictionary(string ruta)
    {
        this._Ruta = ruta;
    }
    #endregion

    #region Campos
    private string _Ruta;
    #endregion

    #region Fichero
    /// <summary>
    /// El fichero dado, cargado si existe; si no, vacío.
    /// </summary>
    public static NamedEntryDictionary Leer(string ruta)
    {
        NamedEntryDictionary entradas = new NamedEntryDictionary(ruta);
        if (entradas.Existe())
        {
            entradas.Cargar();
        }
        return entradas;
    }

    /// <summary>
    /// Una sección que no existe se crea vacía al pedirla, así que lo escrito en ella se guarda.
    /// </summary>
    public new ValueMap this[string seccion]
    {
        get
        {
            ValueMap valores;
            if (!TryGetValue(seccion, out valores))
            {
                valores = new ValueMap();
                base[seccion] = valores;
            }
            return valores;
        }
        set { base[seccion] = value; }
    }

    /// <summary>
    /// Indica si el fichero existe.
    /// </summary>
    public bool Existe()
    {
        return File.Exists(this._Ruta);
    }

    /// <summary>
    /// Carga el fichero: líneas [sección] seguidas de sus líneas clave=valor.
    /// </summary>
    public void Cargar()
    {
        ValueMap actual = null;
        foreach (string linea in File.ReadAllLines(this._Ruta, Encoding.UTF8))
        {
            if (linea.StartsWith("[") && linea.EndsWith("]"))
            {
                actual = this[linea.Substring(1, linea.Length - 2)];
            }
            else if (actual != null && linea.IndexOf('=') > -1)
            {
                int igual = linea.IndexOf('=');
                actual[linea.Substring(0, igual)] = linea.Substring(igual + 1);
            }
        }
    }

    /// <summary>
    /// Escribe el fichero, creando su carpeta si no existe.
    /// </summary>
    public void Guardar()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(this._Ruta)));
        StringBuilder texto = new StringBuilder();
        foreach (KeyValuePair<string, ValueMap> seccion in this)
        {
            texto.AppendLine("[" + seccion.Key + "]");
            foreach (KeyValuePair<string, string> valor in seccion.Value)
            {
                texto.AppendLine(valor.Key + "=" + valor.Value);
            }
        }
        File.WriteAllText(this._Ruta, texto.ToString(), new UTF8Encoding(false));
    }
    #endregion
}
