using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace pelsaTra
{
  /// <summary>
  /// Button drawn from three-piece bitmap templates (left, centre, right) under
  /// Imagenes\plantillaBoton beside the assembly. It has normal (on), hover (rak) and pressed
  /// (pulsado) images.
  /// </summary>
  public class CBoton : System.Windows.Forms.Control
  {
    #region Miembros Privados

    private Bitmap ImagenInterior;
    /// <summary>
    /// Folder of the module holding this code, with a trailing backslash.
    /// </summary>
    private string directorioPrincipal = Path.GetDirectoryName( Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + @"\Imagenes\";
    private string directorioPlantillas = String.Empty;

    private string TextoDelControl = String.Empty;
    private Color ColorTextoDelControl = Color.Black;
    private System.Drawing.Font FuenteDelBoton = new System.Drawing.Font("Arial", 10, FontStyle.Regular);

    private bool c_hasGotFocus = false;
    private Bitmap imgOn;
    private Bitmap imgRatón;
    private Bitmap m_imgPulsado;
    private bool m_mouseEnter = false;
    private bool m_mouseDown = false;
    private bool m_seleccionado = false;
    private Bitmap imgDesactivado;

    System.Drawing.StringFormat sf = new System.Drawing.StringFormat();

    #endregion Miembros Privados

    #region Miembros Públicos

    /// <summary>
    /// Constructor de la Clase
    /// </summary>
    public CBoton( ) : base()
    {
            directorioPlantillas = System.IO.Path.Combine(
                                                          this.directorioPrincipal
                                                          , @"plantillaBoton"
                                                         );
    
            // hago el Refrecso del Componete
            Invalidate(); // Repinto el Componete

            // Centra el texto en el Componente
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            // Hago las imagenes
            ImagenesBoton();

            // Refresco la imagen
            Invalidate ();
    }

    /// <summary>
    /// Devuelve y obtiene el tipo de fuente que estamos utilizando con el control
    /// </summary>
    public Font Fuente
    {
      get { return FuenteDelBoton; }
      set { FuenteDelBoton = value; ImagenesBoton(); }
    }
    
    /// <summary>
    /// Devuelve y obtiene el color de la fuente de este control
    /// </summary>
    public Color ColorTexto
    {
      get { return this.ColorTextoDelControl; }
      // The state images are rebuilt because they are built from Texto, ColorTexto and Fuente.
      set 
      {
          // Modifica la fuente del texto del control y lo devuelve 
          this.ColorTextoDelControl = value;


          // Hago las imagenes
          ImagenesBoton();        
      }
    }

    /// <summary>
    /// Texto que tiene el control, lo obtiene y lo devuelve
    /// </summary>
    public string Texto
    {
      get { return this.TextoDelControl; }
      set { 
          this.TextoDelControl = value;

          // Hago las imagenes
          ImagenesBoton();
      }
    }


    public Bitmap ImagenOn
    {
        get { return imgOn; }
        set { imgOn = value; }
    }

    public Bitmap ImagenPulsado
    {
        get { return m_imgPulsado; }
        set { m_imgPulsado = value; }
    }

    public Bitmap ImagenDesactivada
    {
        get { return imgDesactivado; }
        set { imgDesactivado = value; }
    }

    public Bitmap ImagenRaton
    {
        get { return imgRatón; }
        set { imgRatón = value; }
    }

    /// <summary>
    /// When true and the button is not pressed, OnPaint draws no state image over the captured
    /// background. Changing it does not repaint; call Invalidate to show the change.
    /// </summary>
    public bool Seleccionado
    {
      get{return this.m_seleccionado;}
      set
      {
          this.m_seleccionado = value;
      }
    }
    #endregion Miembros Públicos
    #region Métodos Privados

    /// <summary>
    /// Se lanza cuando el control cambia de tamaño
    /// </summary>
    /// <param name="e">Parametro del evento que se lanza cuando el control cambia de tamaño</param>
    protected override void OnResize(System.EventArgs e)
    {
        // Freeing the snapshot makes OnPaintBackground capture the parent again at the new size.
        if (ImagenInterior != null) ImagenInterior.Dispose();
        ImagenInterior = null;

      // Setting Height below raises OnResize again whenever the value changes, and each pass
      // rebuilds the images.
      base.OnResize( e);

        // Hago las imagenes
        ImagenesBoton();

        // Ajusto la posición del Control; con imagen, el alto es el de la imagen
        if (ImagenOn == null) Height = 28;

        // Every resize replaces Fuente with Arial 10 bold and rebuilds the images with it, so a
        // font set earlier is lost. Set Fuente after sizing.
        Fuente = new System.Drawing.Font( "Arial", 10, System.Drawing.FontStyle.Bold);

        Invalidate();
   }

    /// <summary>
    /// Se lanza el evento de pintar el fondo del componente
    /// </summary>
    /// <param name="pevent"></param>
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
        // Copies the part of the parent that lies under the button, so the button appears to sit
        // on the parent's surface. The copy is cached until the size or location changes, and
        // Parent must be set. For a parent 816 wide with a client width of 800, iAncho = 8. For a
        // parent 639 high with a client height of 600, iAlto = 639 − 600 − 8 = 31.
        if ( ImagenInterior == null)
        {
          ImagenInterior = new Bitmap( this.Width, this.Height);

          Bitmap bTemp = new Bitmap( Parent.Width, Parent.Height);
          Parent.DrawToBitmap( bTemp, new Rectangle( 0, 0, Parent.Width, Parent.Height));
          Graphics g = Graphics.FromImage( ImagenInterior);
          int iAncho = (Parent.Width - Parent.ClientSize.Width)/2;
          int iAlto = Parent.Height - Parent.ClientSize.Height - iAncho;

          g.DrawImage( bTemp, new Rectangle( 0, 0, ImagenInterior.Width, ImagenInterior.Height),new Rectangle(this.Left+iAncho, this.Top+iAlto, ImagenInterior.Width, ImagenInterior.Height), GraphicsUnit.Pixel);
          g.Dispose();
          bTemp.Dispose();
        }
   }

    /// <summary>
    /// Se lanza el evento para pintar el control
    /// </summary>
    /// <param name="e">PaintEventArg especificas del control</param>
    protected override void OnPaint(PaintEventArgs e)
    {
      // Pinto la imagen que hay dentro
      e.Graphics.DrawImage( ImagenInterior, 0 , 0);

      // Miro si el Botón está Habilitado o no
      if ( !Enabled)
      {
          if (imgDesactivado != null)
          {
              e.Graphics.DrawImage(imgDesactivado, 0, 0);
          }
          else
          {
              // This fallback uses the inherited Font, not Fuente.
              e.Graphics.Clear(Color.Gray);
              using (SolidBrush brocha = new SolidBrush(ColorTexto)) e.Graphics.DrawString(Texto, Font, brocha, new Rectangle(0, 0, Width, Height), sf);
          }
          return;
      }
      else
      {
        // The pressed state takes priority over hover and over Seleccionado.
        if ( m_mouseDown)
        {
          if ( m_imgPulsado != null)
            e.Graphics.DrawImage( m_imgPulsado, 0, 0);
          else
            e.Graphics.Clear ( Color.Yellow);

        }
        else
          if ( !Seleccionado)
          {
              if ( this.m_mouseEnter )
              {

                  if (imgRatón != null)
                  {
                      e.Graphics.DrawImage(imgRatón, 0, 0);
                  }
                  else
                  {
                      e.Graphics.Clear(ForeColor);
                      using (SolidBrush brocha = new SolidBrush(System.Drawing.Color.White)) e.Graphics.DrawString(Texto, Font, brocha, new Rectangle(0, 0, Width, Height), sf);
                  }
              }
              else
              {
                  if (imgOn != null)
                  {
                      e.Graphics.DrawImage(imgOn, 0, 0);
                  }
                  else
                  {
                      e.Graphics.Clear(BackColor);
                      using (SolidBrush brocha = new SolidBrush(System.Drawing.Color.White)) e.Graphics.DrawString(Texto, Font, brocha, new Rectangle(0, 0, Width, Height), sf);
                  }
              }
          }
      }

      // The focus box is drawn over every enabled state. A disabled button returns earlier and
      // never shows it. For 100 × 28, the dashed box spans x 5 to 93 and y 5 to 21.
      if ( c_hasGotFocus)
      {
          using (System.Drawing.Pen pen = new System.Drawing.Pen ( Color.Gray))
          {
            pen.DashStyle = DashStyle.Dash;
            System.Drawing.Rectangle rec = new Rectangle(0, 0, Width, Height);
          
            e.Graphics.DrawRectangle( pen, rec.X + 5, rec.Y + 5, rec.Width - 12, rec.Height - 12);
          }
      }

    }

    /// <summary>
    /// Se lanza el evento cuando cambia de posición el control
    /// </summary>
    /// <param name="e">PaintEventArg especificas del control</param>
    protected override void OnLocationChanged(EventArgs e)
    {
      // A move changes which part of the parent lies underneath, so the snapshot must be taken
      // again.
      if (ImagenInterior != null) ImagenInterior.Dispose();
      ImagenInterior = null;
      base.OnLocationChanged(e);
    }

    /// <summary>
    /// Se lanza el evento cuando entra en foco el botón
    /// </summary>
    /// <param name="e">PaintEventArg especificas del control</param>
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      c_hasGotFocus = true;
      Invalidate();
    }

    /// <summary>
    /// Se lanza el vento cuando pierde el foco el control
    /// </summary>
    /// <param name="e">PaintEventArg especificas del control</param>
    protected override void OnLostFocus(EventArgs e)
    {
      base.OnLostFocus(e);
      c_hasGotFocus = false;
      Invalidate();
    }

    /// <summary>
    /// Se lanza el evento cuando el ratón entra dentro del control
    /// </summary>
    /// <param name="e">PaintEventArg especificas del control</param>
    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);
      m_mouseEnter = true;
      Invalidate();
    }

    /// <summary>
    /// Se lanza el evento cuando el ratón está fuera del control
    /// </summary>
    /// <param name="e">PaintEventArg especificas del control</param>
    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      m_mouseEnter = false;
      Invalidate();
    }

    /// <summary>
    /// Se lanza el evento cuando el ratón está pulsado sobre el control
    /// </summary>
    /// <param name="e">PaintEventArg especificas del control</param>
    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseDown(e);
      m_mouseDown = true;
      Invalidate();
    }

    /// <summary>
    /// Se lanza el evento cuando se suelta el botón del ratón
    /// </summary>
    /// <param name="e">PaintEventArg especificas del control</param>
    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseUp(e);
      m_mouseDown = false;
      Invalidate();
    }

    /// <summary>
    /// Se lanza cuando pulsas en alguna tecla sobre el control
    /// </summary>
    /// <param name="e">PaintEventArg especificas del control</param>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      // Space or Enter raise one click with synthetic left-button arguments. Handled stops the
      // character from being processed further.
      if (e.KeyChar == ' ' || e.KeyChar == '\r') // Espacio o Retorno
      {
          OnClick(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        e.Handled = true;
      }

      base.OnKeyPress(e);
    }
      /// <summary>
      /// Builds each state image at the current Width from three template pieces, freeing the
      /// images it replaces. Load errors are swallowed. A missing file leaves that piece, and the
      /// pieces after it, as they were loaded for the previous state.
      /// </summary>
      private void    ImagenesBoton ()
      {
          CEstructuraBoton EstructuraBoton = new CEstructuraBoton();
          EstructuraBoton.Texto = Texto;
          EstructuraBoton.ColorTexto = ColorTexto;
          EstructuraBoton.Fuente = Fuente;

          try
          {
              EstructuraBoton.ImagenLeft = CEstructuraBoton.Cargar(EstructuraBoton.ImagenLeft, Path.Combine(directorioPlantillas, @"on\on_1.bmp"));
              EstructuraBoton.ImagenCenter = CEstructuraBoton.Cargar(EstructuraBoton.ImagenCenter, Path.Combine(directorioPlantillas, @"on\on_2.bmp"));
              EstructuraBoton.ImagenRight = CEstructuraBoton.Cargar(EstructuraBoton.ImagenRight, Path.Combine(directorioPlantillas, @"on\on_3.bmp"));
          }
          catch { }
          
          if (ImagenOn != null) ImagenOn.Dispose();
          ImagenOn = EstructuraBoton.ObtenerImagenCompleta(Width);

          // Ajusto el tamaño, en caso de que yo tenga una imagen
          if (ImagenOn != null)
              if (Height != ImagenOn.Height)
              {
                  Height = ImagenOn.Height;
                  Refresh();
                  EstructuraBoton.LiberarPiezas();
                  return;
              }

          try
          {
              EstructuraBoton.ImagenLeft = CEstructuraBoton.Cargar(EstructuraBoton.ImagenLeft, Path.Combine(directorioPlantillas, @"rak\rak_1.bmp"));
              EstructuraBoton.ImagenCenter = CEstructuraBoton.Cargar(EstructuraBoton.ImagenCenter, Path.Combine(directorioPlantillas, @"rak\rak_2.bmp"));
              EstructuraBoton.ImagenRight = CEstructuraBoton.Cargar(EstructuraBoton.ImagenRight, Path.Combine(directorioPlantillas, @"rak\rak_3.bmp"));
          }
          catch { }

          if (ImagenRaton != null) ImagenRaton.Dispose();
          ImagenRaton = EstructuraBoton.ObtenerImagenCompleta(Width);

          try
          {
              EstructuraBoton.ImagenLeft = CEstructuraBoton.Cargar(EstructuraBoton.ImagenLeft, Path.Combine(directorioPlantillas, @"pulsado\pul_1.bmp"));
              EstructuraBoton.ImagenCenter = CEstructuraBoton.Cargar(EstructuraBoton.ImagenCenter, Path.Combine(directorioPlantillas, @"pulsado\pul_2.bmp"));
              EstructuraBoton.ImagenRight = CEstructuraBoton.Cargar(EstructuraBoton.ImagenRight, Path.Combine(directorioPlantillas, @"pulsado\pul_3.bmp"));
          }
          catch { }

          if (ImagenPulsado != null) ImagenPulsado.Dispose();
          ImagenPulsado = EstructuraBoton.ObtenerImagenCompleta(Width);

          try
          {
              // The disabled image is built from the same pressed templates as ImagenPulsado.
              EstructuraBoton.ImagenLeft = CEstructuraBoton.Cargar(EstructuraBoton.ImagenLeft, Path.Combine(directorioPlantillas, @"pulsado\pul_1.bmp"));
              EstructuraBoton.ImagenCenter = CEstructuraBoton.Cargar(EstructuraBoton.ImagenCenter, Path.Combine(directorioPlantillas, @"pulsado\pul_2.bmp"));
              EstructuraBoton.ImagenRight = CEstructuraBoton.Cargar(EstructuraBoton.ImagenRight, Path.Combine(directorioPlantillas, @"pulsado\pul_3.bmp"));
          }
          catch { }

          if (ImagenDesactivada != null) ImagenDesactivada.Dispose();
          ImagenDesactivada = EstructuraBoton.ObtenerImagenCompleta(Width);
          EstructuraBoton.LiberarPiezas();
      }
      #endregion Métodos Privados
  }
}
