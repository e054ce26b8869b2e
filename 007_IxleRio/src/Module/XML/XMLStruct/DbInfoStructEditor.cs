/*
 * Creates, writes and reads dbinfo XML files. CreateDbInfoStruct builds a DbInfoStruct from a
 * document entity and saves it under a name derived from its number and version. LoadDbInfoStruct
 * reads such a file back by full path.
 */
using System.IO;
using IxleRio.Module.Db.Entity;

namespace IxleRio.Module.XML.XMLStruct
{
    public class DbInfoStructEditor
    {
        #region ### パブリック関数 ###
        /// <summary>
        /// dbinfo.xml更新
        /// </summary>
        /// <param name="folderPath">保存先フォルダのパス</param>
        /// <param name="dbInfoStruct">dbinfo構造情報</param>
        private void SaveDbInfoStruct(string folderPath, DbInfoStruct dbInfoStruct)
        {
            // Number and version are joined with no separator; for example number "AB12" and
            // version "03" give AB1203_dbinfo.xml inside folderPath.
            string savePath = Path.Combine(folderPath, dbInfoStruct.DocumentNumber + dbInfoStruct.DocumentVersion + "_dbinfo.xml");

            dbInfoStruct.SerializeToFile(savePath);
        }

        public void CreateDbInfoStruct(string folderPath, DocumentEntity documentEntity)
        {
            DbInfoStruct dbInfoStruct = new DbInfoStruct().NewStruct(documentEntity);

            SaveDbInfoStruct(folderPath, dbInfoStruct);
        }

        /// <summary>
		/// dbinfo構造情報読み込み
		/// </summary>
		/// <param name="filePath">読み込みるファイル名</param>
		/// <returns>dbinfo構造情報</returns>
		public DbInfoStruct LoadDbInfoStruct(string filePath)
        {
            //dbinfo情報領域確保
            DbInfoStruct dbInfoStruct = new DbInfoStruct();

            //設定ファイルを読み込む
            try
            {
                // A missing file returns the default struct with Version "1.0.0" and empty tables,
                // and a read error is replaced by a fresh default.
                if (File.Exists(filePath))
                {
                    dbInfoStruct = dbInfoStruct.DeserializeFromFile(filePath) as DbInfoStruct;
                }
            }
            catch
            {
                //値が異常になるので生成し直し
                dbInfoStruct = new DbInfoStruct();
            }

            return dbInfoStruct;
        }
        #endregion
    }
}
