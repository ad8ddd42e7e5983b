using System;
using ProtoBuf;
using System.Collections.Generic;
namespace TalviNia
{
    /// <summary>
    /// A request to the game server: the command id ("00xx"), the player it comes from and the
    /// values a command carries. Built by NorberoHTTPMsgManager.CreateClientMessage.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerRequest")]
    public class PlayerRequest : global::ProtoBuf.IExtensible
    {
        public PlayerRequest() {}
        
        private string _cmdid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cmdid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cmdid
        {
            get { return _cmdid; }
            set { _cmdid = value; }
        }
        private string _playerid = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string playerid
        {
            get { return _playerid; }
            set { _playerid = value; }
        }
        /// <summary>
        /// Tier of the cumulative recharge being claimed; 0 for every other command.
        /// </summary>
        private int _totalChargeFetchId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"totalChargeFetchId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int totalChargeFetchId
        {
            get { return _totalChargeFetchId; }
            set { _totalChargeFetchId = value; }
        }
        /// <summary>
        /// 1 on "0018": the wheel stopped on the offered slice.
        /// </summary>
        private int _lotteryReqType;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lotteryReqType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lotteryReqType
        {
            get { return _lotteryReqType; }
            set { _lotteryReqType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
