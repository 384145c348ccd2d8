/*
 * Defines two white labels for the interface. TransparentLabel draws 8-point regular text on a
 * transparent background, and BoldLabel extends it with 12-point bold text. Both use the typeface
 * named in AppState.Fuente, and each owns a private component container that Dispose releases
 * before calling the base.
 */
using System;
using System.Drawing;

#region Clase BoldLabel
/// <summary>
/// Clase que establece el input label de control para nosotros dentro del sistema.
/// </summary>
public sealed class BoldLabel : TransparentLabel
{
    private System.ComponentModel.IContainer components;

    #region Constructores heredados
    public BoldLabel()
    {
        InitializeComponent();
        // The base constructor has already set an 8-point font and a transparent background, so
        // this replaces only the font and the background stays transparent.
        this.Font = new Font(AppState.Fuente, 12, FontStyle.Bold);
        this.ForeColor = System.Drawing.Color.White;
    }
    #endregion

    #region Miembros de IDisposable
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }
}
#endregion

#region Clase TransparentLabel
/// <summary>
/// Clase que establece el input label de control.
/// </summary>
public class TransparentLabel : System.Windows.Forms.Label
{
    private System.ComponentModel.IContainer components;

    #region Constructores heredados
    public TransparentLabel()
    {
        InitializeComponent();
        this.Font = new Font(AppState.Fuente, 8, FontStyle.Regular);
        this.ForeColor = System.Drawing.Color.White;
        this.BackColor = Color.Transparent;
    }
    #endregion

    #region Miembros de IDisposable
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }
}
#endregion
