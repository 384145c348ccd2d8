/*
 * Draws a skinned push button whose look is assembled from bitmap pieces on disk. There is one
 * prebuilt image for each of four states: normal, hover, pressed and disabled.
 * ConstruirCadenaBoton builds those images through CEstructuraBoton from the 135px_Final folder
 * under Recursos\Botones, in the directory of the executing assembly's first module. It runs again
 * whenever Texto, Fuente, ColorTexto or the size changes. Mouse, focus and key handlers only set
 * flags and invalidate, and OnPaint reads those flags to pick an image to draw over a cached copy
 * of the parent's pixels. OnPaintBackground fills that cache, and OnResize and OnLocationChanged
 * drop it so the next paint copies it again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;


namespace pelsaTra
{
    public class CBotonMas : Control		
    {	
        /// <summary>
        /// The Recursos\Botones suffix is appended with a literal backslash, not through
        /// Path.Combine.
        /// </summary>
        private	string		PathBasico			= Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName ) + @"\Recursos\Botones";
        /// <summary>
        /// Every image file path below is combined with this folder, so it must be set before the
        /// first ConstruirCadenaBoton call.
        /// </summary>
        private string		PathBoton			= "";
        /// <summary>
        /// Copy of the parent's pixels behind this control, painted first as a see-through
        /// backdrop. Null means the next OnPaintBackground must copy it again.
        /// </summary>
        private Bitmap		BitMapFondo;
        /// <summary>
        /// ConstruirCadenaBoton disposes each of these four before replacing it. A bitmap handed in
        /// through the public setters is therefore disposed at the next rebuild.
        /// </summary>
        private System.Drawing.Bitmap imagenOn;
        private System.Drawing.Bitmap imagenPulsado;
        private System.Drawing.Bitmap imagenRaton;
        private System.Drawing.Bitmap imagenDesactivada;
        /// <summary>
        /// Set by the mouse and focus handlers and read only by OnPaint. The pressed flag outranks
        /// hover, and focus adds a dashed frame on top of whichever image was drawn.
        /// </summary>
        private bool raton;
        private bool focus;
        private bool pulsado;
        /// <summary>
        /// When true on an enabled button that is not pressed, OnPaint draws no state image and no
        /// text, only the backdrop. The setter does not invalidate, so the change appears at the
        /// next repaint.
        /// </summary>
        private bool seleccionado;
        private string		texto				= String.Empty;

        private System.Drawing.Color colorTexto		= Color.Black;	
        /// <summary>
        /// Passed to the image builder. The fallback text drawn when a state image is missing uses
        /// the control's Font property instead.
        /// </summary>
        private System.Drawing.Font fuente			= new Font("Verdana", 10, FontStyle.Regular);

        /// <summary>
        /// One centring format shared by every fallback DrawString call.
        /// </summary>
        StringFormat strFormat		= new StringFormat();

        public CBotonMas()
        {                     
            // Must come before ConstruirCadenaBoton below, because each file name is resolved
            // under PathBoton.
            PathBoton = Path.Combine( PathBasico, "135px_Final" );
            Invalidate();

            strFormat.Alignment		= StringAlignment.Center;		//Centramos el texto en el eje X
            strFormat.LineAlignment	= StringAlignment.Center;		//Centramos el texto en el eje Y
            // Builds the images at the default control size. A later size change rebuilds them
            // through OnResize.
            ConstruirCadenaBoton();

            Invalidate();
        }

        #region Propiedades
        public System.Drawing.Font Fuente
        {
            get	{	return fuente;	}
            // Font, colour and text are baked into the state bitmaps, so each of these setters
            // rebuilds all four images instead of affecting only the paint.
            set	{	fuente = value; ConstruirCadenaBoton();	}
        }
        public System.Drawing.Color ColorTexto
        {
            get	{	return colorTexto;	  }
            set	{	colorTexto = value; ConstruirCadenaBoton();		}
        }
        public string Texto
        {
            get	{	return texto;	}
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
        /// BitMapFondo is freed first so the next paint copies a background of the new size, then
        /// the height is forced back to 28 while there is no image (an image keeps its own height)
        /// and the images are rebuilt for the new width.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (BitMapFondo != null) BitMapFondo.Dispose();
            BitMapFondo = null;
            base.OnResize (e);
            // Setting Height here raises OnResize again from inside this handler. The nested call
            // finds the height already at 28 and changes nothing further.
            if (ImagenOn == null) Height = 28;
           
            // Cambio la imagen del boton al nuevo tamaño.
            ConstruirCadenaBoton();

            Invalidate();
        }

        /// <summary>
        /// The base method is never called, so BackColor is not painted here. The cached parent
        /// copy drawn at the start of OnPaint stands in for it. Parent must be set by the first
        /// paint, because its size is read directly.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (BitMapFondo == null)
            {
                BitMapFondo = new System.Drawing.Bitmap(Width, Height);

                Bitmap bmp = new Bitmap(Parent.Width, Parent.Height);
                // The whole parent window, including its frame and caption, is rendered into bmp,
                // so the frame has to be skipped when cropping.
                Parent.DrawToBitmap(bmp, new Rectangle(0, 0, Parent.Width, Parent.Height));

                Graphics g		= Graphics.FromImage(BitMapFondo);
                // borde is the side frame width and borde2 the caption plus top frame. For a
                // parent 816 wide with an 800-wide client area, borde is 8. For 639 high with a
                // 600-high client area, borde2 is 639 - 600 - 8 = 31.
                int borde		= (Parent.Width - Parent.ClientSize.Width) / 2;
                int borde2		= Parent.Height - Parent.ClientSize.Height - borde;

                // Copies one to one the parent area lying under this control, shifted past the
                // frame, into the cache.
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
            // Relies on OnPaintBackground having filled BitMapFondo earlier in the same paint
            // cycle.
            e.Graphics.DrawImage(BitMapFondo, 0, 0);

            // States are tested in a fixed order: disabled, then pressed, then selected, then
            // hover, then normal.
            if (!Enabled)
            {
                if (ImagenDesactivada != null)
                {
                    e.Graphics.DrawImage(ImagenDesactivada, 0, 0);
                }
                else
                {
                    // Clearing covers the whole surface, so the backdrop drawn above does not show
                    // in this fallback.
                    e.Graphics.Clear(System.Drawing.Color.Gray);

                    using (SolidBrush brocha = new SolidBrush(ColorTexto))
                    e.Graphics.DrawString(Texto,
                        Font,
                        brocha,
                        new Rectangle(0, 0, Width, Height),
                        strFormat);
                }
                // Returning here means a disabled button never draws the focus frame.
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
                        // With no pressed image, the fallback is a plain yellow fill with no text.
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
                                // The hover fallback swaps the control colours: ForeColor fills
                                // the surface and BackColor writes the text.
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

                                using (SolidBrush brocha = new SolidBrush(ColorTexto))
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

            // The frame is inset 5 pixels and made 12 narrower and shorter. On a 135 by 28 button
            // it runs from (5,5) to (128,21), leaving 7 pixels on the right and bottom.
            if (focus)
            {
                using (Pen	p	= new Pen(Color.Gray))
                {
                    p.DashStyle = DashStyle.Dash;

                    Rectangle rect = new Rectangle(0, 0, Width, Height);
                    e.Graphics.DrawRectangle(p, rect.X + 5, rect.Y + 5, rect.Width - 12, rect.Height - 12);
                }
            }
        }
        /// <summary>
        /// Forces a new background copy at the new position.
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
            // Any mouse button, not just the left one, shows the pressed look.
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
                // Space and Enter count as a click. Handlers that read the event arguments see a
                // single left click at (0,0).
                OnClick(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                e.Handled = true;
            }
            // The base handler still runs after the key has been marked handled.
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Rebuilds the four state images from files, freeing the images they replace. A missing
        /// file is swallowed by the empty catch, and the structure keeps the previous state's
        /// pieces, so a state silently reuses the last images that did load.
        /// </summary>
        private void ConstruirCadenaBoton()
        {
            // A new structure is made on each call, so pieces never carry over from an earlier
            // rebuild.
            CEstructuraBoton estructura = new CEstructuraBoton();

            estructura.Texto		= Texto;
            estructura.ColorTexto	= ColorTexto;
            estructura.Fuente		= Fuente;

            try
            {
                // The four loads share one catch, so if one file fails, the files after it in this
                // block are not loaded either.
                estructura.ImagenLeft = CEstructuraBoton.Cargar(estructura.ImagenLeft, Path.Combine(PathBoton, "left.bmp"));
                estructura.ImagenCenter = CEstructuraBoton.Cargar(estructura.ImagenCenter, Path.Combine(PathBoton, "center.bmp"));
                estructura.ImagenRight = CEstructuraBoton.Cargar(estructura.ImagenRight, Path.Combine(PathBoton, "right.bmp"));
                // The normal hover line is also used by the hover state. The pressed block swaps
                // it, and the disabled state keeps the pressed one.
                estructura.ImagenHover = CEstructuraBoton.Cargar(estructura.ImagenHover, Path.Combine(PathBoton, "HoverLine.bmp"));
            }
            catch
            {
            }
            if (ImagenOn != null) ImagenOn.Dispose();
            // Built at the current Width. Its height decides the control height below.
            ImagenOn = estructura.ObtenerImagenCompleta(Width);

            if (ImagenOn != null)
            {
                // If the image height differs, setting Height raises OnResize, which calls this
                // method again at the matching height and builds all four states. This outer call
                // then only frees its pieces and stops. For example, with 30-pixel pieces on a
                // 28-pixel control, the nested call finishes the work at 30.
                if (Height != ImagenOn.Height)
                {
                    //alto ideal para dibujar la flecha
                    Height = ImagenOn.Height;
                    Refresh();
                    estructura.LiberarPiezas();
                    return;
                }
            }

            try
            {
                // No hover-line file is loaded here, so the hover image reuses the normal state's
                // line.
                estructura.ImagenLeft = CEstructuraBoton.Cargar(estructura.ImagenLeft, Path.Combine(PathBoton, "MOUSEOVERleft.bmp"));
                estructura.ImagenCenter = CEstructuraBoton.Cargar(estructura.ImagenCenter, Path.Combine(PathBoton, "MOUSEOVERcenter.bmp"));
                estructura.ImagenRight = CEstructuraBoton.Cargar(estructura.ImagenRight, Path.Combine(PathBoton, "MOUSEOVERright.bmp"));
            }
            catch
            {
            }
            if (ImagenRaton != null) ImagenRaton.Dispose();
            ImagenRaton = estructura.ObtenerImagenCompleta(Width);

            try
            {
                estructura.ImagenLeft = CEstructuraBoton.Cargar(estructura.ImagenLeft, Path.Combine(PathBoton, "PRESIONADOleft.bmp"));
                estructura.ImagenCenter = CEstructuraBoton.Cargar(estructura.ImagenCenter, Path.Combine(PathBoton, "PRESIONADOcenter.bmp"));
                estructura.ImagenRight = CEstructuraBoton.Cargar(estructura.ImagenRight, Path.Combine(PathBoton, "PRESIONADOright.bmp"));
                estructura.ImagenHover = CEstructuraBoton.Cargar(estructura.ImagenHover, Path.Combine(PathBoton, "HoverLine3.bmp"));
            }
            catch
            {
            }
            if (ImagenPulsado != null) ImagenPulsado.Dispose();
            ImagenPulsado = estructura.ObtenerImagenCompleta(Width);

            try
            {
                estructura.ImagenLeft = CEstructuraBoton.Cargar(estructura.ImagenLeft, Path.Combine(PathBoton, "DESHABILITADOleft.bmp"));
                estructura.ImagenCenter = CEstructuraBoton.Cargar(estructura.ImagenCenter, Path.Combine(PathBoton, "DESHABILITADOcenter.bmp"));
                estructura.ImagenRight = CEstructuraBoton.Cargar(estructura.ImagenRight, Path.Combine(PathBoton, "DESHABILITADOright.bmp"));
            }
            catch
            {
            }
            if (ImagenDesactivada != null) ImagenDesactivada.Dispose();
            ImagenDesactivada = estructura.ObtenerImagenCompleta(Width);
            // Frees the pieces only after the last image is built, because every state is composed
            // from them.
            estructura.LiberarPiezas();
        }
    }
}
