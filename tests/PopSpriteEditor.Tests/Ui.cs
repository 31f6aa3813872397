using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PopSpriteEditor.Tests
{
    /// <summary>
    /// Drives the program's forms through their own handlers, as the designer code wires them.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Two sprites: 3 x 2 with transparent runs inside and at the ends of rows, and 2 x 1 whose
        /// data writes its trailing transparency, which the encoder leaves out.
        /// </summary>
        public static readonly (int width, int height, byte[] data)[] Sprites =
        {
            (3, 2, new byte[] { 2, 5, 6, 0, 0xFF, 1, 7, 0 }),
            (2, 1, new byte[] { 1, 9, 0xFF, 0 }),
        };

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// Colour i of the palette that each test's working folder holds.
        /// </summary>
        public static Color Colour(int i)
        {
            return Color.FromArgb(i, 255 - i, i / 2);
        }

        /// <summary>
        /// A new working folder holding palette.dat.
        /// </summary>
        public static string NewWorkFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "palette.dat"), Enumerable.Range(0, 256).SelectMany(i => new[] { Colour(i).R, Colour(i).G, Colour(i).B, (byte)0 }).ToArray());
            Directory.SetCurrentDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The main window as the start makes it, shown so that it loads, with a bank of Sprites open.
        /// </summary>
        public static MainForm Main()
        {
            NewWorkFolder();
            MainForm form = new MainForm();
            GlobalForms.MainWindow = form;
            form.Show();
            form.OpenBank(Bank(Sprites));
            return form;
        }

        /// <summary>
        /// Runs an action, closing each dialog it opens; returns how many it closed.
        /// </summary>
        public static int Dismissing(Action action)
        {
            int closed = 0;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Dialogs())
                    {
                        dialog.Close();
                        closed++;
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }

        /// <summary>
        /// The modal windows open now. Mono leaves its message boxes out of Application.OpenForms,
        /// so they are found through its table of native windows.
        /// </summary>
        public static Form[] Dialogs()
        {
            System.Collections.Hashtable windows = (System.Collections.Hashtable)typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd").GetField("windows", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            lock (windows)
            {
                return windows.Values.Cast<object>().Select(hwnd => Control.FromHandle((IntPtr)hwnd.GetType().GetProperty("Handle").GetValue(hwnd))).OfType<Form>().Where(form => form.Modal || form.GetType().Name == "MessageBoxForm").Distinct().ToArray();
            }
        }

        /// <summary>
        /// Writes a bank file of the given sprites in the working folder.
        /// </summary>
        public static string Bank(params (int width, int height, byte[] data)[] sprites)
        {
            string path = Path.GetFullPath(Path.GetRandomFileName() + ".dat");
            using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(Encoding.ASCII.GetBytes("PSFB"));
                writer.Write(sprites.Length);
                int offset = 8 + 8 * sprites.Length;
                foreach (var sprite in sprites)
                {
                    writer.Write((ushort)sprite.width);
                    writer.Write((ushort)sprite.height);
                    writer.Write(offset);
                    offset += sprite.data.Length;
                }
                foreach (var sprite in sprites)
                {
                    writer.Write(sprite.data);
                }
            }
            return path;
        }

        public static void Mouse(MainForm form, string handler, MouseButtons button, int x, int y)
        {
            Call(form, handler, form, new MouseEventArgs(button, 1, x, y, 0));
        }

        /// <summary>
        /// Presses a mouse button over palette colour i.
        /// </summary>
        public static void PaletteClick(MainForm form, int i, MouseButtons button)
        {
            PictureBox palette = Get<PictureBox>(form, "ctrlPaletteImg");
            Mouse(form, "ctrlPaletteImg_MouseDown", button, i % 16 * palette.Width / 16 + 1, i / 16 * palette.Height / 16 + 1);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        public static int[][] Rows(MainForm form, int sprite)
        {
            return form.Bank.Sprites[sprite].Rows;
        }
    }
}
