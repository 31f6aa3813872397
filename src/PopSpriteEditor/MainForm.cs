/*
 * Runs the editor window for a sprite bank and its 256-colour palette. Load reads palette.dat,
 * sets up the editor state through Module1 and selects the cursor tool. Opening a bank lists its
 * sprites, and each selection redraws the sprite at 1x and at the zoom chosen on the track bar.
 * The paint and colour-pick tools change pixels in Bank and the paint colours held in editor, and
 * Ctrl+Z undoes them from editBuffers. Sprites and the palette export as BMP through ToBitmap, and
 * Create writes the edited bank back with Bank.Write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PopSpriteEditor
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The editor picture is resized before it is invalidated, so the repaint fills the new
        /// bounds at the new zoom.
        /// </summary>
        private void ctrlSpriteSize_ValueChanged(object sender, EventArgs e)
        {
            FitEditorPicture();
            ctrlSpriteImg2.Invalidate();
        }

        /// <summary>
        /// Load also calls this, and the item starts unchecked, so the debug widgets begin hidden.
        /// Hiding clears both hex boxes so that old bytes do not reappear when debug is turned back
        /// on.
        /// </summary>
        private void debugDataToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            bool isVisable = debugDataToolStripMenuItem.Checked;

            ctrlHexBMPView.Enabled = isVisable;
            ctrlHexView.Enabled = isVisable;
            ctrlSpriteDataBMPLength.Visible = isVisable;
            ctrlSpriteDataLength.Visible = isVisable;
            ctrlSpriteDataMatching.Visible = isVisable;
            ctrlHexBMPView.Visible = isVisable;
            ctrlHexView.Visible = isVisable;

            if (!isVisable)
            {
                ctrlHexBMPView.Clear();
                ctrlHexView.Clear();
            }
        }

        private void ctrlNumericGoto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ctrlListSprites.Items.Count > 0)
            {
                // The box allows up to 9999, but the list may be shorter, so a larger value is
                // clamped to the last item and written back so the box shows the sprite actually
                // selected. With no sprite listed there is nothing to select.
                ushort spriteID = (ushort)ctrlNumericGoto.Value;

                if (ctrlListSprites.Items.Count <= spriteID)
                {
                    spriteID = (ushort)(ctrlListSprites.Items.Count - 1);
                    ctrlNumericGoto.Value = spriteID;
                }

                // FocusedItem is set as well as Selected, because the right-click menu checks
                // FocusedItem's bounds. MultiSelect is off, so selecting this item drops any other
                // selection.
                ctrlListSprites.FocusedItem = ctrlListSprites.Items[spriteID];
                ctrlListSprites.Items[spriteID].Selected = true;

                ctrlListSprites.SelectedItems[0].Selected = true;
                ctrlListSprites.Select();
                ctrlListSprites.EnsureVisible(spriteID);
            }
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // While GlobalForms.AboutWindow is set, another click does nothing, so only one About
            // window is created from here.
            if (GlobalForms.AboutWindow == null) {
                GlobalForms.AboutWindow = new AboutForm();
                GlobalForms.AboutWindow.Show();
            }
        }

        private void ctrlListSprites_MouseClick(object sender, MouseEventArgs e)
        {
            // The menu opens only when the right click lands on the focused row, so Copy Offset
            // acts on a row the user pointed at.
            if (e.Button == MouseButtons.Right && ctrlListSprites.FocusedItem.Bounds.Contains(e.Location))
            {
                ctrlListSpritesContext.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// SelectTool calls this before it turns the chosen button red, so only one tool button
        /// shows a red border.
        /// </summary>
        private void OnEditorButtonReset()
        {
            ctrlBtnPaint.FlatAppearance.BorderColor = Color.Black;
            ctrlBtnCursor.FlatAppearance.BorderColor = Color.Black;
            ctrlBtnColorPick.FlatAppearance.BorderColor = Color.Black;
        }

        private void sheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GlobalForms.SheetWindow == null) {
                GlobalForms.SheetWindow = new SheetForm();
                GlobalForms.SheetWindow.Show();
            }
        }

        private void toolStripTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace get through. Pasted text still
            // reaches TextChanged, where TryParse filters it.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Saving is disabled - use the \"Create\" feature instead.", "PopSpriteEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void fullColorPaletteToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // ToBitmap reads this flag on every export, so the option applies to exports made
            // after it changes.
            Program.FullColorPalette = fullColorPaletteToolStripMenuItem.Checked;
        }

        /// <summary>
        /// The open sprite bank, with the edits made to it.
        /// </summary>
        internal CSprite Bank;

        /// <summary>
        /// palette.dat: 256 entries of red, green, blue and an unused byte; black until it is read.
        /// </summary>
        internal byte[] Palette = new byte[1024];

        /// <summary>
        /// The palette index that stands for transparency in bitmap files (Palette > Color Key).
        /// </summary>
        internal byte ColorKey = 255;

        /// <summary>
        /// Tool and two paint colours, set up by Module1.InitEditor through a pointer in Load. A
        /// colour of -1 means transparent, and any other value is a palette index stored as an
        /// sbyte.
        /// </summary>
        private Editor editor;
        /// <summary>
        /// Undo log holding one entry per pixel changed, oldest first. Each entry records the
        /// sprite, the position, the old value and the stroke number.
        /// </summary>
        private readonly List<EditBuffer> editBuffers = new List<EditBuffer>();
        /// <summary>
        /// Goes up by one on each paint mouse-down, so every pixel of one drag shares a number and
        /// Ctrl+Z undoes them together.
        /// </summary>
        private int stroke;
        /// <summary>
        /// The sprite pixel under the last mouse-down or paint move. The next move draws a line
        /// starting from here.
        /// </summary>
        private Point lastPixel;
        private readonly ToolTip paletteToolTip = new ToolTip();
        /// <summary>
        /// The palette cell last clicked, which Copy RGB reads.
        /// </summary>
        private int paletteIndex;

        internal Color PaletteColor(int index)
        {
            // Each entry is four bytes, so index must lie in 0..255. For example, index 2 reads
            // bytes 8, 9 and 10, and the fourth byte is ignored.
            return Color.FromArgb(Palette[index * 4], Palette[index * 4 + 1], Palette[index * 4 + 2]);
        }

        private int SelectedSprite
        {
            // Returns -1 when nothing is selected. MultiSelect is off, so there is at most one
            // selected index.
            get { return ctrlListSprites.SelectedIndices.Count == 0 ? -1 : ctrlListSprites.SelectedIndices[0]; }
        }

        private unsafe void MainForm_Load(object sender, EventArgs e)
        {
            // palette.dat is read from the folder the program runs in.
            if (File.Exists("palette.dat"))
            {
                byte[] file = File.ReadAllBytes("palette.dat");
                // A short file leaves the remaining entries black, and a file over 1024 bytes is
                // cut off at 1024.
                Array.Copy(file, Palette, Math.Min(file.Length, Palette.Length));
            }
            else
            {
                MessageBox.Show("palette.dat was not found in " + Directory.GetCurrentDirectory() + "; the palette stays black.", "PopSpriteEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // editor is a field of the form, so it is pinned to hand Module1.InitEditor a stable
            // address. It has to be set up before UpdatePaintColors reads its colours.
            fixed (Editor* state = &editor)
            {
                Module1.InitEditor(state);
            }
            ctrlBtnCursor_Click(ctrlBtnCursor, e);
            UpdatePaintColors();
            debugDataToolStripMenuItem_CheckedChanged(sender, e);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    OpenBank(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Reads a bank and lists its sprites. A file that is not a bank is refused with a message
        /// and the list stays as it was.
        /// </summary>
        internal void OpenBank(string path)
        {
            try
            {
                // Bank is replaced only after a successful read. Any exception other than these
                // two is not caught here.
                Bank = CSprite.Read(path);
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException)
            {
                MessageBox.Show(ex.Message, "PopSpriteEditor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Undo entries refer to sprites by index in the old bank, so they are dropped along
            // with it.
            editBuffers.Clear();
            ctrlListSprites.Items.Clear();
            for (int i = 0; i < Bank.Sprites.Count; i++)
            {
                CSprite.DATA sprite = Bank.Sprites[i];
                // The cells follow the column order Index, Offset, Height, Width.
                ctrlListSprites.Items.Add(new ListViewItem(new string[] { i.ToString(), sprite.Offset.ToString(), sprite.Height.ToString(), sprite.Width.ToString() }));
            }
            ctrlButtonSaveSprite.Enabled = true;
            if (Bank.Sprites.Count > 0)
            {
                ctrlListSprites.FocusedItem = ctrlListSprites.Items[0];
                // Selecting the first row fires SelectedIndexChanged, which sizes and draws that
                // sprite.
                ctrlListSprites.Items[0].Selected = true;
            }
        }

        private void ctrlListSprites_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = SelectedSprite;
            // Clearing or changing the selection fires this event with nothing selected, and there
            // is nothing to draw then.
            if (index < 0)
            {
                return;
            }
            ctrlGroupBoxSelect.Text = "Sprite: #" + index;
            FitEditorPicture();
            ctrlSpriteImg.Invalidate();
            ctrlSpriteImg2.Invalidate();
            if (debugDataToolStripMenuItem.Checked)
            {
                ShowDebugData(Bank.Sprites[index]);
            }
        }

        /// <summary>
        /// Shows the bytes read from the file beside those encoded from the sprite's pixels; memory
        /// bytes that differ from the conversion are red.
        /// </summary>
        private void ShowDebugData(CSprite.DATA sprite)
        {
            byte[] encoded = CSprite.Encode(sprite);
            ctrlSpriteDataLength.Text = "Memory Data. Length: " + sprite.Data.Length;
            ctrlSpriteDataBMPLength.Text = "BMP Data (conversion). Length: " + encoded.Length;
            ctrlSpriteDataMatching.Text = sprite.Data.SequenceEqual(encoded) ? "Matching" : "Not matching";
            ctrlHexBMPView.Text = string.Concat(encoded.Select(value => value.ToString("X2") + " "));
            ctrlHexView.Clear();
            // A position past the end of the encoded bytes also counts as differing.
            Func<int, bool> differs = i => i >= encoded.Length || sprite.Data[i] != encoded[i];
            // Splits Data into runs of bytes that either all differ or all match, and appends each
            // run in a single colour. With Data 01 02 03 04 and encoded 01 FF 03, the runs are 01
            // (plain), 02 (red), 03 (plain) and 04 (red, past the end).
            for (int start = 0, end; start < sprite.Data.Length; start = end)
            {
                for (end = start + 1; end < sprite.Data.Length && differs(end) == differs(start); end++)
                {
                }
                Module1.HexEditorAppend(string.Concat(sprite.Data.Skip(start).Take(end - start).Select(value => value.ToString("X2") + " ")), differs(start) ? Color.Red : ctrlHexView.ForeColor);
            }
        }

        private void ctrlSpriteImg_Paint(object sender, PaintEventArgs e)
        {
            DrawSprite(e.Graphics, 1);
        }

        private void ctrlSpriteImg2_Paint(object sender, PaintEventArgs e)
        {
            // The TrackBar minimum is 1, so the zoom is never zero.
            DrawSprite(e.Graphics, ctrlSpriteSize.Value);
        }

        /// <summary>
        /// The editor picture grows to fit the zoomed sprite, so the panel around it scrolls.
        /// </summary>
        private void FitEditorPicture()
        {
            if (SelectedSprite >= 0)
            {
                CSprite.DATA sprite = Bank.Sprites[SelectedSprite];
                // For example, a 20 x 30 sprite at zoom 4 makes the picture 80 x 120.
                ctrlSpriteImg2.Size = new Size(sprite.Width * ctrlSpriteSize.Value, sprite.Height * ctrlSpriteSize.Value);
            }
        }

        /// <summary>
        /// Draws the selected sprite with zoom screen pixels for each sprite pixel; transparent
        /// pixels are not drawn.
        /// </summary>
        private void DrawSprite(Graphics graphics, int zoom)
        {
            if (SelectedSprite < 0)
            {
                return;
            }
            int[][] rows = Bank.Sprites[SelectedSprite].Rows;
            for (int y = 0; y < rows.Length; y++)
            {
                for (int x = 0; x < rows[y].Length; x++)
                {
                    // Negative values are transparent, so the control's background shows through
                    // them.
                    if (rows[y][x] >= 0)
                    {
                        using (SolidBrush brush = new SolidBrush(PaletteColor(rows[y][x])))
                        {
                            graphics.FillRectangle(brush, x * zoom, y * zoom, zoom, zoom);
                        }
                    }
                }
            }
        }

        private void CopyOffset_Click(object sender, EventArgs e)
        {
            // SubItems[1] is the Offset column, copied as the decimal text shown in the list.
            Clipboard.SetText(ctrlListSprites.SelectedItems[0].SubItems[1].Text);
        }

        private void ctrlBtnCursor_Click(object sender, EventArgs e)
        {
            SelectTool(ctrlBtnCursor, Editor.Cursor);
        }

        private void ctrlBtnPaint_Click(object sender, EventArgs e)
        {
            SelectTool(ctrlBtnPaint, Editor.Paint);
        }

        private void ctrlBtnColorPick_Click(object sender, EventArgs e)
        {
            SelectTool(ctrlBtnColorPick, Editor.ColorPick);
        }

        private void SelectTool(Button button, byte tool)
        {
            OnEditorButtonReset();
            button.FlatAppearance.BorderColor = Color.Red;
            editor.Tool = tool;
        }

        private void UpdatePaintColors()
        {
            // -1 shows as no colour. The byte cast maps an sbyte back to its palette index, so -56
            // becomes 200. For the same reason, palette index 255 stored as an sbyte is -1 and
            // reads as transparent.
            ctrlPaintColor.BackColor = editor.Color1 == -1 ? Color.Empty : PaletteColor((byte)editor.Color1);
            ctrlPaintColor2.BackColor = editor.Color2 == -1 ? Color.Empty : PaletteColor((byte)editor.Color2);
        }

        private void ctrlSpriteImg2_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Module1.OnMouseLeftRight(e) || SelectedSprite < 0)
            {
                return;
            }
            // Screen position divided by zoom gives the sprite pixel. At zoom 4, X = 13 gives
            // column 3.
            Point pixel = new Point(e.X / ctrlSpriteSize.Value, e.Y / ctrlSpriteSize.Value);
            CSprite.DATA sprite = Bank.Sprites[SelectedSprite];
            if (editor.Tool == Editor.Paint)
            {
                // Each press starts a new stroke, so the undo step begins here.
                stroke++;
                PaintPixel(pixel, e.Button);
            }
            else if (editor.Tool == Editor.ColorPick && pixel.X < sprite.Width && pixel.Y < sprite.Height)
            {
                sbyte color = (sbyte)sprite.Rows[pixel.Y][pixel.X];
                if (e.Button == MouseButtons.Left)
                {
                    editor.Color1 = color;
                }
                else
                {
                    editor.Color2 = color;
                }
                UpdatePaintColors();
            }
            // Set for every tool, so a later paint drag starts from the pressed pixel.
            lastPixel = pixel;
        }

        private void ctrlSpriteImg2_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Module1.OnMouseLeftRight(e) || SelectedSprite < 0 || editor.Tool != Editor.Paint)
            {
                return;
            }
            // Paints every pixel from the last one to this one, so a fast drag leaves no gaps.
            Point pixel = new Point(e.X / ctrlSpriteSize.Value, e.Y / ctrlSpriteSize.Value);
            // Step count is the larger of the two axis distances. From (2,2) to (6,4) there are 4
            // steps, which paint (3,2), (4,3), (5,3) and (6,4) through integer division. The start
            // pixel is skipped because it is already painted, and a move within the same pixel
            // paints nothing.
            int steps = Math.Max(Math.Abs(pixel.X - lastPixel.X), Math.Abs(pixel.Y - lastPixel.Y));
            for (int i = 1; i <= steps; i++)
            {
                PaintPixel(new Point(lastPixel.X + (pixel.X - lastPixel.X) * i / steps, lastPixel.Y + (pixel.Y - lastPixel.Y) * i / steps), e.Button);
            }
            lastPixel = pixel;
        }

        /// <summary>
        /// Paints paint colour 1 (left button) or 2 (right) at a sprite pixel, keeping the old
        /// value for undo.
        /// </summary>
        private void PaintPixel(Point pixel, MouseButtons button)
        {
            CSprite.DATA sprite = Bank.Sprites[SelectedSprite];
            sbyte color = button == MouseButtons.Left ? editor.Color1 : editor.Color2;
            // -1 stays transparent, and any other colour turns back into its 0..255 palette index.
            int value = color == -1 ? -1 : (byte)color;
            // Pixels outside the sprite, such as those reached by dragging past its edge, are
            // ignored. So is an unchanged pixel, which keeps the undo log to real changes only.
            if (pixel.X < 0 || pixel.Y < 0 || pixel.X >= sprite.Width || pixel.Y >= sprite.Height || sprite.Rows[pixel.Y][pixel.X] == value)
            {
                return;
            }
            // The old value, which is -1 through 255, fits in a short.
            editBuffers.Add(new EditBuffer { Stroke = stroke, Sprite = (ushort)SelectedSprite, X = (ushort)pixel.X, Y = (ushort)pixel.Y, Value = (short)sprite.Rows[pixel.Y][pixel.X] });
            sprite.Rows[pixel.Y][pixel.X] = value;
            ctrlSpriteImg.Invalidate();
            ctrlSpriteImg2.Invalidate();
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on for this form, so Ctrl+Z arrives here even while a child control
            // has focus.
            if (!e.Control || e.KeyCode != Keys.Z || editBuffers.Count == 0)
            {
                return;
            }
            // Ctrl+Z puts back every pixel of the last stroke, newest first.
            int last = editBuffers[editBuffers.Count - 1].Stroke;
            while (editBuffers.Count > 0 && editBuffers[editBuffers.Count - 1].Stroke == last)
            {
                EditBuffer edit = editBuffers[editBuffers.Count - 1];
                Bank.Sprites[edit.Sprite].Rows[edit.Y][edit.X] = edit.Value;
                editBuffers.RemoveAt(editBuffers.Count - 1);
            }
            ctrlSpriteImg.Invalidate();
            ctrlSpriteImg2.Invalidate();
        }

        private int PaletteIndexAt(Point location)
        {
            // The control is split into 16 columns and 16 rows. At width 284, X = 100 gives 1600 /
            // 284 = column 5. The clamp handles X equal to the width, which would give 16, and
            // positions outside the control.
            int column = Math.Max(0, Math.Min(location.X * 16 / ctrlPaletteImg.Width, 15));
            int row = Math.Max(0, Math.Min(location.Y * 16 / ctrlPaletteImg.Height, 15));
            return row * 16 + column;
        }

        private void ctrlPaletteImg_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < 256; i++)
            {
                // Cell edges come from proportional integer division, so the cells tile the
                // control with no gap. At width 284, column 0 is 17 pixels wide and column 1 is
                // 18.
                int left = i % 16 * ctrlPaletteImg.Width / 16;
                int top = i / 16 * ctrlPaletteImg.Height / 16;
                using (SolidBrush brush = new SolidBrush(PaletteColor(i)))
                {
                    e.Graphics.FillRectangle(brush, left, top, (i % 16 + 1) * ctrlPaletteImg.Width / 16 - left, (i / 16 + 1) * ctrlPaletteImg.Height / 16 - top);
                }
            }
        }

        private void ctrlPaletteImg_MouseDown(object sender, MouseEventArgs e)
        {
            if (!Module1.OnMouseLeftRight(e))
            {
                return;
            }
            // Remembered so that Copy RGB on the right-click menu copies this cell.
            paletteIndex = PaletteIndexAt(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                // Cell 255 cast to an sbyte is -1, so choosing it selects transparency.
                editor.Color1 = (sbyte)paletteIndex;
            }
            else
            {
                editor.Color2 = (sbyte)paletteIndex;
                // The right button sets colour 2 and also opens the Copy RGB menu.
                ctrlTooltipContext.Show(Cursor.Position);
            }
            UpdatePaintColors();
        }

        private void ctrlPaletteImg_MouseMove(object sender, MouseEventArgs e)
        {
            int index = PaletteIndexAt(e.Location);
            Color color = PaletteColor(index);
            string text = "Index: " + index + "\nR: " + color.R + ", G: " + color.G + ", B: " + color.B;
            // The tooltip is reset only when its text changes, not on every mouse move.
            if (paletteToolTip.GetToolTip(ctrlPaletteImg) != text)
            {
                paletteToolTip.SetToolTip(ctrlPaletteImg, text);
            }
        }

        private void copyRGBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Color color = PaletteColor(paletteIndex);
            Clipboard.SetText(color.R + ", " + color.G + ", " + color.B);
        }

        private void toolStripTextBox1_TextChanged(object sender, EventArgs e)
        {
            // An empty box or a number over 255 keeps the last good key.
            byte key;
            if (byte.TryParse(toolStripTextBox1.Text, out key))
            {
                ColorKey = key;
            }
        }

        /// <summary>
        /// A bitmap of pixel rows: 24-bit when Full color palette is checked, else 8-bit carrying the
        /// palette. Transparent pixels take the colour key.
        /// </summary>
        internal Bitmap ToBitmap(int[][] rows, int width)
        {
            // Every row must hold at least width values, and rows.Length sets the height.
            Bitmap bitmap = new Bitmap(width, rows.Length, Program.FullColorPalette ? PixelFormat.Format24bppRgb : PixelFormat.Format8bppIndexed);
            if (Program.FullColorPalette)
            {
                for (int y = 0; y < rows.Length; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // A transparent pixel gets the RGB colour of the palette entry at
                        // ColorKey.
                        bitmap.SetPixel(x, y, PaletteColor(rows[y][x] < 0 ? ColorKey : rows[y][x]));
                    }
                }
                return bitmap;
            }
            // Bitmap.Palette returns a copy, so the entries are filled in and then assigned back.
            ColorPalette palette = bitmap.Palette;
            for (int i = 0; i < 256; i++)
            {
                palette.Entries[i] = PaletteColor(i);
            }
            bitmap.Palette = palette;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, rows.Length), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
            for (int y = 0; y < rows.Length; y++)
            {
                byte[] line = rows[y].Select(pixel => (byte)(pixel < 0 ? ColorKey : pixel)).ToArray();
                // Rows are copied one at a time because Stride can exceed the width; an 8-bit row
                // 13 pixels wide has a stride of 16. Only width bytes of each row are copied.
                Marshal.Copy(line, 0, data.Scan0 + y * data.Stride, width);
            }
            bitmap.UnlockBits(data);
            return bitmap;
        }

        internal void ExportSprite(int index, string path)
        {
            CSprite.DATA sprite = Bank.Sprites[index];
            using (Bitmap bitmap = ToBitmap(sprite.Rows, sprite.Width))
            {
                bitmap.Save(path, ImageFormat.Bmp);
            }
        }

        internal void ExportSprites(string folder)
        {
            for (int i = 0; i < Bank.Sprites.Count; i++)
            {
                // Files are named by sprite index, such as 0.bmp and 1.bmp, in the chosen folder.
                ExportSprite(i, Path.Combine(folder, i + ".bmp"));
            }
        }

        /// <summary>
        /// Saves the palette as a 16 x 16 bitmap, colour i at (i mod 16, i div 16).
        /// </summary>
        internal void ExportPalette(string path)
        {
            // Row y holds indices y*16 to y*16+15, so each pixel is written as its own palette
            // index. No value is negative, so ColorKey is never used.
            int[][] rows = Enumerable.Range(0, 16).Select(y => Enumerable.Range(y * 16, 16).ToArray()).ToArray();
            using (Bitmap bitmap = ToBitmap(rows, 16))
            {
                bitmap.Save(path, ImageFormat.Bmp);
            }
        }

        private static string AskSavePath(string fileName, string filter)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { FileName = fileName, Filter = filter })
            {
                // Returns null when the dialog is cancelled.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private void ctrlButtonSaveSprite_Click(object sender, EventArgs e)
        {
            // The suggested name is the selected index, such as 7.bmp.
            string path = AskSavePath(SelectedSprite + ".bmp", "Bitmap|*.bmp");
            if (path != null && SelectedSprite >= 0)
            {
                ExportSprite(SelectedSprite, path);
            }
        }

        private void dumpSpritesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (Bank.Loaded && dialog.ShowDialog() == DialogResult.OK)
                {
                    ExportSprites(dialog.SelectedPath);
                }
            }
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = AskSavePath("palette.bmp", "Bitmap|*.bmp");
            if (path != null)
            {
                ExportPalette(path);
            }
        }

        private void createToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog appears only once a bank is loaded. Bank.Write saves the pixels as they
            // now stand, edits included.
            string path = Bank.Loaded ? AskSavePath("sprites.dat", "Sprite bank|*.dat|All files|*.*") : null;
            if (path != null)
            {
                Bank.Write(path);
            }
        }
    }
}
