/*
 * Protocol Buffers message carrying one list of strings as field 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PersVcs
{
    [ProtoContract]
    public class SearchPath
    {
        [ProtoMember(1)]
        public List<string> CFull { get; set; }
    }
}
