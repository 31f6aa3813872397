using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace PopSpriteEditor.Tests
{
    public class EditorTests
    {
        private static void Undo(MainForm form)
        {
            Ui.Call(form, "MainForm_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.Z));
        }

        /// <summary>
        /// One stroke with the Paint tool: press at one sprite pixel and drag to another.
        /// </summary>
        private static void Stroke(MainForm form, MouseButtons button, int x, int y, int toX, int toY)
        {
            Ui.Mouse(form, "ctrlSpriteImg2_MouseDown", button, x, y);
            Ui.Mouse(form, "ctrlSpriteImg2_MouseMove", button, toX, toY);
        }

        [Fact]
        public void ToolButtonsMarkTheChosenTool()
        {
            using (MainForm form = Ui.Main())
            {
                Ui.Click(form, "ctrlBtnPaint_Click");
                Assert.Equal(Color.Red, Ui.Get<Button>(form, "ctrlBtnPaint").FlatAppearance.BorderColor);
                Assert.Equal(Color.Black, Ui.Get<Button>(form, "ctrlBtnCursor").FlatAppearance.BorderColor);
                Assert.Equal(Color.Black, Ui.Get<Button>(form, "ctrlBtnColorPick").FlatAppearance.BorderColor);

                // The cursor tool leaves the sprite alone.
                Ui.Click(form, "ctrlBtnCursor_Click");
                Ui.PaletteClick(form, 40, MouseButtons.Left);
                Stroke(form, MouseButtons.Left, 0, 0, 2, 1);
                Assert.Equal(new[] { 5, 6, -1 }, Ui.Rows(form, 0)[0]);
            }
        }

        [Fact]
        public void PaintPaintsBothColoursAlongADragAndKeepsTheEdit()
        {
            using (MainForm form = Ui.Main())
            {
                Ui.Click(form, "ctrlBtnPaint_Click");
                Ui.PaletteClick(form, 40, MouseButtons.Left);
                Ui.PaletteClick(form, 41, MouseButtons.Right);
                Ui.Get<ContextMenuStrip>(form, "ctrlTooltipContext").Close();
                Ui.Get<TrackBar>(form, "ctrlSpriteSize").Value = 2;
                Stroke(form, MouseButtons.Left, 0, 0, 5, 3);
                Ui.Mouse(form, "ctrlSpriteImg2_MouseDown", MouseButtons.Right, 0, 3);
                form.ctrlListSprites.Items[1].Selected = true;
                form.ctrlListSprites.Items[0].Selected = true;
                Assert.Equal(new[] { new[] { 40, 40, -1 }, new[] { 41, 7, 40 } }, Ui.Rows(form, 0));
            }
        }

        [Fact]
        public void ColorPickTakesTheSpritesColoursAndTransparencyPaintsNone()
        {
            using (MainForm form = Ui.Main())
            {
                Ui.Click(form, "ctrlBtnColorPick_Click");
                Ui.Mouse(form, "ctrlSpriteImg2_MouseDown", MouseButtons.Left, 2, 0);
                Ui.Mouse(form, "ctrlSpriteImg2_MouseDown", MouseButtons.Right, 1, 1);
                Assert.Equal(Ui.Colour(7).ToArgb(), form.ctrlPaintColor2.BackColor.ToArgb());
                Assert.NotEqual(Ui.Colour(7).ToArgb(), form.ctrlPaintColor.BackColor.ToArgb());
                Ui.Click(form, "ctrlBtnPaint_Click");
                Ui.Mouse(form, "ctrlSpriteImg2_MouseDown", MouseButtons.Left, 0, 0);
                Ui.Mouse(form, "ctrlSpriteImg2_MouseDown", MouseButtons.Right, 2, 1);
                Assert.Equal(new[] { new[] { -1, 6, -1 }, new[] { -1, 7, 7 } }, Ui.Rows(form, 0));
            }
        }

        [Fact]
        public void PaletteChoosesThePaintColoursAndShowsTheColourUnderTheMouse()
        {
            using (MainForm form = Ui.Main())
            {
                Ui.PaletteClick(form, 20, MouseButtons.Left);
                Ui.PaletteClick(form, 30, MouseButtons.Right);
                Assert.Equal(Ui.Colour(20).ToArgb(), form.ctrlPaintColor.BackColor.ToArgb());
                Assert.Equal(Ui.Colour(30).ToArgb(), form.ctrlPaintColor2.BackColor.ToArgb());
                ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(form, "ctrlTooltipContext");
                Assert.True(menu.Visible);
                menu.Close();

                PictureBox palette = Ui.Get<PictureBox>(form, "ctrlPaletteImg");
                Ui.Mouse(form, "ctrlPaletteImg_MouseMove", MouseButtons.None, palette.Width - 1, palette.Height - 1);
                Assert.Equal("Index: 255\nR: 255, G: 0, B: 127", Ui.Get<ToolTip>(form, "paletteToolTip").GetToolTip(palette));
                // A drag out past the top left corner shows the first colour.
                Ui.Mouse(form, "ctrlPaletteImg_MouseMove", MouseButtons.Left, -palette.Width, -palette.Height);
                Assert.Equal("Index: 0\nR: 0, G: 255, B: 0", Ui.Get<ToolTip>(form, "paletteToolTip").GetToolTip(palette));

                Bitmap drawn = new Bitmap(palette.Width, palette.Height);
                using (Graphics graphics = Graphics.FromImage(drawn))
                {
                    Ui.Call(form, "ctrlPaletteImg_Paint", form, new PaintEventArgs(graphics, palette.ClientRectangle));
                }
                Assert.Equal(Ui.Colour(17).ToArgb(), drawn.GetPixel(palette.Width / 16 + 1, palette.Height / 16 + 1).ToArgb());
            }
        }

        [Fact]
        public void CopyRgbPutsTheRightClickedColourOnTheClipboard()
        {
            using (MainForm form = Ui.Main())
            {
                Ui.PaletteClick(form, 30, MouseButtons.Right);
                Ui.Get<ContextMenuStrip>(form, "ctrlTooltipContext").Close();
                Ui.Click(form, "copyRGBToolStripMenuItem_Click");
                Assert.Equal("30, 225, 15", Clipboard.GetText());
            }
        }

        [Fact]
        public void UndoPutsBackWholeStrokesOnEachSpriteThenDoesNothing()
        {
            using (MainForm form = Ui.Main())
            {
                Ui.Click(form, "ctrlBtnPaint_Click");
                Ui.PaletteClick(form, 40, MouseButtons.Left);
                Stroke(form, MouseButtons.Left, 0, 0, 2, 1);
                Ui.PaletteClick(form, 50, MouseButtons.Left);
                Stroke(form, MouseButtons.Left, 0, 0, 1, 0);
                form.ctrlListSprites.Items[1].Selected = true;
                Stroke(form, MouseButtons.Left, 1, 0, 1, 0);

                Undo(form);
                Assert.Equal(new[] { 9, -1 }, Ui.Rows(form, 1)[0]);
                Assert.Equal(new[] { new[] { 50, 50, -1 }, new[] { -1, 7, 40 } }, Ui.Rows(form, 0));
                Undo(form);
                Assert.Equal(new[] { new[] { 40, 40, -1 }, new[] { -1, 7, 40 } }, Ui.Rows(form, 0));
                Undo(form);
                Undo(form);
                Assert.Equal(new[] { new[] { 5, 6, -1 }, new[] { -1, 7, -1 } }, Ui.Rows(form, 0));
            }
        }

        [Fact]
        public void OpeningAnotherBankForgetsTheStrokes()
        {
            using (MainForm form = Ui.Main())
            {
                Ui.Click(form, "ctrlBtnPaint_Click");
                Ui.PaletteClick(form, 40, MouseButtons.Left);
                Stroke(form, MouseButtons.Left, 0, 0, 0, 0);
                form.OpenBank(Ui.Bank((3, 1, new byte[] { 1, 8, 0 })));
                Undo(form);
                Assert.Equal(new[] { 8, -1, -1 }, Ui.Rows(form, 0)[0]);
            }
        }
    }
}
