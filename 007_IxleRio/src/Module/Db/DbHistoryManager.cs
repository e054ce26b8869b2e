/*
 * Opens the browsing-history database and makes sure the three tables handled by its table
 * managers exist, then exposes those managers through read-only properties. If the file is
 * missing, it is created with all three tables. For an existing file, a missing incremental
 * document table is created and the incremental index table is emptied. An index table without an
 * IND_LANG column is also emptied and then given that text column.
 */
using IxleRio.Module.Common;
using System.IO;

namespace IxleRio.Module.Db
{
    /// <summary>
    /// 閲覧履歴管理クラスを集約
    /// </summary>
    public class DbHistoryManager
    {
        private TblBrowsHistoryManager _tblBrowsHistoryManager;
        private TblIncrementalIndexManager _tblIncrementalIndexManager;
        private TblIncrementalDocumentManager _tblIncrementalDocumentManager;
        /// <summary>
        /// Read only in the constructor, to choose between creating the database and upgrading it.
        /// </summary>
        string _dbFilePath = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbHistoryManager()
        {
            _dbFilePath = IxleRioUtility.GetEmahistoryFilePath();
            _tblBrowsHistoryManager = new TblBrowsHistoryManager();
            _tblIncrementalIndexManager = new TblIncrementalIndexManager();
            // The managers are built before the file check so that both branches can use them.
            _tblIncrementalDocumentManager = new TblIncrementalDocumentManager();

            if (!File.Exists(_dbFilePath))
            {
                DatabaseManager dbm = new DatabaseManager("");
                dbm.CreateDb(_dbFilePath);

                _tblBrowsHistoryManager.CreateTable();
                _tblIncrementalIndexManager.CreateTable();
                _tblIncrementalDocumentManager.CreateTable();
            }
            else
            {
                // The two upgrade checks are independent and run in this order. An old file can
                // therefore have its index table emptied by the first check and altered by the
                // second.
                if(!_tblIncrementalDocumentManager.exitsTable())
                {
                    _tblIncrementalDocumentManager.CreateTable();
                    _tblIncrementalIndexManager.DeleteAll();
                }
                

                if (!_tblIncrementalIndexManager.exitsColumnName("IND_LANG"))
                {
                    // Rows are deleted before the column is added, so no existing row is left
                    // without an IND_LANG value.
                    _tblIncrementalIndexManager.DeleteAll();
                    _tblIncrementalIndexManager.AlterTableAddTextColumn("IND_LANG");
                }
            }
        }

        /// <summary>
        /// 閲覧履歴管理クラスを取得
        /// </summary>
        public TblBrowsHistoryManager BrowsHistoryTblManager
        {
            get
            {
                return _tblBrowsHistoryManager;
            }
        }

        /// <summary>
        /// 差分更新目次テーブル管理クラスを取得
        /// </summary>
        public TblIncrementalIndexManager IncrementalIndexTblManager
        {
            get
            {
                return _tblIncrementalIndexManager;
            }
        }

        /// <summary>
        /// 差分更新文書テーブル管理クラスを取得
        /// </summary>
        public TblIncrementalDocumentManager TblIncrementalDocumentManager
        {
            get
            {
                return _tblIncrementalDocumentManager;
            }
        }
    }
}
