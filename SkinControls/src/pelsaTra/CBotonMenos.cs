/*
 * Draws a skinned push button from bitmap pieces in the 135px_Final folder under Recursos\Botones,
 * beside the executing assembly's first module. Its pressed and normal states use their own
 * HoverLinemenos and HoverLine3menos line files. ConstruirCadenaBoton composes one image per state
 * (normal, hover, pressed, disabled) through CEstructuraBoton, and is rerun by the Texto, Fuente
 * and ColorTexto setters and by OnResize. Input handlers only flip flags and invalidate, and
 * OnPaint draws the matching image over a cached copy of the parent's pixels. OnPaintBackground
 * makes that copy, and OnResize and OnLocationChanged discard it.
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
    public class CBotonMenos : Control		
    {	
        /// <summary>
        /// The Recursos\Botones suffix is joined with a literal backslash rather than Path.Combine.
        /// </summary>
        private	string		PathBasico			= Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName ) + @"\Recursos\Botones";
        /// <summary>
        /// Each image file is resolved under this folder, so the constructor sets it before
        /// building any images.
        /// </summary>
        private string		PathBoton			= "";
        /// <summary>
        /// Copy of the parent's pixels behind the control. Null means it must be copied again at
        /// the next background paint.
        /// </summary>
        private Bitmap		BitMapFondo;
        /// <summary>
        /// Each of these four is disposed by ConstruirCadenaBoton before being replaced, including
        /// a bitmap assigned from outside.
        /// </summary>
        private System.Drawing.Bitmap imagenOn;
        private System.Drawing.Bitmap imagenPulsado;
        private System.Drawing.Bitmap imagenRaton;
        private System.Drawing.Bitmap imagenDesactivada;
        /// <summary>
        /// Read only by OnPaint. Pressed outranks hover, and focus draws an extra dashed frame.
        /// </summary>
        private bool raton;
        private bool focus;
        private bool pulsado;
        /// <summary>
        /// An enabled button that is not pressed and is marked selected shows only the backdrop.
        /// The setter does not repaint.
        /// </summary>
        private bool seleccionado;
        private string		texto				= String.Empty;
        
        private System.Drawing.Color colorTexto		= System.Drawing.Color.Black;
        /// <summary>
        /// Given to the image builder. The fallback text uses the control's Font property instead.
        /// </summary>
        private System.Drawing.Font fuente			= new Font("Verdana", 10, FontStyle.Regular);
        
        /// <summary>
        /// Shared centring format for every fallback DrawString.
        /// </summary>
        StringFormat strFormat		= new StringFormat();

        public CBotonMenos()
        {                     
            // Has to precede ConstruirCadenaBoton, which combines every file name with PathBoton.
            PathBoton = Path.Combine( PathBasico, "135px_Final" );
            Invalidate();

            strFormat.Alignment		= StringAlignment.Center;		//Centramos el texto en el eje X
            strFormat.LineAlignment	= StringAlignment.Center;		//Centramos el texto en el eje Y
            // Builds images at the default size. A later resize rebuilds them through OnResize.
            ConstruirCadenaBoton();

            Invalidate();
        }

        #region Propiedades
        public System.Drawing.Font Fuente
        {
            get	{	return fuente;	}
            // Text, font and colour are drawn into the bitmaps, so each of these setters rebuilds
            // all four state images.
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
            // Stored as given without a repaint.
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
        /// The background cache is freed before the height is forced to 28 (only while there is no
        /// image; an image keeps its own height), so the next paint copies the parent area at the
        /// new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (BitMapFondo != null) BitMapFondo.Dispose();
            BitMapFondo = null;
            base.OnResize (e);
            // This assignment re-enters OnResize when the height differs. The nested call sees 28
            // already and changes nothing.
            if (ImagenOn == null) Height = 28;
           
            // Cambio la imagen del boton al nuevo tamaño.
            ConstruirCadenaBoton();

            Invalidate();
        }

        /// <summary>
        /// The base is never called, so BackColor is never painted. The cached parent copy replaces
        /// it, which requires Parent to be set at the first paint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (BitMapFondo == null)
            {
                BitMapFondo = new System.Drawing.Bitmap(Width, Height);

                Bitmap bmp = new Bitmap(Parent.Width, Parent.Height);
                // Rendering includes the parent's frame and caption, which the offsets below skip.
                Parent.DrawToBitmap(bmp, new Rectangle(0, 0, Parent.Width, Parent.Height));

                Graphics g		= Graphics.FromImage(BitMapFondo);
                // For a parent 816 by 639 around an 800 by 600 client area, borde is (816 - 800) /
                // 2 = 8 and borde2 is 639 - 600 - 8 = 31.
                int borde		= (Parent.Width - Parent.ClientSize.Width) / 2;
                int borde2		= Parent.Height - Parent.ClientSize.Height - borde;

                // Copies the parent area under this control one to one into the cache.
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
            // Relies on OnPaintBackground having filled the cache earlier in this paint cycle.
            e.Graphics.DrawImage(BitMapFondo, 0, 0);

            // Disabled is tested first, then pressed, selected, hover and normal.
            if (!Enabled)
            {
                if (ImagenDesactivada != null)
                {
                    e.Graphics.DrawImage(ImagenDesactivada, 0, 0);
                }
                else
                {
                    // The clear hides the backdrop, so this fallback is opaque gray.
                    e.Graphics.Clear(System.Drawing.Color.Gray);

                    using (SolidBrush brocha = new SolidBrush(ColorTexto))
                    e.Graphics.DrawString(Texto,
                        Font,
                        brocha,
                        new Rectangle(0, 0, Width, Height),
                        strFormat);
                }
                // A disabled button returns before the focus frame is drawn.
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
                        // A missing pressed image falls back to a yellow fill with no text.
                        e.Graphics.Clear(Color.Yellow);
                    }
                }
                else
                {
                    if(!this.Seleccionado)
                    {
                        if (raton)
                        {
                            if (ImagenRaton != null)
                            {
                                e.Graphics.DrawImage(ImagenRaton, 0, 0);
                            }
                            else
                            {
                                // The hover fallback swaps colours: ForeColor for the fill and
                                // BackColor for the text.
                                e.Graphics.Clear(ForeColor);

                                using (SolidBrush brocha = new SolidBrush(BackColor))
                                e.Graphics.DrawString(Texto,
                                    this.Font,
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
            // The frame is inset 5 and made 12 smaller. On a 135 by 28 button it spans (5,5) to
            // (128,21).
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
        /// Frees the background cache so it is copied again at the new position.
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
            // Pressed is set for any mouse button, not only the left.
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
                // Space and Enter raise a click with arguments describing one left click at (0,0).
                OnClick(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                e.Handled = true;
            }
            // The base handler runs even when the key was handled.
            base.OnKeyPress(e);
        }
        /// <summary>
        /// Frees the state images it replaces. A failed load is ignored and the structure keeps the
        /// previous pieces, so a missing state falls back to the last images that did load.
        /// </summary>
        private void ConstruirCadenaBoton()
        {
            // Each call starts from a new structure, so no pieces survive from an earlier rebuild.
            CEstructuraBoton estructura = new CEstructuraBoton();

            estructura.Texto		= Texto;
            estructura.ColorTexto	= ColorTexto;
            estructura.Fuente		= Fuente;

            try
            {
                // One catch covers the four loads, so a failing file also skips the loads after it
                // in this block.
                estructura.ImagenLeft = CEstructuraBoton.Cargar(estructura.ImagenLeft, Path.Combine(PathBoton, "left.bmp"));
                estructura.ImagenCenter = CEstructuraBoton.Cargar(estructura.ImagenCenter, Path.Combine(PathBoton, "center.bmp"));
                estructura.ImagenRight = CEstructuraBoton.Cargar(estructura.ImagenRight, Path.Combine(PathBoton, "right.bmp"));
                // This line image serves the normal and hover states. The pressed block replaces
                // it, and the disabled state keeps the pressed one.
                estructura.ImagenHover = CEstructuraBoton.Cargar(estructura.ImagenHover, Path.Combine(PathBoton, "HoverLinemenos.bmp"));
            }
            catch
            {
            }
            if (ImagenOn != null) ImagenOn.Dispose();
            // Composed at the current Width. Its height drives the height check below.
            ImagenOn = estructura.ObtenerImagenCompleta(Width);

            if (ImagenOn != null)
            {
                // Changing Height re-enters OnResize, and through it this method, at the new
                // height, where all four images get built. This outer call frees its pieces and
                // returns. For instance, 30-pixel pieces on a 28-pixel control finish in the
                // nested call.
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
                // The hover block loads no line file and keeps the normal one.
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
                // Loaded last in this block, so the disabled state below also uses this line.
                estructura.ImagenHover = CEstructuraBoton.Cargar(estructura.ImagenHover, Path.Combine(PathBoton, "HoverLine3menos.bmp"));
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
            // The pieces are freed only once every state image has been built from them.
            estructura.LiberarPiezas();
        }
    }
}
