/*
 * Computes MD5 hashes of files and shows them in a two-column list of file name and lowercase hex
 * hash, keeping each row's full path in its Tag. Files come from the Add files dialog, a drop onto
 * the form or the command line, and all three go through CheckMD5Files. That method hashes one
 * file at a time on a BackgroundWorker while pumping UI messages. Each result is written into the
 * last row, so during a batch the buttons, form drop and delete actions are disabled. Selecting a
 * row puts its hash in the upper box, which is compared with the lower box by background color.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using HashGet.Properties;
using System.Linq;
using System.Text;
using System.Threading;

namespace HashGet
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            Text += ProductVersion.Replace(".0.0", "");
        }

        // Drag n' drop 
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) 
                e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            var srcData = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            List<string> files = new List<string>();
            files.AddRange(srcData);
            // Dropped folders are discarded, so only plain files reach hashing.
            files.RemoveAll(s => (File.GetAttributes(s) & FileAttributes.Directory) == FileAttributes.Directory);
            CheckMD5Files(files.ToArray());
        }

        private void RemoveSelectedItems()
        {
            if (listView1.SelectedItems.Count > 0)
            {
                foreach (ListViewItem item in listView1.SelectedItems) listView1.Items.Remove(item);
            }
            // Clear and Export stay usable only while at least one row remains.
            btnClear.Enabled = btnExport.Enabled = listView1.Items.Count > 0;
            RefreshStatus();
        }
        private void RefreshStatus(int left = 0)
        {
            // With 3 rows and left = 2 this shows "3 items / 2 left"; with 1 row and no count it
            // shows "1 item", and 0 rows give "0 items".
            statusLbl.Text = string.Format("{0} {1} {2}",
                listView1.Items.Count.ToString(),
                listView1.Items.Count > 1 || listView1.Items.Count == 0 ? "items" : "item",
                left > 0 ? "/ " + left.ToString() + " left" : ""
                );
        }

        /// <summary>
        /// Disables Clear, Add files, Export and form drops until the whole batch ends.
        /// </summary>
        private void CheckMD5Files(string[] filenames)
        {
            btnClear.Enabled = false;
            btnAddFiles.Enabled = false;
            btnExport.Enabled = false;
            this.AllowDrop = false;
            processingBar.Style = ProgressBarStyle.Marquee;
            processingBar.Visible = true;

            for (int i = 0; i < filenames.Length; i++)
            {
                // The count includes the current file, so for 5 files the first pass shows "5
                // left".
                RefreshStatus(filenames.Length - i);
                ListViewItem item = new ListViewItem();

                item.Text = Path.GetFileName(filenames[i]);
                item.Tag = filenames[i];
                item.SubItems.Add("Processing...");
                listView1.Items.Add(item);

                // Only one worker run can be active, which the wait loop below guarantees before
                // the next file starts.
                bgWorker.RunWorkerAsync(filenames[i]);

                while (bgWorker.IsBusy)
                {
                    Thread.Sleep(1);
                    // The worker's completion event is delivered on this UI thread, so messages
                    // must be pumped here for the loop to end and for the window to stay
                    // responsive.
                    Application.DoEvents();
                }
            }
            if (listView1.Items.Count > 0)
            {
                btnClear.Enabled = true;
                btnExport.Enabled = true;
            }
            btnAddFiles.Enabled = true;
            this.AllowDrop = true;
            processingBar.Visible = false;
            processingBar.Style = ProgressBarStyle.Blocks;
            // Refreshes the upper box for any selected row whose hash was filled in during the
            // batch.
            listView1_SelectedIndexChanged(null, null);
        }

        public string GetMD5File(string filename)
        {
            using (FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                using (System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider())
                {
                    // MD5 gives 16 bytes, which become a 32-character lowercase hex string. A read
                    // failure throws out of this method and reaches the worker as its error.
                    byte[] retVal = md5.ComputeHash(file);
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        sb.Append(retVal[i].ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            listView1.Items.Clear();
            md5Field.Clear();
            md5FieldTwo.Clear();
            btnClear.Enabled = false;
            btnExport.Enabled = false;
            RefreshStatus();
            // Forces an immediate repaint of the emptied list.
            listView1.Update();
        }

        private void btnAddFiles_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                CheckMD5Files(openFileDialog1.FileNames);
            }
        }

        private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread, so it only computes and returns the value. The row is
            // updated in the completion handler on the UI thread.
            e.Result = GetMD5File((string)e.Argument);
        }

        private void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Writes into the last row because CheckMD5Files adds each row just before starting
            // its worker and waits for it, so the last row belongs to this result. A file that
            // could not be read gets the error in place of its hash.
            listView1.Items[listView1.Items.Count - 1].SubItems[1].Text = e.Error != null ? e.Error.Message : (string)e.Result;
            RefreshStatus();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                // Only the first selected row is used when several are selected.
                if (listView1.SelectedItems[0].SubItems.Count > 1)
                {
                    md5Field.Text = listView1.SelectedItems[0].SubItems[1].Text;
                    // Re-runs the comparison so the lower box's color matches the newly shown
                    // hash.
                    md5FieldTwo_TextChanged(sender, e);
                }
                else md5Field.Text = "";
            }
            else md5Field.Text = "";
        }

        private void md5Field_MouseDown(object sender, MouseEventArgs e)
        {
            if (md5Field.TextLength > 0) md5Field.SelectAll();
        }

        private void listView1_KeyUp(object sender, KeyEventArgs e)
        {
            // Like the menu's Delete, the key is ignored while hashing, so the last row stays the
            // one being hashed and Clear stays disabled.
            if (e.KeyData == Keys.Delete && !processingBar.Visible) RemoveSelectedItems();
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                try
                {
                    // The explorer "/select," switch opens the containing folder with the file
                    // highlighted.
                    Process.Start("explorer.exe", "/select, \"" + listView1.SelectedItems[0].Tag + "\"");
                }
                catch { MessageBox.Show("Can't open this file in explorer!"); }
            }
        }

        private void deleteItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedItems();
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the path of the first selected row. The menu's Opening handler enables this
            // item only for a single selection.
            WinApi.Shell.ShowFileProperties((string)listView1.SelectedItems[0].Tag);
        }

        private void filePropMenu_Opening(object sender, CancelEventArgs e)
        {
            // With nothing selected the menu is not shown at all.
            if (listView1.SelectedItems.Count <= 0)
            {
                e.Cancel = true;
                return;
            }
            propertiesToolStripMenuItem.Enabled =!(listView1.SelectedItems.Count > 1);
            // Delete is disabled while any batch is running or while the first selected row is
            // still waiting for its hash.
            deleteItemToolStripMenuItem.Enabled =!(listView1.SelectedItems[0].SubItems[1].Text == "Processing..." || processingBar.Visible);
        }

        private void md5FieldTwo_TextChanged(object sender, EventArgs e)
        {
            if (md5Field.Text != "" && md5FieldTwo.Text != "")
            {
                // The comparison is case-sensitive, so an uppercase hash pasted here shows red
                // against the lowercase computed value.
                if(md5Field.Text.Equals(md5FieldTwo.Text))
                {
                    md5FieldTwo.BackColor = Color.Green;
                }
                else
                {
                    md5FieldTwo.BackColor = Color.Red;
                }
            }
            else md5FieldTwo.BackColor = Color.White;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Overwrites any existing file.
                using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName, false))
                {
                    for (int i = 0; i < listView1.Items.Count; i++)
                    {
                        // Writes lines such as "<hash> *name", the md5sum binary-mode layout,
                        // using the file name without its folder. Rows whose hashing failed export
                        // the error message in place of the hash.
                        sw.WriteLine("{0} *{1}", listView1.Items[i].SubItems[1].Text, listView1.Items[i].Text);
                    }
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AboutBox1 ab = new AboutBox1();
            ab.ShowDialog();
        }

        private void pasteBtn_Click(object sender, EventArgs e)
        {
            if(Clipboard.ContainsText())
            {
                md5FieldTwo.Text = Clipboard.GetText();
            }
            else System.Media.SystemSounds.Beep.Play();
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            if(md5Field.TextLength > 0) Clipboard.SetText(md5Field.Text);
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // Command-line files are skipped under a debugger. With no file arguments, an empty
            // batch runs and only resets the controls.
            if(!Debugger.IsAttached)
            {
                List<string> files = new List<string>();
                foreach (string arg in Environment.GetCommandLineArgs())
                {
                    // The first argument is the program path, which is excluded so the program
                    // does not hash itself, however the path was written.
                    if (File.Exists(arg) && Path.GetFullPath(arg) != Application.ExecutablePath) files.Add(arg);
                }
                CheckMD5Files(files.ToArray());
            }
        }

        private void md5FieldTwo_DragEnter(object sender, DragEventArgs e)
        {
            // The lower box accepts dropped text only, unlike the form, which accepts files.
            if (e.Data.GetDataPresent(DataFormats.Text)) e.Effect = DragDropEffects.Copy;
            else e.Effect = DragDropEffects.None;
        }

        private void md5FieldTwo_DragDrop(object sender, DragEventArgs e)
        {
            md5FieldTwo.Text = (string)e.Data.GetData(DataFormats.Text);
        }
    }
}
