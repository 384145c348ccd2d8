using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProgramTests
{
    /// <summary>
    /// What the tests share: copies of the stand-in's example data in a fresh folder, and access to
    /// the forms' private controls and protected event raisers, as a user's click reaches them.
    /// </summary>
    internal static class Ayudantes
    {
        public static readonly string Ejemplo = Path.Combine(Path.GetDirectoryName(typeof(Ayudantes).Assembly.Location), "example");

        /// <summary>
        /// A fresh folder with copies of the example data and of the given saved-accounts file,
        /// and the program and the stand-in pointed at them.
        /// </summary>
        public static string PrepararDatos(string cuentas = "accounts.ini")
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "dmtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(carpeta, "pictures"));
            File.Copy(Path.Combine(Ejemplo, "service.txt"), Path.Combine(carpeta, "service.txt"));
            foreach (string imagen in Directory.GetFiles(Path.Combine(Ejemplo, "pictures")))
            {
                File.Copy(imagen, Path.Combine(carpeta, "pictures", Path.GetFileName(imagen)));
            }
            Environment.SetEnvironmentVariable("TWITTERIZER_DATA", Path.Combine(carpeta, "service.txt"));
            AppState.accountsFile = Path.Combine(carpeta, "cuentas.ini");
            AppState.settingsFile = Path.Combine(carpeta, "config", "settings.ini");
            if (cuentas != null)
            {
                File.Copy(Path.Combine(Ejemplo, cuentas), AppState.accountsFile);
            }
            return carpeta;
        }

        public static string Datos(string carpeta)
        {
            return File.ReadAllText(Path.Combine(carpeta, "service.txt"));
        }

        public static T Campo<T>(object objeto, string nombre)
        {
            for (Type tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                FieldInfo campo = tipo.GetField(nombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (campo != null)
                {
                    return (T)campo.GetValue(objeto);
                }
            }
            throw new ArgumentException(nombre);
        }

        public static void Invocar(object objeto, string metodo, params object[] argumentos)
        {
            for (Type tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                MethodInfo m = tipo.GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(objeto, argumentos);
                    return;
                }
            }
            throw new ArgumentException(metodo);
        }

        /// <summary>
        /// A click on a control, as Windows Forms raises it.
        /// </summary>
        public static void Pulsar(Control control)
        {
            Invocar(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// A left click at a point of a list: button down, then up.
        /// </summary>
        public static void PulsarEn(Control lista, int x, int y)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            Invocar(lista, "OnMouseDown", e);
            Invocar(lista, "OnMouseUp", e);
        }
    }
}

namespace ProgramTests
{
    internal static class Ventanas
    {
        /// <summary>
        /// Paints a control into a bitmap through its own OnPaint, as a paint message would.
        /// </summary>
        public static void Pintar(Control control)
        {
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(Math.Max(1, control.Width), Math.Max(1, control.Height)))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
            {
                Ayudantes.Invocar(control, "OnPaint", new PaintEventArgs(g, control.ClientRectangle));
            }
        }

        /// <summary>
        /// Lets the window manager act on a request: pumps messages until the condition holds or
        /// three seconds pass.
        /// </summary>
        public static bool Esperar(Func<bool> condicion)
        {
            DateTime fin = DateTime.Now.AddSeconds(3);
            while (!condicion() && DateTime.Now < fin)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return condicion();
        }

        public static T Control<T>(Control padre, string nombre) where T : Control
        {
            return (T)padre.Controls.Find(nombre, true)[0];
        }

        /// <summary>
        /// Runs an action that opens a modal window, closes that window as soon as it shows, and
        /// returns its title and every text it holds (its controls' and its own fields').
        /// </summary>
        public static string CerrarModal(Action abrir)
        {
            string texto = null;
            using (Timer reloj = new Timer())
            {
                reloj.Interval = 100;
                reloj.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.Modal)
                        {
                            reloj.Stop();
                            texto = f.GetType().Name + "\n" + TextoDe(f);
                            f.Close();
                            return;
                        }
                    }
                };
                reloj.Start();
                abrir();
            }
            return texto;
        }

        private static string TextoDe(Control c)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(c.Text + "\n");
            foreach (System.Reflection.FieldInfo f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
            {
                if (f.FieldType == typeof(string))
                {
                    sb.Append(f.GetValue(c) + "\n");
                }
            }
            foreach (Control hijo in c.Controls)
            {
                sb.Append(TextoDe(hijo));
            }
            return sb.ToString();
        }
    }
}
