/*
 * protobuf-net contract for the envelope wrapping one PlayerRequest. Each ProtoMember number is a
 * wire tag.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace TalviNia
{
    /// <summary>
    /// The outer message a request travels in (HttpGameClient frames it with a 4-byte big-endian
    /// length).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DXGameProtocol")]
    public class DXGameProtocol : global::ProtoBuf.IExtensible
    {
        public DXGameProtocol() {}
        
        private PlayerRequest _request;
        /// <summary>
        /// Tag 1 must stay 1, because the receiving side reads the request by that number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"request", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerRequest request
        {
            get { return _request; }
            set { _request = value; }
        }
        /// <summary>
        /// Holds fields with unknown tags, so protobuf-net can keep them across a read and a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
