using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace PersVcs
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Only files in a repository folder whose names contain this marker are shown in the
        /// version list.
        /// </summary>
        private const string CONTENT_VER = "Content_Ver_";

        public Form1()
        {
            InitializeComponent();
            // Runs on every start, before Form1_Load, so the version table is always emptied and
            // its id reset before the folder is chosen.
            CreateFolders();
        }

        private static VersionControlClass CheckVersion(string fullRepoPath)
        {
            //deserialise VersionControl.xml in this repo/folder to get VersionControlClass 
            var xmlDeserializer = new XmlSerializer(typeof(VersionControlClass));
            // fullRepoPath must end with a directory separator, because the file name is appended
            // directly.
            VersionControlClass vcItem;
            using (var xmlReader = new XmlTextReader(fullRepoPath + AppVars.VersionControlXML))
            {
                // With no resolver, the reader does not fetch external resources named in the XML.
                xmlReader.XmlResolver = null;
                vcItem = (VersionControlClass)xmlDeserializer.Deserialize(xmlReader);
            }

            return vcItem;
        }

        private static void CreateFolders()
        {
            //main folder
            Directory.CreateDirectory(AppVars.RepoDir);
            //temporary folder
            Directory.CreateDirectory(AppVars.TempDir);
            //backups folder
            Directory.CreateDirectory(AppVars.BackupDir);

            // Default comment for versions recorded during this session.
            AppVars.RevisionComment = "Latest Reload";
            DatabaseFile.CreateDatabase(); //first start only: the database file and its table
            IVersionRepository versionRepo = new VersionRepository();
            versionRepo.Purge(); //clear the version table
            versionRepo.ResetId(); //set id of the version table to zero
        }

        private void dGridFiles_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the header row gives RowIndex -1 and is ignored.
            if (e.RowIndex <= -1) return;
            //e.ColumnIndex gets the column number that contains the selected cell
            var column = dGridFiles.Rows[e.RowIndex].Cells[e.ColumnIndex].ColumnIndex;

            // Columns are generated from the bound list, so these indexes follow its property
            // order; reordering the properties changes what each case opens.
            switch (column)
            {
                case 1: //Repository Path 
                    // Columns 1 and 4 both take the repository folder from column 3.
                    string select1 = dGridFiles.Rows[e.RowIndex].Cells[3].Value.ToString();
                    // Kept so LoadContent can put this folder in front of the selected version
                    // file name.
                    AppVars.SelectedGridItemPath = select1;
                    LoadList(select1);
                    break;

                case 2: //Source File Path - Display file in associated app
                    ClearLabels();
                    var srcValue = dGridFiles.Rows[e.RowIndex].Cells[2].Value.ToString();
                    var srcExt = Path.GetExtension(srcValue);
                    // The leading dot is dropped so that ".exe" is compared as "exe"; a file with
                    // no extension is compared as "".
                    if (!string.IsNullOrEmpty(srcExt))
                        srcExt = srcExt.Substring(1, srcExt.Length - 1);
                    if (!AppVars.IllegalExtensionsList().Contains(srcExt))
                        Process.Start(srcValue);
                    break;

                case 3: //Repository Version File - Display file in associated app
                    ClearLabels();
                    string selectedValue = dGridFiles.Rows[e.RowIndex].Cells[3].Value.ToString();
                    // Unlike column 2, no extension check is made here.
                    Process.Start(selectedValue);
                    break;

                case 4: //DETAILS: open the associated VersionControl.xml file 
                    ClearLabels();
                    string repo = dGridFiles.Rows[e.RowIndex].Cells[3].Value.ToString();
                    Process.Start(repo + @"\\" + AppVars.VersionControlXML);
                    break;
            }
        }

        private void editIllegalFileExtensionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(AppVars.IllegalExtensionsListFile);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            using (var fbd = new FolderBrowserDialog
            {
                Description = "Browse to folder to Monitor",
                ShowNewFolderButton = true
            })
            {
                /* get user directory selection */
                DialogResult result = fbd.ShowDialog();
                // Cancel also skips SetDataBaseValues, so the grid stays empty and nothing is watched.
                if (result == DialogResult.Cancel)
                    return;

                /* Start watching selected directory */
                if (Directory.Exists(fbd.SelectedPath))
                {
                    var repo = new CreateRepoStructure();
                    // Existing files are processed before the watcher starts.
                    repo.CheckExistingFiles(fbd.SelectedPath, false);
                    WatchDir.StartWatcher(fbd.SelectedPath);
                }
            }

            // Runs even when the selected path no longer exists.
            SetDataBaseValues();
        }

        private void LoadList(string select)
        {
            var vc = CheckVersion(select);

            //update text labels with latest version details
            lblVersion.Text = "Latest Version: " + vc.Version.ToString(CultureInfo.InvariantCulture);
            lblRepo.Text = "Repository Location: " + vc.RepoLocation;
            lblSrc.Text = "Source Location: " + vc.SrcLocation;
            lblHash.Text = "MD5 Hash: " + vc.Md5Hash;
            lblEdit.Text = "Last Edit Time/Date: " + vc.EditTime.ToString(CultureInfo.InvariantCulture);
            lblComment.Text = "Revision Comment: " + vc.RevisionComment;

            lVersions.Items.Clear();
            // Only the top level of the repository folder is listed.
            var d = new DirectoryInfo(select);
            FileInfo[] Files = d.GetFiles();

            // The marker may appear anywhere in the name, and the match is case-sensitive.
            var resultFiles = Files.Where(fileInfo => fileInfo.ToString().Contains(CONTENT_VER));
            foreach (FileInfo file in resultFiles)
            {
                // The selection handler reads each item back through ToString, so the name is
                // added: a FileInfo prints its full path under Mono.
                lVersions.Items.Add(file.Name);
            }
        }

        private void ClearLabels()
        {
            lblComment.Text = "Revision Comment: ";
            lblEdit.Text = "Last Edit Time/Date: ";
            lblHash.Text = "MD5 Hash: ";
            lblRepo.Text = "Repository Location: ";
            lblSrc.Text = "Source Location: ";
            lblVersion.Text = "Latest Version: ";
        }

        /// <summary>
        /// Get the listbox version file contents 
        /// Pass byte array to a function to rewrite original source file
        /// Open rewritten source file in associated app
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lVersions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lVersions.SelectedItem == null)
                return;
            string listValue = lVersions.SelectedItem.ToString();
            var listboxExt = Path.GetExtension(listValue);
            if (!string.IsNullOrEmpty(listboxExt))
                listboxExt = listboxExt.Substring(1, listboxExt.Length - 1);
            // Blocked extensions are neither restored nor opened; LoadContent checks the source
            // extension again.
            if (AppVars.IllegalExtensionsList().Contains(listboxExt))
                return;

            LoadContent.LoadFileContent(listValue);
        }

        private void SetDataBaseValues()
        {
            IVersionRepository versionRepo = new VersionRepository();
            // An empty table leaves the grid unbound and skips the column widths below.
            if (versionRepo.ToList() == null || versionRepo.ToList().Count <= 0)
                return;
            //use version table to populate datagridview
            dGridFiles.DataSource = versionRepo.ToList();
            dGridFiles.RowHeadersVisible = false;
            //set column widths
            dGridFiles.Columns[0].Width = 70;
            dGridFiles.Columns[1].Width = 200;
            dGridFiles.Columns[2].Width = 300;
            dGridFiles.Columns[3].Width = 300;
            dGridFiles.Columns[4].Width = 80;
        }
    }
}
