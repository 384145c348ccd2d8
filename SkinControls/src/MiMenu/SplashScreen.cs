/*
 * Shows a splash window that paints a textured progress band and a status message while the
 * program starts. SplashScreen.Instance is the entry point. Show creates a CSplashScreen, which
 * loads its bitmap, sizes itself to it, centres itself on the primary screen and fades in.
 * SetProgress stores a fraction and a message on that window and forces an immediate repaint
 * through PerformPaint. Hide brings the main window to the front if a handle was given through
 * MainWindowHandle, then fades the splash out and disposes it. SetProgress does nothing before
 * Show or after Hide.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Calmetix.PC.Controles;

namespace MiMenu
{
    /// <summary>
    /// Clase para pintar el Splash Screen de la aplicación
    /// </summary>
    public class CSplashScreen : FloatingWindow
    {
        #region Propiedades

        /// <summary>
        /// Fraction of the load that is done, set through Progress. PerformPaint multiplies the
        /// band width by it, so 0 shows no progress.
        /// </summary>
        private float FValue = 0.0f;

        private Font FFont = null;

        FloatingWindow.AnimateMode FoAnimateMode;

        /// <summary>
        /// Texture for the part of the window to the right of the progress edge. Each Show rebuilds
        /// it.
        /// </summary>
        private TextureBrush FBrush1;

        private TextureBrush FBrushProgress;

        private uint FoTime;

        /// <summary>
        /// Devuelve la información que nos dice el tamaño de la pantalla de inicio
        /// </summary>
        private System.Drawing.Rectangle FoScreenSize;

        /// <summary>
        /// Para saber como tiene que hacer el pintado
        /// </summary>
        StringFormat StrgFM;

        private SolidBrush FoSolidBrush = new SolidBrush(Color.White);

        string FMessageText = String.Empty;

        #endregion Propiedades

        #region Métodos Públicos

        public CSplashScreen() : base()
        {
        }

        public string MessageText
        {
            get { return this.FMessageText; }
            set { this.FMessageText = value; }
        }

        public float Progress
        {
            get { return FValue; }
            set { this.FValue = value; }
        }

        /// <summary>
        /// Images and brushes are loaded on every call; the images are freed once the brushes are
        /// made. The window takes the image size and is centred on the primary screen.
        /// </summary>
        public new void Show(FloatingWindow.AnimateMode mode, uint time)
        {
            // Both brushes come from the same bitmap. Image.FromFile throws if the file is absent,
            // and that happens before any brushes from an earlier Show are freed.
            string Ruta = Path.Combine(AppPaths.ModuleDirectory, "General", "Claro.bmp");
            Image img1 = Image.FromFile(Ruta);
            Image imgProgreso = Image.FromFile(Ruta);
            // A second Show on the same window frees what the first one made.
            if (this.FBrush1 != null) this.FBrush1.Dispose();
            if (this.FBrushProgress != null) this.FBrushProgress.Dispose();
            if (this.FFont != null) this.FFont.Dispose();

            this.FBrush1 = new TextureBrush(img1);

            this.FBrushProgress = new TextureBrush(imgProgreso);

            this.FoAnimateMode = mode;
            this.FoTime = time;

            this.FFont = new Font(System.Drawing.FontFamily.GenericSansSerif, 12f, FontStyle.Regular,GraphicsUnit.Pixel);

            this.Size = new Size(img1.Size.Width, img1.Size.Height);
            // The brushes keep their own copies of the images.
            img1.Dispose();
            imgProgreso.Dispose();

            this.FoScreenSize = Screen.PrimaryScreen.Bounds;

            // Only the first Show creates this format. PerformPaint disposes it and builds a new
            // one on every paint.
            if (StrgFM == null)
            {
                StrgFM = new StringFormat();
                StrgFM.Alignment = StringAlignment.Near;
                StrgFM.LineAlignment = StringAlignment.Near;
                StrgFM.Trimming = StringTrimming.EllipsisWord;
            }


            // On a 1920×1080 screen at the origin with a 600×400 window, X = 960 - 300 = 660 and Y
            // = 540 - 200 = 340.
            X = (FoScreenSize.Left + FoScreenSize.Width / 2) - (base.Width / 2);
            Y = (FoScreenSize.Top + FoScreenSize.Height / 2) - (base.Height / 2);


            // A zero time skips the animation and shows the window at once.
            if (time > 0)
            {
                base.ShowAnimate(mode, time);
            }
            else
            {
                base.Show();
            }


        }

        /// <summary>
        /// This only runs the hide animation. SplashScreen.Hide disposes the window afterwards.
        /// </summary>
        public new void Close(FloatingWindow.AnimateMode mode, uint time)
        {
             HideAnimate(mode, time);
        }

        public new void Invalidate()
        {
            base.Invalidate();
        }
        #endregion Métodos Privados

        /// <summary>
        /// Para dibujar el Splash
        /// </summary>
        /// <param name="e"></param>
        protected override void PerformPaint(PaintEventArgs e)
        {
            if (base.Handle != IntPtr.Zero)
            {
                GraphicsPath gp = new GraphicsPath();
                Matrix matrix = new Matrix();

                Graphics g = e.Graphics;

                // The progress edge sits at 44 + (Width - 20) × Progress. On a 600-px window with
                // Progress 0.5, ancho is 290, so the left band is 334 px wide and the right band
                // starts at x 334.
                float co = this.Width - 20;
                int ancho = System.Convert.ToInt32(co * this.FValue);

                g.FillRectangle(this.FBrushProgress, 0, 0, 44 + ancho, base.Bound.Height);
                g.FillRectangle(this.FBrush1, 44 + ancho, 0, base.Bound.Width - ancho, base.Bound.Height);

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                try
                {
                    if (StrgFM != null) StrgFM.Dispose();
                    StrgFM = new StringFormat();
                    StrgFM.Alignment = StringAlignment.Near;
                    StrgFM.LineAlignment = StringAlignment.Near;

                    
                    matrix.Translate(70 - gp.GetBounds().X * 2, 249 - gp.GetBounds().Y * 2);
                    gp.Transform(matrix);

                    g.FillPath(this.FoSolidBrush, gp);

                    gp.ClearMarkers();

                    // The message is centred horizontally in the 533×20 box at (44, 130), in Arial
                    // at size 11. The using block frees the font family as soon as the outline has
                    // been added.
                    StrgFM.Alignment = StringAlignment.Center;
                    using (FontFamily familia = new FontFamily("Arial"))
                    gp.AddString(
                                this.MessageText
                                , familia
                                , 0
                                , 11
                                , new Rectangle(44, 130,533, 20)
                                , StrgFM);

                    // The text outline is filled white. Any exception in this step is swallowed,
                    // so the bands already drawn stay on screen.
                    g.FillPath(this.FoSolidBrush, gp);

                }
                catch (Exception) { }
                gp.Dispose();
                matrix.Dispose();
            }
        }
    }

    /// <summary>
    /// Holds at most one CSplashScreen at a time. Form is null before Show and after Hide.
    /// </summary>
    public class SplashScreen
    {
        /// <summary>
        /// Única pantalla de inicio que comparten el arranque y la ventana principal.
        /// </summary>
        public static readonly SplashScreen Instance = new SplashScreen();

        private CSplashScreen Form;
        private IntPtr hWnd = IntPtr.Zero;

        public SplashScreen()
        {
            this.Form = null;
        }

        public void Show()
        {
            Form = new CSplashScreen();

            Form.Show(FloatingWindow.AnimateMode.Blend, 500);
        }

        public void Hide()
        {
            if ( this.hWnd != System.IntPtr.Zero)
                SetForegroundWindow(this.hWnd);

            if (this.Form != null)
            {
                // The close animation runs before the window is disposed and the field is cleared.
                // A later SetProgress does nothing until Show runs again.
                this.Form.Close(FloatingWindow.AnimateMode.Blend, 500);
                this.Form.Dispose();
                this.Form = null;
            }
        }

        public System.IntPtr MainWindowHandle
        {
            set { this.hWnd = value; }
            get { return this.hWnd; }
        }

        public void SetProgress(string value, double progress)
        {
            try
            {
                if (Form != null)
                {
                    // The double is narrowed to float and not clamped. A value above 1 pushes the
                    // edge past the window width.
                    Form.Progress = (float)progress;
                    Form.MessageText = value;

                    Form.Invalidate();
                    // Paints now: while the program loads no message loop runs to paint later.
                    Form.Update();
                }
            }
            catch
            {
            }
        }
        

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hWnd);
    }
}
