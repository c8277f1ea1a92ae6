/*
 * Drives the hashing window's private handlers by reflection and checks the rows, digests, status
 * text, comparison colours, clipboard, export file and shell calls they produce. Each test builds
 * a fresh form and a temporary folder holding two small text files, and both are disposed
 * afterwards. Modal dialogs are worked from a timer that fires inside their message loop, and
 * external programs are replaced through PATH or fed through a named pipe. Parallel test runs are
 * switched off for the whole assembly, since these tests share the clipboard, the cursor, PATH and
 * the open-forms list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HashGet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    public class HashGetTests : IDisposable
    {
        /// <summary>
        /// Expected hex MD5 digests of the two files' contents, as the list shows them.
        /// </summary>
        const string HelloMD5 = "b1946ac92492d2347c6235b4d2611184", WorldMD5 = "591785b794601e212b260e25925636fd";
        readonly Form1 form = new Form1();
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own form and a
        /// uniquely named folder.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        readonly string hello, world;

        public HashGetTests()
        {
            hello = Path.Combine(dir, "hello.txt");
            world = Path.Combine(dir, "world.txt");
            File.WriteAllText(hello, "hello\n");
            File.WriteAllText(world, "world\n");
            // Showing the form and pumping pending messages lets it finish starting before any
            // handler is called.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Dispose();
            // The recursive delete also removes whatever a test created there, such as the pipe,
            // the export file or the script.
            Directory.Delete(dir, true);
        }

        T Get<T>(string field)
        {
            // Reads a private field of the form by name; a wrong name leaves GetField null and the
            // test ends in an exception.
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        object Call(string method, params object[] args)
        {
            // Invokes a private instance method; args are the handler's parameters in order.
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        ListView List { get { return Get<ListView>("listView1"); } }
        /// <summary>
        /// Trailing spaces are trimmed so assertions compare only the text.
        /// </summary>
        string Status { get { return Get<ToolStripStatusLabel>("statusLbl").Text.TrimEnd(); } }
        TextBox Field { get { return Get<TextBox>("md5Field"); } }
        TextBox FieldTwo { get { return Get<TextBox>("md5FieldTwo"); } }

        void Hash(params string[] files)
        {
            // The array is wrapped so it arrives as the handler's single string[] parameter;
            // passed alone it would itself become the params array and each path a separate
            // argument.
            Call("CheckMD5Files", new object[] { files });
        }

        // Runs the action and hands act the dialog it opens; a dialog that act leaves open is
        // closed on the next tick, so no test can hang on it.
        static void WithDialog(Action open, Action<Form> act)
        {
            // The timer fires on the UI thread while open() sits in the dialog's modal loop.
            Form dialog = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last modal form is taken: a new one is recorded and handed to act, the one
                // already handled is closed if still open, and no modal form means the dialog is
                // gone.
                Form shown = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (shown == null) return;
                if (shown == dialog) shown.Close();
                else act(dialog = shown);
            };
            timer.Start();
            // Blocks until the dialog closes; the assertion then proves a dialog really appeared.
            open();
            timer.Dispose();
            Assert.NotNull(dialog);
        }

        static Control Find(Control parent, Func<Control, bool> match)
        {
            // Depth-first search over child controls returning the first match in pre-order, or
            // null.
            foreach (Control c in parent.Controls)
            {
                if (match(c)) return c;
                Control found = Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        [Fact]
        public void CommandLineFilesAreHashedWithoutTheProgramItself()
        {
            // The Shown handler, run under the test host, must add no row; the rows checked after
            // come only from Hash.
            Call("Form1_Shown", form, EventArgs.Empty);
            Assert.Empty(List.Items);
            Hash(hello, world);
            // Rows keep the order of the given paths, with the name in the first column, the
            // digest in the second, and the status counting them.
            Assert.Equal(new[] { "hello.txt", "world.txt" }, List.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal(new[] { HelloMD5, WorldMD5 }, List.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            Assert.Equal("2 items", Status);
        }

        [Fact]
        public void AddFilesHashesTheFilesChosenInTheDialog()
        {
            WithDialog(() => Call("btnAddFiles_Click", null, EventArgs.Empty), dialog =>
            {
                // The editable combo box is the dialog's file name box; two quoted paths separated
                // by a space pick both files at once.
                Find(dialog, c => c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = "\"" + hello + "\" \"" + world + "\"";
                ((Button)Find(dialog, c => c is Button && c.Text.Contains("Open"))).PerformClick();
            });
            Assert.Equal(new[] { HelloMD5, WorldMD5 }, List.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        }

        [Fact]
        public void DroppedFilesAreHashedAndFoldersSkipped()
        {
            // The folder is dropped first but adds no row, so world.txt lands at index 0 and
            // hello.txt at 1.
            var data = new DataObject(DataFormats.FileDrop, new[] { dir, world, hello });
            var drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
            Call("Form1_DragEnter", form, drag);
            // DragEnter accepts a file drop as a copy.
            Assert.Equal(DragDropEffects.Copy, drag.Effect);
            // A file that another program holds locked gets the read error in place of a hash.
            using (new FileStream(hello, FileMode.Open, FileAccess.Read, FileShare.None))
                Call("Form1_DragDrop", form, drag);
            Assert.Equal(WorldMD5, List.Items[0].SubItems[1].Text);
            // The error text in the digest column names the file.
            Assert.Contains("hello.txt", List.Items[1].SubItems[1].Text);
            Assert.Equal("2 items", Status);
        }

        [Fact]
        public void SecondFieldIsColouredByTheComparison()
        {
            Hash(hello);
            // With no row selected the first field is empty, so the second stays white.
            FieldTwo.Text = HelloMD5;
            Assert.Equal(Color.White, FieldTwo.BackColor);
            List.Items[0].Selected = true;
            Assert.Equal(HelloMD5, Field.Text);
            // Selecting the row fills the first field and the matching second field turns green; a
            // different digest turns it red and an empty one white again.
            Assert.Equal(Color.Green, FieldTwo.BackColor);
            FieldTwo.Text = WorldMD5;
            Assert.Equal(Color.Red, FieldTwo.BackColor);
            FieldTwo.Text = "";
            Assert.Equal(Color.White, FieldTwo.BackColor);
        }

        [Fact]
        public void CopyPasteAndTextDropFillTheFields()
        {
            Hash(hello);
            List.Items[0].Selected = true;
            // Copy puts the selected row's digest on the clipboard, and Paste puts it in the
            // second field.
            Call("btnCopy_Click", null, EventArgs.Empty);
            Assert.Equal(HelloMD5, Clipboard.GetText());
            Call("pasteBtn_Click", null, EventArgs.Empty);
            Assert.Equal(HelloMD5, FieldTwo.Text);
            Clipboard.Clear();
            // With the clipboard empty, Paste leaves the second field as it was.
            Call("pasteBtn_Click", null, EventArgs.Empty);
            Assert.Equal(HelloMD5, FieldTwo.Text);
            // Dropped text replaces the second field, and its colour is recomputed against the
            // first.
            Call("md5FieldTwo_DragDrop", FieldTwo, new DragEventArgs(new DataObject(DataFormats.Text, WorldMD5), 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
            Assert.Equal(WorldMD5, FieldTwo.Text);
            Assert.Equal(Color.Red, FieldTwo.BackColor);
        }

        [Fact]
        public void DeleteKeyAndClearRemoveRows()
        {
            Hash(hello, world);
            List.Items[0].Selected = true;
            // Delete removes the selected row and the status switches to the singular form.
            Call("listView1_KeyUp", List, new KeyEventArgs(Keys.Delete));
            Assert.Equal("world.txt", List.Items.Cast<ListViewItem>().Single().Text);
            Assert.Equal("1 item", Status);
            List.Items[0].Selected = true;
            FieldTwo.Text = HelloMD5;
            // Clear empties the list and both fields.
            Call("btnClear_Click", null, EventArgs.Empty);
            Assert.Empty(List.Items);
            Assert.Equal("", Field.Text + FieldTwo.Text);
            Assert.Equal("0 items", Status);

            // While a file is still hashing, Delete leaves its row and Clear stays off.
            string pending = Path.Combine(dir, "pending");
            // mkfifo creates a named pipe; reading it blocks until something writes to it, so its
            // hash stays in progress.
            System.Diagnostics.Process.Start("mkfifo", pending).WaitForExit();
            // hello.txt becomes row 0 and the pipe row 1.
            Hash(hello);
            bool clearEnabled = true;
            var timer = new Timer { Interval = 100 };
            // The tick can run only while Hash(pending) is still pumping messages; it stops the
            // timer so it runs once, tries to delete the pending row, reads the Clear button's
            // state and then writes to the pipe so hashing can finish.
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                List.Items[1].Selected = true;
                Call("listView1_KeyUp", List, new KeyEventArgs(Keys.Delete));
                clearEnabled = Get<Button>("btnClear").Enabled;
                // echo writes "world" plus a newline, the same bytes as world.txt, so the pipe's
                // digest equals WorldMD5.
                System.Diagnostics.Process.Start("sh", "-c \"echo world > " + pending + "\"").WaitForExit();
            };
            timer.Start();
            Hash(pending);
            timer.Dispose();
            Assert.False(clearEnabled);
            // Both rows remain, so the delete during hashing removed nothing.
            Assert.Equal(new[] { HelloMD5, WorldMD5 }, List.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        }

        [Fact]
        public void ContextMenuFollowsTheSelection()
        {
            var opening = new CancelEventArgs();
            Hash(hello, world);
            // With nothing selected, opening the menu is cancelled.
            Call("filePropMenu_Opening", null, opening);
            Assert.True(opening.Cancel);
            List.Items[0].Selected = List.Items[1].Selected = true;
            Call("filePropMenu_Opening", null, opening = new CancelEventArgs());
            Assert.False(opening.Cancel);
            // With two rows selected, Properties is off while Delete stays on.
            Assert.False(Get<ToolStripMenuItem>("propertiesToolStripMenuItem").Enabled);
            Assert.True(Get<ToolStripMenuItem>("deleteItemToolStripMenuItem").Enabled);
            Call("deleteItemToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("0 items", Status);
            // A row whose digest text reads Processing... gets Properties on and Delete off.
            List.Items.Add("pending.txt").SubItems.Add("Processing...");
            List.Items[0].Selected = true;
            // The CancelEventArgs from the previous call is reused; its Cancel is already false.
            Call("filePropMenu_Opening", null, opening);
            Assert.True(Get<ToolStripMenuItem>("propertiesToolStripMenuItem").Enabled);
            Assert.False(Get<ToolStripMenuItem>("deleteItemToolStripMenuItem").Enabled);
        }

        [Fact]
        public void StatusCountsTheFilesLeft()
        {
            // With an empty list and 3 files still queued, the count gets a "/ 3 left" suffix.
            Call("RefreshStatus", 3);
            Assert.Equal("0 items / 3 left", Status);
        }

        [Fact]
        public void ExportWritesOneLinePerRow()
        {
            string list = Path.Combine(dir, "list.txt");
            Hash(hello, world);
            WithDialog(() => Call("btnExport_Click", null, EventArgs.Empty), dialog =>
            {
                // The save dialog's file name box takes the full path.
                Find(dialog, c => c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = list;
                ((Button)Find(dialog, c => c is Button && c.Text.Contains("Save"))).PerformClick();
            });
            // Each line is the digest, a space, an asterisk and the file name, in row order, the
            // binary-mode form that md5sum reads.
            Assert.Equal(new[] { HelloMD5 + " *hello.txt", WorldMD5 + " *world.txt" }, File.ReadAllLines(list));
        }

        [Fact]
        public void PropertiesGoToTheShell()
        {
            Hash(hello);
            List.Items[0].Selected = true;
            // The menu click goes through with one row selected; the direct calls then check the
            // shell call's result for an existing and a missing file.
            Call("propertiesToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.True(WinApi.Shell.ShowFileProperties(hello));
            Assert.False(WinApi.Shell.ShowFileProperties(Path.Combine(dir, "missing.txt")));
        }

        [Fact]
        public void DoubleClickShowsTheFileInTheFileManager()
        {
            string path = Environment.GetEnvironmentVariable("PATH"), asked = Path.Combine(dir, "asked");
            // A shell script named explorer.exe writes its arguments into the file asked.
            File.WriteAllText(Path.Combine(dir, "explorer.exe"), "#!/bin/sh\necho \"$@\" > " + asked + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "explorer.exe")).WaitForExit();
            Hash(hello);
            List.Items[0].Selected = true;
            try
            {
                // Putting the folder first in the colon-separated PATH makes the double-click
                // launch the script.
                Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
                Call("listView1_DoubleClick", List, EventArgs.Empty);
                // Polls up to 50 times at 100 ms, about 5 s, since the script runs in its own
                // process.
                for (int i = 0; i < 50 && !File.Exists(asked); i++) System.Threading.Thread.Sleep(100);
                // The file manager is asked to open the folder with the file selected.
                Assert.Equal("/select, " + hello, File.ReadAllText(asked).Trim());
                // With a PATH that holds no such program the launch fails and a modal dialog
                // reports it, which act closes.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "none"));
                WithDialog(() => Call("listView1_DoubleClick", List, EventArgs.Empty), dialog => dialog.Close());
            }
            finally
            {
                // PATH is restored even when an assertion fails, since later tests in the same
                // process read it.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void AboutBoxNamesTheVersionAndClosesWithOK()
        {
            // The title carries the product name and a two-part version.
            Assert.Equal("HashGet 1.0", form.Text);
            string shown = null;
            // The about box opens modally; the texts of its direct controls are collected before
            // OK closes it.
            WithDialog(() => Call("linkLabel1_LinkClicked", null, null), dialog =>
            {
                shown = string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text));
                ((Button)Find(dialog, c => c.Text == "OK")).PerformClick();
            });
            Assert.Contains("HashGet", shown);
            // The version label shows the full four-part version after its "Version " prefix.
            Assert.Contains("1.0.0.0", shown);
        }
    }
}
