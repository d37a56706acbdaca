using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PersVcs.Tests
{
    /// <summary>
    /// Jobs of the main window and the comment dialog, none shown: handlers are called as their
    /// events would call them. Files to be opened are executable, since this Mono opens no
    /// document; a document would end in LoadContent's MessageBox.
    /// </summary>
    public class WatchAndBrowseTests
    {
        [Fact]
        public void ASavedChangeIsRecordedAsTheNextVersionWithTheCommentTyped()
        {
            string folder;
            var file = Sandbox.Folder(out folder, "a.txt", "alpha")[0];
            new Form1();
            new CreateRepoStructure().CheckExistingFiles(folder, false);
            var repoFolder = Sandbox.Rows(file).Single().RepoLocation;
            var name = Path.GetFileNameWithoutExtension(file);

            File.WriteAllText(file, "alpha, edited");
            var changed = new FileSystemEventArgs(WatcherChangeTypes.Changed, folder, Path.GetFileName(file));
            SaveWithComment(changed, "fixed the first line");

            var record = Sandbox.Record(repoFolder);
            Assert.Equal(2, record.Version);
            Assert.Equal("fixed the first line", record.RevisionComment);
            Assert.Equal(Hasher.HashFile(file), record.Md5Hash);
            Assert.Equal(File.ReadAllBytes(file), Sandbox.Content(repoFolder, 2).TFileContent);
            Assert.True(File.Exists(AppVars.BackupDir + name + "_Content_Ver_2_.dat"));
            Assert.Equal(new int?[] { 1, 2 }, Sandbox.Rows(file).Select(r => r.CurrentVersion));

            // An empty box records the next version with the fixed comment.
            File.WriteAllText(file, "alpha, edited again");
            SaveWithComment(changed, "");
            Assert.Equal(3, Sandbox.Record(repoFolder).Version);
            Assert.Equal("Latest ReLoad, Unknown Changes", Sandbox.Record(repoFolder).RevisionComment);

            // A file made after the scan has no record: its save asks nothing and records nothing.
            var untracked = Path.Combine(folder, "new" + Sandbox.Unique() + ".txt");
            File.WriteAllText(untracked, "new");
            Sandbox.Call(typeof(WatchDir), "OnChanged", null, new FileSystemEventArgs(WatcherChangeTypes.Changed, folder, Path.GetFileName(untracked)));
            Assert.Empty(Sandbox.Rows(untracked));
        }

        [Fact]
        public void ASavedChangeToAFileInASubfolderIsRecordedAsItsNextVersion()
        {
            string folder;
            Sandbox.Folder(out folder);
            var file = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "sub")).FullName, "inner" + Sandbox.Unique() + ".txt");
            File.WriteAllText(file, "inner");
            new Form1();
            new CreateRepoStructure().CheckExistingFiles(folder, false);
            var repoFolder = Sandbox.Rows(file).Single().RepoLocation;

            // The watcher names a file in a subfolder by its path relative to the watched folder.
            File.WriteAllText(file, "inner, edited");
            SaveWithComment(new FileSystemEventArgs(WatcherChangeTypes.Changed, folder, Path.Combine("sub", Path.GetFileName(file))), "edited inside sub");

            Assert.Equal(2, Sandbox.Record(repoFolder).Version);
            Assert.Equal("edited inside sub", Sandbox.Record(repoFolder).RevisionComment);
        }

        [Fact]
        public void ClickingAFileNameShowsItsLatestDetailsAndItsVersions()
        {
            string folder;
            var file = Sandbox.Folder(out folder, "a.txt", "alpha")[0];
            var form = ScannedWindow(folder);

            ClickCell(form, file, 1);

            var repoFolder = Sandbox.Rows(file).Single().RepoLocation;
            Assert.Equal(repoFolder, AppVars.SelectedGridItemPath);
            Assert.Equal("Latest Version: 1", Sandbox.Field<Label>(form, "lblVersion").Text);
            Assert.Equal("Source Location: " + file, Sandbox.Field<Label>(form, "lblSrc").Text);
            Assert.Equal("Repository Location: " + repoFolder, Sandbox.Field<Label>(form, "lblRepo").Text);
            Assert.Equal("MD5 Hash: " + Hasher.HashFile(file), Sandbox.Field<Label>(form, "lblHash").Text);
            Assert.Equal("Revision Comment: Latest Reload", Sandbox.Field<Label>(form, "lblComment").Text);
            Assert.Equal(new object[] { "Content_Ver_1_.xml" }, Sandbox.Field<ListBox>(form, "lVersions").Items.Cast<object>());
        }

        [Fact]
        public void SelectingAVersionRestoresItsBytesToTheTempFolderUnlessItsExtensionIsBlocked()
        {
            string folder;
            var files = Sandbox.Folder(out folder, "run.sh", "#!/bin/sh\nexit 0\n", "tool.exe", "#!/bin/sh\nexit 0\n");
            var form = ScannedWindow(folder);
            File.WriteAllText(files[0], "#!/bin/sh\nexit 0\n# second\n");
            new CreateRepoStructure().CheckExistingFiles(folder, false);
            var restored = Executable(AppVars.TempDir + Path.GetFileName(files[0]));

            ClickCell(form, files[0], 1);
            var versions = Sandbox.Field<ListBox>(form, "lVersions");
            versions.SelectedItem = "Content_Ver_1_.xml";

            Assert.Equal("#!/bin/sh\nexit 0\n", File.ReadAllText(restored));

            // A .exe is not scanned, so it is recorded as the program records a file.
            var repoFolder = AppVars.RepoDir + Sandbox.Unique() + @"\";
            Directory.CreateDirectory(repoFolder);
            VersionControl.SetVersionControlXml("tool", files[1], repoFolder);
            var blocked = Executable(AppVars.TempDir + Path.GetFileName(files[1]));
            AppVars.SelectedGridItemPath = repoFolder;
            LoadContent.LoadFileContent("Content_Ver_1_.xml");
            Assert.Equal("#!/bin/sh\n# not restored\n", File.ReadAllText(blocked));
        }

        [Fact]
        public void TheSourceColumnOpensTheSourceFileUnlessItsExtensionIsBlocked()
        {
            string folder;
            var marker = Path.Combine(Path.GetTempPath(), "opened" + Sandbox.Unique());
            var file = Sandbox.Folder(out folder, "open.sh", "#!/bin/sh\ntouch " + marker + "\n")[0];
            Executable(file, false);
            var form = ScannedWindow(folder);

            ClickCell(form, file, 2);
            for (int i = 0; i < 50 && !File.Exists(marker); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(marker));

            // A blocked source is not handed to Process.Start, which would throw here.
            new VersionRepository().Create("tool.exe", Path.Combine(folder, "tool.exe"), AppVars.RepoDir, 1);
            Sandbox.Call(form, "SetDataBaseValues");
            ClickCell(form, Path.Combine(folder, "tool.exe"), 2);
        }

        [Fact]
        public void TheConfigurationMenuOpensTheIllegalExtensionsListBesideTheProgram()
        {
            var form = new Form1();
            var item = Sandbox.Field<ToolStripMenuItem>(form, "editIllegalFileExtensionsToolStripMenuItem");
            Assert.Equal("Edit Illegal File Extensions", item.Text);
            Assert.Contains("exe", AppVars.IllegalExtensionsList());
            Assert.Contains(".exe", AppVars.IllegalExtensionsList());
            Assert.DoesNotContain("xml", AppVars.IllegalExtensionsList());

            // This Mono opens no document: it finds the list and refuses it (a missing file
            // gives error 2, "Cannot find the specified file").
            var refused = Assert.Throws<Win32Exception>(() => item.PerformClick());
            Assert.Equal(5, refused.NativeErrorCode);
        }

        /// <summary>
        /// What OnChanged does for a changed file before it shows the dialog, then Save / Close
        /// with the comment typed.
        /// </summary>
        private static void SaveWithComment(FileSystemEventArgs changed, string comment)
        {
            Sandbox.Call(typeof(WatchDir), "GetPathFolderData", changed);
            AppVars.ChangedFile = changed;
            var dialog = new RevComment();
            dialog.txtRev.Text = comment;
            Sandbox.Call(dialog, "button1_Click", dialog, EventArgs.Empty);
        }

        private static Form1 ScannedWindow(string folder)
        {
            var form = new Form1();
            new CreateRepoStructure().CheckExistingFiles(folder, false);
            Sandbox.Call(form, "SetDataBaseValues");
            return form;
        }

        private static void ClickCell(Form1 form, string source, int column)
        {
            var grid = Sandbox.Field<DataGridView>(form, "dGridFiles");
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == source).Index;
            Sandbox.Call(form, "dGridFiles_CellClick", grid, new DataGridViewCellEventArgs(column, row));
        }

        /// <summary>
        /// Marks a file executable, so that opening it runs it; new files get a script that ends at once.
        /// </summary>
        private static string Executable(string path, bool create = true)
        {
            if (create)
                File.WriteAllText(path, "#!/bin/sh\n# not restored\n");
            Process.Start("chmod", "+x " + path.Replace('\\', '/')).WaitForExit();
            return path;
        }
    }
}
