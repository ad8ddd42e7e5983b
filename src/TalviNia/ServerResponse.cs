/*
 * protobuf-net contract for every server reply. It carries a required command id and result code,
 * then four optional info blocks, one per reply kind. The handlers registered in ScreenManager
 * receive this object. The 1018 handler reads only resultcode, while the activity handlers pass
 * the whole message on.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace TalviNia
{
    /// <summary>
    /// The server's answer ("10xx" for request "00xx"). resultcode -1 is a server failure, -3 no
    /// month card; the info of the command's kind is set, the others stay null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServerResponse")]
    public class ServerResponse : global::ProtoBuf.IExtensible
    {
        public ServerResponse() {}
        
        private string _cmdid;
        /// <summary>
        /// Tags 1 and 2 are required. The numbers are the wire identity and must match the server's
        /// schema.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cmdid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cmdid
        {
            get { return _cmdid; }
            set { _cmdid = value; }
        }
        private int _resultcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resultcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultcode
        {
            get { return _resultcode; }
            set { _resultcode = value; }
        }
        private GameLotteryInfo _lotteryInfo = null;
        /// <summary>
        /// Optional with a null default, so when the server omits it the property stays null and
        /// readers must check before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lotteryInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameLotteryInfo lotteryInfo
        {
            get { return _lotteryInfo; }
            set { _lotteryInfo = value; }
        }
        private GameFirstCharge _firstChargeInfo = null;
        /// <summary>
        /// This is tag 4, and it stays null unless the reply sets it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"firstChargeInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameFirstCharge firstChargeInfo
        {
            get { return _firstChargeInfo; }
            set { _firstChargeInfo = value; }
        }
        private GameActivityInfo _activityInfo = null;
        /// <summary>
        /// This is tag 5 and is null when absent, yet the activity handlers pass the whole message
        /// to Init or UpdateData.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"activityInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameActivityInfo activityInfo
        {
            get { return _activityInfo; }
            set { _activityInfo = value; }
        }
        private GameMonthCardInfo _monthCardInfo = null;
        /// <summary>
        /// This is tag 6 and is null when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"monthCardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameMonthCardInfo monthCardInfo
        {
            get { return _monthCardInfo; }
            set { _monthCardInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown tags from a newer server schema are stored here instead of being dropped.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
