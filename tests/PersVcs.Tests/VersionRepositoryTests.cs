/*
 * Exercises VersionRepository's create, select, update and delete calls on the shared database,
 * directly and through IVersionRepository and DataRepository. xunit builds a new instance for each
 * test, so the constructor empties the Version table and restarts its identity before every test,
 * and each test can count on VerIDs starting at 1. Several selects report no match as null rather
 * than as an empty list, and the delete calls return the number of rows they removed.
 */
using System;
using System.Linq;
using Xunit;

namespace PersVcs.Tests
{
    public class VersionRepositoryTests
    {
        private readonly VersionRepository _repo = new VersionRepository();

        public VersionRepositoryTests()
        {
            DatabaseFile.CreateDatabase();
            // Purge removes the rows but not the identity counter; ResetId restarts it. On the
            // SQLite stub that means deleting the table's sqlite_sequence row, so the next Create
            // gets VerID 1 rather than continuing from earlier tests.
            _repo.Purge();
            _repo.ResetId();
        }

        [Fact]
        public void SelectAndDeleteByIdThroughTheInterface()
        {
            IVersionRepository repo = _repo;
            repo.Create("a.txt", "/docs/a.txt", @"\home\repository\1\", 1);
            repo.Create("b.txt", "/docs/b.txt", @"\home\repository\2\", 3);

            var b = repo.SelectByVerId(2).Single();
            // Compared as object arrays, so each column is matched by Equals on its boxed value,
            // e.g. VerID 2 and CurrentVersion 3 as Int32.
            Assert.Equal(new object[] { 2, "b.txt", "/docs/b.txt", @"\home\repository\2\", 3 },
                new object[] { b.VerID, b.FileName, b.SrcLocation, b.RepoLocation, b.CurrentVersion });
            // The second argument caps the rows returned, as the limited selects below show.
            Assert.Equal("a.txt", repo.SelectByVerId(1, 1).Single().FileName);
            // No row matches, so the result is null, not an empty list.
            Assert.Null(repo.SelectByVerId(3));

            Assert.Equal(1, repo.DeleteByVerId(2));
            // Deleting the same id again removes nothing and returns 0 rather than throwing.
            Assert.Equal(0, repo.DeleteByVerId(2));
            Assert.Null(repo.SelectByVerId(2));
            Assert.Equal(1, _repo.Count());
        }

        [Fact]
        public void LimitedSelectsReturnAtMostTheRowsAsked()
        {
            // The three rows share FileName and CurrentVersion 1 but differ in their locations.
            for (int i = 1; i <= 3; i++)
                _repo.Create("same.txt", "/docs/" + i + "/same.txt", @"\home\repository\" + i + @"\", 1);

            Assert.Equal(2, _repo.SelectByFileName("same.txt", 2).Count);
            // The limit only caps: asking for 5 of 3 matches gives 3.
            Assert.Equal(3, _repo.SelectByFileName("same.txt", 5).Count);
            Assert.Equal(1, _repo.SelectByCurrentVersion(1, 1).Count);
            Assert.Equal(2, _repo.ToArray(2).Length);
            // A limited select with no match still gives null.
            Assert.Null(_repo.SelectBySrcLocation("/docs/9/same.txt", 2));
        }

        [Fact]
        public void UpdatesOverwriteEveryColumnOfTheRowsWithTheirIds()
        {
            _repo.Create("a.txt", "/docs/a.txt", @"\home\repository\1\", 1);
            _repo.Create("b.txt", "/docs/b.txt", @"\home\repository\2\", 1);
            _repo.Create("c.txt", "/docs/c.txt", @"\home\repository\3\", 1);

            // Update finds the row by VerID and overwrites every other column, here the name,
            // source and version of row 1.
            _repo.Update(new Version { VerID = 1, FileName = "a2.txt", SrcLocation = "/docs/a2.txt", RepoLocation = @"\home\repository\1\", CurrentVersion = 2 });
            _repo.Update(new[]
            {
                new Version { VerID = 2, FileName = "b.txt", SrcLocation = "/docs/b.txt", RepoLocation = null, CurrentVersion = 5 },
                new Version { VerID = 3, FileName = "c.txt", SrcLocation = "/docs/c.txt", RepoLocation = @"\home\repository\3\", CurrentVersion = 6 }
            });

            var rows = _repo.ToList();
            Assert.Equal(new[] { "a2.txt", "b.txt", "c.txt" }, rows.Select(r => r.FileName));
            Assert.Equal(new int?[] { 2, 5, 6 }, rows.Select(r => r.CurrentVersion));
            // A null RepoLocation is stored and read back as null.
            Assert.Null(rows[1].RepoLocation);
            // SelectByVerID, spelled apart from SelectByVerId, also finds the row by its id.
            Assert.Equal(2, _repo.SelectByVerID(2).Single().VerID);
        }

        [Fact]
        public void BulkCreateNumbersTheRowsAndDeletesByEachColumnRemoveTheirMatches()
        {
            // VerID is left unset, so the database numbers the rows 1 to 5 in the order given; b's
            // CurrentVersion is stored as NULL.
            _repo.Create(new[]
            {
                new Version { FileName = "a.txt", SrcLocation = "/docs/a.txt", RepoLocation = @"\home\repository\1\", CurrentVersion = 1 },
                new Version { FileName = "b.txt", SrcLocation = "/docs/b.txt", RepoLocation = @"\home\repository\2\", CurrentVersion = null },
                new Version { FileName = "c.txt", SrcLocation = "/docs/c.txt", RepoLocation = @"\home\repository\3\", CurrentVersion = 3 },
                new Version { FileName = "d.txt", SrcLocation = "/docs/d.txt", RepoLocation = @"\home\repository\4\", CurrentVersion = 4 },
                new Version { FileName = "e.txt", SrcLocation = "/docs/e.txt", RepoLocation = @"\home\repository\5\", CurrentVersion = 5 }
            });
            Assert.Equal(5, _repo.Count());
            Assert.Equal(new int?[] { 1, 2, 3, 4, 5 }, _repo.ToList().Select(r => r.VerID));
            // Selecting by a null version finds b, whose column is NULL.
            Assert.Equal("b.txt", _repo.SelectByCurrentVersion(null).Single().FileName);

            Assert.Equal(1, _repo.DeleteByFileName("a.txt"));
            Assert.Equal(1, _repo.DeleteBySrcLocation("/docs/c.txt"));
            Assert.Equal(1, _repo.DeleteByRepoLocation(@"\home\repository\4\"));
            // Deleting by a null version returns 0 and b stays, though selecting by null found it
            // above.
            Assert.Equal(0, _repo.DeleteByCurrentVersion(null));
            Assert.Equal(1, _repo.DeleteByCurrentVersion(5));
            Assert.Equal("b.txt", _repo.ToList().Single().FileName);
        }

        [Fact]
        public void ATransactionKeepsItsRowsOnlyWhenCommitted()
        {
            // Rows created through data.Version belong to the transaction that BeginTransaction
            // opens on this DataRepository.
            using (var data = new DataRepository())
            {
                data.BeginTransaction();
                data.Version.Create("undone.txt", "/docs/undone.txt", @"\home\repository\1\", 1);
                // Inside the transaction the uncommitted row is already counted.
                Assert.Equal(1, ((VersionRepository)data.Version).Count());
                data.Rollback();
            }
            // After Rollback the row is gone for a repository outside the transaction.
            Assert.Equal(0, _repo.Count());

            using (var data = new DataRepository())
            {
                data.BeginTransaction();
                data.Version.Create("kept.txt", "/docs/kept.txt", @"\home\repository\2\", 1);
                data.Commit();
                // After Commit, a second BeginTransaction on the same DataRepository throws
                // InvalidOperationException.
                Assert.Throws<InvalidOperationException>(() => data.BeginTransaction());
            }
            // The committed row outlives the DataRepository's disposal.
            Assert.Equal("kept.txt", _repo.ToList().Single().FileName);
        }
    }
}
