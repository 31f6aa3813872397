/*
 * Runs the program's real start through reflection and checks what the loaded main window shows,
 * then checks that the about window keeps a single instance. Start polls on a timer until no
 * dialog is open and the main window is visible. It then closes that window so the invoked Main
 * can return, and counts the dialogs closed along the way through Ui.Dismissing.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PopSpriteEditor.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Runs Program.Main until its window has loaded, then closes that window; returns the window
        /// and how many dialogs came up on the way.
        /// </summary>
        private static (MainForm window, int dialogs) Start()
        {
            MainForm window = null;
            int dialogs = Ui.Dismissing(() =>
            {
                using (Timer timer = new Timer { Interval = 300 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        // Waiting until no dialog is open keeps the window from being closed while
                        // a start-up message is still up, so that message is counted instead of
                        // cut short.
                        if (Ui.Dialogs().Length == 0 && GlobalForms.MainWindow.Visible)
                        {
                            window = GlobalForms.MainWindow;
                            window.Close();
                        }
                    };
                    timer.Start();
                    typeof(MainForm).Assembly.GetType("PopSpriteEditor.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                }
            });
            return (window, dialogs);
        }

        [Fact]
        public void StartShowsTheMainWindowWithThePalette()
        {
            Ui.NewWorkFolder();
            var (window, dialogs) = Start();
            Assert.Same(GlobalForms.MainWindow, window);
            Assert.Equal(0, dialogs);
            // The palette.dat that NewWorkFolder writes is loaded, so colour 200 matches
            // Ui.Colour(200).
            Assert.Equal(Ui.Colour(200).ToArgb(), window.PaletteColor(200).ToArgb());
            Assert.Equal(Color.Red, Ui.Get<Button>(window, "ctrlBtnCursor").FlatAppearance.BorderColor);
            Assert.False(window.ctrlHexView.Visible);
        }

        [Fact]
        public void StartWithoutPaletteSaysSoAndKeepsItBlack()
        {
            // Removing palette.dat leaves the start with no palette: one message comes up and the
            // colours stay black.
            File.Delete(Path.Combine(Ui.NewWorkFolder(), "palette.dat"));
            var (window, dialogs) = Start();
            Assert.Equal(1, dialogs);
            Assert.Equal(Color.Black.ToArgb(), window.PaletteColor(200).ToArgb());
        }

        [Fact]
        public void AboutOpensOneWindowAndAgainAfterItIsClosed()
        {
            using (MainForm form = Ui.Main())
            {
                Ui.Click(form, "aboutToolStripMenuItem1_Click");
                Form about = GlobalForms.AboutWindow;
                Ui.Click(form, "aboutToolStripMenuItem1_Click");
                // A second click while the window is open reuses it rather than opening another.
                Assert.Same(about, GlobalForms.AboutWindow);
                Assert.StartsWith("PopSpriteEditor\nVersion ", Ui.Get<Label>(about, "ctrlAboutText").Text);
                Ui.Get<Button>(about, "ctrlClose").PerformClick();
                // Closing the window through its button clears the shared reference, so the next
                // click builds a new window.
                Assert.Null(GlobalForms.AboutWindow);
                Ui.Click(form, "aboutToolStripMenuItem1_Click");
                Assert.NotNull(GlobalForms.AboutWindow);
                Assert.NotSame(about, GlobalForms.AboutWindow);
                GlobalForms.AboutWindow.Close();
            }
        }
    }
}
