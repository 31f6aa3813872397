using System;
using System.Windows.Forms;

namespace PopSpriteEditor
{
    static class Program
    {
        /// <summary>
        /// Set by Options > Full color palette: sprite exports are then 24-bit bitmaps instead of
        /// 8-bit ones that carry the palette.
        /// </summary>
        public static bool FullColorPalette;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            GlobalForms.MainWindow = new MainForm();
            Application.Run(GlobalForms.MainWindow);
        }
    }
}
