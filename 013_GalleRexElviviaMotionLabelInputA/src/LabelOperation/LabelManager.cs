/*
 * Builds and keeps, per unit type code, a process-wide lookup from axis type path to axis type
 * data taken from that unit's plugin data. Instance returns null until CreateInstace has run. Each
 * call with a new code rebuilds the lookup through Initialize, which asks PVDManager for the
 * plugin data and then flattens every plugin's axis type list into the dictionary. HasError
 * reports how the latest rebuild ended.
 */
using System;
using System.Collections.Generic;
using GalleRex.Elvivia.MotionLabelInputAssist.Common;
using Mileria.ZALDETIX.Utility.Managed.PVD.Parser;

namespace GalleRex.Elvivia.MotionLabelInputAssist.LabelOperation
{
    /// <summary>
    /// ラベルマネージャークラス
    /// </summary>
    /// <remarks>
    /// ラベル操作に関わる処理を行う。
    /// このクラスは、シングルトンとして実装されている。
    /// </remarks>
    public class LabelManager
    {
        // シングルトンインスタンス作成用ロックオブジェクト
        private static readonly object m_locker = new object();

        // シングルトンインスタンス
        private static LabelManager m_labelMngr = null;

        // 「タイプ ↔ 軸ラベルデータリスト」
        private Dictionary<string, PvdAxisType> m_pvdaxistype_LabelList;

        /// <summary>
        /// 初期化エラーフラグ
        /// </summary>
        /// <remarks>
        /// -999 = 初期化エラー 0 or -999以外 = 初期化成功
        /// </remarks>
        private int m_hasError;

        /// <summary>
        /// 前回のユニット形名コード
        /// </summary>
        private uint m_preUnitcode;
            
        #region プロパティ

        /// <summary>
        /// 初期化エラー
        /// </summary>
        public int HasError
        {
            get { return m_hasError; }
        }

        /// <summary>
        ///  「タイプ ↔ 軸ラベルデータリスト」プロパティ
        /// </summary>
        public Dictionary<string, PvdAxisType> PvdAxisType_LabelList
        {
            get { return m_pvdaxistype_LabelList; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks>
        /// 外部からの呼び出しを禁止する。
        /// </remarks>
        private LabelManager()
        {
        }

        /// <summary>
        ///  シングルトンインスタンスプロパティ
        /// </summary>
        public static LabelManager Instance
        {
            get { return m_labelMngr; }
        }
        #endregion
           
        /// <summary>
        /// インスタンス生成メソッド
        /// </summary>
        public static void CreateInstace(uint unitcode)
        {
            // スレッドロック
            lock (m_locker)
            {
                if (null == m_labelMngr)
                {
                    m_labelMngr = new LabelManager();
                }

                // A stored code of 0 means no build has run yet, so the build runs on the first
                // call and whenever the code changes, while a repeated call with the same nonzero
                // code does nothing. Since a code of 0 is stored as 0 again, calls with code 0
                // rebuild every time.
                if (0 == m_labelMngr.m_preUnitcode ||
                    m_labelMngr.m_preUnitcode != unitcode)
                {
                    m_labelMngr.m_preUnitcode = unitcode;
                    // Initialize runs inside the lock, so a concurrent caller waits until the
                    // lookup has been rebuilt.
                    m_labelMngr.Initialize(unitcode);
                }
            }
        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <param name="unittypecode">ユニット形名コード</param>
        /// <remarks>
        /// 「タイプ ↔ 軸ラベルデータリスト」の作成を行う。
        /// </remarks>
        private void Initialize(uint unittypecode)
        {
            // エラーフラグ
            int flag = 0;

            // 「タイプ ↔ 軸ラベルデータリスト」新規作成
            if (null == m_pvdaxistype_LabelList)
            {
                m_pvdaxistype_LabelList = new Dictionary<string, PvdAxisType>();
            }
            else
            {
                // Old entries are removed before the fetch, so when GetPvdPluginData returns
                // nonzero the lookup is left empty instead of holding the previous unit's data.
                m_pvdaxistype_LabelList.Clear();
            }

            try
            {
                PvdDataGroup pvddatagroup = new PvdDataGroup();

                // プラグインデータを取得
                flag = new PVDManager().GetPvdPluginData(unittypecode, pvddatagroup);

                // 正常 = 0
                if (0 == flag)
                {
                    // 入力支援パラメータより、データ設定作成
                    flag = CreateLabelList(pvddatagroup);
                }
            }
            catch (System.Exception)
            {
                // 上記以外のエラーは致命的なエラーであるとみなす。
                flag = -999;
            }

            // The flag is 0 on success, the nonzero code from GetPvdPluginData when that fetch
            // fails, or -999 when an exception is thrown or CreateLabelList rejects its input.
            m_hasError = flag;
        }

        /// <summary>
        /// データ設定作成処理
        /// </summary>
        /// <param name="pvddatagroup">プラグインデータグループ「PLG ↔ PVDDATAクラス」</param>
        private int CreateLabelList(PvdDataGroup pvddatagroup)
        {
            #region エラーチェック
            // A group without plugins is treated the same as a missing group.
            if (null == pvddatagroup || 0 == pvddatagroup.PluginList.Count)
            {
                return -999;
            }

            if (null == m_pvdaxistype_LabelList)
            {
                return -999;
            }
            #endregion

            // プラグインリスト分繰り返し
            foreach (PvdData plgData in pvddatagroup.PluginList.Values)
            {
                // 軸タイプリスト分繰り返し
                foreach (PvdAxisType axisTypeData in plgData.AxisTypeList)
                {                 
                    // ディクショナリにキー（ルートノードのdecl名）が存在しない場合、項目を登録
                    if (!m_pvdaxistype_LabelList.ContainsKey(axisTypeData.Path))
                    {
                        // The first axis type seen for a path wins and later ones with the same
                        // path are ignored, so the result follows the order in which
                        // PluginList.Values yields the plugins.
                        m_pvdaxistype_LabelList.Add(axisTypeData.Path, axisTypeData);
                    }
                }
            }

            return 0;
        }
    }
}
