using System;
using System.Linq;
using System.Windows.Forms;

using System.Security.Cryptography;


using System.Runtime;
using System.Runtime.ExceptionServices;

using System.Drawing;

namespace PopSpriteEditor
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void ctrlSpriteSize_ValueChanged(object sender, EventArgs e)
        {
            ctrlSpriteImg2.Invalidate();
        }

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

            // Hiding the debug view also empties both hex boxes so stale sprite bytes are not
            // kept.
            if (!isVisable)
            {
                ctrlHexBMPView.Clear();
                ctrlHexView.Clear();
            }
        }

        private void ctrlNumericGoto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The box allows up to 9999, but the list may be shorter, so a larger value is
                // clamped to the last item and written back so the box shows the sprite actually
                // selected.
                ushort spriteID = (ushort)ctrlNumericGoto.Value;

                if (ctrlListSprites.Items.Count <= spriteID)
                {
                    spriteID = (ushort)(ctrlListSprites.Items.Count - 1);
                    ctrlNumericGoto.Value = (decimal)spriteID;
                }

                // Setting FocusedItem as well as Selected keeps the right-click check in
                // ctrlListSprites_MouseClick, which reads FocusedItem, in step with the selection.
                ctrlListSprites.FocusedItem = ctrlListSprites.Items[(int)spriteID];
                ctrlListSprites.Items[(int)spriteID].Selected = true;

                ctrlListSprites.SelectedItems[0].Selected = true;
                ctrlListSprites.Select();
                ctrlListSprites.EnsureVisible((int)spriteID);
            }
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Only one About window is opened at a time; while GlobalForms.AboutWindow is set,
            // further clicks do nothing.
            if (GlobalForms.AboutWindow == null) {
                GlobalForms.AboutWindow = new AboutForm();
                GlobalForms.AboutWindow.Show();
            }
        }

        private void ctrlListSprites_MouseClick(object sender, MouseEventArgs e)
        {
            // The menu opens only when the right click lands on the focused row, not on empty list
            // space.
            if (e.Button == MouseButtons.Right && ctrlListSprites.FocusedItem.Bounds.Contains(e.Location))
            {
                ctrlListSpritesContext.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Sets all three tool buttons to a black border so the caller can then mark the active
        /// one.
        /// </summary>
        private void OnEditorButtonReset()
        {
            ctrlBtnPaint.FlatAppearance.BorderColor = Color.Black;
            ctrlBtnCursor.FlatAppearance.BorderColor = Color.Black;
            ctrlBtnColorPick.FlatAppearance.BorderColor = Color.Black;
        }

        private void sheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same single-instance rule as the About window, using GlobalForms.SheetWindow.
            if (GlobalForms.SheetWindow == null) {
                GlobalForms.SheetWindow = new SheetForm();
                GlobalForms.SheetWindow.Show();
            }
        }

        private void toolStripTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and control keys such as Backspace reach the colour key box, so typed
            // text stays numeric, though pasted text is not filtered here.
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Saving is disabled - use the \"Create\" feature instead.", "PopSpriteEditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void fullColorPaletteToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            Program.ace = fullColorPaletteToolStripMenuItem.Checked ? true : false;
        }
    }
}
