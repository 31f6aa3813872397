using System.Windows.Forms;

namespace PopSpriteEditor
{
    /// <summary>
    /// Holds the single open instance of each window so other code can reuse it instead of opening
    /// a second copy.
    /// </summary>
    static class GlobalForms
    {
        public static MainForm MainWindow;
        public static Form AboutWindow;
        public static Form SheetWindow;
    }
}
