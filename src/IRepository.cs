using System.Collections.Generic;

namespace PersVcs
{
    /// <summary>
    /// The calls every table repository offers; VersionRepository implements it for [Version].
    /// </summary>
    public interface IRepository<T>
    {
        List<T> ToList();
        int Purge();
    }
}
