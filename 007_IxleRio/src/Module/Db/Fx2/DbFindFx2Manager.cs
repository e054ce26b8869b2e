/*
 * Dumps the TBL_TITLE table of one FX2 database file into a tab-separated text file for
 * inspection. DbFindFx2Manager keeps only the database path given to its constructor.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Fx2
{
    public class DbFindFx2Manager
    {
        private string _dbFilePath = "";

        public DbFindFx2Manager(string dbFx2FilePath)
        {
            this._dbFilePath = dbFx2FilePath;
        }

        public void DebugOutputTblTitle(string outputDirPath, string fileName = "")
        {
            string sql = "select * from tbl_title order by ttl_id";

            var db = new DatabaseManager("");
            var table = db.GetData(this._dbFilePath, sql, null);

            StringBuilder sb2 = new StringBuilder();
            // Only seven columns are exported; TTL_PRIDS, TTL_LDR and the three navigation id
            // columns are left out.
            var headerItems = new string[] { "TTL_ID"
                                            ,"TTL_KIND"
                                            ,"TTL_FILTER"
                                            ,"TTL_VWHEAD"
                                            ,"TTL_HEAD"
                                            ,"TTL_TEXT"
                                            ,"TTL_OMDOCS"};

            //ヘッダー行を追加
            sb2.AppendLine(string.Join("\t", headerItems));

            foreach (DataRow dr in table.Rows)
            {
                var id = dr["TTL_ID"].ToString();
                var kind = dr["TTL_KIND"].ToString();
                var filter = dr["TTL_FILTER"].ToString();
                // Tabs inside values become "//", so every line keeps exactly seven tab-separated
                // fields; for example, "Safety\tKeep" is written as "Safety//Keep".
                var vmhead = dr["TTL_VWHEAD"].ToString().Replace("\t", "//");
                var head = dr["TTL_HEAD"].ToString().Replace("\t", "//");
                var text = dr["TTL_TEXT"].ToString().Replace("\t", "//");
                var omdocs = dr["TTL_OMDOCS"].ToString().Replace("\t", "//");

                var items = new string[] { id, kind, filter, vmhead, head, text,omdocs };

                sb2.AppendLine(string.Join("\t", items));
            }

            if (fileName == "")
            {
                // Without a file name, the dump takes the database file's own name, for example
                // AB12_3-FX2.msql, inside the output folder.
                fileName = Path.GetFileName(this._dbFilePath);
            }

            var path = Path.Combine(outputDirPath, fileName);

            // フォルダが無かったら作る
            if (!Directory.Exists(outputDirPath))
            {
                Directory.CreateDirectory(outputDirPath);
            }

            // ファイルストリームを使って書き込む時とおんなじ形式
            using (StreamWriter sw = new StreamWriter(path, false, Encoding.GetEncoding(932)))
            {
                // The writer above replaces any existing file (append is false) and encodes with
                // code page 932.
                sw.Write(sb2.ToString());
            }
        }
    }
}
