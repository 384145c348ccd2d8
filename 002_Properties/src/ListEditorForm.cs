/*
 * Declares the controls of an editor form built on frmBase: two list boxes with add and remove
 * buttons for each, text boxes, labels, textured panels, and accept and cancel buttons.
 * Construction runs InitializeComponent, Translate, CargarListas and Ready in that order. Dispose
 * releases the component container before the base form.
 */
using System;
using pelsaTra;

public sealed partial class ListEditorForm : frmBase
{
    #region Controles
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListBox lstDisponibles;
    private System.Windows.Forms.TextBox txtNuevo;
    private CBoton btnAceptar;
    private CBoton btnCancelar;
    private CBotonMas btnAñadirDisponible;
    private CBotonMenos btnQuitarDisponible;
    private System.Windows.Forms.Label lblDisponibles;
    private CBotonMenos btnQuitarSeleccionado;
    private CBotonMas btnAñadirSeleccionado;
    private System.Windows.Forms.ListBox lstSeleccionados;
    private System.Windows.Forms.Label lblTitulo;
    private System.Windows.Forms.Label lblSeleccionados;
    private System.Windows.Forms.TextBox txtSeleccionado;
    private System.Windows.Forms.Label lblDescripcion;
    private CPanelTextura pnlFondo;
    private CPanelTextura pnlDisponibles;
    private CPanelTextura pnlSeleccionados;
    #endregion

    #region Constructores
    public ListEditorForm()
    {
        // Kept first, since the control fields above have no initializer of their own.
        InitializeComponent();
        Translate();
        CargarListas();
        Ready();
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
}
