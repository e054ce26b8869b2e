/*
 * Builds the four-column DataTable the dialog displays from label candidates returned by
 * DataManager. Initialize must be called first to create or clear the table. MakeData then checks
 * the call ID, queries candidates, drops unusable entries, and appends one row per remaining
 * label, with an icon chosen from its class string. The same table instance is handed out through
 * the ref parameter and the DataTable property, so clearing it through InvalidateData or
 * Initialize changes what callers hold. The icon map is static and shared by all instances.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib;
using GalleRex.Elvivia.LoggingToolAutoComplete.Common;

namespace GalleRex.Elvivia.LoggingToolAutoComplete
{
    class LabelData : IAutoCompleteData, IDisposable
    {
        #region Private members
        // my icons
        private static Dictionary<string, Icon> m_icons;
        #endregion Private members

        #region Dispose pattern定義用
        // Dispose
        private bool m_bDisposed;
        #endregion Dispose pattern定義用

        #region member properties
        /// <summary>
        /// Created by Initialize on first use and reused afterwards; released only through
        /// Dispose(true).
        /// </summary>
        private DataTable m_dataTable;

        #endregion member properties

        #region Destructor and Dispose method
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal LabelData()
        {
            // icon list from Project Management
            if (m_icons == null)
            {
                // Filled only on the first construction; the null test keeps a second round of Add
                // calls from hitting duplicate keys. Keys are the class strings MakeData reads
                // from each candidate.
                m_icons = new Dictionary<string, Icon>();
                m_icons.Add("VAR_GLOBAL", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcGvlVar);
                m_icons.Add("VAR_GLOBAL_CONSTANT", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcGvlConst);
                m_icons.Add("VAR_GLOBAL_RETAIN", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcGvlRetain);
                
                m_icons.Add("VAR_GLOBAL_NONE", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcGvlNone);

                m_icons.Add("VAR", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlVar);
                m_icons.Add("VAR_CONSTANT", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlConst);
                m_icons.Add("VAR_RETAIN", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlRetain);

                m_icons.Add("VAR_INPUT", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlInput);
                m_icons.Add("VAR_OUTPUT", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlOutput);
                m_icons.Add("VAR_OUTPUT_RETAIN", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlOutputRetain);
                m_icons.Add("VAR_IN_OUT", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlInOut);
                m_icons.Add("VAR_PUBLIC", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlPublic);
                m_icons.Add("VAR_PUBLIC_RETAIN", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlPublicRetain);

                m_icons.Add("VAR_NONE", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcLvlNone);

                //構造体は仮置き（三角だけど）。（GXW3）アイコンLocalとglobalが混在している状態なので、仕方ないよね。
                m_icons.Add("STRUCT", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcStruct);

                m_icons.Add("VAR_GLOBAL_STD_TO_SAFE", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcGvlVar_Std_To_Safe);
                m_icons.Add("VAR_GLOBAL_SAFE_TO_STD", Elvivia.LoggingToolAutoComplete.Properties.Resources.PrgAcGvlVar_Safe_To_Std);
                
            }
        }
        /// <summary>
        /// オブジェクトの終了
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            if (!m_bDisposed)
            {
                // Only an explicit Dispose releases the table; the static icons are left alone.
                if (disposing && m_dataTable != null)
                {
                    m_dataTable.Dispose();
                    m_dataTable = null;
                }
				
                // Dispose実行済みフラグ
                m_bDisposed = true;
            }
        }
        
        #endregion Destructor and Dispose method

        #region Private method

        /// <summary>
        /// データテーブル作成
        /// </summary>
        /// <returns></returns>
        private DataTable CreateDataTable()
        {
            // DataColumnの配列を作る
            System.Type[] colTypes = { typeof(Icon), typeof(System.String), typeof(System.String), typeof(System.String) };
            // MakeData writes cells by index 0 to 3, so this order must match
            // AutoCompleteDataColumns.
            System.String[] colNames = { "IDS_COLUMN_NAME_ICON", "IDS_COLUMN_NAME_LABEL_INST", "IDS_COLUMN_NAME_DATATYPE", "IDS_COLUMN_NAME_COMMENT_HELP" };

            DataTable dt = new DataTable();
            for (int i = 0; i < colTypes.Length; i++)
            {
                DataColumn dc = new DataColumn();
                dc.ColumnName = colNames[i];
                dc.DataType = colTypes[i];
                // ReadOnly is set on every column; MakeData assigns the values on the detached row
                // before Rows.Add.
                dc.ReadOnly = true;
                dc.Unique = false;
                dt.Columns.Add(dc);
            }

            return dt;
        }

        #endregion Private method
        
        #region IAutoCompleteData メンバ

        /// <summary>
        /// ラベルのデータ取得
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public int MakeData(Token data, ref DataTable dataTable)
        {
            int iRet = 0;
            GXW3CallLibStruct.ST_LABEL_ASSIGNMENT_DATA_WRAP[] assignmentsWrapUsable = null;
            DataManager DataMngInstance = DataManager.GetInstance();

            // ラベル候補取得処理（Use some functions）
            if (data.CallID == null || Array.Exists(data.CallID, x => x != 0) == false)
            {
                // A null, empty or all-zero CallID is rejected before any query, and dataTable is
                // left unchanged.
                iRet = (Int32)AutoCompleteEnums.CALL_ERROR_INTERNAL;;
                return iRet;
            }
            // On success assignmentsWrapUsable holds the returned array; any nonzero code is
            // passed straight back and the table is left untouched.
            iRet = DataMngInstance.GetLabelCandidate(data, ref assignmentsWrapUsable);
            if (iRet != (Int32)AutoCompleteEnums.CALL_SUCCESS)
            {
                return iRet;
            }

            foreach (GXW3CallLibStruct.ST_LABEL_ASSIGNMENT_DATA_WRAP labelData in assignmentsWrapUsable)
            {
                // Null strings become empty so the checks below and the row cells never hold null.
                string strName = labelData.strLabelName ?? System.String.Empty;
                string strClass = labelData.strLabelClass ?? System.String.Empty;
                string strDataType = labelData.strLabelDataType ?? System.String.Empty;

                //20140626 250 不具合修正：入力補完にAVG2と表示されない不具合。 originally API returns '0D' as comment string.
                string strComment = System.String.Empty;

                // A candidate is skipped when its name is empty, EN or ENO, or its assignment
                // string is empty; for example, an entry named ENO adds no row.
                if (!string.IsNullOrEmpty(strName) && !("EN" == (strName))&& !("ENO" == (strName)) && !System.String.IsNullOrEmpty(labelData.strLabelAssignment))
                {
                    Icon targetIcon;
                    // An unmapped class falls back to the STRUCT icon, so every row gets an icon.
                    if (!m_icons.TryGetValue(strClass, out targetIcon))
                    {
                        // 紐付けが無いクラスは構造体アイコンとする
                        targetIcon = m_icons["STRUCT"];
                    }

                    //行の追加
                    DataRow newRow = m_dataTable.NewRow();
                    // Cell order is icon, name, data type, comment, and the comment cell is always
                    // empty.
                    newRow[0] = targetIcon;
                    newRow[1] = strName;
                    newRow[2] = strDataType;
                    //コメント対象外
                    newRow[3] = strComment;
                    // DataTable作成
                    m_dataTable.Rows.Add(newRow);
				}
			}
			
            // The caller receives this table itself, so later Clear calls on this LabelData also
            // empty the caller's table.
            dataTable = m_dataTable;

            // Returns success even when every candidate was filtered out; the controller checks
            // the row count for that case.
            return iRet;
        }


        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="initData"></param>
        public void Initialize(object initData)
        {
            if (m_dataTable == null)
            {
                // The first call creates the schema; later calls keep the columns and remove only
                // the rows.
                m_dataTable = CreateDataTable();
            }
            else
            {
                m_dataTable.Clear();
            }
        }

        /// <summary>
        /// 結果値を取得する列番号
        /// </summary>
        public int ResultColumn 
        {
            // Index 1, the label name column, is the value taken as the completion result.
            get { return (int)AutoCompleteEnums.AutoCompleteDataColumns.Name; }
        }

        public DataTable DataTable
        {
            get { return this.m_dataTable; }
        }


        /// <summary>
        /// 検索結果Dataを初期化する
        /// </summary>
        public virtual void InvalidateData()
        {
            // Requires that Initialize has run, because m_dataTable is created there; the columns
            // stay and only the rows are removed.
            this.m_dataTable.Clear();
            return;
        }

        public void Dispose()
        {
            //MS推奨の方法に従う
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
