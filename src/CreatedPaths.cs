/*
 * Protobuf record whose field 1 holds the repository directory paths.
 */
namespace PersVcs
{
    using System.Collections.Generic;
    using ProtoBuf;

    [ProtoContract]
    public class CreatedPaths : ICreatedPaths
    {
        [ProtoMember(1)]
        public List<string> CPath { get; set; }
    }
}
