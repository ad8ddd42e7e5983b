/*
 * protobuf-net contract for one item id and count pair, with both fields required.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace TalviNia
{
    /// <summary>
    /// One reward or stock entry: a shop item id (table 123) and its count.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameItem")]
    public class GameItem : global::ProtoBuf.IExtensible
    {
        public GameItem() {}
        
        private int _itemId;
        /// <summary>
        /// TwosComplement is plain varint encoding, so small positive ids take one or two bytes
        /// while a negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        private int _itemCount;
        /// <summary>
        /// This is tag 2, and because it is required it is written even when the count is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemCount
        {
            get { return _itemCount; }
            set { _itemCount = value; }
        }
        /// <summary>
        /// Keeps unknown-tag fields from newer senders, so they survive re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
