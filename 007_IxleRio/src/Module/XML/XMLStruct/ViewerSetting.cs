/*
 * Root of the viewer settings XML: one AssemblyVersion attribute and a child element per settings
 * area, each child a separate class built with its own defaults in the constructor. Clone copies
 * each child through that child's Clone and substitutes a fresh default object for any null child.
 * GetDefaultSetting returns a newly constructed instance. XmlLoad is excluded from serialization,
 * and Clone and GetDefaultSetting both set it to true.
 */
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    ///     ViewerSettingを格納するクラス
    /// </summary>
    [XmlRoot("ViewerSetting")]
    public class ViewerSetting : XmlBase
    {
        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public ViewerSetting()
        {
            // XmlSerializer runs this constructor before reading a file, so any child element
            // absent from the XML keeps the default built here.
            AssemblyVersion = DefaultValue.AssemblyVersion;
            Theme = new Theme();
            // SystemFont takes DefaultValue.FontName, the OS-culture font computed at startup, not
            // a font for the viewer's chosen language.
            SystemFont = new SystemFont();
            HomeButtonSetting = new HomeButtonSetting();
            QuickAccessBar = new QuickAccessBar();
            StartupScene = new StartupScene();
            MessageSetting = new MessageSetting();
            this.DownloadSetting = new DownloadSetting();
            DatabaseSetting = new DatabaseSetting();
            ShareSetting = new ShareSetting();
            SystemLanguage = new SystemLanguage();
            SearchSetting = new SearchSettingForViewerSetting();
            SystemSetting = new SystemSetting();
        }
        /// <summary>
        ///     アセンブリ
        /// </summary>
        [XmlAttribute("AssemblyVersion")]
        public string AssemblyVersion { get; set; } = "";

        /// <summary>
        ///     テーマ
        /// </summary>
        [XmlElement("Theme")]
        public Theme Theme { get; set; }
        /// <summary>
        ///     システムフォント
        /// </summary>
        [XmlElement("SystemFont")]
        public SystemFont SystemFont { get; set; }
        /// <summary>
        ///     ホームボタンの設定
        /// </summary>
        [XmlElement("HomeButtonSetting")]
        public HomeButtonSetting HomeButtonSetting { get; set; }
        /// <summary>
        ///     クイックアクセスバーの設定
        /// </summary>
        [XmlElement("QuickAccessBar")]
        public QuickAccessBar QuickAccessBar { get; set; }
        /// <summary>
        ///     起動時の画面
        /// </summary>
        [XmlElement("StartupScene")]
        public StartupScene StartupScene { get; set; }
        /// <summary>
        ///     メッセージの設定
        /// </summary>
        [XmlElement("MessageSetting")]
        public MessageSetting MessageSetting { get; set; }

        /// <summary>
        ///     ドキュメントダウンロードの設定
        /// </summary>
        [XmlElement("DownloadSetting")]
        public DownloadSetting DownloadSetting { get; set; }

        /// <summary>
        ///     データベースの情報
        /// </summary>
        [XmlElement("DatabaseSetting")]
        public DatabaseSetting DatabaseSetting { get; set; }

        /// <summary>
        ///     データ共有の情報
        /// </summary>
        [XmlElement("ShareSetting")]
        public ShareSetting ShareSetting { get; set; }
        /// <summary>
        ///     言語
        /// </summary>
        [XmlElement("SystemLanguage")]
        public SystemLanguage SystemLanguage { get; set; }

        /// <summary>
        ///     検索
        /// </summary>
        [XmlElement("SearchSetting")]
        public SearchSettingForViewerSetting SearchSetting { get; set; }
        
        /// <summary>
        ///     システム全般
        /// </summary>
        [XmlElement("SystemSetting")]
        public SystemSetting SystemSetting { get; set; }

        /// <summary>
        ///     XMLLoad時にtrue,write時にfalse(XMLにWriteするタイミングではなく、XMLが存在するかの判定に使用)
        /// </summary>
        [XmlIgnore]
        public bool XmlLoad = false;

        /// <summary>
        ///     ViewerSettingStructのデリゲードコピーを行う
        /// </summary>
        /// <returns>新しいViewerSettingStruct</returns>
        public ViewerSetting Clone()
        {
            // The object initializer runs after the ViewerSetting constructor, so the copy first
            // builds a full default tree and then overwrites every child, and a null child here
            // becomes a new default. A blank AssemblyVersion becomes a fixed literal rather than
            // DefaultValue.AssemblyVersion.
            ViewerSetting clone = new ViewerSetting
            {
                AssemblyVersion = string.IsNullOrWhiteSpace(AssemblyVersion) ? "2.0.6.85" : AssemblyVersion,
                Theme = Theme == null ? new Theme() : Theme.Clone(),
                SystemFont = SystemFont == null ? new SystemFont() : SystemFont.Clone(),
                HomeButtonSetting = HomeButtonSetting == null ? new HomeButtonSetting() : HomeButtonSetting.Clone(),
                QuickAccessBar = QuickAccessBar == null ? new QuickAccessBar() : QuickAccessBar.Clone(),
                StartupScene = StartupScene == null ? new StartupScene() : StartupScene.Clone(),
                MessageSetting = MessageSetting == null ? new MessageSetting() : MessageSetting.Clone(),
                DownloadSetting = this.DownloadSetting == null ? new DownloadSetting() : this.DownloadSetting.Clone(),
                DatabaseSetting = DatabaseSetting == null ? new DatabaseSetting() : DatabaseSetting.Clone(),
                ShareSetting = ShareSetting == null ? new ShareSetting() : ShareSetting.Clone(),
                SystemLanguage = SystemLanguage == null ? new SystemLanguage() : SystemLanguage.Clone(),
                SearchSetting = this.SearchSetting == null ? new SearchSettingForViewerSetting() : this.SearchSetting.Clone(),
                SystemSetting = this.SystemSetting == null ? new SystemSetting() : this.SystemSetting.Clone(),
                XmlLoad = true
            };

            return clone;
        }

        /// <summary>
        /// デフォルト値を取得する
        /// </summary>
        /// <returns></returns>
        public ViewerSetting GetDefaultSetting()
        {
            // XmlLoad is set to true here just as in Clone, while a plainly constructed
            // ViewerSetting keeps false.
            var viewerSetting = new ViewerSetting();

            // XMLの読み込みが行われたら true とする
            viewerSetting.XmlLoad = true;

            return viewerSetting;
        }
    }
}
