using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SpriteSheetGen
{
#region Main Form
    

    public partial class Form1 : Form
    {
        #region Properties
        /// <summary>
        /// Stays null until a folder or GIF loads. The menus that read it remain disabled until
        /// then.
        /// </summary>
        Sheet mySheet;                                   //sheet object
        private string projectFolder = "";               //file location and name | storage for folder location
        string output;                                   //file location and name | storage for saved sheet location with filename and extention
        private string gifLocation = "";                 //file location and name | storage for the loaded gif
        private Image myGif;

        /// <summary>
        /// downScale divides the sheet preview size and is 4, 2 or 1 from the scale menu. upScale
        /// multiplies it and is used only while 2x is checked.
        /// </summary>
        int downScale = 1;
        int upScale = 2;

        /// <summary>
        /// Allows only one sheet preview at a time. It is cleared from that window's FormClosed
        /// handler.
        /// </summary>
        bool sheetPreviewOpen = false;

        #endregion

        #region Menu
        #region objects
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem loadFolderToolStripMenuItem;
        private ToolStripMenuItem previewToolStripMenuItem;
        private ToolStripMenuItem sheetToolStripMenuItem;
        private ToolStripMenuItem animationToolStripMenuItem;
        private ToolStripMenuItem generateToolStripMenuItem;
        private GroupBox gbSettings;
        private TextBox txtRow;
        private TextBox txtCol;
        private Label label2;
        private Label label1;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolStripMenuItem exitToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        private PictureBox pbLogo;
        private ToolStripMenuItem loadGIFToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private ToolStripMenuItem scaleQuarterToolStripMenuItem;
        private ToolStripMenuItem scaleHalfToolStripMenuItem;
        private ToolStripMenuItem scaleOrigToolStripMenuItem;
        private ToolStripMenuItem scaleDoubleToolStripMenuItem1;
        private LinkLabel linkLabel1;
#endregion

        #endregion
    #region Constructors and Initialize
        /// <summary>
        /// The only constructor that appears in the application
        /// </summary>
        public Form1()
        { 
            // Controls must exist before Disable and the scale click touch them. The quarter
            // handler sets Checked itself, so the mark ends on whatever CheckOnClick does.
            InitializeComponent();
            //put the form in the dead center
            CenterToScreen();
            //Disable the controls that can create problems when selecting proper files
            Disable();
            //set the scale to quarter by default IMPORTANT: this is needed to toggle the checkmark next sprite sheet menu item
            scaleQuarterToolStripMenuItem.PerformClick();
        }
        #endregion

        #region Global
        #region Menu
        //FILE MENU
        /// <summary>
        /// Open the folder browser dialog to be able to select a folder of frames to use for a sprite sheet or animation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.ShowDialog();
            // An empty path means nothing was chosen, and the current state is left as it is.
            projectFolder = folderBrowserDialog1.SelectedPath;
            if (projectFolder != "")
            {
                //enables the controls and menus that rely on a folder being loaded
                Enable();
                //create a new sheet
                mySheet = new Sheet(projectFolder);
                //a folder without images gives no frames to work with
                if (mySheet.folderContents.Count() == 0)
                {
                    // Enable has already run above, so this turns the menus off again. Returning
                    // here also avoids reading folderContents[0] on an empty list.
                    Disable();
                    MessageBox.Show("No images in the folder!");
                    return;
                }
                //set the logo in the settings to the first frame in the folder (to give the user and idea of the starting frame)
                pbLogo.Image = mySheet.folderContents[0];

                //Also set the Col to the max number of sprites in the folder
                txtCol.Text = mySheet.folderContents.Count().ToString();
                //Also set the Row to 1 by default so not to confuse the user
                txtRow.Text = "1";
            }
        }
        /// <summary>
        /// Open the file browser dialog to be able to select a gif to use for a sprite sheet or animation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loadGIFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cleared first so that a cancelled dialog yields an empty name instead of the
            // previous pick.
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "gif|*.gif";
            openFileDialog1.ShowDialog();
            gifLocation = openFileDialog1.FileName;
            if (gifLocation != "")
            {
                myGif = Image.FromFile(gifLocation);
                //enables the controls and menus that rely on a gif being loaded
                Enable();
                //create a new sheet
                mySheet = new Sheet(myGif);
                //set the logo in the settings to the first frame in the gif (to give the user and idea of the starting frame)
                pbLogo.Image = mySheet.folderContents[0];
                //Also set the Col to the max number of sprites in the gif
                txtCol.Text = mySheet.folderContents.Count().ToString();
                //Also set the Row to 1 by default
                txtRow.Text = "1";
            }
        }
        /// <summary>
        /// Exits the program
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //disposes of all global resources that might be hanging out on Task Manager
            this.Dispose();
            //closes eveything and terminates process
            this.Close();
        }
        #region Enable Disable
        //Disables all necessary controls when the form is first openned, since these items can create problems when there is no folder or gif loaded
        private void Disable()
        {
            // Turning off the group box also disables the row and column inputs inside it.
            gbSettings.Enabled = false;
            generateToolStripMenuItem.Enabled = false;
            previewToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Enables all items (global) that can create problems if touched with no gif or folder loaded
        /// </summary>
        private void Enable()
        {
            gbSettings.Enabled = true;
            generateToolStripMenuItem.Enabled = true;
            previewToolStripMenuItem.Enabled = true;

        }
        #endregion
        #region Preview Menu
        #region sheet preview
        /// <summary>
        /// This launches a sprite sheet preview window. This is formatted correctly because it does depend on the user input for columns and rows.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sheetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TryParse failures, zero and negatives are all rejected. MaxLength 2 keeps both
            // values at 99 or below.
            if (!Int16.TryParse(txtCol.Text, out short columns) || !Int16.TryParse(txtRow.Text, out short rows) || columns < 1 || rows < 1)
                MessageBox.Show("Colomns can't be less than 1!\nRows can't be less than 1!");
            else if (!sheetPreviewOpen)
            {
                PictureBox sheetBox = new PictureBox();
                //preview picture box is by default set to  Autosize (this helps prevent to crazy resizing due to only focusing on 1 problem at a time instead of 5 incorectly)
                sheetBox.SizeMode = PictureBoxSizeMode.AutoSize;
                //this is the number of requested columns as well as the number of requested rows. (The point is to display the right requested sheet) 
                //issue, lower the download scale gives the viewer more insight when at 1x or lower scale. *in sheet scale menu
                //Also, sprite sheets can't be viewed with the eye in a preview window because of size, they can't be re-sized, so if they are big, you will only be able to export them
                if (scaleDoubleToolStripMenuItem1.Checked)
                    sheetBox.Image = mySheet.NewSheetPreview(columns, rows, upScale, false);
                else
                    sheetBox.Image = mySheet.NewSheetPreview(columns, rows, downScale, true);
                Form sheetPreview = new Form();
                sheetPreview.FormClosed += SheetPreview_Close;
                sheetPreview.ControlBox = true;
                sheetPreview.Controls.Add(sheetBox);
                //max size no matter what. Although you can export them, your Graphics card might not be able to show it.
                sheetPreview.MaximumSize = new System.Drawing.Size(4096, 4096);
                //setup the max height and width of the preview window
                if (scaleDoubleToolStripMenuItem1.Checked)
                {
                    // The window is the scaled sheet size plus 18 by 35. With x_Max 800 at quarter
                    // scale, the width is 800 / 4 + 18 = 218.
                    sheetPreview.Width = mySheet.x_Max * upScale + 18;
                    sheetPreview.Height = mySheet.y_Max * upScale + 35;
                }
                else
                {
                    sheetPreview.Width = mySheet.x_Max / downScale + 18;
                    sheetPreview.Height = mySheet.y_Max / downScale + 35;
                }
                sheetPreview.Text = "Sprite Sheet Preview";
                // Opens 200 pixels above the main window's top edge.
                sheetPreview.DesktopLocation = new System.Drawing.Point(this.DesktopLocation.X, this.DesktopLocation.Y -200);
                sheetPreview.Show();
                // Set after Show and reset when the preview closes, so only then can another
                // preview open.
                sheetPreviewOpen = true;
            }
        }
        /// <summary>
        /// Determines if the form can be opened again or not by the event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SheetPreview_Close(object sender, FormClosedEventArgs e)
        {
            sheetPreviewOpen = false;
        }
        #endregion
        #region animation preview
        /// <summary>
        /// This launches the animation preview form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void animationToolStripMenuItem_Click(object sender, EventArgs e)
            {
            //this is need because you have to give the animation constructor an image and dimension that is found in the sheet.
            Point dim = new Point(mySheet.x_Base, mySheet.y_Base);
            //create the animation preview, just like the sheet preview
            Animation animationPreview = new Animation(dim, mySheet.folderContents);
            //display the form
            animationPreview.Show();
            }
        #endregion
        #endregion

        #region Generate
        /// <summary>
        /// This launches the save file dialog. This is formatted correctly because it does in fact use the user input for columns and rows much like the preview link
        /// This can cause problems on large sprite sheets but it is more impoetant to have the sheet exported as big as it needs to be tham have the screen clipped.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void generateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //generate a sprite sheet based on the user givin rows and columns, which return as an image. Crashing could occure hear if the user gives a sheet to big for their pc to handle
            if (!Int16.TryParse(txtCol.Text, out short columns) || !Int16.TryParse(txtRow.Text, out short rows) || columns < 1 || rows < 1)
            {
                MessageBox.Show("Colomns can't be less than 1!\nRows can't be less than 1!");
                return;
            }
            // The sheet is built before the save dialog opens, so the work is done even if the
            // save is cancelled.
            Bitmap generatedSheet = mySheet.NewSheet(columns, rows);
            output = "";
            saveFileDialog1.Filter = "PNG | *.png";
            saveFileDialog1.ShowDialog();
            output = saveFileDialog1.FileName;
            // An empty name means the dialog was dismissed, and nothing is written.
            if (output != "")
                generatedSheet.Save(output);
        }
        #endregion

        #region Sheet
        #region scale
        /// <summary>
        /// Set the Scale to quarter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleQuarterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each scale item clears the other three, so exactly one stays checked. Quarter sets
            // the preview divisor to 4.
            scaleOrigToolStripMenuItem.Checked = false;
            scaleHalfToolStripMenuItem.Checked = false;
            scaleQuarterToolStripMenuItem.Checked = true;
            scaleDoubleToolStripMenuItem1.Checked = false;
            downScale = 4;
        }
        /// <summary>
        /// Set the Scale to half
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleHalfToolStripMenuItem_Click(object sender, EventArgs e)
        {
            scaleOrigToolStripMenuItem.Checked = false;
            scaleHalfToolStripMenuItem.Checked = true;
            scaleQuarterToolStripMenuItem.Checked = false;
            scaleDoubleToolStripMenuItem1.Checked = false;
            downScale = 2;
        }
        /// <summary>
        /// set the scale to 1x
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleOrigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            scaleOrigToolStripMenuItem.Checked = true;
            scaleHalfToolStripMenuItem.Checked = false;
            scaleQuarterToolStripMenuItem.Checked = false;
            scaleDoubleToolStripMenuItem1.Checked = false;
            downScale = 1;
        }
        /// <summary>
        /// Set the scale to 2x
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scaleDoubleToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // downScale is left as it was, because the preview reads upScale whenever this item is
            // checked.
            scaleOrigToolStripMenuItem.Checked = false;
            scaleHalfToolStripMenuItem.Checked = false;
            scaleQuarterToolStripMenuItem.Checked = false;
            scaleDoubleToolStripMenuItem1.Checked = true;
        }
        #endregion
        #endregion

#endregion
        #region Link
        /// <summary>
        /// This launches the default email client to send an email to the programmer/distributor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
            string mailto = "mailto:contact@spritetools.example?subject=SpriteGen_8.5";
            System.Diagnostics.Process.Start(mailto);
        }
#endregion
#endregion
    }
#endregion
}
