/*
 * Keeps an in-memory copy of the TBL_MANUAL rows, each LEFT JOINed to its TBL_ILLUSTS and
 * TBL_RELATED rows, ordered by MAN_ID and stored as column-name dictionaries. One shared instance
 * is created on the first GetInstance call, or rebuilt when newInstance is true, and it loads the
 * data in its constructor; Load and Reload replace the cached list. Lookups by document number,
 * language and class, visibility or MAN_ID read only this list, and Remove drops rows from it
 * without touching the database. Because of the joins, one manual can occupy several consecutive
 * rows, which the ID lookup finds by binary search and merges into one dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.TableData
{
    /// <summary>
    /// Emaindexの中にあるTBL_MANUAL情報を保持するクラス
    /// </summary>
    public class DbInfoTblManual
    {
        /// <summary>
        /// Reassigned whenever a new instance is requested, so references handed out earlier keep
        /// their old data.
        /// </summary>
        private static DbInfoTblManual s_dbInfoTblManual;

        /// <summary>
        /// Joined result rows in MAN_ID order. The field is null until a load succeeds, which is
        /// why every reader checks it first.
        /// </summary>
        private List<Dictionary<string, Object>> _tblManualData;

        private List<Dictionary<string, Object>> _tblManualOnlyData;

        /// <summary>
        /// Private, so instances come only from GetInstance. A failed load is logged inside Load,
        /// so construction still completes.
        /// </summary>
        private DbInfoTblManual(CommonConstants.DocumentDBAccessMode documentDBAccessMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            IxleRioUtility.WriteApplicationLog($"emaindex.msqlのTBL_MANUALテーブル全データの情報を保持するクラスの初期化を実行。");

            Load(documentDBAccessMode);

            IxleRioUtility.WriteApplicationLog($"emaindex.msqlのTBL_MANUALテーブル全データの情報を保持するクラスの初期化を実行。 → 初期化完了");
        }

        // インスタンスを返すメソッド（初回または再生成指定時に生成する）
        public static DbInfoTblManual GetInstance(bool newInstance = false, CommonConstants.DocumentDBAccessMode documentDBAccessMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            // newInstance true forces a fresh database read even when an instance exists;
            // otherwise the access mode argument has no effect.
            if (s_dbInfoTblManual == null || newInstance == true)
            {
                s_dbInfoTblManual = new DbInfoTblManual(documentDBAccessMode);
            }

            return s_dbInfoTblManual;
        }

        // TBL_MANUALデータとTBL_ILLUSTSデータを読み込むメソッド
        public void Load(CommonConstants.DocumentDBAccessMode documentDBAccessMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            IxleRioUtility.WriteApplicationLog("emaindex.msqlのTBL_MANUALテーブルの情報を読み込むメソッド(どの場所に格納されたドキュメントDB(emaindex.msql)にアクセスするかを示す列挙体：{0})を実行。", documentDBAccessMode.ToString());
            try
            {
                string sqlSelect = "";
                // SQL起動
                sqlSelect = "select * from TBL_MANUAL";
                // The outer joins keep manuals that have no illustration or related row, and
                // repeat a manual once for each matching combination of those rows.
                sqlSelect += " LEFT OUTER JOIN TBL_ILLUSTS on TBL_MANUAL.man_id = TBL_ILLUSTS.ILS_MANID";
                sqlSelect += " LEFT OUTER JOIN TBL_RELATED on TBL_MANUAL.MAN_MODEL = TBL_RELATED.RTD_MASMODEL";
                // This ordering is what the binary search in GetDocumentTblInfo(int) depends on.
                sqlSelect += " order by MAN_ID";

                // データの読み込み
                _tblManualData = InstanceCommonModule.DatabaseManager.DbSelect(sqlSelect, (Dictionary<string, object>)null, "", "", DbType.ENA_INDEX, documentDBAccessMode);

                IxleRioUtility.WriteApplicationLog("emaindex.msqlのTBL_MANUALテーブルの情報を読み込むメソッド(どの場所に格納されたドキュメントDB(emaindex.msql)にアクセスするかを示す列挙体：{0})を実行。 → 読込み完了", documentDBAccessMode.ToString());
            }
            catch (Exception ex)
            {
                // On failure the previous list is kept (null on the first load) and the error is
                // only logged.
                IxleRioUtility.WriteApplicationLog("emaindex.msqlのTBL_MANUALテーブルの情報を読み込むメソッド(どの場所に格納されたドキュメントDB(emaindex.msql)にアクセスするかを示す列挙体：{0})を実行。 → {1}：{2}", documentDBAccessMode.ToString(), ex.GetType().Name, ex.Message);
            }
        }

        // データの再読込メソッド
        public void Reload(CommonConstants.DocumentDBAccessMode documentDBAccessMode = CommonConstants.DocumentDBAccessMode.Auto)
        {
            Load(documentDBAccessMode);
        }

        // 削除対象となる型番を除外するメソッド
        public void Remove(string documentNumber)
        {
            if (_tblManualData == null) { return; }

            // Drops every cached row whose MAN_MODEL matches, meaning all joined rows of that
            // manual; the database is left as it is.
            List<Dictionary<string, object>> removeTargetList = _tblManualData.FindAll(a => a["MAN_MODEL"].ToString() == documentNumber);

            if (removeTargetList == null) { return; }

            foreach (Dictionary<string, Object> removeTarget in removeTargetList)
            {
                _tblManualData.Remove(removeTarget);
            }

            return;
        }

        // 型番が存在するか否かを判別するメソッド
        public bool IsExists(string documentNumber)
        {
            if (_tblManualData == null) { return false; }

            if (_tblManualData.Count == 0) { return false; }

            // Linear scan comparing the MAN_MODEL text exactly.
            if (_tblManualData.Find(a => a["MAN_MODEL"].ToString() == documentNumber) == null) { return false; }

            return true;
        }

        public bool IsExists(int documentId)
        {
            if (_tblManualData == null) { return false; }

            if (_tblManualData.Count == 0) { return false; }

            // Linear scan that parses each MAN_ID; unlike GetDocumentTblInfo(int), it does no
            // binary search.
            if (_tblManualData.Find(a => int.Parse(a["MAN_ID"].ToString()) == documentId) == null) { return false; }

            return true;
        }
        
        // TBL_MANUALテーブルのレコードを返すメソッド
        public Dictionary<string, object> GetDocumentTblInfo(string documentNumber)
        {
            if (_tblManualData == null) { return null; }

            if (_tblManualData.Count == 0) { return null; }

            // Returns only the first joined row, so illustration or related columns from later
            // rows of the same manual are not seen.
            return _tblManualData.Find(a => a["MAN_MODEL"].ToString() == documentNumber);
        }

        // TBL_MANUALテーブルのレコードを返すメソッド
        public List<Dictionary<string, object>> GetDocumentTblInfo(CommonConst.EnumLanguageId langId, CommonConst.EnumDocType docType)
        {
            if (_tblManualData == null) { return null; }

            if (_tblManualData.Count == 0) { return null; }

            int man_langid = (int)(langId);
            int man_doccl = (int)(docType);
            // Enum values are compared as integer text against the column text; for example, a
            // language with value 1 matches MAN_LANGID "1". No match gives an empty list, and null
            // comes back only when the cache is empty.
            return _tblManualData.FindAll(a => a["MAN_LANGID"].ToString() == man_langid.ToString()
                                            && a["MAN_DOCCL"].ToString() == man_doccl.ToString());
        }

        // TBL_MANUALテーブルのレコードを返すメソッド
        public List<Dictionary<string, object>> GetDocumentTblInfo()
        {
            if (_tblManualData == null) { return null; }

            if (_tblManualData.Count == 0) { return null; }

            // Returns the cached list itself, so any change a caller makes alters the cache.
            return _tblManualData;
        }

        // ドキュメントIDからドキュメント情報を返す
        public Dictionary<string, object> GetDocumentTblInfo(int documentId)
        {
            // _tblManualDataが初期化されていない場合はnullを返す
            if (_tblManualData == null) { return null; }

            // データが0行の場合もnullを返す
            if (_tblManualData.Count == 0) { return null; }

            // 返すデータを格納する変数
            Dictionary<string, object> results = new Dictionary<string, object>();

            List<Dictionary<string, object>> matchData = null;

            // MAN_IDでソート済みなので、二分探索を行う
            matchData = GetDocumentTblInfoByBinarySearch(_tblManualData, documentId);

            // ドキュメントIDと一致するデータがない場合は従来の方法（FindAll）を実施
            if (matchData == null)
            {
                // The fallback scan finds nothing either for an unknown ID, so such an ID yields
                // an empty dictionary rather than null.
                matchData = _tblManualData.FindAll(a => int.Parse(a["MAN_ID"].ToString()) == documentId);
            }

            if (matchData != null)
            {
                // matchDataの行数、組み込み済みのkeysのデータを除外し、都度格納
                foreach (var row in matchData)
                {
                    // row.KeysのKey値（カラム名）ごとに処理する
                    foreach (string key in row.Keys)
                    {
                        // The first row to supply a column provides its value for all columns
                        // except ILS_TYPE.
                        if (!results.ContainsKey(key))
                        {
                            // resultsにKeyと一致するものがない場合はresultsにKeyを追加し、値を格納する
                            results.Add(key, row[key]);
                            continue;
                        }

                         // 値がある場合は重複しないように表現する
                        if (key == "ILS_TYPE" && !("\t" + results[key] + "\t").Contains("\t" + row[key] + "\t"))
                        {
                            // Later rows only append ILS_TYPE values that are not already present.
                            // The tabs on both sides make the check match whole values: rows
                            // "A","B","A" give "A\tB", and an existing "AB" does not hide "A".
                            results[key] = results[key]?.ToString() + "\t" + row[key].ToString();
                        }
                    }
                }
            }

            return results;
        }

        // 二分探索を行い一致するデータのリストを返す
        private List<Dictionary<string, object>> GetDocumentTblInfoByBinarySearch(List<Dictionary<string, object>> tblManualData, int documentId)
        {

            List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();
            int left = 0;
            int right = tblManualData.Count - 1;

            while (left <= right)
            {
                // Computed this way so the sum of two large indexes cannot overflow int.
                int middle = left + (right - left) / 2;

                if (int.Parse(tblManualData[middle]["MAN_ID"].ToString()) == documentId)
                {
                    // The ORDER BY keeps duplicate MAN_IDs next to each other, so after a hit the
                    // neighbours on both sides are collected. For example, IDs [1,2,2,2,7]
                    // searched for 2 hit index 2, then add index 1, then index 3, giving rows in
                    // the order 2,1,3.
                    result.Add(tblManualData[middle]);

                    // 左側に重複がなくなるまで左側を検索
                    for (int i = middle - 1; i >= 0 && int.Parse(tblManualData[i]["MAN_ID"].ToString()) == documentId; i--)
                    {
                        result.Add(tblManualData[i]);
                    }

                    // 右側に重複がなくなるまで右側を検索
                    for (int i = middle + 1; i < tblManualData.Count && int.Parse(tblManualData[i]["MAN_ID"].ToString()) == documentId; i++)
                    {
                        result.Add(tblManualData[i]);
                    }

                    return result;
                }
                else if (int.Parse(tblManualData[middle]["MAN_ID"].ToString()) < documentId)
                {
                    left = middle + 1;
                }
                else
                {
                    right = middle - 1;
                }
            }

            // データが存在しない場合はnullを返す
            return null;
        }

        // 検索にヒットするのみのデータ（検索するユーザには不可視のデータ）の情報を返すメソッド
        public Dictionary<string, object> GetInvisibleDocumentTblInfo(string documentNumber)
        {
            if (_tblManualData == null) { return null; }

            if (_tblManualData.Count == 0) { return null; }

            // Only a row whose MAN_VISIBLED text is exactly "0" qualifies, and the first such
            // joined row is returned.
            return _tblManualData.Find(a => a["MAN_MODEL"].ToString() == documentNumber && a["MAN_VISIBLED"].ToString() == "0");
        }
    }
}
