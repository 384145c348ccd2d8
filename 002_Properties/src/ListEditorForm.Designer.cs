using System;
using System.Windows.Forms;
using pelsaTra;

public sealed partial class ListEditorForm
{
    #region Constantes
    /// <summary>
    /// Secciones del fichero de configuración que guardan cada lista.
    /// </summary>
    private const string SeccionDisponibles = "ListaDisponibles";
    private const string SeccionSeleccionados = "ListaSeleccionados";
    #endregion

    #region Código generado por el Diseñador de Windows Forms
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.pnlFondo = new CPanelTextura();
        this.lblTitulo = new System.Windows.Forms.Label();
        this.lblDescripcion = new System.Windows.Forms.Label();
        this.pnlDisponibles = new CPanelTextura();
        this.lblDisponibles = new System.Windows.Forms.Label();
        this.lstDisponibles = new System.Windows.Forms.ListBox();
        this.txtNuevo = new System.Windows.Forms.TextBox();
        this.btnAñadirDisponible = new CBotonMas();
        this.btnQuitarDisponible = new CBotonMenos();
        this.pnlSeleccionados = new CPanelTextura();
        this.lblSeleccionados = new System.Windows.Forms.Label();
        this.lstSeleccionados = new System.Windows.Forms.ListBox();
        this.txtSeleccionado = new System.Windows.Forms.TextBox();
        this.btnAñadirSeleccionado = new CBotonMas();
        this.btnQuitarSeleccionado = new CBotonMenos();
        this.btnAceptar = new CBoton();
        this.btnCancelar = new CBoton();
        this.pnApp.SuspendLayout();
        this.pnlFondo.SuspendLayout();
        this.pnlDisponibles.SuspendLayout();
        this.pnlSeleccionados.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnApp
        // 
        this.pnApp.Controls.Add(this.pnlFondo);
        this.pnApp.Size = new System.Drawing.Size(560, 393);
        // 
        // pnlFondo
        // 
        this.pnlFondo.Controls.Add(this.lblTitulo);
        this.pnlFondo.Controls.Add(this.lblDescripcion);
        this.pnlFondo.Controls.Add(this.pnlDisponibles);
        this.pnlFondo.Controls.Add(this.pnlSeleccionados);
        this.pnlFondo.Controls.Add(this.btnAceptar);
        this.pnlFondo.Controls.Add(this.btnCancelar);
        this.pnlFondo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlFondo.Name = "pnlFondo";
        // 
        // lblTitulo
        // 
        this.lblTitulo.AutoSize = true;
        this.lblTitulo.BackColor = System.Drawing.Color.Transparent;
        this.lblTitulo.Font = new System.Drawing.Font(AppState.Fuente, 12F, System.Drawing.FontStyle.Bold);
        this.lblTitulo.Location = new System.Drawing.Point(12, 10);
        this.lblTitulo.Name = "lblTitulo";
        // 
        // lblDescripcion
        // 
        this.lblDescripcion.AutoSize = true;
        this.lblDescripcion.BackColor = System.Drawing.Color.Transparent;
        this.lblDescripcion.Location = new System.Drawing.Point(14, 36);
        this.lblDescripcion.Name = "lblDescripcion";
        // 
        // pnlDisponibles
        // 
        this.pnlDisponibles.Controls.Add(this.lblDisponibles);
        this.pnlDisponibles.Controls.Add(this.lstDisponibles);
        this.pnlDisponibles.Controls.Add(this.txtNuevo);
        this.pnlDisponibles.Controls.Add(this.btnAñadirDisponible);
        this.pnlDisponibles.Controls.Add(this.btnQuitarDisponible);
        this.pnlDisponibles.Location = new System.Drawing.Point(12, 60);
        this.pnlDisponibles.Name = "pnlDisponibles";
        this.pnlDisponibles.Size = new System.Drawing.Size(262, 270);
        // 
        // lblDisponibles
        // 
        this.lblDisponibles.AutoSize = true;
        this.lblDisponibles.BackColor = System.Drawing.Color.Transparent;
        this.lblDisponibles.Location = new System.Drawing.Point(8, 8);
        this.lblDisponibles.Name = "lblDisponibles";
        // 
        // lstDisponibles
        // 
        this.lstDisponibles.BackColor = System.Drawing.SystemColors.Window;
        this.lstDisponibles.Location = new System.Drawing.Point(8, 28);
        this.lstDisponibles.Name = "lstDisponibles";
        this.lstDisponibles.Size = new System.Drawing.Size(246, 160);
        // 
        // txtNuevo
        // 
        this.txtNuevo.Location = new System.Drawing.Point(8, 196);
        this.txtNuevo.Name = "txtNuevo";
        this.txtNuevo.Size = new System.Drawing.Size(246, 20);
        // 
        // btnAñadirDisponible
        // 
        this.btnAñadirDisponible.Location = new System.Drawing.Point(8, 226);
        this.btnAñadirDisponible.Name = "btnAñadirDisponible";
        this.btnAñadirDisponible.Size = new System.Drawing.Size(120, 28);
        this.btnAñadirDisponible.Texto = "+";
        this.btnAñadirDisponible.Click += new System.EventHandler(this.btnAñadirDisponible_Click);
        // 
        // btnQuitarDisponible
        // 
        this.btnQuitarDisponible.Location = new System.Drawing.Point(134, 226);
        this.btnQuitarDisponible.Name = "btnQuitarDisponible";
        this.btnQuitarDisponible.Size = new System.Drawing.Size(120, 28);
        this.btnQuitarDisponible.Texto = "-";
        this.btnQuitarDisponible.Click += new System.EventHandler(this.btnQuitarDisponible_Click);
        // 
        // pnlSeleccionados
        // 
        this.pnlSeleccionados.Controls.Add(this.lblSeleccionados);
        this.pnlSeleccionados.Controls.Add(this.lstSeleccionados);
        this.pnlSeleccionados.Controls.Add(this.txtSeleccionado);
        this.pnlSeleccionados.Controls.Add(this.btnAñadirSeleccionado);
        this.pnlSeleccionados.Controls.Add(this.btnQuitarSeleccionado);
        this.pnlSeleccionados.Location = new System.Drawing.Point(286, 60);
        this.pnlSeleccionados.Name = "pnlSeleccionados";
        this.pnlSeleccionados.Size = new System.Drawing.Size(262, 270);
        // 
        // lblSeleccionados
        // 
        this.lblSeleccionados.AutoSize = true;
        this.lblSeleccionados.BackColor = System.Drawing.Color.Transparent;
        this.lblSeleccionados.Location = new System.Drawing.Point(8, 8);
        this.lblSeleccionados.Name = "lblSeleccionados";
        // 
        // lstSeleccionados
        // 
        this.lstSeleccionados.BackColor = System.Drawing.SystemColors.Window;
        this.lstSeleccionados.Location = new System.Drawing.Point(8, 28);
        this.lstSeleccionados.Name = "lstSeleccionados";
        this.lstSeleccionados.Size = new System.Drawing.Size(246, 160);
        // 
        // txtSeleccionado
        // 
        this.txtSeleccionado.Location = new System.Drawing.Point(8, 196);
        this.txtSeleccionado.Name = "txtSeleccionado";
        this.txtSeleccionado.Size = new System.Drawing.Size(246, 20);
        // 
        // btnAñadirSeleccionado
        // 
        this.btnAñadirSeleccionado.Location = new System.Drawing.Point(8, 226);
        this.btnAñadirSeleccionado.Name = "btnAñadirSeleccionado";
        this.btnAñadirSeleccionado.Size = new System.Drawing.Size(120, 28);
        this.btnAñadirSeleccionado.Texto = "+";
        this.btnAñadirSeleccionado.Click += new System.EventHandler(this.btnAñadirSeleccionado_Click);
        // 
        // btnQuitarSeleccionado
        // 
        this.btnQuitarSeleccionado.Location = new System.Drawing.Point(134, 226);
        this.btnQuitarSeleccionado.Name = "btnQuitarSeleccionado";
        this.btnQuitarSeleccionado.Size = new System.Drawing.Size(120, 28);
        this.btnQuitarSeleccionado.Texto = "-";
        this.btnQuitarSeleccionado.Click += new System.EventHandler(this.btnQuitarSeleccionado_Click);
        // 
        // btnAceptar
        // 
        this.btnAceptar.Location = new System.Drawing.Point(282, 345);
        this.btnAceptar.Name = "btnAceptar";
        this.btnAceptar.Size = new System.Drawing.Size(130, 28);
        this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
        // 
        // btnCancelar
        // 
        this.btnCancelar.Location = new System.Drawing.Point(418, 345);
        this.btnCancelar.Name = "btnCancelar";
        this.btnCancelar.Size = new System.Drawing.Size(130, 28);
        this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
        // 
        // ListEditorForm
        // 
        this.BotonMinimizar = false;
        this.BotonRestaurar = false;
        this.ClientSize = new System.Drawing.Size(560, 450);
        this.Name = "ListEditorForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.SubTitulo = string.Empty;
        this.Controls.SetChildIndex(this.pnApp, 0);
        this.pnlDisponibles.ResumeLayout(false);
        this.pnlDisponibles.PerformLayout();
        this.pnlSeleccionados.ResumeLayout(false);
        this.pnlSeleccionados.PerformLayout();
        this.pnlFondo.ResumeLayout(false);
        this.pnlFondo.PerformLayout();
        this.pnApp.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    #endregion

    #region Métodos
    /// <summary>
    /// Textos de la ventana.
    /// </summary>
    private void Translate()
    {
        this.Titulo = Localizer.Resources.GetString("LISTAS_TITULO");
        this.lblTitulo.Text = Localizer.Resources.GetString("LISTAS_TITULO");
        this.lblDescripcion.Text = Localizer.Resources.GetString("LISTAS_DESCRIPCION");
        this.lblDisponibles.Text = Localizer.Resources.GetString("LISTAS_DISPONIBLES");
        this.lblSeleccionados.Text = Localizer.Resources.GetString("LISTAS_SELECCIONADOS");
        this.btnAceptar.Texto = Localizer.Resources.GetString("MAIN_ACEPTAR");
        this.btnCancelar.Texto = Localizer.Resources.GetString("MAIN_CANCELAR");
    }

    /// <summary>
    /// Carga cada lista de su sección del fichero de configuración.
    /// </summary>
    private void CargarListas()
    {
        NamedEntryDictionary configuracion = NamedEntryDictionary.Leer(AppState.settingsFile);
        this.lstDisponibles.Items.Clear();
        this.lstDisponibles.Items.AddRange(new System.Collections.Generic.List<string>(configuracion[SeccionDisponibles].Values).ToArray());
        this.lstSeleccionados.Items.Clear();
        this.lstSeleccionados.Items.AddRange(new System.Collections.Generic.List<string>(configuracion[SeccionSeleccionados].Values).ToArray());
    }

    /// <summary>
    /// Guarda las dos listas en sus secciones, sustituyendo lo que hubiera.
    /// </summary>
    private void GuardarListas()
    {
        NamedEntryDictionary configuracion = NamedEntryDictionary.Leer(AppState.settingsFile);
        configuracion[SeccionDisponibles] = ValoresDe(this.lstDisponibles);
        configuracion[SeccionSeleccionados] = ValoresDe(this.lstSeleccionados);
        configuracion.Guardar();
    }

    private static ValueMap ValoresDe(ListBox lista)
    {
        ValueMap valores = new ValueMap();
        for (int i = 0; i < lista.Items.Count; i++)
        {
            valores.Add(i.ToString(), lista.Items[i].ToString());
        }
        return valores;
    }

    /// <summary>
    /// Foco en la primera caja.
    /// </summary>
    private void Ready()
    {
        this.ActiveControl = this.txtNuevo;
    }

    private static void Añadir(ListBox lista, TextBox caja)
    {
        if (caja.Text.Trim().Length > 0)
        {
            lista.Items.Add(caja.Text.Trim());
            caja.Text = string.Empty;
        }
    }

    private static void Quitar(ListBox lista)
    {
        if (lista.SelectedIndex >= 0)
        {
            lista.Items.RemoveAt(lista.SelectedIndex);
        }
    }

    private void btnAñadirDisponible_Click(object sender, EventArgs e)
    {
        Añadir(this.lstDisponibles, this.txtNuevo);
    }

    private void btnQuitarDisponible_Click(object sender, EventArgs e)
    {
        Quitar(this.lstDisponibles);
    }

    private void btnAñadirSeleccionado_Click(object sender, EventArgs e)
    {
        Añadir(this.lstSeleccionados, this.txtSeleccionado);
    }

    private void btnQuitarSeleccionado_Click(object sender, EventArgs e)
    {
        Quitar(this.lstSeleccionados);
    }

    private void btnAceptar_Click(object sender, EventArgs e)
    {
        GuardarListas();
        this.DialogResult = DialogResult.OK;
    }

    private void btnCancelar_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }
    #endregion
}
