/*
 * Tests the main window's sprite bank against the files that Ui.Bank builds by hand: opening and
 * listing, refusing bad files, drawing the selected sprite, the debug byte views, and CSprite's
 * row encoder and reader. The sprite bytes used here read as runs. A positive byte n is followed
 * by n palette indices. A byte of 0x80 or above, taken as a signed count, skips that many
 * transparent pixels. A 0 ends the row. The expected values in each test are traced through that
 * layout.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PopSpriteEditor.Tests
{
    public class SpriteBankTests
    {
        private static Bitmap Paint(MainForm form, string handler)
        {
            Bitmap picture = new Bitmap(12, 12);
            using (Graphics graphics = Graphics.FromImage(picture))
            {
                Ui.Call(form, handler, form, new PaintEventArgs(graphics, new Rectangle(0, 0, 12, 12)));
            }
            return picture;
        }

        [Fact]
        public void OpenListsTheSpritesAndSelectsTheFirst()
        {
            using (MainForm form = Ui.Main())
            {
                var rows = form.ctrlListSprites.Items.Cast<ListViewItem>().Select(item => string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text)));
                // The offsets follow from Ui.Bank's layout: 8 header bytes plus 8 per sprite put
                // sprite 0 at 24, and its 8 data bytes put sprite 1 at 32. The last two columns
                // show 2 3 for the 3-wide, 2-high sprite.
                Assert.Equal(new[] { "0 24 2 3", "1 32 1 2" }, rows);
                Assert.True(Ui.Get<Button>(form, "ctrlButtonSaveSprite").Enabled);
                Assert.Equal(0, form.ctrlListSprites.SelectedIndices[0]);
            }
        }

        [Fact]
        public void OpenRefusesAFileThatIsNotABankAndKeepsTheList()
        {
            using (MainForm form = Ui.Main())
            {
                string notBank = Ui.Bank(Ui.Sprites);
                // Replacing the first byte breaks the PSFB mark at the start of the file.
                File.WriteAllBytes(notBank, File.ReadAllBytes(notBank).Select((value, i) => i == 0 ? (byte)'X' : value).ToArray());
                string truncated = Ui.Bank(Ui.Sprites);
                // Cutting to 34 bytes keeps the 24 bytes of header and table and all 8 of sprite
                // 0's bytes, but only 2 of sprite 1's 4.
                File.WriteAllBytes(truncated, File.ReadAllBytes(truncated).Take(34).ToArray());
                foreach (string path in new[] { notBank, truncated })
                {
                    // Each bad file brings up one message and leaves the two listed sprites in
                    // place.
                    Assert.Equal(1, Ui.Dismissing(() => form.OpenBank(path)));
                    Assert.Equal(2, form.ctrlListSprites.Items.Count);
                }
            }
        }

        [Fact]
        public void SelectingASpriteDrawsItOneToOneAndZoomedInTheEditor()
        {
            using (MainForm form = Ui.Main())
            {
                Ui.Get<TrackBar>(form, "ctrlSpriteSize").Value = 3;
                Bitmap preview = Paint(form, "ctrlSpriteImg_Paint");
                Bitmap editor = Paint(form, "ctrlSpriteImg2_Paint");
                // Sprite 0's first row decodes as 5, 6, then one transparent pixel, and its second
                // row as transparent, 7, transparent. So preview pixel (1,0) is colour 6 and pixel
                // (0,1) is clear.
                Assert.Equal(Ui.Colour(6).ToArgb(), preview.GetPixel(1, 0).ToArgb());
                Assert.Equal(0, preview.GetPixel(0, 1).A);
                // At zoom 3, editor pixel (5,5) falls in sprite pixel (1,1), which is colour 7,
                // and editor pixel (2,5) falls in the clear pixel (0,1). The box grows to 3 x 3 by
                // 2 x 3, which is 9 x 6.
                Assert.Equal(Ui.Colour(7).ToArgb(), editor.GetPixel(5, 5).ToArgb());
                Assert.Equal(0, editor.GetPixel(2, 5).A);
                Assert.Equal(new Size(9, 6), Ui.Get<PictureBox>(form, "ctrlSpriteImg2").Size);

                // The Select box and Enter select another sprite.
                Ui.Get<NumericUpDown>(form, "ctrlNumericGoto").Value = 1;
                Ui.Call(form, "ctrlNumericGoto_KeyDown", form, new KeyEventArgs(Keys.Return));
                Assert.Equal("Sprite: #1", Ui.Get<GroupBox>(form, "ctrlGroupBoxSelect").Text);
                // Sprite 1's first pixel is colour 9.
                Assert.Equal(Ui.Colour(9).ToArgb(), Paint(form, "ctrlSpriteImg_Paint").GetPixel(0, 0).ToArgb());

                // With no sprite listed, Enter selects nothing and the box keeps its number.
                form.OpenBank(Ui.Bank());
                Ui.Call(form, "ctrlNumericGoto_KeyDown", form, new KeyEventArgs(Keys.Return));
                Assert.Equal(1, Ui.Get<NumericUpDown>(form, "ctrlNumericGoto").Value);
            }
        }

        [Fact]
        public void CopyOffsetPutsTheSelectedSpritesOffsetOnTheClipboard()
        {
            using (MainForm form = Ui.Main())
            {
                form.ctrlListSprites.Items[1].Selected = true;
                Ui.Click(form, "CopyOffset_Click");
                // 32 is sprite 1's offset as written in the bank's table.
                Assert.Equal("32", Clipboard.GetText());
            }
        }

        [Fact]
        public void DebugShowsTheBytesReadBesideTheEncodedOnes()
        {
            using (MainForm form = Ui.Main())
            {
                ToolStripMenuItem debug = Ui.Get<ToolStripMenuItem>(form, "debugDataToolStripMenuItem");
                debug.Checked = true;
                form.ctrlListSprites.Items[1].Selected = true;
                // Sprite 1's stored bytes spell out its trailing transparent pixel as FF, which
                // the encoder leaves out, so the two views differ by that one byte.
                Assert.Equal("Not matching", Ui.Get<Label>(form, "ctrlSpriteDataMatching").Text);
                Assert.Equal("01 09 FF 00 ", form.ctrlHexView.Text);
                Assert.Equal("01 09 00 ", form.ctrlHexBMPView.Text);
                Assert.Equal("Memory Data. Length: 4", Ui.Get<Label>(form, "ctrlSpriteDataLength").Text);
                form.ctrlHexView.Select(6, 2);
                // Characters 6 and 7 of the hex text are the FF with no counterpart, and they are
                // shown in red.
                Assert.Equal(Color.Red.ToArgb(), form.ctrlHexView.SelectionColor.ToArgb());

                form.ctrlListSprites.Items[0].Selected = true;
                Assert.Equal("Matching", Ui.Get<Label>(form, "ctrlSpriteDataMatching").Text);
                Assert.Equal("BMP Data (conversion). Length: 8", Ui.Get<Label>(form, "ctrlSpriteDataBMPLength").Text);
                Assert.Equal("02 05 06 00 FF 01 07 00 ", form.ctrlHexView.Text);

                debug.Checked = false;
                // Turning debug off empties both hex views.
                Assert.Equal("", form.ctrlHexView.Text + form.ctrlHexBMPView.Text);
            }
        }

        [Fact]
        public void TheEncoderSplitsLongRunsAndLeavesTrailingTransparencyOut()
        {
            int[] opaque = Enumerable.Range(0, 300).Select(i => i % 256).ToArray();
            int[] gap = Enumerable.Repeat(-1, 200).Concat(new[] { 4, -1, -1 }).ToArray();
            CSprite.DATA sprite = new CSprite.DATA { Width = 300, Height = 3, Rows = new[] { opaque, gap.Concat(Enumerable.Repeat(-1, 97)).ToArray(), Enumerable.Repeat(-1, 300).ToArray() } };
            byte[] data = CSprite.Encode(sprite);
            // The 300 opaque pixels go out as literal runs of 127, 127 and 46, with their counts
            // at bytes 0, 128 and 256; byte 303 ends the row.
            Assert.Equal(new byte[] { 127 }, data.Take(1));
            Assert.Equal(127, data[128]);
            Assert.Equal(46, data[256]);
            // Row two's 200 leading transparent pixels become skips 0x80 (128) and 0xB8 (72), then
            // 1, 4 writes the single opaque pixel. Its 97 trailing transparent pixels are left
            // out, and the all-transparent row three is a lone 0.
            Assert.Equal(new byte[] { 0, 0x80, 0xB8, 1, 4, 0, 0 }, data.Skip(303));

            Ui.NewWorkFolder();
            string path = Path.GetFullPath("encoded.dat");
            new CSprite { Sprites = new[] { sprite }.ToList() }.Write(path);
            CSprite.DATA read = CSprite.Read(path).Sprites[0];
            Assert.Equal(sprite.Rows, read.Rows);
            // Reading the file back gives the same rows, and the data the reader keeps equals the
            // encoder's bytes.
            Assert.Equal(data, read.Data);
        }

        [Fact]
        public void ReadRefusesARowWiderThanItsSpriteAndDataPastTheEnd()
        {
            Ui.NewWorkFolder();
            // A skip of 1 followed by 2 opaque pixels makes a row 3 wide inside a 2-wide sprite.
            Assert.Throws<InvalidDataException>(() => CSprite.Read(Ui.Bank((2, 1, new byte[] { 0xFF, 2, 1, 1, 0 }))));
            // The data holds one row for a 2-high sprite, so reading runs out of bytes in the
            // second row.
            Assert.Throws<EndOfStreamException>(() => CSprite.Read(Ui.Bank((2, 2, new byte[] { 1, 5, 0 }))));
        }
    }
}
