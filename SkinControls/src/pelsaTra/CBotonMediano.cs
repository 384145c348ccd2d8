/*
 * Draws a skinned button with a fixed width of 133 pixels. Its four state images come from two
 * whole PNG files, FilaReport.png and Fila2Report.png, rather than from left, centre and right
 * pieces. ConstruirCadenaBoton builds the images through CEstructuraBotonSimple with the text
 * baked in, and runs again when Texto or the size changes. Event handlers set flags and
 * invalidate, and OnPaint picks one image from those flags to draw over a cached copy of the
 * parent's pixels. OnPaintBackground fills that cache after OnResize or OnLocationChanged drop it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;


namespace pelsaTra
{
    public class CBotonMediano : Control		
    {	
        /// <summary>
        /// Cached parent pixels used as the backdrop. Null means the next background paint copies
        /// them again.
        /// </summary>
        private Bitmap		BitMapFondo;
        /// <summary>
        /// ConstruirCadenaBoton disposes and replaces each of these four, including any bitmap set
        /// through the public setters.
        /// </summary>
        private System.Drawing.Bitmap imagenOn;
        private System.Drawing.Bitmap imagenPulsado;
        private System.Drawing.Bitmap imagenRaton;
        private System.Drawing.Bitmap imagenDesactivada;
        /// <summary>
        /// Read only by OnPaint. Pressed outranks hover, and focus adds a dashed frame on top.
        /// </summary>
        private bool raton;
        private bool focus;
        private bool pulsado;
        /// <summary>
        /// When true on an enabled button that is not pressed, only the backdrop is painted. The
        /// setter does not repaint.
        /// </summary>
        private bool seleccionado;
        private string texto = String.Empty;

        StringFormat strFormat			= new StringFormat();
        /// <summary>
        /// This font and the two colours below have no public property, so the baked text always
        /// uses them.
        /// </summary>
        Font fuente						= new Font("Verdana", 8, FontStyle.Bold);
        private System.Drawing.Color colorTexto	= Color.Black;
        /// <summary>
        /// Text colour baked into the pressed and disabled images. The normal and hover images use
        /// colorTexto.
        /// </summary>
        private System.Drawing.Color colorRaton	= Color.White;

        /// <summary>
        /// Unlike the wider buttons there is no folder field here: images are read from
        /// AppPaths.ModuleDirectory.
        /// </summary>
        public CBotonMediano()
        {            
            Invalidate();

            strFormat.Alignment		= StringAlignment.Center;		//Centramos el texto en el eje X
            strFormat.LineAlignment	= StringAlignment.Center;		//Centramos el texto en el eje Y
            // Builds the images at the default size. The first resize forces the width to 133 and
            // rebuilds them.
            ConstruirCadenaBoton();

            Invalidate();
        }

        #region Propiedades
        public string Texto
        {
            get	{	return texto;	}
            // Text is drawn into the bitmaps, so changing it rebuilds all four images.
            set	{	texto = value; ConstruirCadenaBoton(); }
        }
        //Imagen del boton cuando esta activado
        public System.Drawing.Bitmap ImagenOn
        {
            get { return imagenOn; }
            // Stored as given; nothing repaints until the next invalidation.
            set { imagenOn = value; }
        }
        //Imagen del boton cuando esta pulsado
        public System.Drawing.Bitmap ImagenPulsado
        {
            get { return imagenPulsado; }
            set { imagenPulsado = value; }
        }
        public System.Drawing.Bitmap ImagenDesactivada
        {
            get { return imagenDesactivada; }
            set { imagenDesactivada = value; }
        }
        public System.Drawing.Bitmap ImagenRaton
        {
            get { return imagenRaton; }
            set { imagenRaton = value; }
        }
        public bool Seleccionado
        {
            get { return seleccionado; }
            set { seleccionado = value; }
        }
        #endregion

        /// <summary>
        /// Any size asked for by the designer or layout is overridden to 133x22 (an image keeps its
        /// own height), and BitMapFondo is freed first so the next paint copies a background of
        /// that size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (BitMapFondo != null) BitMapFondo.Dispose();
            BitMapFondo = null;
            base.OnResize (e);
            // Setting Width raises OnResize again when the width differs. The nested call finds it
            // already 133 and leaves it unchanged.
            Width = 133;
            if (ImagenOn == null) Height= 22;
           
            // Cambio la imagen del boton al nuevo tamaño.
            ConstruirCadenaBoton();

            Invalidate();
        }

        /// <summary>
        /// The base is never called, so BackColor is not painted. The parent copy cached here
        /// stands in for it, and Parent must exist by the first paint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (BitMapFondo == null)
            {
                BitMapFondo = new System.Drawing.Bitmap(Width, Height);

                Bitmap bmp = new Bitmap(Parent.Width, Parent.Height);
                // Renders the whole parent window, frame included, so the crop below must skip the
                // frame.
                Parent.DrawToBitmap(bmp, new Rectangle(0, 0, Parent.Width, Parent.Height));

                Graphics g		= Graphics.FromImage(BitMapFondo);
                // borde is the side frame width and borde2 the caption plus top frame. For a
                // parent 816 by 639 with an 800 by 600 client area, they come to 8 and 31.
                int borde		= (Parent.Width - Parent.ClientSize.Width) / 2;
                int borde2		= Parent.Height - Parent.ClientSize.Height - borde;

                g.DrawImage(bmp,
                    new Rectangle(0, 0, BitMapFondo.Width, BitMapFondo.Height),
                    new Rectangle(Left + borde, Top + borde2, BitMapFondo.Width, BitMapFondo.Height),
                    GraphicsUnit.Pixel);

                g.Dispose();
                bmp.Dispose();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Depends on OnPaintBackground having set the cache earlier in this paint cycle.
            e.Graphics.DrawImage(BitMapFondo, 0, 0);

            if (!Enabled)
            {
                if (ImagenDesactivada != null)
                {
                    e.Graphics.DrawImage(ImagenDesactivada, 0, 0);
                }
                else
                {
                    // The clear covers the backdrop, so this fallback is an opaque gray block.
                    e.Graphics.Clear(System.Drawing.Color.Gray);

                    using (SolidBrush brocha = new SolidBrush(colorTexto))
                    e.Graphics.DrawString(Texto,
                        Font,
                        brocha,
                        new Rectangle(0, 0, Width, Height),
                        strFormat);
                }
                // A disabled button skips the focus frame.
                return;
            }
            else
            {
                if (pulsado)
                {
                    if (ImagenPulsado != null)
                    {
                        e.Graphics.DrawImage(ImagenPulsado, 0, 0);
                    }
                    else
                    {
                        // With no pressed image, the fallback is a yellow fill with no text.
                        e.Graphics.Clear(Color.Yellow);
                    }
                }
                else
                {
                    if (!this.Seleccionado)
                    {
                        if (raton)
                        {
                            if (ImagenRaton != null)
                            {
                                e.Graphics.DrawImage(ImagenRaton, 0, 0);
                            }
                            else
                            {
                                // The hover fallback fills with ForeColor and writes the text in
                                // BackColor.
                                e.Graphics.Clear(ForeColor);

                                using (SolidBrush brocha = new SolidBrush(BackColor))
                                e.Graphics.DrawString(Texto,
                                    Font,
                                    brocha,
                                    new Rectangle(0, 0, Width, Height),
                                    strFormat);
                            }
                        }
                        else
                        {
                            if (ImagenOn != null)
                            {
                                e.Graphics.DrawImage(ImagenOn, 0, 0);
                            }
                            else
                            {
                                e.Graphics.Clear(BackColor);

                                using (SolidBrush brocha = new SolidBrush(colorTexto))
                                e.Graphics.DrawString(Texto,
                                    Font,
                                    brocha,
                                    new Rectangle(0, 0, Width, Height),
                                    strFormat);
                            }
                        }
                    }
                }
            }

            // On a 133 by 22 button the dashed frame runs from (5,5) to (126,15), because it is
            // inset 5 and made 12 smaller in each direction.
            if (focus)
            {
                using (Pen	p		= new Pen(Color.Gray))
                {
                    p.DashStyle = DashStyle.Dash;

                    Rectangle rect	= new Rectangle(0, 0, Width, Height);
                    e.Graphics.DrawRectangle(p, rect.X + 5, rect.Y + 5, rect.Width - 12, rect.Height - 12);
                }
            }
        }
        /// <summary>
        /// Frees the cached background so it is copied again at the new position.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            if (BitMapFondo != null) BitMapFondo.Dispose();
            BitMapFondo = null;
            base.OnLocationChanged(e);
            Invalidate();
        }
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            focus = true;
            Invalidate();
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            focus = false;
            Invalidate();
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            raton = true;
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            raton = false;
            Invalidate();
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any mouse button sets the pressed look.
            pulsado = true;
            Invalidate();
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            pulsado = false;
            Invalidate();
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ' || e.KeyChar == '\r')
            {
                // Space and Enter raise a click reported as a single left click at (0,0).
                OnClick(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// The normal and hover states share FilaReport.png, and the pressed and disabled states
        /// share Fila2Report.png. The state images it replaces are freed. A file that fails to load
        /// leaves the previous image in the structure.
        /// </summary>
        private void ConstruirCadenaBoton()
        {
            // Its single Imagen field holds one whole image at a time; each load below replaces
            // it.
            CEstructuraBotonSimple estructura = new CEstructuraBotonSimple();

            estructura.Texto		= Texto;
            estructura.ColorTexto	= colorTexto;
            estructura.Fuente		= fuente;

            try
            {
                // The load is wrapped in its own catch, so a missing file leaves Imagen as it was
                // and the build continues.
                estructura.Imagen = CEstructuraBoton.Cargar(estructura.Imagen, Path.Combine(AppPaths.ModuleDirectory, "FilaReport.png"));
            }
            catch
            {
            }
            if (ImagenOn != null) ImagenOn.Dispose();
            // No width is passed here, unlike in the piece-based buttons.
            ImagenOn = estructura.ObtenerImagenCompleta();

            if (ImagenOn != null)
            {
                // A height mismatch sets Height, which re-enters OnResize and this method at the
                // matching height, where all four images are built. This outer call frees its
                // image and stops.
                if (Height != ImagenOn.Height)
                {
                    //alto ideal para dibujar la flecha
                    Height = ImagenOn.Height;
                    Refresh();
                    if (estructura.Imagen != null) estructura.Imagen.Dispose();
                    return;
                }
            }

            try
            {
                // The same file is loaded again for the hover state, so hover differs from normal
                // only when the fallback colours are painted.
                estructura.Imagen = CEstructuraBoton.Cargar(estructura.Imagen, Path.Combine(AppPaths.ModuleDirectory, "FilaReport.png"));
            }
            catch
            {
            }
            if (ImagenRaton != null) ImagenRaton.Dispose();
            ImagenRaton = estructura.ObtenerImagenCompleta();

            try
            {
                // The colour switch comes before the load, so it still applies if the load fails.
                estructura.ColorTexto = colorRaton;
                estructura.Imagen = CEstructuraBoton.Cargar(estructura.Imagen, Path.Combine(AppPaths.ModuleDirectory, "Fila2Report.png"));
            }
            catch
            {
            }
            if (ImagenPulsado != null) ImagenPulsado.Dispose();
            ImagenPulsado = estructura.ObtenerImagenCompleta();

            try
            {
                // The disabled state reuses the pressed file and the colour set above.
                estructura.Imagen = CEstructuraBoton.Cargar(estructura.Imagen, Path.Combine(AppPaths.ModuleDirectory, "Fila2Report.png"));
            }
            catch
            {
            }
            if (ImagenDesactivada != null) ImagenDesactivada.Dispose();
            ImagenDesactivada = estructura.ObtenerImagenCompleta();
            // Freed only after the last image is built from it.
            if (estructura.Imagen != null) estructura.Imagen.Dispose();
        }
    }
}
