/*
 * Protobuf record whose field 1 holds the created file names; protobuf does not serialise
 * ExtensionData.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ProtoBuf;

namespace PersVcs
{
    [ProtoContract]
    public class CreatedFolders : ICreatedFolders, IExtensibleDataObject
    {
        [ProtoMember(1)]
        public List<string> CFolders { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
}
