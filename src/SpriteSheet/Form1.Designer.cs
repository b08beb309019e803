namespace SpriteSheetGen
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadGIFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sheetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scaleQuarterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scaleHalfToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scaleOrigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scaleDoubleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.animationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRow = new System.Windows.Forms.TextBox();
            this.txtCol = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.menuStrip1.SuspendLayout();
            this.gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.previewToolStripMenuItem,
            this.generateToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(228, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadFolderToolStripMenuItem,
            this.loadGIFToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // loadFolderToolStripMenuItem
            // 
            this.loadFolderToolStripMenuItem.Name = "loadFolderToolStripMenuItem";
            this.loadFolderToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.loadFolderToolStripMenuItem.Text = "Load Folder";
            this.loadFolderToolStripMenuItem.Click += new System.EventHandler(this.loadFolderToolStripMenuItem_Click);
            // 
            // loadGIFToolStripMenuItem
            // 
            this.loadGIFToolStripMenuItem.Name = "loadGIFToolStripMenuItem";
            this.loadGIFToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.loadGIFToolStripMenuItem.Text = "Load GIF";
            this.loadGIFToolStripMenuItem.Click += new System.EventHandler(this.loadGIFToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // previewToolStripMenuItem
            // 
            this.previewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sheetToolStripMenuItem,
            this.animationToolStripMenuItem});
            this.previewToolStripMenuItem.Name = "previewToolStripMenuItem";
            this.previewToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.previewToolStripMenuItem.Text = "Preview";
            // 
            // sheetToolStripMenuItem
            // 
            this.sheetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scaleQuarterToolStripMenuItem,
            this.scaleHalfToolStripMenuItem,
            this.scaleOrigToolStripMenuItem,
            this.scaleDoubleToolStripMenuItem1});
            this.sheetToolStripMenuItem.Name = "sheetToolStripMenuItem";
            this.sheetToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.sheetToolStripMenuItem.Text = "Sheet";
            this.sheetToolStripMenuItem.Click += new System.EventHandler(this.sheetToolStripMenuItem_Click);
            // 
            // scaleQuarterToolStripMenuItem
            // 
            this.scaleQuarterToolStripMenuItem.CheckOnClick = true;
            this.scaleQuarterToolStripMenuItem.Name = "scaleQuarterToolStripMenuItem";
            this.scaleQuarterToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.scaleQuarterToolStripMenuItem.Text = ".25x";
            this.scaleQuarterToolStripMenuItem.Click += new System.EventHandler(this.scaleQuarterToolStripMenuItem_Click);
            // 
            // scaleHalfToolStripMenuItem
            // 
            this.scaleHalfToolStripMenuItem.CheckOnClick = true;
            this.scaleHalfToolStripMenuItem.Name = "scaleHalfToolStripMenuItem";
            this.scaleHalfToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.scaleHalfToolStripMenuItem.Text = ".5x";
            this.scaleHalfToolStripMenuItem.Click += new System.EventHandler(this.scaleHalfToolStripMenuItem_Click);
            // 
            // scaleOrigToolStripMenuItem
            // 
            this.scaleOrigToolStripMenuItem.CheckOnClick = true;
            this.scaleOrigToolStripMenuItem.Name = "scaleOrigToolStripMenuItem";
            this.scaleOrigToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.scaleOrigToolStripMenuItem.Text = "1x";
            this.scaleOrigToolStripMenuItem.Click += new System.EventHandler(this.scaleOrigToolStripMenuItem_Click);
            // 
            // scaleDoubleToolStripMenuItem1
            // 
            this.scaleDoubleToolStripMenuItem1.CheckOnClick = true;
            this.scaleDoubleToolStripMenuItem1.Name = "scaleDoubleToolStripMenuItem1";
            this.scaleDoubleToolStripMenuItem1.Size = new System.Drawing.Size(94, 22);
            this.scaleDoubleToolStripMenuItem1.Text = "2x";
            this.scaleDoubleToolStripMenuItem1.Click += new System.EventHandler(this.scaleDoubleToolStripMenuItem1_Click);
            // 
            // animationToolStripMenuItem
            // 
            this.animationToolStripMenuItem.Name = "animationToolStripMenuItem";
            this.animationToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.animationToolStripMenuItem.Text = "Animation";
            this.animationToolStripMenuItem.Click += new System.EventHandler(this.animationToolStripMenuItem_Click);
            // 
            // generateToolStripMenuItem
            // 
            this.generateToolStripMenuItem.Name = "generateToolStripMenuItem";
            this.generateToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.generateToolStripMenuItem.Text = "&Generate";
            this.generateToolStripMenuItem.Click += new System.EventHandler(this.generateToolStripMenuItem_Click);
            // 
            // gbSettings
            // 
            this.gbSettings.Controls.Add(this.pbLogo);
            this.gbSettings.Controls.Add(this.label2);
            this.gbSettings.Controls.Add(this.label1);
            this.gbSettings.Controls.Add(this.txtRow);
            this.gbSettings.Controls.Add(this.txtCol);
            this.gbSettings.Location = new System.Drawing.Point(12, 27);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.Size = new System.Drawing.Size(200, 102);
            this.gbSettings.TabIndex = 2;
            this.gbSettings.TabStop = false;
            this.gbSettings.Text = "Settings";
            // 
            // pbLogo
            // 
            this.pbLogo.ErrorImage = global::SpriteSheetGen.Properties.Resources.error;
            this.pbLogo.Image = global::SpriteSheetGen.Properties.Resources.Icon;
            this.pbLogo.Location = new System.Drawing.Point(6, 19);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(81, 77);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLogo.TabIndex = 4;
            this.pbLogo.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(106, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Rows";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(106, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Colomns";
            // 
            // txtRow
            // 
            this.txtRow.Location = new System.Drawing.Point(159, 48);
            this.txtRow.MaxLength = 2;
            this.txtRow.Name = "txtRow";
            this.txtRow.Size = new System.Drawing.Size(35, 20);
            this.txtRow.TabIndex = 1;
            // 
            // txtCol
            // 
            this.txtCol.Location = new System.Drawing.Point(159, 22);
            this.txtCol.MaxLength = 2;
            this.txtCol.Name = "txtCol";
            this.txtCol.Size = new System.Drawing.Size(35, 20);
            this.txtCol.TabIndex = 0;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(16, 130);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(196, 13);
            this.linkLabel1.TabIndex = 3;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "contact@spritetools.example";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 147);
            this.ControlBox = false;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.gbSettings);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximumSize = new System.Drawing.Size(244, 185);
            this.MinimumSize = new System.Drawing.Size(244, 185);
            this.Name = "Form1";
            this.Text = "Sprite Sheet Generator 0.8.5";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
