/*
 * Checks what constructing Form1 and scanning a folder with CreateRepoStructure.CheckExistingFiles
 * leave behind in the database beside the test assembly, which every test shares. Each test builds
 * a temporary folder through Sandbox and starts Form1, which empties the Version table, then
 * scans. It then reads back the Version rows, the XML record and content files in each repository
 * folder, the binary backups and the protobuf list of created folders. The last test starts and
 * scans twice, to show that a rescan advances only a file whose bytes changed.
 */
using System.IO;
using System.Linq;
using ProtoBuf;
using Xunit;

namespace PersVcs.Tests
{
    public class StartAndScanTests
    {
        [Fact]
        public void FirstStartCreatesTheDatabaseAndEveryStartEmptiesItAndNumbersFromOne()
        {
            var database = AppVars.GetAppPath() + "dvvcsdb.sdf";
            // The shared connection is cleared before the file is deleted, so the assertions below
            // check what constructing Form1 alone creates: the file and the three folders.
            EntityBase.Connection = null;
            File.Delete(database);

            new Form1();
            Assert.True(File.Exists(database));
            Assert.True(Directory.Exists(AppVars.RepoDir) && Directory.Exists(AppVars.TempDir) && Directory.Exists(AppVars.BackupDir));
            IVersionRepository repo = new VersionRepository();
            // An empty table gives null from ToList, not an empty list.
            Assert.Null(repo.ToList());
            repo.Create("a.txt", "/docs/a.txt", @"\home\repository\1\", 1);
            repo.Create("b.txt", "/docs/b.txt", @"\home\repository\2\", 1);
            using (var command = EntityBase.CreateCommand())
            {
                // Made directly on the shared connection, so the table can show whether the second
                // start reopened this file or made a new one.
                command.CommandText = "CREATE TABLE Kept(Mark INT)";
                command.ExecuteNonQuery();
            }

            new Form1();
            Assert.Null(repo.ToList());
            using (var command = EntityBase.CreateCommand())
            {
                // The second start opens the same file: the table made after the first is there.
                command.CommandText = "SELECT COUNT(*) FROM Kept";
                // Equal compares a boxed Int32 with 0 here, so this holds only because COUNT(*)
                // comes back as Int32.
                Assert.Equal(0, command.ExecuteScalar());
            }
            repo.Create("c.txt", "/docs/c.txt", @"\home\repository\3\", 1);
            // Two rows were created and then removed by the second start, yet the new row gets
            // VerID 1, so a start also restarts the identity.
            Assert.Equal(1, repo.ToList().Single().VerID);
        }

        [Fact]
        public void FirstScanRecordsEveryAllowedFileAsVersionOne()
        {
            string folder;
            // Names and contents alternate; tool.exe takes an extension the program refuses and is
            // not meant to be recorded.
            var files = Sandbox.Folder(out folder, "a.txt", "alpha", "b.md", "beta", "tool.exe", "MZ");
            new Form1();

            new CreateRepoStructure().CheckExistingFiles(folder, false);

            // Only a.txt and b.md, the first two files.
            foreach (var file in files.Take(2))
            {
                var row = Sandbox.Rows(file).Single();
                Assert.Equal(Path.GetFileName(file), row.FileName);
                Assert.Equal(1, row.CurrentVersion);
                var record = Sandbox.Record(row.RepoLocation);
                Assert.Equal(1, record.Version);
                Assert.Equal("Latest Reload", record.RevisionComment);
                Assert.Equal(Hasher.HashFile(file), record.Md5Hash);
                Assert.Equal(File.ReadAllBytes(file), Sandbox.Content(row.RepoLocation, 1).TFileContent);
                // The backup name is the unique stem plus the version, e.g.
                // "a1f2e3d4_Content_Ver_1_.dat".
                Assert.True(File.Exists(AppVars.BackupDir + Path.GetFileNameWithoutExtension(file) + "_Content_Ver_1_.dat"));
                // The backup reads back through the class that wrote it.
                AppVars.CurrentVersionNumber = 1;
                Assert.Equal(File.ReadAllBytes(file), BinarySerialzation.FileContentBinaryDeserializer(file).TFileContent);
            }
            Assert.Empty(Sandbox.Rows(files[2]));
            // Two rows in total, so the .exe added none.
            Assert.Equal(2, new VersionRepository().Count());
            using (var stream = File.OpenRead(AppVars.RepoDir + AppVars.FoldersCreatedDat))
            {
                // A single protobuf-net message with a base-128 length prefix; the names come in
                // no fixed order, hence the sorting.
                var names = Serializer.DeserializeWithLengthPrefix<CreatedFolders>(stream, PrefixStyle.Base128).CFolders;
                Assert.Equal(files.Take(2).Select(Path.GetFileName).OrderBy(n => n), names.OrderBy(n => n));
            }
            Assert.True(File.Exists(AppVars.RepoDir + AppVars.PathsRecordedDat));
            Assert.True(File.Exists(AppVars.RepoDir + Path.GetFileName(folder) + AppVars.SearchPathArc));
        }

        [Fact]
        public void ReopeningAFolderGivesOnlyTheChangedFileTheNextVersion()
        {
            string folder;
            var files = Sandbox.Folder(out folder, "a.txt", "alpha", "b.md", "beta");
            new Form1();
            new CreateRepoStructure().CheckExistingFiles(folder, false);
            var repoFolder = Sandbox.Rows(files[0]).Single().RepoLocation;
            File.WriteAllText(files[0], "alpha, edited");

            // The restart empties the Version table, yet the rescan keeps the same repository
            // folder and writes version 2 there, with version 1's content still readable.
            new Form1();
            new CreateRepoStructure().CheckExistingFiles(folder, false);

            var changed = Sandbox.Rows(files[0]).Single();
            Assert.Equal(repoFolder, changed.RepoLocation);
            Assert.Equal(2, changed.CurrentVersion);
            Assert.Equal(2, Sandbox.Record(repoFolder).Version);
            Assert.Equal("alpha, edited", System.Text.Encoding.UTF8.GetString(Sandbox.Content(repoFolder, 2).TFileContent));
            Assert.Equal("alpha", System.Text.Encoding.UTF8.GetString(Sandbox.Content(repoFolder, 1).TFileContent));
            var kept = Sandbox.Rows(files[1]).Single();
            // b.md was not edited, so its row and record stay at version 1.
            Assert.Equal(1, kept.CurrentVersion);
            Assert.Equal(1, Sandbox.Record(kept.RepoLocation).Version);
        }
    }
}
