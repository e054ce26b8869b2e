/*
 * Binds a shared PVD parser to one analyzer id. Initialize asks the parser to create an analyzer
 * for a plugin, unit type code and window type and keeps the id it returns; every other method
 * forwards to the parser call of the same purpose with that id and returns its Result unchanged.
 * The caller sets the order of the analysis calls; PVDManager creates the analyzer, activates
 * add-ons, loads the plugin, sets the locale, reads root declarations, analyzes events and roots,
 * then analyzes each tree and reads its items.
 */
using System.Collections.Generic;
using GalleRex.Elvivia.MotionLabelInputAssist.Common;
using Mileria.ZALDETIX.Utility.Managed.PVD;
using Mileria.ZALDETIX.Utility.Managed.PVD.Parser;

namespace GalleRex.Elvivia.MotionLabelInputAssist.LabelOperation
{
    /// <summary>
    /// PVDAccessorクラス（AccesorのPublic関数を再定義しているクラス）
    /// </summary>
    internal class PVDAccessor
    {
        #region メンバ変数

        // プラグイン解析用PVDパーサー
        private PVDParserWrapper m_pvdParser;

        // PVDAccessorにて発行したアナライザID
        private uint m_AnalyzerId;

        // プラグインディレクトリパス
        private string m_plugindirPath;

        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parser">解析用PVDパーサー</param>
        public PVDAccessor(PVDParserWrapper parser)
        {
            // 各値の初期化
            m_pvdParser = parser;
            // Until Initialize runs, every forwarding method passes analyzer id 0 to the parser.
            m_AnalyzerId = 0;
        }

        #endregion
        #region public メソッド
        /// <summary>
        /// PVDデータ構造体を作成し、与えられた初期化情報に基づいて初期化を行う
        /// </summary>
        /// <param name="plugin">プラグイン名</param>
        /// <param name="pluginDirPath">プラグインディレクトリパス</param>
        /// <param name="unitTypeCode">ユニット形名コード</param>
        /// <param name="windowType">ウインドウタイプ</param>
        /// <returns></returns>
        public Result Initialize(string plugin, string pluginDirPath, uint unitTypeCode, Window_Type windowType)
        {
            uint analyzerId = 0;
            // The id is passed by ref and stored even when CreateAnalyzer does not succeed, so it
            // holds whatever the parser left in it, 0 if untouched.
            Result ret = m_pvdParser.CreateAnalyzer(plugin, pluginDirPath, unitTypeCode, windowType, ref analyzerId);
            m_AnalyzerId = analyzerId;
            m_plugindirPath = pluginDirPath;
            return ret;
        }

        /// <summary>
        /// PVD用解析パーサの終了処理を行う
        /// </summary>
        /// <returns></returns>
        public Result Terminate()
        {
            // Only the current id is released; m_AnalyzerId keeps its value until the next
            // Initialize overwrites it.
            return m_pvdParser.TerminateAnalyzer(this.m_AnalyzerId);
        }

        /// <summary>
        /// PVD解析パーサのアナライザ特有の情報を読込む
        /// </summary>
        /// <returns></returns>
        public Result LoadPlugin()
        {
            return m_pvdParser.LoadPlugin(m_AnalyzerId);
        }

        /// <summary>
        /// パーサの言語を切り替える
        /// </summary>
        /// <param name="locale">ロケール</param>
        /// <returns></returns>
        public Result SetLocale(string locale)
        {
            return m_pvdParser.SetLocale(m_AnalyzerId, locale);
        }

        /// <summary>
        /// ルートオブジェクト毎のデータ解析でトップデータとした変数名を、ルートリストに作成する
        /// </summary>
        /// <param name="forcedAll">強制的に解析するフラグ</param>
        /// <param name="listdata">宣言名一覧</param>
        /// <returns></returns>
        public Result GetRootDeclNameList(bool forcedAll, out List<DECL_NAME_INFO> listdata)
        {
            // forcedAll is passed straight through; PVDManager passes true.
            return m_pvdParser.GetRootDeclNameList(m_AnalyzerId, forcedAll, out listdata);
        }

        /// <summary>
        /// 情報供給から取得したイベント情報から、ツリー構造を解析する。
        /// </summary>
        /// <returns></returns>
        public Result AnalyzeEvent()
        {
            return m_pvdParser.AnalyzeEvent(m_AnalyzerId);
        }

        /// <summary>
        /// トップオブジェクトの解析を行い、アウトラインツリーのルートオブジェクトの一覧を作成する
        /// </summary>
        /// <returns></returns>
        public Result AnalyzeRoot()
        {
            byte outLevel = 12;

            // AnalyzeRoot and AnalyzeTree both pass the same fixed output level of 12.
            return m_pvdParser.AnalyzeRoot(m_AnalyzerId, outLevel);
        }

        /// <summary>
        /// ルートオブジェクトの一覧前に画面でツリーに表示するルートノードを作成する。
        /// </summary>
        /// <param name="list">ルートノードの型名</param>
        /// <returns></returns>
        public Result GetRootTreeList(out List<ROOT_TREE_INFO> list)
        {
            // The out parameter is set to null first because it must be assigned before it can be
            // handed to the parser by ref.
            list = null;

            return m_pvdParser.GetRootTreeList(m_AnalyzerId, ref list);
        }

        /// <summary>
        /// 指定したルートの解析を行い、アウトラインツリーの項目作成を行う
        /// </summary>
        /// <param name="rootTypeName">解析アイテムのルート型名</param>
        /// <returns></returns>
        public Result AnalyzeTree(string rootTypeName)
        {
            byte outLevel = 12;

            return m_pvdParser.AnalyzeTree(m_AnalyzerId, rootTypeName, outLevel);
        }

        /// <summary>
        /// ツリー解析の解析対象一覧の作成を行う
        /// </summary>
        /// <param name="list">型名一覧</param>
        /// <returns></returns>
        public Result GetTreeList(out List<TREE_INFO> list)
        {
            return m_pvdParser.GetTreeList(m_AnalyzerId, out list);
        }

        /// <summary>
        /// データ解析の一覧項目作成を行う。
        /// </summary>
        /// <param name="option">解析条件[option中で指定可能な文字列]m1:最終の型以外も出力する， e:ビットアドレス付きで出力する，dev:●，ビットデバイス表示形式かつ非アドレス部分も含めて出力する， s:配列を展開して出力する， tree:ツリー形式で出力する</param>
        /// <param name="treemode">解析モード。(TRUE=ツリー表示するときはTRUE、FALSE=ツリー表示しないときはFALSE。起動状態からfalseに切り替わる事はない。)</param>
        /// <param name="list">項目一覧</param>
        /// <returns></returns>
        public Result GetItemList(string option, bool treemode, out List<ITEM_INFO> list)
        {
            // option and treemode are forwarded as given; PVDManager calls this with option "m2"
            // and treemode true.
            return m_pvdParser.GetItemList(m_AnalyzerId, option, treemode, out list);
        }

        /// <summary>
        /// 解析したデータから、変数に格納されているデータ型の情報を取得する
        /// </summary>
        /// <param name="pathId">パスID</param>
        /// <param name="dataId">データID</param>
        /// <param name="dataType">データ型</param>
        /// <param name="dataLength">バイト長</param>
        /// <param name="declName">宣言名</param>
        /// <param name="list">要素数のリスト</param>
        /// <returns></returns>
        public Result GetDataType(uint pathId, uint dataId,
            out byte dataType, out int dataLength, out string declName, out List<int> list)
        {
            return m_pvdParser.GetDataType(m_AnalyzerId, pathId, dataId,
                out dataType, out dataLength, out declName, out list);
        }

        /// <summary>
        /// 解析したイベントから、enum型のデータ情報を取得する
        /// </summary>
        /// <param name="pathId">パスID</param>
        /// <param name="dataId">データID</param>
        /// <param name="enumValue">既に入力されているenum文字列</param>
        /// <param name="map">「キー→文字列情報」リスト</param>
        /// <returns></returns>
        public Result GetData(uint pathId, uint dataId, string enumValue, out Dictionary<string, string> map)
        {
            // enumValue is forwarded as given; PVDManager passes an empty string and searches the
            // returned map for attribute keys.
            return m_pvdParser.GetData(m_AnalyzerId, pathId, dataId, enumValue, out map);
        }

        /// <summary>
        /// 解析したイベント情報から単位情報を取得する
        /// </summary>
        /// <param name="pathId">ツリー情報で指定したパスID</param>
        /// <param name="dataId">データID</param>
        /// <param name="unitstring">単位情報</param>
        /// <returns></returns>
        public Result GetUnitString(uint pathId, uint dataId, out string unitstring)
        {
            return m_pvdParser.GetUnitString(m_AnalyzerId, pathId, dataId, out unitstring);
        }

        /// <summary>
        /// アドオン機能を解析する。
        /// </summary>
        /// <param name="updateParser">解析指示文字列の更新フラグ。未サポートのため使用しない。</param>
        /// <returns></returns>
        public Result ActivateAddons(out bool updateParser)
        {
            // The second parser argument is always null here, and PVDManager does not use the
            // updateParser value this hands back.
            return m_pvdParser.ActivateAddons(m_AnalyzerId, null, out updateParser);
        }

        #endregion
    }
}
