/*
 * Defines protobuf-net message classes in the TalviNia namespace. Each class pairs private backing
 * fields with properties whose ProtoMember attributes fix a wire tag, an encoding, and whether the
 * field is written at its default value. Repeated fields are lists of GameItem or of another class
 * here that the reader appends into: GameUpdateList travels inside GameUpdate, and
 * GameActivityItemInfo travels inside GameActivityInfo. Every class implements IExtensible, so
 * tags a class does not declare are kept and written back out on re-serialization. The classes
 * hold no logic and share no state, so any order of construction and use works.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace TalviNia
{


    /// <summary>
    /// Message with a required string under tag 1 and a GameItem list under tag 2. Each list entry
    /// goes on the wire as its own length-prefixed tag-2 record, so three items produce three
    /// records and an empty list produces none.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameProduce")]
    public class GameProduce : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds each instance through this parameterless constructor, so field
        /// initializers such as the list below run before any wire data is applied.
        /// </summary>
        public GameProduce() {}
        
        private string _reasonId;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this tag even when the value matches a
        /// default. The string goes out as a length prefix followed by its UTF-8 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reasonId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reasonId
        {
            get { return _reasonId; }
            set { _reasonId = value; }
        }
        /// <summary>
        /// Readonly field behind a getter-only property: protobuf-net appends decoded items to this
        /// existing instance, so the list is never null. Merging into an object that already holds
        /// items adds to them instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameItem> _produceList = new global::System.Collections.Generic.List<GameItem>();
        [global::ProtoBuf.ProtoMember(2, Name=@"produceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameItem> produceList
        {
            get { return _produceList; }
        }
        /// <summary>
        /// Stores fields whose tags this class does not declare. It stays null until protobuf-net
        /// asks for it with createIfMissing set, and its contents are written back out when the
        /// object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so the method is reachable only through an
        /// IExtensible reference. Extensible.GetExtensionObject creates the store on demand and
        /// assigns it through the ref parameter.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Message of two required ints, a GameUpdateList list and an optional string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameUpdate")]
    public class GameUpdate : global::ProtoBuf.IExtensible
    {
        public GameUpdate() {}
        
        private int _playable;
        /// <summary>
        /// TwosComplement writes the int as a varint of seven bits per byte: 5 is the single byte
        /// 0x05, 300 becomes 0xAC 0x02, and any negative value is sign-extended to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playable", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int playable
        {
            get { return _playable; }
            set { _playable = value; }
        }
        private int _latest;
        /// <summary>
        /// Like tag 1 it is written on every serialization, so an untouched GameUpdate still emits
        /// the keys 0x08 and 0x10, each followed by 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"latest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int latest
        {
            get { return _latest; }
            set { _latest = value; }
        }
        /// <summary>
        /// Each GameUpdateList entry is serialized as a nested message under tag 3, and the order
        /// of the list is kept on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameUpdateList> _downloadList = new global::System.Collections.Generic.List<GameUpdateList>();
        [global::ProtoBuf.ProtoMember(3, Name=@"downloadList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameUpdateList> downloadList
        {
            get { return _downloadList; }
        }
  
        /// <summary>
        /// Optional with a DefaultValue: protobuf-net leaves the tag out when the value equals the
        /// default, and a reader that finds no tag 4 keeps this initializer. A sender's default and
        /// an absent field therefore read back the same.
        /// </summary>
        private string _latestAppUrl = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"latestAppUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string latestAppUrl
        {
            get { return _latestAppUrl; }
            set { _latestAppUrl = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    /// <summary>
    /// Nested record of two required strings, used as the element type of GameUpdate.downloadList.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameUpdateList")]
    public class GameUpdateList : global::ProtoBuf.IExtensible
    {
        public GameUpdateList() {}
        
        private string _fileUrl;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fileUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fileUrl
        {
            get { return _fileUrl; }
            set { _fileUrl = value; }
        }
        private string _fileMD5;
        /// <summary>
        /// Carried as a plain string field, so the value is whatever text the sender put here; this
        /// class does no check of its format or length.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fileMD5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fileMD5
        {
            get { return _fileMD5; }
            set { _fileMD5 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message whose four fields are all optional strings. A field equal to its DefaultValue is
    /// skipped, so an object with all four properties untouched serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameLoginInfo")]
  public class GameLoginInfo : global::ProtoBuf.IExtensible
  {
    public GameLoginInfo() {}
    
    /// <summary>
    /// Only the tag number is encoded, not the name. Renaming this property leaves the wire form
    /// unchanged, while changing the number breaks reading of data written with the old one.
    /// </summary>
    private string _platformId = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"platformId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string platformId
    {
      get { return _platformId; }
      set { _platformId = value; }
    }
    private string _serverId = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string serverId
    {
      get { return _serverId; }
      set { _serverId = value; }
    }
    private string _passportId = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"passportId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string passportId
    {
      get { return _passportId; }
      set { _passportId = value; }
    }
    /// <summary>
    /// Tag 4 is the last declared field; a tag 5 from a sender lands in extensionObject instead of
    /// being dropped.
    /// </summary>
    private string _playerIp = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerIp
    {
      get { return _playerIp; }
      set { _playerIp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Two required ints under tags 1 and 2, each written on every serialization. Even an object
    /// left at 0 and 0 encodes to four bytes: key 0x08 then 0x00, and key 0x10 then 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameLevelInfo")]
  public class GameLevelInfo : global::ProtoBuf.IExtensible
  {
    public GameLevelInfo() {}
    
    private int _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _star;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Mixes three required fields under tags 1 to 3 with two optional strings under tags 4 and 5;
    /// the optional strings are omitted at their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GamePaidInfo")]
  public class GamePaidInfo : global::ProtoBuf.IExtensible
  {
    public GamePaidInfo() {}
    
    /// <summary>
    /// Written as a varint: 0 to 127 fit in one byte, while 128 takes two, 0x80 0x01.
    /// </summary>
    private int _money;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private string _orderId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    /// <summary>
    /// An int carried as is; this class keeps no range or meaning for its values.
    /// </summary>
    private int _orderStatus;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"orderStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int orderStatus
    {
      get { return _orderStatus; }
      set { _orderStatus = value; }
    }
    private string _orderDesc = string.Empty;
    /// <summary>
    /// Optional, so it is skipped at its default, whereas orderId above is required and written
    /// even when it matches a default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"orderDesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderDesc
    {
      get { return _orderDesc; }
      set { _orderDesc = value; }
    }
    private string _serverId = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"serverId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string serverId
    {
      get { return _serverId; }
      set { _serverId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Four required ints and one optional int under tag 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameConsumeInfo")]
  public class GameConsumeInfo : global::ProtoBuf.IExtensible
  {
    public GameConsumeInfo() {}
    
    /// <summary>
    /// TwosComplement keeps negative values legal but costly: -1 encodes as ten varint bytes
    /// instead of one.
    /// </summary>
    private int _price;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private int _paidType;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"paidType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int paidType
    {
      get { return _paidType; }
      set { _paidType = value; }
    }
    private int _itemId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _itemCount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemCount
    {
      get { return _itemCount; }
      set { _itemCount = value; }
    }
    /// <summary>
    /// DefaultValue(default(int)) is 0, so an itemType of 0 is never written, and a reader cannot
    /// tell a sent 0 from a missing tag 5.
    /// </summary>
    private int _itemType;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"itemType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemType
    {
      get { return _itemType; }
      set { _itemType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// One required int, one optional int and a readonly GameItem list; decoded items are appended
    /// to the list instance created here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameExchangeInfo")]
  public class GameExchangeInfo : global::ProtoBuf.IExtensible
  {
    public GameExchangeInfo() {}
    
    /// <summary>
    /// Required, so it is present in every encoded GameExchangeInfo, even when 0.
    /// </summary>
    private int _exchangeResult;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"exchangeResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exchangeResult
    {
      get { return _exchangeResult; }
      set { _exchangeResult = value; }
    }
    /// <summary>
    /// With a default of 0, a dressInfo of 0 is left out, and a dressInfo of 7 is written as key
    /// 0x10 followed by value 0x07.
    /// </summary>
    private int _dressInfo;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dressInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dressInfo
    {
      get { return _dressInfo; }
      set { _dressInfo = value; }
    }
    private readonly global::System.Collections.Generic.List<GameItem> _exchangeList = new global::System.Collections.Generic.List<GameItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"exchangeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameItem> exchangeList
    {
      get { return _exchangeList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Four required fields under tags 1 to 4 and two optional ones under tags 5 and 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameLotteryInfo")]
  public class GameLotteryInfo : global::ProtoBuf.IExtensible
  {
    public GameLotteryInfo() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _lotteryTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lotteryTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lotteryTime
    {
      get { return _lotteryTime; }
      set { _lotteryTime = value; }
    }
    private int _lotteryResult;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"lotteryResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lotteryResult
    {
      get { return _lotteryResult; }
      set { _lotteryResult = value; }
    }
    /// <summary>
    /// A required string among ints; like the three ints before it, it is written even at a default
    /// value.
    /// </summary>
    private string _cmdCode;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cmdCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string cmdCode
    {
      get { return _cmdCode; }
      set { _cmdCode = value; }
    }
    /// <summary>
    /// Optional long with default 0: a leftTime of 0 is not written, while 1000 takes key 0x28 and
    /// then the two varint bytes 0xE8 0x07.
    /// </summary>
    private long _leftTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long leftTime
    {
      get { return _leftTime; }
      set { _leftTime = value; }
    }
    /// <summary>
    /// Shares its name with GamePaidInfo.money, but here it is optional under tag 6. Each message
    /// numbers its tags independently, so the two fields are not interchangeable on the wire.
    /// </summary>
    private int _money;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Two required ints; both are always written, so a message with both at 0 is still four bytes
    /// long.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameFirstCharge")]
  public class GameFirstCharge : global::ProtoBuf.IExtensible
  {
    public GameFirstCharge() {}
    
    private int _firstChargeFlag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"firstChargeFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int firstChargeFlag
    {
      get { return _firstChargeFlag; }
      set { _firstChargeFlag = value; }
    }
    private int _canFirstCharge;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"canFirstCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int canFirstCharge
    {
      get { return _canFirstCharge; }
      set { _canFirstCharge = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Message with a required int, a required long and a list of GameActivityItemInfo entries
    /// under tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameActivityInfo")]
  public class GameActivityInfo : global::ProtoBuf.IExtensible
  {
    public GameActivityInfo() {}
    
    private int _nowNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"nowNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nowNum
    {
      get { return _nowNum; }
      set { _nowNum = value; }
    }
    private long _leftTime;
    /// <summary>
    /// Required here but optional in GameLotteryInfo, so this one is written even when 0, adding
    /// key 0x10 and value 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long leftTime
    {
      get { return _leftTime; }
      set { _leftTime = value; }
    }
    /// <summary>
    /// Unlike the readonly lists elsewhere, this list has a setter, so callers can swap in another
    /// list; on read, protobuf-net appends into the list the property holds.
    /// </summary>
    private List<GameActivityItemInfo> _activityItems = new global::System.Collections.Generic.List<GameActivityItemInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"activityItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GameActivityItemInfo> activityItems
    {
      get { return _activityItems; }
      set { _activityItems = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Element type of GameActivityInfo.activityItems; each entry is a nested message with two
    /// required ints and its own GameItem list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameActivityItemInfo")]
  public class GameActivityItemInfo : global::ProtoBuf.IExtensible
  {
    public GameActivityItemInfo() {}
    
    /// <summary>
    /// An int here, while GameMonthCardInfo.fetchFlag is a bool; the shared name does not give the
    /// two fields a shared type.
    /// </summary>
    private int _fetchFlag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fetchFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fetchFlag
    {
      get { return _fetchFlag; }
      set { _fetchFlag = value; }
    }
    private int _showNum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"showNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int showNum
    {
      get { return _showNum; }
      set { _showNum = value; }
    }
    /// <summary>
    /// Settable like the list in GameActivityInfo. A whole reward list nests inside each activity
    /// item, so one activity message carries lists within a list.
    /// </summary>
    private List<GameItem> _rewardList = new global::System.Collections.Generic.List<GameItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GameItem> rewardList
    {
      get { return _rewardList; }
      set { _rewardList = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Four required ints under tags 1 to 4, all written every time. The smallest encoding is
    /// therefore eight bytes: a key byte and a zero byte per field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameActivityCountInfo")]
  public class GameActivityCountInfo : global::ProtoBuf.IExtensible
  {
    public GameActivityCountInfo() {}
    
    private int _sevenDay;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sevenDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sevenDay
    {
      get { return _sevenDay; }
      set { _sevenDay = value; }
    }
    private int _totalCharge;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"totalCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int totalCharge
    {
      get { return _totalCharge; }
      set { _totalCharge = value; }
    }
    private int _firstCharge;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"firstCharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int firstCharge
    {
      get { return _firstCharge; }
      set { _firstCharge = value; }
    }
    private int _monthCard;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"monthCard", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monthCard
    {
      get { return _monthCard; }
      set { _monthCard = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Holds a single required long under tag 1, written as key 0x08 followed by a varint of up to
    /// ten bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameStrengthInfo")]
  public class GameStrengthInfo : global::ProtoBuf.IExtensible
  {
    public GameStrengthInfo() {}
    
    private long _serverTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// A required int, a required bool and a readonly GameItem list under tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameMonthCardInfo")]
  public class GameMonthCardInfo : global::ProtoBuf.IExtensible
  {
    public GameMonthCardInfo() {}
    
    private int _leftDay;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"leftDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftDay
    {
      get { return _leftDay; }
      set { _leftDay = value; }
    }
    /// <summary>
    /// The default format for a bool is a one-byte varint, so true encodes as 0x01 after its key
    /// 0x10.
    /// </summary>
    private bool _fetchFlag;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fetchFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool fetchFlag
    {
      get { return _fetchFlag; }
      set { _fetchFlag = value; }
    }
    private readonly global::System.Collections.Generic.List<GameItem> _itemList = new global::System.Collections.Generic.List<GameItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameItem> itemList
    {
      get { return _itemList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// One required bool; without extension data, every encoding is exactly two bytes: 0x08
    /// followed by 0x00 or 0x01.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameSignInfo")]
  public class GameSignInfo : global::ProtoBuf.IExtensible
  {
    public GameSignInfo() {}
    
    private bool _signResult;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"signResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool signResult
    {
      get { return _signResult; }
      set { _signResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Two required ints under tags 1 and 2; with pointId 3 and playResult 1, the bytes are 0x08
    /// 0x03 0x10 0x01.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GamePointPlayResult")]
  public class GamePointPlayResult : global::ProtoBuf.IExtensible
  {
    public GamePointPlayResult() {}
    
    private int _pointId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pointId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pointId
    {
      get { return _pointId; }
      set { _pointId = value; }
    }
    private int _playResult;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int playResult
    {
      get { return _playResult; }
      set { _playResult = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// One required int under tag 1; a noteResult of 0 still goes out as 0x08 0x00, because the
    /// field is required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GamePointPlayNote")]
  public class GamePointPlayNote : global::ProtoBuf.IExtensible
  {
    public GamePointPlayNote() {}
    
    private int _noteResult;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"noteResult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int noteResult
    {
      get { return _noteResult; }
      set { _noteResult = value; }
    }
    /// <summary>
    /// Unknown tags read into this message are kept here and written back out, so a later resend
    /// keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
