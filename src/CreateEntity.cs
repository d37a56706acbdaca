/*
 * Constructing this inserts a Version row through VersionRepository. It takes the version number
 * and locations from the VersionControlClass and stores only the file name, with extension, of the
 * source path.
 */
using System.IO;

namespace PersVcs
{
    public class CreateEntity
    {
        public CreateEntity(VersionControlClass vc)
        {
            var ver = new Version()
            {
                CurrentVersion = vc.Version,
                FileName = Path.GetFileName(vc.SrcLocation),
                RepoLocation = vc.RepoLocation,
                SrcLocation = vc.SrcLocation
            };
            IVersionRepository repo = new VersionRepository();
            repo.Create(ver.FileName, ver.SrcLocation, ver.RepoLocation, ver.CurrentVersion);
        }
    }
}
