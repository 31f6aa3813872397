namespace PopSpriteEditor
{
    partial class MainForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ctrlListSprites = new System.Windows.Forms.ListView();
            this.HIndex = new System.Windows.Forms.ColumnHeader();
            this.HOffset = new System.Windows.Forms.ColumnHeader();
            this.HHeight = new System.Windows.Forms.ColumnHeader();
            this.HWidth = new System.Windows.Forms.ColumnHeader();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dumpSpritesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorKeyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullColorPaletteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ctrlGroupBoxSelect = new System.Windows.Forms.GroupBox();
            this.ctrlBtnColorPick = new System.Windows.Forms.Button();
            this.ctrlPaintColor2 = new System.Windows.Forms.PictureBox();
            this.ctrlPaintColor = new System.Windows.Forms.PictureBox();
            this.ctrlBtnCursor = new System.Windows.Forms.Button();
            this.ctrlBtnPaint = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.ctrlSpriteDataMatching = new System.Windows.Forms.Label();
            this.ctrlSpriteDataBMPLength = new System.Windows.Forms.Label();
            this.ctrlSpriteDataLength = new System.Windows.Forms.Label();
            this.ctrlHexBMPView = new System.Windows.Forms.RichTextBox();
            this.ctrlHexView = new System.Windows.Forms.RichTextBox();
            this.ctrlButtonSaveSprite = new System.Windows.Forms.Button();
            this.ctrlNumericGoto = new System.Windows.Forms.NumericUpDown();
            this.ctrlSpriteSize = new System.Windows.Forms.TrackBar();
            this.ctrlSpriteImg = new System.Windows.Forms.PictureBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctrlSpriteImg2 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ctrlPaletteImg = new System.Windows.Forms.PictureBox();
            this.ctrlListSpritesContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyOffset = new System.Windows.Forms.ToolStripMenuItem();
            this.ctrlTooltipContext = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyRGBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.menuStrip1.SuspendLayout();
            this.ctrlGroupBoxSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlPaintColor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlPaintColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlNumericGoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSpriteSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSpriteImg)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSpriteImg2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlPaletteImg)).BeginInit();
            this.ctrlListSpritesContext.SuspendLayout();
            this.ctrlTooltipContext.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlListSprites
            // 
            this.ctrlListSprites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ctrlListSprites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.HIndex,
            this.HOffset,
            this.HHeight,
            this.HWidth});
            this.ctrlListSprites.FullRowSelect = true;
            this.ctrlListSprites.HideSelection = false;
            this.ctrlListSprites.Location = new System.Drawing.Point(12, 27);
            this.ctrlListSprites.MultiSelect = false;
            this.ctrlListSprites.Name = "ctrlListSprites";
            this.ctrlListSprites.Size = new System.Drawing.Size(218, 634);
            this.ctrlListSprites.TabIndex = 3;
            this.ctrlListSprites.UseCompatibleStateImageBehavior = false;
            this.ctrlListSprites.View = System.Windows.Forms.View.Details;
            this.ctrlListSprites.SelectedIndexChanged += new System.EventHandler(this.ctrlListSprites_SelectedIndexChanged);
            this.ctrlListSprites.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ctrlListSprites_MouseClick);
            // 
            // HIndex
            // 
            this.HIndex.Text = "Index";
            this.HIndex.Width = 45;
            // 
            // HOffset
            // 
            this.HOffset.Text = "Offset";
            // 
            // HHeight
            // 
            this.HHeight.Text = "Height";
            this.HHeight.Width = 45;
            // 
            // HWidth
            // 
            this.HWidth.Text = "Width";
            this.HWidth.Width = 45;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.sheetToolStripMenuItem,
            this.paletteToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.aboutToolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(895, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.createToolStripMenuItem,
            this.dumpSpritesToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // createToolStripMenuItem
            // 
            this.createToolStripMenuItem.Name = "createToolStripMenuItem";
            this.createToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.createToolStripMenuItem.Text = "Create";
            this.createToolStripMenuItem.Click += new System.EventHandler(this.createToolStripMenuItem_Click);
            // 
            // dumpSpritesToolStripMenuItem
            // 
            this.dumpSpritesToolStripMenuItem.Name = "dumpSpritesToolStripMenuItem";
            this.dumpSpritesToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.dumpSpritesToolStripMenuItem.Text = "Export Sprites";
            this.dumpSpritesToolStripMenuItem.Click += new System.EventHandler(this.dumpSpritesToolStripMenuItem_Click);
            // 
            // sheetToolStripMenuItem
            // 
            this.sheetToolStripMenuItem.Name = "sheetToolStripMenuItem";
            this.sheetToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.sheetToolStripMenuItem.Text = "Sheet";
            this.sheetToolStripMenuItem.Click += new System.EventHandler(this.sheetToolStripMenuItem_Click);
            // 
            // paletteToolStripMenuItem
            // 
            this.paletteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.colorKeyToolStripMenuItem1});
            this.paletteToolStripMenuItem.Name = "paletteToolStripMenuItem";
            this.paletteToolStripMenuItem.Size = new System.Drawing.Size(55, 20);
            this.paletteToolStripMenuItem.Text = "Palette";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.exportToolStripMenuItem.Text = "Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // colorKeyToolStripMenuItem1
            // 
            this.colorKeyToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox1});
            this.colorKeyToolStripMenuItem1.Name = "colorKeyToolStripMenuItem1";
            this.colorKeyToolStripMenuItem1.Size = new System.Drawing.Size(125, 22);
            this.colorKeyToolStripMenuItem1.Text = "Color Key";
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(100, 23);
            this.toolStripTextBox1.Text = "255";
            this.toolStripTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBox1_KeyPress);
            this.toolStripTextBox1.TextChanged += new System.EventHandler(this.toolStripTextBox1_TextChanged);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugDataToolStripMenuItem,
            this.fullColorPaletteToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // debugDataToolStripMenuItem
            // 
            this.debugDataToolStripMenuItem.CheckOnClick = true;
            this.debugDataToolStripMenuItem.Name = "debugDataToolStripMenuItem";
            this.debugDataToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.debugDataToolStripMenuItem.Text = "Debug";
            this.debugDataToolStripMenuItem.CheckedChanged += new System.EventHandler(this.debugDataToolStripMenuItem_CheckedChanged);
            // 
            // fullColorPaletteToolStripMenuItem
            // 
            this.fullColorPaletteToolStripMenuItem.CheckOnClick = true;
            this.fullColorPaletteToolStripMenuItem.Name = "fullColorPaletteToolStripMenuItem";
            this.fullColorPaletteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fullColorPaletteToolStripMenuItem.Text = "Full color palette";
            this.fullColorPaletteToolStripMenuItem.CheckedChanged += new System.EventHandler(this.fullColorPaletteToolStripMenuItem_CheckedChanged);
            // 
            // aboutToolStripMenuItem1
            // 
            this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
            this.aboutToolStripMenuItem1.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem1.Text = "About";
            this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.aboutToolStripMenuItem1_Click);
            // 
            // ctrlGroupBoxSelect
            // 
            this.ctrlGroupBoxSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlBtnColorPick);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlPaintColor2);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlPaintColor);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlBtnCursor);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlBtnPaint);
            this.ctrlGroupBoxSelect.Controls.Add(this.label2);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlSpriteDataMatching);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlSpriteDataBMPLength);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlSpriteDataLength);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlHexBMPView);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlHexView);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlButtonSaveSprite);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlNumericGoto);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlSpriteSize);
            this.ctrlGroupBoxSelect.Controls.Add(this.ctrlSpriteImg);
            this.ctrlGroupBoxSelect.Location = new System.Drawing.Point(236, 27);
            this.ctrlGroupBoxSelect.Name = "ctrlGroupBoxSelect";
            this.ctrlGroupBoxSelect.Size = new System.Drawing.Size(345, 634);
            this.ctrlGroupBoxSelect.TabIndex = 6;
            this.ctrlGroupBoxSelect.TabStop = false;
            this.ctrlGroupBoxSelect.Text = "Sprite: #0";
            // 
            // ctrlBtnColorPick
            // 
            this.ctrlBtnColorPick.BackColor = System.Drawing.Color.White;
            this.ctrlBtnColorPick.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.ctrlBtnColorPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.ctrlBtnColorPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.ctrlBtnColorPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrlBtnColorPick.Image = ((System.Drawing.Image)(resources.GetObject("ctrlBtnColorPick.Image")));
            this.ctrlBtnColorPick.Location = new System.Drawing.Point(298, 148);
            this.ctrlBtnColorPick.Name = "ctrlBtnColorPick";
            this.ctrlBtnColorPick.Size = new System.Drawing.Size(40, 40);
            this.ctrlBtnColorPick.TabIndex = 21;
            this.ctrlBtnColorPick.UseVisualStyleBackColor = false;
            this.ctrlBtnColorPick.Click += new System.EventHandler(this.ctrlBtnColorPick_Click);
            // 
            // ctrlPaintColor2
            // 
            this.ctrlPaintColor2.Location = new System.Drawing.Point(313, 14);
            this.ctrlPaintColor2.Name = "ctrlPaintColor2";
            this.ctrlPaintColor2.Size = new System.Drawing.Size(25, 23);
            this.ctrlPaintColor2.TabIndex = 20;
            this.ctrlPaintColor2.TabStop = false;
            // 
            // ctrlPaintColor
            // 
            this.ctrlPaintColor.Location = new System.Drawing.Point(282, 14);
            this.ctrlPaintColor.Name = "ctrlPaintColor";
            this.ctrlPaintColor.Size = new System.Drawing.Size(25, 23);
            this.ctrlPaintColor.TabIndex = 19;
            this.ctrlPaintColor.TabStop = false;
            // 
            // ctrlBtnCursor
            // 
            this.ctrlBtnCursor.BackColor = System.Drawing.Color.White;
            this.ctrlBtnCursor.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.ctrlBtnCursor.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.ctrlBtnCursor.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.ctrlBtnCursor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrlBtnCursor.Image = ((System.Drawing.Image)(resources.GetObject("ctrlBtnCursor.Image")));
            this.ctrlBtnCursor.Location = new System.Drawing.Point(298, 56);
            this.ctrlBtnCursor.Name = "ctrlBtnCursor";
            this.ctrlBtnCursor.Size = new System.Drawing.Size(40, 40);
            this.ctrlBtnCursor.TabIndex = 18;
            this.ctrlBtnCursor.UseVisualStyleBackColor = false;
            this.ctrlBtnCursor.Click += new System.EventHandler(this.ctrlBtnCursor_Click);
            // 
            // ctrlBtnPaint
            // 
            this.ctrlBtnPaint.BackColor = System.Drawing.Color.White;
            this.ctrlBtnPaint.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.ctrlBtnPaint.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.ctrlBtnPaint.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Silver;
            this.ctrlBtnPaint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrlBtnPaint.Image = ((System.Drawing.Image)(resources.GetObject("ctrlBtnPaint.Image")));
            this.ctrlBtnPaint.Location = new System.Drawing.Point(298, 102);
            this.ctrlBtnPaint.Name = "ctrlBtnPaint";
            this.ctrlBtnPaint.Size = new System.Drawing.Size(40, 40);
            this.ctrlBtnPaint.TabIndex = 17;
            this.ctrlBtnPaint.UseVisualStyleBackColor = false;
            this.ctrlBtnPaint.Click += new System.EventHandler(this.ctrlBtnPaint_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(92, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Select:";
            // 
            // ctrlSpriteDataMatching
            // 
            this.ctrlSpriteDataMatching.AutoSize = true;
            this.ctrlSpriteDataMatching.BackColor = System.Drawing.SystemColors.Control;
            this.ctrlSpriteDataMatching.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ctrlSpriteDataMatching.Location = new System.Drawing.Point(287, 399);
            this.ctrlSpriteDataMatching.Name = "ctrlSpriteDataMatching";
            this.ctrlSpriteDataMatching.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ctrlSpriteDataMatching.Size = new System.Drawing.Size(51, 13);
            this.ctrlSpriteDataMatching.TabIndex = 15;
            this.ctrlSpriteDataMatching.Text = "Matching";
            // 
            // ctrlSpriteDataBMPLength
            // 
            this.ctrlSpriteDataBMPLength.AutoSize = true;
            this.ctrlSpriteDataBMPLength.Location = new System.Drawing.Point(6, 399);
            this.ctrlSpriteDataBMPLength.Name = "ctrlSpriteDataBMPLength";
            this.ctrlSpriteDataBMPLength.Size = new System.Drawing.Size(168, 13);
            this.ctrlSpriteDataBMPLength.TabIndex = 14;
            this.ctrlSpriteDataBMPLength.Text = "BMP Data (conversion). Length: 0";
            // 
            // ctrlSpriteDataLength
            // 
            this.ctrlSpriteDataLength.AutoSize = true;
            this.ctrlSpriteDataLength.Location = new System.Drawing.Point(6, 514);
            this.ctrlSpriteDataLength.Name = "ctrlSpriteDataLength";
            this.ctrlSpriteDataLength.Size = new System.Drawing.Size(121, 13);
            this.ctrlSpriteDataLength.TabIndex = 12;
            this.ctrlSpriteDataLength.Text = "Memory Data. Length: 0";
            // 
            // ctrlHexBMPView
            // 
            this.ctrlHexBMPView.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ctrlHexBMPView.DetectUrls = false;
            this.ctrlHexBMPView.Enabled = false;
            this.ctrlHexBMPView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlHexBMPView.Location = new System.Drawing.Point(6, 415);
            this.ctrlHexBMPView.Name = "ctrlHexBMPView";
            this.ctrlHexBMPView.Size = new System.Drawing.Size(332, 98);
            this.ctrlHexBMPView.TabIndex = 13;
            this.ctrlHexBMPView.Text = "";
            // 
            // ctrlHexView
            // 
            this.ctrlHexView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.ctrlHexView.DetectUrls = false;
            this.ctrlHexView.Enabled = false;
            this.ctrlHexView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlHexView.Location = new System.Drawing.Point(5, 530);
            this.ctrlHexView.Name = "ctrlHexView";
            this.ctrlHexView.Size = new System.Drawing.Size(333, 98);
            this.ctrlHexView.TabIndex = 11;
            this.ctrlHexView.Text = "";
            // 
            // ctrlButtonSaveSprite
            // 
            this.ctrlButtonSaveSprite.Enabled = false;
            this.ctrlButtonSaveSprite.Location = new System.Drawing.Point(91, 40);
            this.ctrlButtonSaveSprite.Name = "ctrlButtonSaveSprite";
            this.ctrlButtonSaveSprite.Size = new System.Drawing.Size(120, 23);
            this.ctrlButtonSaveSprite.TabIndex = 5;
            this.ctrlButtonSaveSprite.Text = "Export Sprite";
            this.ctrlButtonSaveSprite.UseVisualStyleBackColor = true;
            this.ctrlButtonSaveSprite.Click += new System.EventHandler(this.ctrlButtonSaveSprite_Click);
            // 
            // ctrlNumericGoto
            // 
            this.ctrlNumericGoto.Location = new System.Drawing.Point(138, 14);
            this.ctrlNumericGoto.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ctrlNumericGoto.Name = "ctrlNumericGoto";
            this.ctrlNumericGoto.Size = new System.Drawing.Size(73, 20);
            this.ctrlNumericGoto.TabIndex = 2;
            this.ctrlNumericGoto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctrlNumericGoto_KeyDown);
            // 
            // ctrlSpriteSize
            // 
            this.ctrlSpriteSize.Location = new System.Drawing.Point(5, 102);
            this.ctrlSpriteSize.Minimum = 1;
            this.ctrlSpriteSize.Name = "ctrlSpriteSize";
            this.ctrlSpriteSize.Size = new System.Drawing.Size(122, 45);
            this.ctrlSpriteSize.TabIndex = 3;
            this.ctrlSpriteSize.Value = 1;
            this.ctrlSpriteSize.ValueChanged += new System.EventHandler(this.ctrlSpriteSize_ValueChanged);
            // 
            // ctrlSpriteImg
            // 
            this.ctrlSpriteImg.Location = new System.Drawing.Point(6, 16);
            this.ctrlSpriteImg.Name = "ctrlSpriteImg";
            this.ctrlSpriteImg.Size = new System.Drawing.Size(80, 80);
            this.ctrlSpriteImg.TabIndex = 1;
            this.ctrlSpriteImg.TabStop = false;
            this.ctrlSpriteImg.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrlSpriteImg_Paint);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.flowLayoutPanel1);
            this.groupBox1.Location = new System.Drawing.Point(587, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(296, 352);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Editor";
            // 
            // ctrlSpriteImg2
            // 
            this.ctrlSpriteImg2.Location = new System.Drawing.Point(3, 3);
            this.ctrlSpriteImg2.Name = "ctrlSpriteImg2";
            this.ctrlSpriteImg2.Size = new System.Drawing.Size(284, 327);
            this.ctrlSpriteImg2.TabIndex = 0;
            this.ctrlSpriteImg2.TabStop = false;
            this.ctrlSpriteImg2.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrlSpriteImg2_Paint);
            this.ctrlSpriteImg2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrlSpriteImg2_MouseDown);
            this.ctrlSpriteImg2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrlSpriteImg2_MouseMove);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.ctrlPaletteImg);
            this.groupBox2.Location = new System.Drawing.Point(587, 385);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(290, 276);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Palette";
            // 
            // ctrlPaletteImg
            // 
            this.ctrlPaletteImg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ctrlPaletteImg.Location = new System.Drawing.Point(6, 19);
            this.ctrlPaletteImg.Name = "ctrlPaletteImg";
            this.ctrlPaletteImg.Size = new System.Drawing.Size(284, 251);
            this.ctrlPaletteImg.TabIndex = 6;
            this.ctrlPaletteImg.TabStop = false;
            this.ctrlPaletteImg.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrlPaletteImg_Paint);
            this.ctrlPaletteImg.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrlPaletteImg_MouseDown);
            this.ctrlPaletteImg.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrlPaletteImg_MouseMove);
            // 
            // ctrlListSpritesContext
            // 
            this.ctrlListSpritesContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyOffset});
            this.ctrlListSpritesContext.Name = "ctrlListSpritesContext";
            this.ctrlListSpritesContext.Size = new System.Drawing.Size(138, 26);
            // 
            // CopyOffset
            // 
            this.CopyOffset.Name = "CopyOffset";
            this.CopyOffset.Size = new System.Drawing.Size(137, 22);
            this.CopyOffset.Text = "Copy Offset";
            this.CopyOffset.Click += new System.EventHandler(this.CopyOffset_Click);
            // 
            // ctrlTooltipContext
            // 
            this.ctrlTooltipContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyRGBToolStripMenuItem});
            this.ctrlTooltipContext.Name = "ctrlListSpritesContext";
            this.ctrlTooltipContext.Size = new System.Drawing.Size(128, 26);
            // 
            // copyRGBToolStripMenuItem
            // 
            this.copyRGBToolStripMenuItem.Name = "copyRGBToolStripMenuItem";
            this.copyRGBToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.copyRGBToolStripMenuItem.Text = "Copy RGB";
            this.copyRGBToolStripMenuItem.Click += new System.EventHandler(this.copyRGBToolStripMenuItem_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.ctrlSpriteImg2);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(290, 333);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(895, 663);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ctrlGroupBoxSelect);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.ctrlListSprites);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(911, 39);
            this.Name = "MainForm";
            this.Text = "PopSpriteEditor";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ctrlGroupBoxSelect.ResumeLayout(false);
            this.ctrlGroupBoxSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlPaintColor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlPaintColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlNumericGoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSpriteSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSpriteImg)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlSpriteImg2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ctrlPaletteImg)).EndInit();
            this.ctrlListSpritesContext.ResumeLayout(false);
            this.ctrlTooltipContext.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.ListView ctrlListSprites;
        private System.Windows.Forms.ColumnHeader HIndex;
        private System.Windows.Forms.ColumnHeader HOffset;
        private System.Windows.Forms.ColumnHeader HHeight;
        private System.Windows.Forms.ColumnHeader HWidth;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
        private System.Windows.Forms.GroupBox ctrlGroupBoxSelect;
        private System.Windows.Forms.Label ctrlSpriteDataMatching;
        private System.Windows.Forms.Label ctrlSpriteDataBMPLength;
        private System.Windows.Forms.Label ctrlSpriteDataLength;
        public System.Windows.Forms.RichTextBox ctrlHexBMPView;
        public System.Windows.Forms.RichTextBox ctrlHexView;
        private System.Windows.Forms.Button ctrlButtonSaveSprite;
        private System.Windows.Forms.TrackBar ctrlSpriteSize;
        private System.Windows.Forms.NumericUpDown ctrlNumericGoto;
        private System.Windows.Forms.PictureBox ctrlSpriteImg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox ctrlSpriteImg2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox ctrlPaletteImg;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem dumpSpritesToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip ctrlListSpritesContext;
        private System.Windows.Forms.ToolStripMenuItem CopyOffset;
        private System.Windows.Forms.ContextMenuStrip ctrlTooltipContext;
        private System.Windows.Forms.ToolStripMenuItem copyRGBToolStripMenuItem;
        private System.Windows.Forms.Button ctrlBtnCursor;
        private System.Windows.Forms.Button ctrlBtnPaint;
        public System.Windows.Forms.PictureBox ctrlPaintColor;
        public System.Windows.Forms.PictureBox ctrlPaintColor2;
        private System.Windows.Forms.Button ctrlBtnColorPick;
        private System.Windows.Forms.ToolStripMenuItem sheetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem paletteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorKeyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullColorPaletteToolStripMenuItem;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
