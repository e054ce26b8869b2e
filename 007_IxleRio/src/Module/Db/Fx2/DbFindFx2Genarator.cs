/*
 * Builds a full-text search (FX2) database for one document from its find-index database file. If
 * a shared FX2 file exists and copies successfully, it is reused and nothing is rebuilt. Otherwise
 * the find file is copied into a working folder, extended and filled in two transactions, then
 * moved into the document's Finds folder, and copied to the share folder when one is configured
 * and lacks the file. The generator reads the document's find-index rows once and uses them twice:
 * it writes FND_VWCODE and FND_OMDOCS back into tbl_find, and it groups the rows into TBL_TITLE
 * rows. WriteTblTitleEntity accumulates one group's text, navigation ids and offsets, and
 * TblTitleEntity carries the values of one TBL_TITLE row.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Documents;
using IxleRio.Module.FilesAndDirectories;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;

namespace IxleRio.Module.Db.Fx2
{
    /// <summary>
    /// index
    /// </summary>
    public class DbFindFx2Genarator
    {
        /// <summary>
        /// Supplies the document number plus the source, working, local and share file names and
        /// folders that GenarateDatabase reads throughout.
        /// </summary>
        private DbFx2Info _fx2Info;

        /// <summary>
        /// Find-index rows of the document, walked by both CreateSqlFromUpdateTblFind and
        /// CreateInsertTtlTtitleList; the title builder depends on their order, because it compares
        /// each row with the previous one and peeks at the next.
        /// </summary>
        private List<DocumentFindIndexEntity> _tblFindList;

        private string[] _replaceSymbolArray = new string[]
        {
            "!", "\"", "#", "$", "%", "&", "'", "(", ")", "*", "+", ",", "-", ".", "/", ":",
            ";", "=", "?", "@", "[", "\\", "]", "^", "_", "{", "|", "}", "~", "¥", "©", "®",
            "°", "±", "·", "×", "÷", "Δ", "Σ", "Φ", "Ω", "α", "β", "γ", "θ", "λ", "μ", "π",
            "τ", "φ", "―", "’", "“", "”", "•", "″", "※", "↑", "→", "↓", "↔", "⇒", "⇔", "−",
            "√", "∞", "∧", "∨", "≠", "≤", "≥", "≦", "≪", "≫", "■", "□", "△", "○", "　", "、",
            "。", "〈", "〉", "《", "》", "「", "」", "『", "』", "【", "】", "〔", "〕", "〜", "〝", "゛",
            "・", "ー", "！", "＄", "％", "＆", "（", "）", "＊", "＋", "，", "－", "．", "／", "：", "；", "＜", "＝", "＞",
            "？", "＠", "＾", "＿", "｀", "｛", "｜", "｝", "～", "･", "￣", char.ConvertFromUtf32(0x100075)
        };

        /// <summary>
        /// ディレクトリパス
        /// </summary>
        private string _workingDirPath = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fx2Info"></param>
        /// <param name="workingDirPath"></param>
        public DbFindFx2Genarator(DbFx2Info fx2Info, string workingDirPath)
        {
            this._fx2Info = fx2Info;
            this._workingDirPath = workingDirPath;

            // Rows are fetched once here, so every GenarateDatabase call on this instance works
            // from the index as it stood at construction.
            this._tblFindList = DocumentManager.GetInstance().GetDocumentFindIndex(this._fx2Info.DocumentNumber);
        }

        /// <summary>
        /// 全文検索用データベースファイルの作成
        /// </summary>
        public void GenarateDatabase()
        {
            // Without the document's -F.msql find file in the document DB folder there is nothing
            // to build from, so the method returns silently and leaves every file untouched.
            if (!File.Exists(this._fx2Info.GetDbFindFilePath()))
            {
                return;
            }

            // Becomes true only when a shared FX2 file existed and OperateFolder.CopyFile reported
            // success; in that case the shared database is reused as the local copy.
            var fx2Copy = false;

            // FX2のコピー
            if (!string.IsNullOrWhiteSpace(this._fx2Info.DbFx2DirSharePath))
            {
                // 共有フォルダにファイルがあったらコピーする
                string sourcePath = Path.Combine(this._fx2Info.DbFx2DirSharePath, this._fx2Info.DbFx2FileName);

                if (File.Exists(sourcePath))
                {
                    // コピー先フォルダを作る
                    var destPath = Path.Combine(this._fx2Info.DbFx2DirPath,this._fx2Info.DbFx2FileName);

                    if (!Directory.Exists(this._fx2Info.DbFx2DirPath))
                    {
                        Directory.CreateDirectory(this._fx2Info.DbFx2DirPath);
                    }

                    fx2Copy =OperateFolder.CopyFile(sourcePath, destPath, true, true, true);
                }
            }

            // A skipped or failed copy falls through to a full rebuild from the find file.
            if (fx2Copy)
            {
                return;
            }

            // 作業フォルダにFX2ファイルを作る。全文検索用ファイルをコピーする
            var workingPath = Path.Combine(this._workingDirPath, this._fx2Info.Dbfx2GenarateFileName);

            // 作業フォルダにすでにあったら削除
            if (File.Exists(workingPath))
            {
                // A leftover from an earlier run is deleted first, because File.Copy without the
                // overwrite flag throws when the destination exists.
                File.Delete(workingPath);
            }

            // The build works on a copy, so the source find file keeps its original schema and
            // rows.
            File.Copy(this._fx2Info.GetDbFindFilePath(), workingPath);

            // Constructing the controller adds FND_VWCODE and FND_OMDOCS to tbl_find and creates
            // TBL_TITLE in the working file, so it must come before the update statements below,
            // which write those columns.
            var controller = new Fx2GenarateDatabaseController(workingPath);

            // tbl_find
            // FXファイルが既に存在して、FNDテーブルに必要なカラム(?)がなかったら追加

            // 検索するとき、tbl_find(FND)、tbl_title(TTL)のデータを使う
            // tbl_findにデータを追加

            var sqlList = new List<string>();
            // sqlList and parametersList are index-aligned: statement i runs with parameter set i.
            var parametersList = new List<Dictionary<string, object>>();

            // FNDテーブルデータ作成
            CreateSqlFromUpdateTblFind(ref sqlList, ref parametersList);

            // トランザクション処理
            controller.ExecuteNoneQueryWithTransaction(sqlList, parametersList);

            // TTLテーブルデータ作成
            List<TblTitleEntity> insertRows = CreateInsertTtlTtitleList();

            // TTLテーブルデータ作成
            sqlList = new List<string>();
            // Fresh lists keep the already executed tbl_find updates out of the second
            // transaction, which holds only the TBL_TITLE inserts.
            parametersList = new List<Dictionary<string, object>>();

            // TTLテーブルデータsql作成
            CreateSqlFromInsertTblTitle(insertRows, ref sqlList, ref parametersList);

            // トランザクション処理
            controller.ExecuteNoneQueryWithTransaction(sqlList, parametersList);

            // 作業フォルダで作成したｍｓｑｌファイルをエマビュワーフォルダに移動する
            // Finds->documentnumberのフォルダーに保存する
            var desPath = IxleRioUtility.GetFindeFolderPath(this._fx2Info.DocumentNumber, CommonConstants.DataAccessMode.AutoPath);

            // documentnumberのフォルダが無かったら作る(Finds->documentnumber)
            if (!Directory.Exists(desPath))
            {
                Directory.CreateDirectory(desPath);
            }

            // The finished file takes the final name document_version-FX2.msql, dropping the
            // genarate suffix of the working copy.
            var path = Path.Combine(desPath, this._fx2Info.DbFx2FileName);

            // すでにあったら削除
            if (File.Exists(path))
            {
                // File.Move throws when the destination exists, so an older FX2 file is deleted
                // first.
                File.Delete(path);
            }

            // After the move, no copy of the generated file stays in the working folder.
            File.Move(workingPath, path);

            // 共有フォルダがある場合は共有フォルダにコピーする
            if (!string.IsNullOrWhiteSpace(this._fx2Info.DbFx2DirSharePath))
            {
                // コピー先
                string copyFx2Path = Path.Combine(this._fx2Info.DbFx2DirSharePath, this._fx2Info.DbFx2FileName);

                // コピー先フォルダを作る
                if (!Directory.Exists(this._fx2Info.DbFx2DirSharePath))
                {
                    Directory.CreateDirectory(this._fx2Info.DbFx2DirSharePath);
                }

                // 共有フォルダにFX2ファイルがなかったらコピー
                if (!File.Exists(copyFx2Path))
                {
                    // The share copy is written only when the share lacks the file, so an FX2 file
                    // already on the share is never replaced by this build.
                    OperateFolder.CopyFile(path, copyFx2Path, true, true, true);
                }
            }
        }

        /// <summary>
        /// テーブルFNDデータを更新するsqlを作成
        /// </summary>
        /// <param name="sqlList"></param>
        /// <param name="parametersList"></param>
        private void CreateSqlFromUpdateTblFind(ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList)
        {
            // One UPDATE is issued per find row, matched by FND_ID, so a row whose FND_ID is not
            // in tbl_find changes nothing.
            foreach (DocumentFindIndexEntity row in this._tblFindList)
            {
                // 更新項目が決まった
                var id = row.Id;
                var vmCode = row.FLcode;
                var head = row.Head;
                var text = row.Text;
                // Only leading and trailing commas are trimmed from FLcode; for example, ",A1,B2,"
                // becomes "A1,B2" and the inner comma stays.
                vmCode = vmCode.Trim(',');

                //tbl_findを見る
                string searchHead = ReplaceFx2Text(head);
                string searchText = ReplaceFx2Text(text);
                // FND_OMDOCS is the cleaned head joined directly to the cleaned text with no
                // separator, then passed through ReplaceFx2Omdocs; for example, head "Title" and
                // text "Body" give "TitleBody".
                string omdocs = ReplaceFx2Omdocs(searchHead + searchText);

                StringBuilder sb = new StringBuilder();
                sb.Append("update tbl_find ");
                sb.Append("set ");
                sb.Append("FND_VWCODE = @vmcode, ");
                sb.Append("FND_OMDOCS = @omdocs ");
                sb.Append("where FND_ID = @id ");
                string sql = sb.ToString();

                // The values go in as parameters, so quotes or other SQL characters in the text
                // need no escaping.
                var dict = new Dictionary<string, object>
                {
                    { "@vmcode", vmCode },
                    { "@omdocs", omdocs },
                    { "@id", id }
                };

                sqlList.Add(sql);
                parametersList.Add(dict);
            }
        }

        /// <summary>
        /// テーブルTTLに登録するデータを作成
        /// </summary>
        private List<TblTitleEntity> CreateInsertTtlTtitleList()
        {
            // Walks the find rows in order and groups them into sections. A section starts
            // whenever the top number of NaviId (the part before the first dot) or the Html name
            // changes, and a top-level row (a NaviId with no dot) that opens a section becomes a
            // heading row. Text of the following rows is accumulated in a WriteTblTitleEntity. It
            // is flushed as a pair of rows when the section ends, when it grows past 500 raw
            // characters, or after the loop.
            List<TblTitleEntity> insertRowList = new List<TblTitleEntity>();

            // TOC entries supply the heading level: TTL_KIND is the matching TOC entry's Level
            // minus one.
            var documnetTocList = DocumentManager.GetInstance().GetDocumentTocs(this._fx2Info.DocumentNumber);

            // 以下の要素をnavi.idで検索
            //headとtextの重複を判定する
            string ptNaviId = "";
            // Hold the previous row's NaviId and Html. Because they start empty and
            // "".Split('.')[0] is "", the first row with a non-empty NaviId always counts as a new
            // section.
            string ptHtml = "";

            // The last entry of ultimateHeadList becomes TTL_VWHEAD, and hdText becomes TTL_HEAD,
            // of each flushed text row; both carry over until a new heading row replaces them.
            List<string> ultimateHeadList = new List<string>();
            string hdText = "";

            // The current heading row; its TTL_KIND is also the base kind passed to every flush.
            TblTitleEntity tblTitleEntity = new TblTitleEntity();

            // Accumulates the current text chunk; a new instance replaces it after every flush.
            WriteTblTitleEntity writeFxInfo = new WriteTblTitleEntity();

            // Set for a top-level heading whose text is "INTRODUCTION" in any letter case. While
            // it is set, the 500-character split is skipped, so the section forms one chunk. The
            // next top-level row that starts a section resets it.
            bool namNaviId = false;

            for (int i = 0; i < _tblFindList.Count; i++)
            {
                DocumentFindIndexEntity row = _tblFindList[i];
                DocumentFindIndexEntity nextRow = null;

                // nextRow stays null on the last row, which rules out a size split there.
                if (_tblFindList.Count  > i + 1)
                {
                    nextRow = _tblFindList[i+1];
                }

                var splitId = row.NaviId.Split('.');

                // On a section change, the chunk gathered for the previous section is flushed
                // before anything of the new row is handled; an empty chunk produces no rows.
                if (splitId[0] != ptNaviId.Split('.')[0]|| row.Html!=ptHtml)
                {
                    // navi.idの一番上の数字が違うか、Htmlのファイル名が違うとき
                    // データ作成
                    if (writeFxInfo.GetTtlText().Length > 0)
                    {
                        // データが入っていたら
                        SetTextEntityInsertRowList(writeFxInfo, hdText, ultimateHeadList, tblTitleEntity.TTL_KIND, ref insertRowList);

                        // TBL_TITLEの保存するデータ作成
                        writeFxInfo = new WriteTblTitleEntity();
                    }
                }

                // The same condition is tested again, but only top-level rows act on it. A deeper
                // row such as "3.1" that starts a new section or Html file falls through and
                // appends its text to the fresh chunk.
                if (splitId[0] != ptNaviId.Split('.')[0] || row.Html != ptHtml)
                {
                    // navi.idの一番上の数字が違うか、Htmlのファイル名が違うとき
                    if (splitId.Length == 1)
                    {
                        namNaviId = false;

                        // 一番上の場合
                        // 新しい見出しの作成
                        if (row.Head == "" && row.Text != "")
                        {
                            if (row.Text.ToUpper() == "INTRODUCTION")
                            {
                                namNaviId = true;
                            }

                            tblTitleEntity = new TblTitleEntity();
                            hdText = ReplaceFx2Text(row.Text);
                            ultimateHeadList = new List<string>();
                            ultimateHeadList.Add(row.Text);

                            var info = documnetTocList.Find(a => a.NaviId == row.NaviId);

                            if (info != null)
                            {
                                tblTitleEntity.TTL_KIND = info.Level - 1;
                            }
                        }

                        // Different Head and Text: the Text becomes the new heading, while the
                        // kind of the previous heading row is kept.
                        if (row.Head != "" && row.Text != "" && row.Head != row.Text)
                        {
                            // head,text共に値がある時で、headとtextが違う時

                            var kind = tblTitleEntity.TTL_KIND;
                            tblTitleEntity = new TblTitleEntity();
                            tblTitleEntity.TTL_KIND = kind;

                            hdText = ReplaceFx2Text(row.Text);
                            ultimateHeadList = new List<string>();
                            ultimateHeadList.Add(row.Text);
                        }
                        else if (row.Head != "" && row.Text != "" && row.Head == row.Text)
                        {
                            // head,text共に値があり、同じ値の時
                            var kind = tblTitleEntity.TTL_KIND;
                            // Equal Head and Text start a new heading row with the kept kind, but
                            // leave hdText and the head list from the previous heading.
                            tblTitleEntity = new TblTitleEntity();
                            tblTitleEntity.TTL_KIND = kind;
                        }

                        tblTitleEntity.TTL_HEAD = row.Text;
                        tblTitleEntity.TTL_OMDOCS = ReplaceFx2Omdocs(ReplaceFx2Text(row.Text));
                        // The heading row is added before the cover check below; later assignments
                        // to it still show in the list because the list holds the same object.
                        insertRowList.Add(tblTitleEntity);

                        // htmlがcoverかbackcoverの時、
                        // headとtextが同じ値で、vmlistが常にN/A、このhtmlからの検索は見出しとみなさない。
                        //(一覧表示の時、見出しで検索した結果を表示すると結果が巨大になる)
                        if (row.Html.ToLower() == "cover" || row.Html.ToLower() == "backcover")
                        {

                            string value = row.Head.ToString();

                            // 連続した分け文字をタブに変える
                            if (value.Contains("\u0003"))
                            {
                                value = value.Replace("\u0003\u0003", "\t");
                            }

                            string[] splitHead = value.Split('\t');

                            tblTitleEntity.TTL_HEAD = ReplaceFx2Text(splitHead[0]);
                            tblTitleEntity.TTL_KIND = 1;
                            tblTitleEntity.TTL_OMDOCS = ReplaceFx2Omdocs(ReplaceFx2Text(splitHead[0]));

                            hdText = row.Head;
                            ultimateHeadList = new List<string>();
                            ultimateHeadList.Add(splitHead[0]);
                            //隠す処理（Fx2でTTL_VWHEADが空の場合、検索結果に表示されない。暫定処理）
                            writeFxInfo.AppendData(row);
                        }

                        // The continue below skips the text accumulation, so other top-level rows
                        // reach TBL_TITLE only as heading rows; cover rows were already appended
                        // to the chunk above.
                        ptNaviId = row.NaviId;
                        ptHtml = row.Html;

                        continue;
                    }
                }

                // 次に行く処理
                var noReplaceText = writeFxInfo.GetNoReplaceText();

                // javaの方で分かれるのが500文字を超えたタイミング
                if (namNaviId == false && noReplaceText.Length > 500
                        && row.Text.Length > 50
                        && nextRow != null && nextRow.Text != ""
                        )
                {
                    // 基本、文字数が500文字を越えたらInsert
                    SetTextEntityInsertRowList(writeFxInfo, hdText, ultimateHeadList, tblTitleEntity.TTL_KIND, ref insertRowList);

                    // TBL_TITLEの保存するデータ作成
                    writeFxInfo = new WriteTblTitleEntity();
                }

                // The chunk may have just been flushed. That happens when its raw text already
                // exceeds 500 characters, this row's text is longer than 50, a next row with text
                // exists, and no INTRODUCTION section is open. For example, a 520-character chunk
                // followed by a 60-character row is written out, and the 60 characters start the
                // next chunk. Rows with empty Text add nothing.
                if (row.Text != "")
                {
                    writeFxInfo.AppendData(row);
                }

                // Updating the previous-row values here and before the continue keeps the section
                // test comparing each row with the one immediately before it.
                ptNaviId = row.NaviId;
                ptHtml = row.Html;
            }

            // No section change follows the last chunk to flush it, so it is written here; an
            // empty chunk produces no rows.
            if (writeFxInfo.GetTtlText().Length > 0)
            {
                // 空でない
                SetTextEntityInsertRowList(writeFxInfo, hdText, ultimateHeadList, tblTitleEntity.TTL_KIND, ref insertRowList);
                writeFxInfo = new WriteTblTitleEntity();
            }

            return insertRowList;
        }

        /// <summary>
        /// データ作成
        /// </summary>
        /// <param name="writeInfo"></param>
        /// <param name="ttlHead"></param>
        /// <param name="ttlVwHeadList"></param>
        /// <param name="kind"></param>
        /// <param name="insertRowList"></param>
        private void SetTextEntityInsertRowList(WriteTblTitleEntity writeInfo, string ttlHead, List<string> ttlVwHeadList, int kind, ref List<TblTitleEntity> insertRowList)
        {
            // Each flushed chunk becomes two rows. The hidden row has only text and search text,
            // with kind 0 and empty navigation and head fields. The headed row has navigation ids,
            // the heading and kind 10 plus the heading kind; for example, heading kind 2 gives 12.
            string ttlText = writeInfo.GetTtlText();

            var ttlOmdocs = writeInfo.GetTtlOmdocs();

            var ttlTxNaviId = writeInfo.GetTtlTxNaviId();
            var ttlLnNavId = writeInfo.GetTtlLnNavId();
            var hdnavId = writeInfo.GetTtlHdnavId();

            // The head list needs at least one entry; an empty list makes the index -1 and throws
            // ArgumentOutOfRangeException.
            string ttlvwHead = ttlVwHeadList[ttlVwHeadList.Count - 1];

            //hiddenの情報
            TblTitleEntity rowInfo = new TblTitleEntity();

            rowInfo = new TblTitleEntity();
            rowInfo.TTL_HDNAVID = "";
            rowInfo.TTL_TXNAVID = "";
            rowInfo.TTL_LNNAVIID = "";
            rowInfo.TTL_VWHEAD = "";
            rowInfo.TTL_HEAD = "";
            rowInfo.TTL_TEXT = ttlText;
            rowInfo.TTL_KIND = 0;
            rowInfo.TTL_FILTER = 1;
            rowInfo.TTL_LDR = 0;
            // The accumulated omdocs were already cleaned piece by piece in AppendData; here they
            // are cleaned again as a whole.
            rowInfo.TTL_OMDOCS = ReplaceFx2Omdocs(ReplaceFx2Text(ttlOmdocs));
            insertRowList.Add(rowInfo);

            // 見出し付きの情報
            rowInfo = new TblTitleEntity();
            rowInfo.TTL_HDNAVID = hdnavId;
            rowInfo.TTL_TXNAVID = ttlTxNaviId;
            rowInfo.TTL_LNNAVIID = ttlLnNavId;
            rowInfo.TTL_VWHEAD = ttlvwHead;
            rowInfo.TTL_HEAD = ttlHead;
            rowInfo.TTL_TEXT = ttlText;
            rowInfo.TTL_KIND = 10 + kind;
            rowInfo.TTL_FILTER = 1;
            rowInfo.TTL_LDR = 0;
            // The headed row's search text puts the cleaned heading before the chunk text,
            // separated by a tab, for example "Safety\tKeep hands clear".
            rowInfo.TTL_OMDOCS = ReplaceFx2Omdocs(ReplaceFx2Text(ttlvwHead)) + "\t"
                + ReplaceFx2Omdocs(ReplaceFx2Text(ttlOmdocs));
            insertRowList.Add(rowInfo);
        }

        /// <summary>
        /// マルチ検索用テキスト作成
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string ReplaceFx2Omdocs(string text)
        {
            text = HttpUtility.HtmlDecode(text);

            if (text.Contains("\u0003"))
            {
                text = text.Replace("\u0003\u0003", "");
            }

            foreach(var removeText in IxleRioUtility.ConvertUnicodeCodePointsToStrings(CommonConstants.ReplaceUnicodeList))
            {
                text = text.Replace(removeText, "");
            }

            // m0x100075を除去
            text = text.Replace(char.ConvertFromUtf32(0x100075), "");

            return text;
        }

        private string ReplaceFx2Text(string text)
        {
            // "<>" is replaced before decoding, so a literal "<>" becomes a space while an encoded
            // "&lt;&gt;" decodes to "<>" and stays; for example, "A<>B&amp;C" gives "A B&C".
            string returnText = text.Replace("<>", " ");

            returnText = HttpUtility.HtmlDecode(returnText);

            if (returnText.Contains("\u0003"))
            {
                returnText = returnText.Replace("\u0003\u0003", "");
            }

            returnText = returnText.Replace(char.ConvertFromUtf32(0x100075), "");

            return returnText;
        }

        /// <summary>
        /// SQL作成
        /// </summary>
        /// <param name="insertRowList"></param>
        /// <param name="sqlList"></param>
        /// <param name="parametersList"></param>
        private void CreateSqlFromInsertTblTitle(List<TblTitleEntity> insertRowList, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList)
        {
            // One INSERT per entity, in list order, so heading rows and their chunk pairs keep the
            // order CreateInsertTtlTtitleList produced.
            foreach (TblTitleEntity item in insertRowList)
            {
                // TTLテーブルへデータ格納のSQL(insert文)作成
                StringBuilder sqlString = new StringBuilder();
                sqlString.Append("insert into TBL_TITLE ");
                sqlString.Append("(TTL_ID ,TTL_KIND ,TTL_PRIDS ,TTL_FILTER ,TTL_LDR ,TTL_HDNAVID ,TTL_TXNAVID ,TTL_LNNAVIID ,TTL_VWHEAD ,TTL_HEAD ,TTL_TEXT ,TTL_OMDOCS) ");
                sqlString.Append("values(@id ,@kind ,@prids ,@filter ,@ldr ,@hdnavId ,@txnavId ,@lnnavId ,@vmhead ,@head ,@text ,@omdocs ); ");
                string sql = sqlString.ToString();
                sqlList.Add(sql);

                // TTL_ID is bound as null whatever the entity holds, and the column is declared
                // INTEGER PRIMARY KEY. TTL_PRIDS is never assigned by the generator, so it is
                // written as its empty-string default.
                var dict = new Dictionary<string, object>
                {
                    { "@id", null },
                    { "@kind", item.TTL_KIND },
                    { "@prids", item.TTL_PRIDS },
                    { "@filter", item.TTL_FILTER },
                    { "@ldr", item.TTL_LDR },
                    { "@hdnavId", item.TTL_HDNAVID },
                    { "@txnavId", item.TTL_TXNAVID },
                    { "@lnnavId", item.TTL_LNNAVIID },
                    { "@vmhead", item.TTL_VWHEAD },
                    { "@head", item.TTL_HEAD },
                    { "@text", item.TTL_TEXT },
                    { "@omdocs", item.TTL_OMDOCS }
                };

                parametersList.Add(dict);
            }
        }
    }

    /// <summary>
    /// TBL_TITLEテーブル情報を保存するクラス
    /// </summary>
    public class TblTitleEntity
    {
        /// <summary>
        /// Every string property defaults to string.Empty and every int to 0, so unset fields are
        /// written as empty text or zero rather than null.
        /// </summary>
        private string _TTL_ID = string.Empty;

        public string TTL_ID
        {
            get { return _TTL_ID; }
            set { _TTL_ID = value; }
        }

        /// <summary>
        /// TTL_MANMODEL has no column in TBL_TITLE and is not part of the insert.
        /// </summary>
        private string _TTL_MANMODEL = string.Empty;

        public string TTL_MANMODEL
        {
            get { return _TTL_MANMODEL; }
            set { _TTL_MANMODEL = value; }
        }

        private int _TTL_KIND;

        public int TTL_KIND
        {
            get { return _TTL_KIND; }
            set { _TTL_KIND = value; }
        }

        private string _TTL_PRIDS = string.Empty;

        public string TTL_PRIDS
        {
            get { return _TTL_PRIDS; }
            set { _TTL_PRIDS = value; }
        }

        private int _TTL_FILTER;

        public int TTL_FILTER
        {
            get { return _TTL_FILTER; }
            set { _TTL_FILTER = value; }
        }

        private int _TTL_LDR;

        public int TTL_LDR
        {
            get { return _TTL_LDR; }
            set { _TTL_LDR = value; }
        }

        private string _TTL_HDNAVID = string.Empty;

        public string TTL_HDNAVID
        {
            get { return _TTL_HDNAVID; }
            set { _TTL_HDNAVID = value; }
        }

        private string _TTL_TXNAVID = string.Empty;

        public string TTL_TXNAVID
        {
            get { return _TTL_TXNAVID; }
            set { _TTL_TXNAVID = value; }
        }

        private string _TTL_LNNAVIID = string.Empty;

        public string TTL_LNNAVIID
        {
            get { return _TTL_LNNAVIID; }
            set { _TTL_LNNAVIID = value; }
        }

        private string _TTL_VWHEAD = string.Empty;

        public string TTL_VWHEAD
        {
            get { return _TTL_VWHEAD; }
            set { _TTL_VWHEAD = value; }
        }

        private string _TTL_HEAD = string.Empty;

        public string TTL_HEAD
        {
            get { return _TTL_HEAD; }
            set { _TTL_HEAD = value; }
        }

        private string _TTL_TEXT = string.Empty;

        public string TTL_TEXT
        {
            get { return _TTL_TEXT; }
            set { _TTL_TEXT = value; }
        }

        private string _TTL_OMDOCS = string.Empty;

        public string TTL_OMDOCS
        {
            get { return _TTL_OMDOCS; }
            set { _TTL_OMDOCS = value; }
        }
    }

    /// <summary>
    /// 保存データ作成のクラス
    /// </summary>
    public class WriteTblTitleEntity : TblTitleEntity
    {
        /// <summary>
        /// _sbText holds chunk text cleaned by ReplaceFx2Text, with pieces separated by one space,
        /// and _sbOmdocs mirrors it using ReplaceFx2Omdocst. _sbNotReplaceText holds the raw Text
        /// joined with no separator; its length drives the 500-character split.
        /// </summary>
        private StringBuilder _sbText = new StringBuilder();
        private StringBuilder _sbNotReplaceText = new StringBuilder();
        private StringBuilder _sbOmdocs = new StringBuilder();

        /// <summary>
        /// Tab-separated "offset NaviId" entries for every piece after the first. The offset is the
        /// hexadecimal length of _sbText before that piece, which is the index of its separating
        /// space.
        /// </summary>
        private StringBuilder _sblnNaviId = new StringBuilder();

        /// <summary>
        /// The first NaviId of the chunk, and the last one appended after it; _endTxNavId stays
        /// empty for a one-row chunk.
        /// </summary>
        private string _startTxNavId = "";
        private string _endTxNavId = "";

        /// <summary>
        /// Top part of the last appended NaviId; for example, "4.2.1" gives "4".
        /// </summary>
        private string _hdNaviId = "";

        private string[] _replaceSymbolArray = new string[]
        {
            "!", "\"", "#", "$", "%", "&", "'", "(", ")", "*", "+", ",", "-", ".", "/", ":",
            ";", "=", "?", "@", "\\", "^", "_", "{", "|", "}", "~", "¥", "©", "®",
            "°", "±", "·", "×", "÷", "Δ", "Σ", "Φ", "Ω", "α", "β", "γ", "θ", "λ", "μ", "π", "τ",  "φ", "―", "’", "“", "”", "•",
            "″", "※", "↑", "→", "↓", "↔", "⇒", "⇔", "−", "√", "∞", "∧", "∨", "≠", "≤", "≥", "≦", "≪", "≫", "■",  "□", "△",
            "○", "　", "、", "《", "》", "〔", "〕", "〜", "〝", "゛",  "・", "！", "＄", "％", "＆", "（", "）",
            "＊", "＋", "，", "－", "．", "／", "：", "；", "＜", "＝", "＞", "？", "＠", "＾", "＿", "｀", "｜", "～", "･", "￣", char.ConvertFromUtf32(0x100075)
         };

        /// <summary>
        /// 中身作成
        /// </summary>
        /// <param name="entity"></param>
        public void AppendData(DocumentFindIndexEntity entity)
        {
            string ttlText = ReplaceFx2Text(entity.Text);
            string ttlOmdocs = ReplaceFx2Omdocst(entity.Text);

            // For example, a first piece "Hello" goes in as is. A second piece "World" from NaviId
            // 1.2 records "5 1.2" and gives "Hello World". A third piece from 1.3 at length 11
            // adds "\tB 1.3".
            if (_sbText.Length > 0)
            {
                if (_sblnNaviId.Length > 0)
                {
                    _sblnNaviId.Append("\t");
                }

                string hex = _sbText.Length.ToString("X").ToUpper();

                _sblnNaviId.Append(hex + " " + entity.NaviId);

                // Later pieces are trimmed at the end and prefixed with one space; the first piece
                // is stored untrimmed.
                ttlText=" "+ttlText.TrimEnd();
                ttlOmdocs=" "+ttlOmdocs.TrimEnd();
            }

            _sbText.Append(ttlText);
            _sbOmdocs.Append(ttlOmdocs);
            _sbNotReplaceText.Append(entity.Text);


            // The first call sets the start id, and every later call overwrites the end id.
            if (_startTxNavId == "")
            {
                _startTxNavId = entity.NaviId;
            }
            else
            {
                _endTxNavId = entity.NaviId;
            }

            var nsplit = entity.NaviId.Split('.');
            _hdNaviId = nsplit[0];
        }

        private string ReplaceFx2Text(string text)
        {
            string returnText = text.Replace("<>", " ");

            returnText = HttpUtility.HtmlDecode(returnText);

            if (returnText.Contains("\u0003"))
            {
                returnText = returnText.Replace("\u0003\u0003", "");
            }

            // m0x100075を除去
            returnText = returnText.Replace(char.ConvertFromUtf32(0x100075), "");

            return returnText;
        }
         
        /// <summary>
        /// OMDOCS のHtmlDecode 用
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string ReplaceFx2Omdocst(string text)
        {
            // 毎回上で置換しているため<>も&lt;&gt;になる
            text = HttpUtility.HtmlDecode(text);

            if (text.Contains("\u0003"))
            {
                text = text.Replace("\u0003\u0003", "");
            }

            // m0x100075を除去
            text = text.Replace(char.ConvertFromUtf32(0x100075), "");

            // Mapping "<>" after decoding means an encoded "&lt;&gt;" also ends up as a space,
            // unlike ReplaceFx2Text; for example, "a&lt;&gt;b" gives "a b".
            text = text.Replace("<>", " ");

            return text;
        }

        /// <summary>
        /// 保存する中身を取得する
        /// </summary>
        /// <returns></returns>
        public string GetTtlTxNaviId()
        {
            // Gives "start\tend" for a chunk of more than one piece, for example "2.1\t2.4", and
            // just the start id for a single piece.
            if (_endTxNavId != "")
            {
                return _startTxNavId + "\t" + _endTxNavId;
            }
            else
            {
                return _startTxNavId;
            }
        }

        /// <summary>
        /// 保存する中身を取得する
        /// </summary>
        /// <returns></returns>
        public string GetTtlLnNavId()
        {
            return _sblnNaviId.ToString();
        }

        /// <summary>
        /// 保存する中身を取得する
        /// </summary>
        /// <returns></returns>
        public string GetTtlText()
        {
            return _sbText.ToString();
        }

        /// <summary>
        /// 保存する中身を取得する
        /// </summary>
        public string GetTtlOmdocs()
        {
            return _sbOmdocs.ToString();
        }

        /// <summary>
        /// sbnotreplacetext
        /// </summary>
        public string GetNoReplaceText()
        {
            return _sbNotReplaceText.ToString();
        }

        public string GetTtlHdnavId()
        {
            return _hdNaviId;
        }
    }
}
