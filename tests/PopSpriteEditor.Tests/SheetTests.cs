/*
 * Drives the sheet window against the two-sprite bank that Ui.Main opens. Extracting writes one
 * bitmap per chosen sprite into the output folder, numbered upward from the starting index.
 * Creating reads numbered bitmaps back from the source folder into a bank named after that folder.
 * Each test checks the file names or decoded rows found afterwards, and counts error messages as
 * the dialogs that Ui.Dismissing closes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PopSpriteEditor.Tests
{
    public class SheetTests
    {
        /// <summary>
        /// The sheet window over a working folder that holds "another" and "sheet-output".
        /// </summary>
        private static SheetForm Sheet()
        {
            // The tests write bitmaps into another and read results from sheet-output, so both
            // folders are made before the form is built.
            Directory.CreateDirectory("another");
            Directory.CreateDirectory("sheet-output");
            SheetForm sheet = new SheetForm();
            sheet.Show();
            return sheet;
        }

        private static string[] Written(string folder)
        {
            // Sorting the names makes the comparisons independent of the order in which the file
            // system lists files.
            return Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name).ToArray();
        }

        [Fact]
        public void ExtractWritesAllARangeOrFromAnIndexNamedFromTheStartingIndex()
        {
            using (MainForm form = Ui.Main())
            using (SheetForm sheet = Sheet())
            {
                Assert.Equal("sheet-output", Ui.Get<ComboBox>(sheet, "ctrlOutputFolder").Text);
                Ui.Get<NumericUpDown>(sheet, "ctrlStartIndex").Value = 10;
                Ui.Click(sheet, "ctrlSheetExtract_Click");
                // With no range option set, both sprites are written, numbered from 10: sprite 0
                // as 10.bmp and sprite 1 as 11.bmp.
                Assert.Equal(new[] { "10.bmp", "11.bmp" }, Written("sheet-output"));

                sheet.chbExtractBetweenRange.Checked = true;
                Ui.Get<NumericUpDown>(sheet, "ctrlExtractBetweenRange1").Value = 1;
                Ui.Get<NumericUpDown>(sheet, "ctrlExtractBetweenRange2").Value = 5;
                Ui.Get<NumericUpDown>(sheet, "ctrlStartIndex").Value = 20;
                // The range 1 to 5 reaches past the last sprite, so only sprite 1 is written, as
                // 20.bmp from the new starting index.
                Ui.Click(sheet, "ctrlSheetExtract_Click");
                Ui.Get<CheckBox>(sheet, "chbExtractFromIndex").Checked = true;
                Ui.Get<NumericUpDown>(sheet, "ctrlExtractFromIndex").Value = 1;
                Ui.Get<NumericUpDown>(sheet, "ctrlStartIndex").Value = 30;
                // Starting from index 1 again takes only sprite 1, written as 30.bmp; its 2 x 1
                // size checked below shows which sprite it was. Earlier files stay in the folder,
                // so all four names are expected.
                Ui.Click(sheet, "ctrlSheetExtract_Click");
                Assert.Equal(new[] { "10.bmp", "11.bmp", "20.bmp", "30.bmp" }, Written("sheet-output"));
                using (Bitmap bitmap = new Bitmap(Path.Combine("sheet-output", "30.bmp")))
                {
                    Assert.Equal(new Size(2, 1), bitmap.Size);
                }
            }
        }

        [Fact]
        public void ExtractSaysSoForARangeWithNoSpriteOrNoBank()
        {
            using (MainForm form = Ui.Main())
            using (SheetForm sheet = Sheet())
            {
                Ui.Get<CheckBox>(sheet, "chbExtractFromIndex").Checked = true;
                Ui.Get<NumericUpDown>(sheet, "ctrlExtractFromIndex").Value = 2;
                // Starting at index 2 of a two-sprite bank selects no sprite, which brings up one
                // message.
                Assert.Equal(1, Ui.Dismissing(() => Ui.Click(sheet, "ctrlSheetExtract_Click")));
                // A fresh main window has no bank open, which gives the second message; neither
                // attempt leaves a file behind.
                GlobalForms.MainWindow = new MainForm();
                Assert.Equal(1, Ui.Dismissing(() => Ui.Click(sheet, "ctrlSheetExtract_Click")));
                Assert.Empty(Written("sheet-output"));
            }
        }

        [Fact]
        public void CreateAfterExtractGivesBackTheSameSprites()
        {
            using (MainForm form = Ui.Main())
            using (SheetForm sheet = Sheet())
            {
                // Extract writes 0.bmp and 1.bmp into sheet-output, and Create reads from that
                // folder and names its bank after it.
                Ui.Click(sheet, "ctrlSheetExtract_Click");
                Ui.Click(sheet, "ctrlCreateSheet_Click");
                CSprite created = CSprite.Read(Path.Combine("sheet-output", "sheet-output.dat"));
                // Comparing decoded rows rather than bytes lets the round trip pass, even though
                // sprite 1's stored data carries trailing transparency that the encoder drops.
                Assert.Equal(form.Bank.Sprites.Select(sprite => sprite.Rows), created.Sprites.Select(sprite => sprite.Rows));
            }
        }

        [Fact]
        public void CreateRekeysCyanOnlyWhenAskedAndStopsAtTheFirstMissingFile()
        {
            using (MainForm form = Ui.Main())
            using (SheetForm sheet = Sheet())
            {
                using (Bitmap bitmap = new Bitmap(3, 1, PixelFormat.Format24bppRgb))
                {
                    bitmap.SetPixel(0, 0, Color.FromArgb(0, 255, 255));
                    bitmap.SetPixel(1, 0, Ui.Colour(10));
                    bitmap.SetPixel(2, 0, Ui.Colour(255));
                    bitmap.Save(Path.Combine("another", "0.bmp"), ImageFormat.Bmp);
                    // No 1.bmp is written, so Create stops after 0.bmp and the bank holds one
                    // sprite; 2.bmp is never read.
                    bitmap.Save(Path.Combine("another", "2.bmp"), ImageFormat.Bmp);
                }
                ComboBox source = Ui.Get<ComboBox>(sheet, "ctrlSourceFolder");
                source.Text = "another";
                string created = Path.Combine("sheet-output", "another.dat");
                Ui.Click(sheet, "ctrlCreateSheet_Click");
                // Without a rekey choice, the cyan pixel reads as transparent, as does the
                // colour-255 pixel, while colour 10 keeps its index.
                Assert.Equal(new[] { new[] { -1, 10, -1 } }, CSprite.Read(created).Sprites.Single().Rows);
                Ui.Get<ComboBox>(sheet, "ctrlRekey").SelectedIndex = 0;
                Ui.Click(sheet, "ctrlCreateSheet_Click");
                // With the first rekey entry chosen, the cyan pixel becomes index 56 instead; the
                // colour-255 pixel stays transparent.
                Assert.Equal(new[] { new[] { 56, 10, -1 } }, CSprite.Read(created).Sprites.Single().Rows);
            }
        }

        [Fact]
        public void CreateSaysSoWithoutTheStartingFile()
        {
            using (MainForm form = Ui.Main())
            using (SheetForm sheet = Sheet())
            {
                Ui.Get<NumericUpDown>(sheet, "ctrlStartIndex").Value = 5;
                // sheet-output holds no 5.bmp, so one message comes up and no bank is written.
                Assert.Equal(1, Ui.Dismissing(() => Ui.Click(sheet, "ctrlCreateSheet_Click")));
                Assert.Empty(Written("sheet-output"));
            }
        }
    }
}
