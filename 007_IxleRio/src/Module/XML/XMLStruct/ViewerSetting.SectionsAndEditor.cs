/*
 * Defines the sections of the viewer settings, serialized as XML attributes and child elements,
 * and ViewerSettingEditor, which loads, caches and saves the settings file. Sections take their
 * defaults from DefaultValue or from new child sections in their constructors. GetDefaultSetting
 * returns a fresh default object, and Clone copies field by field; sections holding other sections
 * replace a null child with defaults when cloning. The editor is a lazily created single instance
 * holding one cached ViewerSetting. LoadSetting returns the cache, a freshly read copy or a
 * setting from another folder. SaveSetting writes to the fixed settings path and rebuilds the
 * cache when handed a different object. A missing or unreadable file falls back to defaults, which
 * are written back.
 */
using IxleRio.Module.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// HomeButtonの配置順序を保存する
    /// </summary>
    public class HomeButtonSetting
    {
        #region 属性
        /// <summary>
        /// Order_0 to Order_6 hold the seven home-button entries by position, with Order_0 first;
        /// each is an XML attribute of the same name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Order_0")]
        public string Order_0 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_1")]
        public string Order_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_2")]
        public string Order_2 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_3")]
        public string Order_3 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_4")]
        public string Order_4 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_5")]
        public string Order_5 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_6")]
        public string Order_6 { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 新規の[HomeButtonSetting]を返します。
        /// </summary>
        public HomeButtonSetting()
        {
            // Defaults come from DefaultValue.HomeButtonSettingOrderList through SetOrder, so that
            // list needs at least seven items. XmlSerializer calls this constructor before
            // applying the file, so any Order attribute missing from the file keeps its default.
            SetOrder(DefaultValue.HomeButtonSettingOrderList);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Copies the seven strings into a new instance; the initializer overwrites the
        /// constructor's defaults, so the copy matches this object.
        /// </summary>
        public HomeButtonSetting Clone()
        {
            return new HomeButtonSetting()
            {
                Order_0 = this.Order_0,
                Order_1 = this.Order_1,
                Order_2 = this.Order_2,
                Order_3 = this.Order_3,
                Order_4 = this.Order_4,
                Order_5 = this.Order_5,
                Order_6 = this.Order_6,
            };
        }

        /// <summary>
        /// Ignores this instance's values and returns a newly constructed default.
        /// </summary>
        public HomeButtonSetting GetDefaultSetting()
        {
            return new HomeButtonSetting();
        }

        /// <summary>
        /// HomeButtonの配置順を返します
        /// </summary>
        public List<string> GetOrder()
        {
            // Builds a new list in slot order on each call, so editing it does not change the
            // setting; null slots come out as null items.
            return new List<string>()
            {
                Order_0, Order_1, Order_2, Order_3, Order_4, Order_5, Order_6,
            };
        }

        /// <summary>
        /// HomeButtonの配置順を設定します
        /// </summary>
        public void SetOrder(List<string> orderList)
        {
            // Reads indexes 0 to 6 and ignores any further items. A shorter list throws
            // ArgumentOutOfRangeException part-way: with five items, Order_0 to Order_4 are set,
            // then index 5 throws and Order_5 and Order_6 keep their old values.
            Order_0 = orderList[0];
            Order_1 = orderList[1];
            Order_2 = orderList[2];
            Order_3 = orderList[3];
            Order_4 = orderList[4];
            Order_5 = orderList[5];
            Order_6 = orderList[6];
        }
        #endregion
    }

    /// <summary>
    /// クイックアクセスバーの情報のクラス
    /// </summary>
    public class QuickAccessBar : XmlBase
    {
        #region 要素
        /// <summary>
        /// Both groups are child elements created in the constructor, so a file that omits one
        /// still leaves that group at its defaults after deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BasicGroup")]
        public BasicGroup BasicGroup { get; set; }
        [System.Xml.Serialization.XmlElement("BrowseGroup")]
        public BrowseGroup BrowseGroup { get; set; }
        #endregion

        #region コンストラクタ
        public QuickAccessBar()
        {
            this.BasicGroup = new BasicGroup();
            this.BrowseGroup = new BrowseGroup();
        }
        #endregion

        #region メソッド
        public QuickAccessBar Clone()
        {
            // Each group is deep-copied by its own Clone, and a null group is replaced with
            // defaults, so the clone never has a null group.
            return new QuickAccessBar()
            {
                BasicGroup = this.BasicGroup == null ? new BasicGroup().GetDefaultSetting() : this.BasicGroup.Clone(),
                BrowseGroup = this.BrowseGroup == null ? new BrowseGroup().GetDefaultSetting() : this.BrowseGroup.Clone(),
            };
        }

        /// <summary>
        /// Same result as the constructor: both groups at their defaults.
        /// </summary>
        public QuickAccessBar GetDefaultSetting()
        {
            return new QuickAccessBar();
        }
        #endregion
    }

    /// <summary>
    /// 基本グループの情報のクラス
    /// </summary>
    public class BasicGroup
    {
        #region 属性
        /// <summary>
        /// Three positions, Order_0 to Order_2, so this group has fewer slots than BrowseGroup.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Order_0")]
        public string Order_0 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_1")]
        public string Order_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_2")]
        public string Order_2 { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 新規の[BasicGroup]を返します。
        /// </summary>
        public BasicGroup()
        {
            // DefaultValue.BasicGroupOrderList must have at least three items, since SetOrder
            // reads indexes 0 to 2.
            SetOrder(DefaultValue.BasicGroupOrderList);
        }
        #endregion

        #region メソッド
        public BasicGroup Clone()
        {
            return new BasicGroup()
            {
                Order_0 = this.Order_0,
                Order_1 = this.Order_1,
                Order_2 = this.Order_2,
            };
        }

        public BasicGroup GetDefaultSetting()
        {
            return new BasicGroup();
        }
        /// <summary>
        /// 順番を配列で取得します
        /// </summary>
        public List<string> GetOrder()
        {
            // Builds a new three-item list in slot order on each call.
            return new List<string>()
            {
                Order_0, Order_1, Order_2
            };
        }

        /// <summary>
        /// Reads only the first three items; a shorter list throws after the earlier slots are set,
        /// and extra items are ignored.
        /// </summary>
        public void SetOrder(List<string> orderList)
        {
            Order_0 = orderList[0];
            Order_1 = orderList[1];
            Order_2 = orderList[2];
        }
        #endregion
    }

    /// <summary>
    /// 履歴グループの情報のクラス
    /// </summary>
    public class BrowseGroup
    {
        #region 属性
        /// <summary>
        /// Seven positions, as in HomeButtonSetting, but with defaults from BrowseGroupOrderList.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Order_0")]
        public string Order_0 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_1")]
        public string Order_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_2")]
        public string Order_2 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_3")]
        public string Order_3 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_4")]
        public string Order_4 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_5")]
        public string Order_5 { get; set; }
        [System.Xml.Serialization.XmlAttribute("Order_6")]
        public string Order_6 { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 新規の[BrowseGroup]を返します。
        /// </summary>
        public BrowseGroup()
        {
            // That default list needs at least seven items.
            SetOrder(DefaultValue.BrowseGroupOrderList);
        }
        #endregion

        #region メソッド
        public BrowseGroup Clone()
        {
            return new BrowseGroup()
            {
                Order_0 = this.Order_0,
                Order_1 = this.Order_1,
                Order_2 = this.Order_2,
                Order_3 = this.Order_3,
                Order_4 = this.Order_4,
                Order_5 = this.Order_5,
                Order_6 = this.Order_6,
            };
        }

        public BrowseGroup GetDefaultSetting()
        {
            return new BrowseGroup();
        }
        /// <summary>
        /// 順番を配列で取得します
        /// </summary>
        public List<string> GetOrder()
        {
            // Seven items, Order_0 first, as a new list.
            return new List<string>()
            {
                Order_0, Order_1, Order_2, Order_3, Order_4, Order_5, Order_6,
            };
        }

        /// <summary>
        /// Same contract as HomeButtonSetting.SetOrder: indexes 0 to 6, with partial assignment if
        /// the list is too short.
        /// </summary>
        public void SetOrder(List<string> orderList)
        {
            Order_0 = orderList[0];
            Order_1 = orderList[1];
            Order_2 = orderList[2];
            Order_3 = orderList[3];
            Order_4 = orderList[4];
            Order_5 = orderList[5];
            Order_6 = orderList[6];
        }
        #endregion
    }

    /// <summary>
    /// 起動時シーンの情報のクラス
    /// </summary>
    public class StartupScene
    {
        #region 属性
        /// <summary>
        /// Both attributes are value types, so one missing from the file keeps the constructor's
        /// default, and Clone can copy them directly.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("IsHomeStart")]
        public bool IsHomeStart { get; set; }
        [System.Xml.Serialization.XmlAttribute("ViewEmpfTool")]
        public int ViewEmpfTool { get; set; }
        #endregion

        #region コンストラクタ
        public StartupScene()
        {
            IsHomeStart = DefaultValue.IsHomeStart;
            ViewEmpfTool = DefaultValue.ViewEmpfTool;
        }
        #endregion

        #region メソッド
        public StartupScene Clone()
        {
            return new StartupScene()
            {
                IsHomeStart = this.IsHomeStart,                
                ViewEmpfTool = this.ViewEmpfTool,
            };
        }

        public StartupScene GetDefaultSetting()
        {
            return new StartupScene();
        }
        #endregion


    }

    /// <summary>
    /// 通知情報のクラス
    /// </summary>
    public class MessageSetting : XmlBase
    {
        #region 要素
        /// <summary>
        /// Six child elements, one per notification option, all created in the constructor, so a
        /// file missing one of them still yields that child at its defaults.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Information")]
        public Information Information { get; set; }
        [System.Xml.Serialization.XmlElement("MessageDisplayTime")]
        public MessageDisplayTime MessageDisplayTime { get; set; }
        [System.Xml.Serialization.XmlElement("NavigationExitMessage")]
        public NavigationExitMessage NavigationExitMessage { get; set; }
        [System.Xml.Serialization.XmlElement("PdfMessage")]
        public PdfMessage PdfMessage { get; set; }
        [System.Xml.Serialization.XmlElement("DocumentUpdateMessage")]
        public DocumentUpdateMessage DocumentUpdateMessage { get; set; }
        [System.Xml.Serialization.XmlElement("DownloadTroubleshootMessage")]
        public DownloadTroubleshootMessage DownloadTroubleshootMessage { get; set; }
        #endregion

        #region コンストラクタ
        public MessageSetting()
        {
            Information = new Information();
            MessageDisplayTime = new MessageDisplayTime();
            NavigationExitMessage = new NavigationExitMessage();
            PdfMessage = new PdfMessage();
            DocumentUpdateMessage = new DocumentUpdateMessage();
            DownloadTroubleshootMessage = new DownloadTroubleshootMessage();
        }
        #endregion

        #region メソッド
        public MessageSetting Clone()
        {
            // Each child is cloned or, when null, replaced by its defaults. The initializer lists
            // them in a different order from the properties, which does not matter because each is
            // set once.
            return new MessageSetting()
            {
                Information = this.Information == null ? new Information().GetDefaultSetting() : this.Information.Clone(),
                NavigationExitMessage = this.NavigationExitMessage == null ? new NavigationExitMessage().GetDefaultSetting() : this.NavigationExitMessage.Clone(),
                PdfMessage = this.PdfMessage == null ? new PdfMessage().GetDefaultSetting() : this.PdfMessage.Clone(),
                MessageDisplayTime = this.MessageDisplayTime == null ? new MessageDisplayTime().GetDefaultSetting() : this.MessageDisplayTime.Clone(),
                DocumentUpdateMessage = this.DocumentUpdateMessage == null ? new DocumentUpdateMessage().GetDefaultSetting() : this.DocumentUpdateMessage.Clone(),
                DownloadTroubleshootMessage = this.DownloadTroubleshootMessage == null ? new DownloadTroubleshootMessage().GetDefaultSetting() : this.DownloadTroubleshootMessage.Clone(),
            };
        }

        public MessageSetting GetDefaultSetting()
        {
            return new MessageSetting();
        }
        #endregion
    }

    /// <summary>
    /// お知らせクラス
    /// </summary>
    public class Information
    {
        #region 属性
        /// <summary>
        /// Seven independent on/off flags, each with its own DefaultValue field.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("IsInformation")]
        public bool IsInformation { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsSyriRiaUpdateInfomation")]
        public bool IsSyriRiaUpdateInfomation { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsSyriRiaIntroduction")]
        public bool IsSyriRiaIntroduction { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsDocumentationUpdates")]
        public bool IsDocumentationUpdates { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsNewProductInfomation")]
        public bool IsNewProductInfomation { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsEndOfProduction")]
        public bool IsEndOfProduction { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsTechnicalInformation")]
        public bool IsTechnicalInformation { get; set; }
        #endregion

        #region コンストラクタ
        public Information()
        {
            IsInformation = DefaultValue.IsInformation;
            IsSyriRiaUpdateInfomation = DefaultValue.IsSyriRiaUpdateInfomation;
            IsSyriRiaIntroduction = DefaultValue.IsSyriRiaIntroduction;
            IsDocumentationUpdates = DefaultValue.IsDocumentationUpdates;
            IsNewProductInfomation = DefaultValue.IsNewProductInfomation;
            IsEndOfProduction = DefaultValue.IsEndOfProduction;
            IsTechnicalInformation = DefaultValue.IsTechnicalInformation;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Copies all seven flags. A flag added to the class must also be added here and in the
        /// constructor, or clones will carry its default instead of the stored value.
        /// </summary>
        public Information Clone()
        {
            return new Information()
            {
                IsInformation = this.IsInformation,
                IsSyriRiaUpdateInfomation = this.IsSyriRiaUpdateInfomation,
                IsSyriRiaIntroduction = this.IsSyriRiaIntroduction,
                IsDocumentationUpdates = this.IsDocumentationUpdates,
                IsNewProductInfomation = this.IsNewProductInfomation,
                IsEndOfProduction = this.IsEndOfProduction,
                IsTechnicalInformation = this.IsTechnicalInformation,
            };
        }

        public Information GetDefaultSetting()
        {
            return new Information();
        }
        #endregion
    }

    /// <summary>
    /// 通知表示時間クラス
    /// </summary>
    public class MessageDisplayTime
    {
        #region 属性
        /// <summary>
        /// DisplayTime is a plain int from DefaultValue.DisplayTime; neither its unit nor its range
        /// is checked here.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("DisplayTime")]
        public int DisplayTime { get; set; }
        #endregion

        #region 定数

        #endregion

        #region コンストラクタ
        public MessageDisplayTime()
        {
            DisplayTime = DefaultValue.DisplayTime;
        }
        #endregion

        #region メソッド
        public MessageDisplayTime Clone()
        {
            return new MessageDisplayTime() { DisplayTime = this.DisplayTime };
        }

        public MessageDisplayTime GetDefaultSetting()
        {
            return new MessageDisplayTime();
        }
        #endregion
    }

    /// <summary>
    /// ナビゲーション終了時の確認メッセージ
    /// </summary>
    public class NavigationExitMessage
    {
        #region 属性
        /// <summary>
        /// The attribute name is given explicitly, so the file format depends on the string
        /// isExitMessage, not on the C# property name.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("isExitMessage")]
        public bool isExitMessage { get; set; }

        #endregion

        #region 定数

        #endregion

        #region コンストラクタ
        public NavigationExitMessage()
        {
            isExitMessage = DefaultValue.IsExitMessage;
        }
        #endregion

        #region メソッド
        public NavigationExitMessage Clone()
        {
            // The unqualified isExitMessage on the right is this instance's value, so the new
            // object receives the current flag.
            return new NavigationExitMessage() { isExitMessage = isExitMessage };
        }

        public NavigationExitMessage GetDefaultSetting()
        {
            return new NavigationExitMessage();
        }
        #endregion
    }

    /// <summary>
    /// PDF出力時の確認メッセージ
    /// </summary> 
    public class PdfMessage
    {
        #region 属性
        /// <summary>
        /// Single flag defaulting from DefaultValue.IsPdfMessage, stored under the attribute
        /// isPdfMessage.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("isPdfMessage")]
        public bool isPdfMessage { get; set; }

        #endregion

        #region 定数

        #endregion

        #region コンストラクタ
        public PdfMessage()
        {
            isPdfMessage = DefaultValue.IsPdfMessage;
        }
        #endregion

        #region メソッド
        public PdfMessage Clone()
        {
            // Copies the flag into a new instance, as the other single-flag message classes do.
            return new PdfMessage() { isPdfMessage = isPdfMessage };
        }

        public PdfMessage GetDefaultSetting()
        {
            return new PdfMessage();
        }
        #endregion
    }

    /// <summary>
    /// 取扱い説明書を上書きした際の通知
    /// </summary> 
    public class DocumentUpdateMessage
    {
        #region 属性
        /// <summary>
        /// Single flag defaulting from DefaultValue.IsDocumentUpdateMessage.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("isDocumentUpdateMessage")]
        public bool isDocumentUpdateMessage { get; set; }
        #endregion

        #region 定数

        #endregion

        #region コンストラクタ
        public DocumentUpdateMessage()
        {
            isDocumentUpdateMessage = DefaultValue.IsDocumentUpdateMessage;
        }
        #endregion

        #region メソッド
        public DocumentUpdateMessage Clone()
        {
            return new DocumentUpdateMessage() { isDocumentUpdateMessage = isDocumentUpdateMessage };
        }

        public DocumentUpdateMessage GetDefaultSetting()
        {
            return new DocumentUpdateMessage();
        }
        #endregion
    }

    /// <summary>
    /// ダウンロードトラブルシューティング（接続自動診断）通知非表示フラグ
    /// </summary> 
    public class DownloadTroubleshootMessage
    {
        #region 属性
        /// <summary>
        /// Single flag defaulting from DefaultValue.IsDownloadTroubleshootMessage.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("isDownloadTroubleshootMessage")]
        public bool isDownloadTroubleshootMessage { get; set; }
        #endregion

        #region 定数

        #endregion

        #region コンストラクタ
        public DownloadTroubleshootMessage()
        {
            isDownloadTroubleshootMessage = DefaultValue.IsDownloadTroubleshootMessage;
        }
        #endregion

        #region メソッド
        public DownloadTroubleshootMessage Clone()
        {
            return new DownloadTroubleshootMessage() { isDownloadTroubleshootMessage = isDownloadTroubleshootMessage };
        }

        public DownloadTroubleshootMessage GetDefaultSetting()
        {
            return new DownloadTroubleshootMessage();
        }
        #endregion
    }

    /// <summary>
    /// ダウンロード設定の情報
    /// </summary>
    public class DownloadSetting : XmlBase
    {
        #region 要素
        /// <summary>
        /// Both child sections are created in the constructor and cloned with the same
        /// null-to-default fallback as the other container sections.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ProtocolSecure")]
        public ProtocolSecure ProtocolSecure
        {
            get; set;
        }
        [System.Xml.Serialization.XmlElement("BackgroundXmlDownload")]
        public BackgroundXmlDownload BackgroundXmlDownload
        {
            get; set;
        }

        public DownloadSetting()
        {
            ProtocolSecure = new ProtocolSecure();
            BackgroundXmlDownload = new BackgroundXmlDownload();
        }
        #endregion

        #region メソッド
        public DownloadSetting Clone()
        {
            return new DownloadSetting()
            {
                ProtocolSecure = this.ProtocolSecure == null ? new ProtocolSecure().GetDefaultSetting() : this.ProtocolSecure.Clone(),
                BackgroundXmlDownload = this.BackgroundXmlDownload == null ? new BackgroundXmlDownload().GetDefaultSetting() : this.BackgroundXmlDownload.Clone(),
            };
        }

        public DownloadSetting GetDefaultSetting()
        {
            return new DownloadSetting();
        }
        #endregion
    }

    /// <summary>
    /// SSLプロトコルのセキュリティ設定情報のクラス
    /// </summary>
    public class ProtocolSecure
    {
        #region 属性

        /// <summary>
        /// Only stores and copies the flag; its default is DefaultValue.IsSecure.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("IsSecure")]
        public bool IsSecure { get; set; }

        public ProtocolSecure()
        {
            IsSecure = DefaultValue.IsSecure;
        }
        #endregion

        #region メソッド
        public ProtocolSecure Clone()
        {
            return new ProtocolSecure()
            {
                IsSecure = this.IsSecure,
            };
        }

        public ProtocolSecure GetDefaultSetting()
        {
            return new ProtocolSecure();
        }
        #endregion
    }

    /// <summary>
    /// バックグラウンドでのxmlファイルダウンロード設定情報のクラス
    /// </summary>
    public class BackgroundXmlDownload
    {
        #region 属性

        /// <summary>
        /// Only stores and copies the flag; its default is DefaultValue.IsBackgroundXmlDownload.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("IsBackgroundXmlDownload")]
        public bool IsBackgroundXmlDownload { get; set; }

        public BackgroundXmlDownload()
        {
            IsBackgroundXmlDownload = DefaultValue.IsBackgroundXmlDownload;
        }
        #endregion

        #region メソッド
        public BackgroundXmlDownload Clone()
        {
            return new BackgroundXmlDownload()
            {
                IsBackgroundXmlDownload = this.IsBackgroundXmlDownload,
            };
        }

        public BackgroundXmlDownload GetDefaultSetting()
        {
            return new BackgroundXmlDownload();
        }
        #endregion
    }

    /// <summary>
    /// ドキュメントのデータベースフォルダ情報のクラス
    /// </summary>
    public class DatabaseSetting
    {
        #region 属性
        /// <summary>
        /// Starts as DefaultValue.LocalDataBasePath; SetLocalDataBasePath or deserialization can
        /// replace it.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("LocalDataBasePath")]
        public string LocalDataBasePath { get; set; }
        #endregion

        #region メソッド
        /// <summary>
        /// ドキュメントのデータベースフォルダパスを設定する
        /// </summary>
        public void SetLocalDataBasePath(string driveName)
        {
            // Derives the path from a drive name through IxleRioUtility.CreateDataBaseFolderPath
            // and replaces the stored value; nothing reaches the file until the whole
            // ViewerSetting is saved.
            LocalDataBasePath = IxleRioUtility.CreateDataBaseFolderPath(driveName);
        }

        public DatabaseSetting Clone()
        {
            return new DatabaseSetting()
            {
                LocalDataBasePath = this.LocalDataBasePath,
            };
        }

        public DatabaseSetting GetDefaultSetting()
        {
            return new DatabaseSetting();
        }
        public DatabaseSetting()
        {
            LocalDataBasePath = DefaultValue.LocalDataBasePath;
        }
        #endregion
    }

    /// <summary>
    /// 共有設定の情報のクラス
    /// </summary>
    public class ShareSetting : XmlBase
    {
        #region 属性
        /// <summary>
        /// Master sharing switch; CreateMemoTask, for example, requires it to be on before
        /// recording memo tasks.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("IsShare")]
        public bool IsShare { get; set; }
        #endregion

        #region 要素
        /// <summary>
        /// The three children are created in the constructor; SetPreviousSydalixShareSetting writes
        /// into them directly, which relies on none of them having been set to null.
        /// </summary>
        [System.Xml.Serialization.XmlElement("SharePath")]
        public SharePath SharePath { get; set; }
        [System.Xml.Serialization.XmlElement("ShareData")]
        public ShareData ShareData { get; set; }
        [System.Xml.Serialization.XmlElement("DataSyncSetting")]
        public DataSyncSetting DataSyncSetting { get; set; }
        #endregion

        #region コンストラクタ
        public ShareSetting()
        {
            IsShare = DefaultValue.IsShare;
            SharePath = new SharePath();
            ShareData = new ShareData();
            DataSyncSetting = new DataSyncSetting();
        }
        #endregion

        #region メソッド
        public ShareSetting Clone()
        {
            // IsShare is copied directly; each child is cloned, or defaulted when null.
            return new ShareSetting()
            {
                IsShare = this.IsShare,
                SharePath = this.SharePath == null ? new SharePath().GetDefaultSetting() : this.SharePath.Clone(),
                ShareData = this.ShareData == null ? new ShareData().GetDefaultSetting() : this.ShareData.Clone(),
                DataSyncSetting = this.DataSyncSetting == null ? new DataSyncSetting().GetDefaultSetting() : this.DataSyncSetting.Clone(),
            };
        }

        public ShareSetting GetDefaultSetting()
        {
            return new ShareSetting();
        }
        #endregion
    }

    /// <summary>
    /// 共有パスの情報
    /// </summary>
    public class SharePath
    {
        #region 属性
        /// <summary>
        /// The property is sharePath, but its XML attribute is SharePath, the same name as the
        /// element it sits in, giving a SharePath element with a SharePath attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("SharePath")]
        public string sharePath { get; set; }
        #endregion

        #region コンストラクタ
        public SharePath()
        {
            sharePath = DefaultValue.SharePath;
        }
        #endregion

        #region メソッド
        public SharePath Clone()
        {
            return new SharePath()
            {
                sharePath = this.sharePath,
            };
        }

        public SharePath GetDefaultSetting()
        {
            return new SharePath();
        }
        #endregion
    }

    /// <summary>
    /// 共有データの情報
    /// </summary>
    public class ShareData
    {
        #region 属性
        /// <summary>
        /// Five flags for the kinds of data shared; SetPreviousSydalixShareSetting restores
        /// IsShareSearchTargetSaveList from BeforeIsShareCheckList and IsShareFuzzyTerm from
        /// BeforeIsShareFuzzy.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("IsShareDocument")]
        public bool IsShareDocument { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsShareBookmark")]
        public bool IsShareBookmark { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsShareNote")]
        public bool IsShareNote { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsShareSearchTargetSaveList")]
        public bool IsShareSearchTargetSaveList { get; set; }
        [System.Xml.Serialization.XmlAttribute("IsShareFuzzyTerm")]
        public bool IsShareFuzzyTerm { get; set; }
        #endregion

        #region コンストラクタ
        public ShareData()
        {
            IsShareDocument = DefaultValue.IsShareDocument;
            IsShareBookmark = DefaultValue.IsShareBookmark;
            IsShareNote = DefaultValue.IsShareNote;
            IsShareSearchTargetSaveList = DefaultValue.IsShareSearchTargetSaveList;
            IsShareFuzzyTerm = DefaultValue.IsShareFuzzyTerm;
        }

        #endregion

        #region メソッド
        public ShareData Clone()
        {
            // Flag-by-flag copy of all five values.
            return new ShareData()
            {
                IsShareDocument = this.IsShareDocument,
                IsShareBookmark = this.IsShareBookmark,
                IsShareNote = this.IsShareNote,
                IsShareSearchTargetSaveList = this.IsShareSearchTargetSaveList,
                IsShareFuzzyTerm = this.IsShareFuzzyTerm,
            };
        }

        public ShareData GetDefaultSetting()
        {
            return new ShareData();
        }
        #endregion
    }

    /// <summary>
    /// 同期処理の情報
    /// </summary>
    public class DataSyncSetting
    {
        #region 属性
        /// <summary>
        /// SyncType is a free string and SyncTime a float; neither is checked here, and both are
        /// written back as given.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("SyncType")]
        public string SyncType { get; set; }
        [System.Xml.Serialization.XmlAttribute("SyncTime")]
        public float SyncTime { get; set; }
        #endregion

        #region コンストラクタ
        public DataSyncSetting()
        {
            SyncType = DefaultValue.SyncType;
            SyncTime = DefaultValue.SyncTime;
        }

        #endregion

        #region メソッド
        public DataSyncSetting Clone()
        {
            return new DataSyncSetting()
            {
                SyncType = this.SyncType,
                SyncTime = this.SyncTime,
            };
        }

        public DataSyncSetting GetDefaultSetting()
        {
            return new DataSyncSetting();
        }
        #endregion
    }

    /// <summary>
    /// 言語設定に関する情報のクラス
    /// </summary>
    public class SystemLanguage
    {
        #region 属性
        [System.Xml.Serialization.XmlAttribute("Language")]
        public string Language { get; set; }
        #endregion

        #region コンストラクタ
        public SystemLanguage()
        {
            Language = DefaultValue.Language;
        }
        #endregion
        #region メソッド
        public SystemLanguage Clone()
        {
            return new SystemLanguage()
            {
                Language = this.Language,
            };
        }

        public SystemLanguage GetDefaultSetting()
        {
            return new SystemLanguage();
        }

        /// <summary>
        /// 現在設定されている言語設定に対応するIDを取得する
        /// </summary>
        public CommonConst.EnumLanguageId GetEnumLanguageId()
        {
            // Maps the stored string to the language enum through
            // IxleRioUtility.ConvertLanguageId; what an unknown string maps to is decided by that
            // method.
            return IxleRioUtility.ConvertLanguageId(this.Language);
        }
        #endregion
    }

    /// <summary>
    /// 検索設定の情報
    /// </summary>
    public class SearchSettingForViewerSetting
    {
        #region 属性
        /// <summary>
        /// Defaults from DefaultValue.ShowSuggest and is copied as is.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("ShowSuggest")]
        public bool ShowSuggest
        {
            get; set;
        }
        #endregion

        #region コンストラクタ
        public SearchSettingForViewerSetting()
        {
            ShowSuggest = DefaultValue.ShowSuggest;
        }
        #endregion
        #region メソッド
        public SearchSettingForViewerSetting Clone()
        {
            return new SearchSettingForViewerSetting()
            {
                ShowSuggest = this.ShowSuggest,
            };
        }

        public SearchSettingForViewerSetting GetDefaultSetting()
        {
            return new SearchSettingForViewerSetting();
        }
        #endregion
    }

    /// <summary>
    /// ビューワー設定の情報
    /// </summary>
    public class SystemSetting
    {
        #region 属性
        /// <summary>
        /// An int mode taken from DefaultValue.GraphicRenderingMode.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("GraphicRenderingMode")]
        public int GraphicRenderingMode
        {
            get; set;
        }
        /// <summary>
        /// Uuid gets no default: the constructor leaves it null, so GetDefaultSetting returns an
        /// instance without one, while Clone copies whatever value is set.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("UUID")]
        public string Uuid
        {
            get; set;
        }
        #endregion

        #region コンストラクタ
        public SystemSetting()
        {
            GraphicRenderingMode = DefaultValue.GraphicRenderingMode;
        }
        #endregion
        #region メソッド
        public SystemSetting Clone()
        {
            return new SystemSetting()
            {
                GraphicRenderingMode = this.GraphicRenderingMode,
                Uuid = this.Uuid,
            };
        }

        public SystemSetting GetDefaultSetting()
        {
            return new SystemSetting();
        }
        #endregion
    }

    /// <summary>
    /// Keeps one ViewerSetting in memory for the process and reads and writes the settings file at
    /// the path CommonConstants.SETTING_DIR.
    /// </summary>
    public class ViewerSettingEditor
    {
        /// <summary>
        /// Created on the first GetInstance call.
        /// </summary>
        private static ViewerSettingEditor s_ViewerSettingEditor;
        /// <summary>
        /// The cache. LoadSetting returns it by reference, so a caller that edits the returned
        /// object is editing the cache; CloneViewerSetting returns a copy instead.
        /// </summary>
        private ViewerSetting _viewerSetting;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ViewerSettingEditor()
        {
            // Loading here means the cache is filled, with a missing or unreadable file already
            // replaced by defaults, before GetInstance returns.
            ReloadSetting();
        }

        /// <summary>
        /// 唯一のインスタンスを返す
        /// </summary>
        public static ViewerSettingEditor GetInstance()
        {
            if (s_ViewerSettingEditor == null)
            {
                s_ViewerSettingEditor = new ViewerSettingEditor();
            }

            return s_ViewerSettingEditor;
        }

        /// <summary>
        /// ローカルから設定値を読み込む。
        /// 設定ファイルが存在しない場合は新規作成する。
        /// </summary>
        public ViewerSetting LoadSetting(string folderPath = "", bool forcedReload = false)
        {
            // Branches are taken in order. Any folderPath other than the empty string, null
            // included, goes to NewSetting and leaves the cache alone. Next, an empty cache is
            // filled. Finally, forcedReload returns a freshly read object without storing it. On
            // an empty cache the forcedReload branch is not reached, so the cache itself is
            // returned.
            if (folderPath != "")
            {
                return NewSetting(folderPath);
            }
            if (_viewerSetting == null)
            {
                ReloadSetting();
            }
            else if(forcedReload)
            {
                return ForcedReloadSetting();
            }
            return _viewerSetting;
        }

        /// <summary>
        /// ローカルから設定値を再読み込みする。
        /// </summary>
        private ViewerSetting ReloadSetting(string folderPath = "")
        {
            // The cache is replaced before reading, and the fallback is derived from the new
            // object, so the previous cache contents are dropped on every path.
            _viewerSetting = new ViewerSetting();
            // With no folder, SETTING_DIR is the file itself; otherwise the file is
            // UserSettingFileName inside the folder. Calls within this class pass no folder.
            var viewerSettingFilePath = string.IsNullOrEmpty(folderPath) ? CommonConstants.SETTING_DIR : Path.Combine(folderPath, CommonConstants.UserSettingFileName);

            try
            {
                if (!File.Exists(viewerSettingFilePath))
                {
                    _viewerSetting = _viewerSetting.GetDefaultSetting();
                    // The cache itself is passed, so SaveSetting's reference check fails and no
                    // second reload follows.
                    SaveSetting(_viewerSetting);
                }
                else
                {
                    // Any exception while reading, parsing or casting drops to the catch below.
                    _viewerSetting = (ViewerSetting)_viewerSetting.DeserializeFromFile(viewerSettingFilePath);
                }
            }
            catch
            {
                // Any failure replaces both the cache and the file with defaults, so a corrupt
                // file is overwritten rather than kept.
                _viewerSetting = _viewerSetting.GetDefaultSetting();
                SaveSetting(_viewerSetting);
            }

            return _viewerSetting;
        }

        /// <summary>
        /// ローカルから設定値を再読み込みする。。
        /// </summary>
        private ViewerSetting ForcedReloadSetting()
        {
            // Reads a separate object from SETTING_DIR. When the file reads cleanly the cache is
            // untouched, so the caller sees the state on disk without changing the shared cache.
            var viewerSetting = new ViewerSetting();
            var viewerSettingFilePath = CommonConstants.SETTING_DIR;
            try
            {
                if (!File.Exists(viewerSettingFilePath))
                {
                    viewerSetting = viewerSetting.GetDefaultSetting();
                    // This object differs from the cache, so SaveSetting also reloads the cache
                    // from the defaults just written; the catch below behaves the same way.
                    SaveSetting(viewerSetting);
                }
                else
                {
                    viewerSetting = (ViewerSetting)viewerSetting.DeserializeFromFile(viewerSettingFilePath);
                }
            }
            catch
            {
                viewerSetting = viewerSetting.GetDefaultSetting();
                SaveSetting(viewerSetting);
            }

            return viewerSetting;
        }

        /// <summary>
        /// 指定したパスから、新しくViewerSettingオブジェクトを生成する
        /// </summary>
        public ViewerSetting NewSetting(string folderPath = "")
        {
            // The result is always a new object distinct from the cache, whether it is read from
            // the main file or from another folder.
            ViewerSetting viewerSetting = new ViewerSetting();
            var viewerSettingFilePath = string.IsNullOrEmpty(folderPath) ? CommonConstants.SETTING_DIR : Path.Combine(folderPath, CommonConstants.UserSettingFileName);

            try
            {
                if (!File.Exists(viewerSettingFilePath))
                {
                    viewerSetting = viewerSetting.GetDefaultSetting();
                    // Defaults for the main file go through SaveSetting, which also reloads the
                    // cache. Defaults for another folder are written only into that folder's file,
                    // leaving the main file and the cache untouched.
                    if (string.IsNullOrEmpty(folderPath)) SaveSetting(viewerSetting);
                    else viewerSetting.SerializeToFile(viewerSettingFilePath);
                }
                else
                {
                    viewerSetting = (ViewerSetting)viewerSetting.DeserializeFromFile(viewerSettingFilePath);
                }
            }
            catch
            {
                viewerSetting = viewerSetting.GetDefaultSetting();
                if (string.IsNullOrEmpty(folderPath)) SaveSetting(viewerSetting);
                else viewerSetting.SerializeToFile(viewerSettingFilePath);
            }

            return viewerSetting;
        }

        /// <summary>
        /// 設定値をローカルに保存する
        /// </summary>
        public void SaveSetting(ViewerSetting viewerSetting)
        {
            // Always writes to SETTING_DIR, whatever folder the object was loaded from.
            viewerSetting.SerializeToFile(CommonConstants.SETTING_DIR);

            //メモリ上の参照と異なる場合は、再読み込みを行う
            if (viewerSetting != _viewerSetting)
            {
                // Reloading builds a new cache object from the file just written, so the caller's
                // object stays separate from the cache afterwards.
                ReloadSetting();
            }
        }

        /// <summary>
        /// メモリ上の_viewerSettingをCloneして返す。
        /// </summary>
        public ViewerSetting CloneViewerSetting()
        {
            // Fills the cache if needed before cloning; the clone can be edited and then applied
            // with SaveSetting.
            LoadSetting();
            return _viewerSetting.Clone();
        }

        public void SetPreviousSydalixShareSetting()
        {
            // Restores the share settings recorded before a data change; when no such record
            // loads, the method returns and nothing is saved.
            var switchSetting = InstanceCommonModule.PrisaVelMessageResultStructEditor.LoadPrisaVelMessageResultStruct();
            if (switchSetting == null)
            {
                return;
            }

            // Edits a clone, so the cache changes only through the SaveSetting call at the end.
            ViewerSetting viewerSetting = CloneViewerSetting();
            ShareSetting shareSetting = viewerSetting.ShareSetting;
            // Modes starting from local data (LocalDataToNewShareData, LocalDataToShareData)
            // restore IsShare to false, and modes starting from share data restore it to true; any
            // other mode leaves the current value.
            switch (switchSetting.dataChangeMode)
            {
                case CommonConstants.DataChangeMode.LocalDataToNewShareData:
                case CommonConstants.DataChangeMode.LocalDataToShareData:
                    shareSetting.IsShare = false;
                    break;
                case CommonConstants.DataChangeMode.ShareDataToNewShareData:
                case CommonConstants.DataChangeMode.ShareDataToAnotherShareData:
                case CommonConstants.DataChangeMode.ShareDataToLocalData:
                    shareSetting.IsShare = true;
                    break;
            }
            // The path, the five share flags and both sync values are restored from the Before
            // fields in every mode.
            shareSetting.SharePath.sharePath = switchSetting.BeforeSharePath;
            shareSetting.ShareData.IsShareDocument = switchSetting.BeforeIsShareDocument;
            shareSetting.ShareData.IsShareBookmark = switchSetting.BeforeIsShareBookmark;
            shareSetting.ShareData.IsShareNote = switchSetting.BeforeIsShareNote;
            shareSetting.ShareData.IsShareSearchTargetSaveList = switchSetting.BeforeIsShareCheckList;
            shareSetting.ShareData.IsShareFuzzyTerm = switchSetting.BeforeIsShareFuzzy;
            shareSetting.DataSyncSetting.SyncType = switchSetting.BeforeSyncType;
            shareSetting.DataSyncSetting.SyncTime = switchSetting.BeforeSyncTime;
            // shareSetting is already the clone's own section, so this assignment keeps the same
            // object.
            viewerSetting.ShareSetting = shareSetting;
            // The clone differs from the cache, so SaveSetting writes it and then reloads the
            // cache from the file.
            SaveSetting(viewerSetting);
        }
    }
}
