/*
 * Serves manual data to the viewer. Lookups of manuals, tables of contents, find entries, content
 * pages, categories and registration state build SQL and run it through DatabaseManager, either
 * against the index database (IndexDbSelect) or against a per-document database chosen by document
 * number and DbType (DbSelect), and each row becomes an entity. Page, URL and file requests go to
 * a DocumentEntity built for the upper-cased number, while bundled stylesheets, scripts and images
 * come from embedded resources chosen by file name. Create turns an MXML file into a
 * DocumentInformation of column dictionaries, and the hierarchy methods fold category or manual
 * rows into ProductCategoryStruct trees, optionally reordered to match a previously saved tree.
 * Many lookups return an empty list, null, 0 or -1 on blank input and print caught database
 * exceptions to the console, returning what was gathered so far. GetInstance lazily creates one
 * shared instance, though some paths construct their own.
 */
using System;
using System.IO;
using System.Xml.Linq;
using System.Reflection;
using IxleRio.Module.Db;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;
using IxleRio.Module.XML.XMLStruct;
using IxleRio.Module.Common;
using System.Text;
using System.Drawing;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Download;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.Documents
{
    /// <summary>
    /// ドキュメント情報管理クラス
    /// 
    /// 【ドキュメント情報について】
    /// ドキュメント情報は「HelpDocuments」フォルダ内のドキュメント番号のフォルダ内に存在するカタログデータベース（catalog.db）内に格納されているため，
    /// その情報を簡易データベースから取得して表示を行っている．
    /// 
    /// 【簡易データベースについて】
    /// e-Manual作成ツールで作成されたMxmlファイルから必要な情報のみを抽出して作成したもの
    /// 
    /// 主に↓4つのテーブルがある．
    /// １．ドキュメント情報テーブル（TBL_MANUAL）
    /// ２．カテゴリ情報テーブル（TBL_CATEGORY）
    /// ３．ジョイント情報テーブル（TBL_JOINS）
    /// ４．イラスト目次情報テーブル（TBL_ILLUSTS）
    /// </summary>
    public class DocumentManager
    {
        /// <summary>
        /// Holds the instance returned by GetInstance; it stays null until the first call creates
        /// it.
        /// </summary>
        private static DocumentManager s_documentManager = null;

        private IxleRio.Module.Common.CommonConst.EnumLanguageId langId;
        private IxleRio.Module.Common.CommonConst.EnumHierarchyFilter filter;

        private DocumentManager()
        {
        }
        
        /// <summary>
        /// シングルトンパターン
        /// </summary>
        /// <returns></returns>
        public static DocumentManager GetInstance()
        {
            // Creation is lazy: the first call builds the instance and every later call returns
            // that same object. Nothing here locks, and GetDocumentState builds separate
            // DocumentManager objects with the private constructor instead of going through this
            // method.
            if (s_documentManager == null)
            {
                s_documentManager = new DocumentManager();
            }
            return s_documentManager;
        }

        /// <summary>
        /// 全角半角の違いを無視して比較
        /// </summary>
        public bool IgnoreNameCase { get; private set; }

        /// <summary>
        /// ナビIDからタブタイトルを取得する
        /// </summary>
        /// <param name="navid"></param>
        /// <returns></returns>
        public static string GetTabTitle(string navid)
        {
            // A blank navi id returns null before any database is opened. Otherwise the title
            // comes from the find-table rule below, which reads the document's databases on every
            // call.
            if (String.IsNullOrEmpty(navid)) { return null; }

            return GetFndHeadOrFndTextWithNavid(navid);
        }

        /// <summary>
        /// ナビIDから検索ウィンドウのHEADかFND_TEXTを取得する
        /// </summary>
        /// <param name="navid"></param>
        /// <returns></returns>
        private static string GetFndHeadOrFndTextWithNavid(string navid)
        {
            if (String.IsNullOrEmpty(navid)) { return null; }

            // The document number is the text before the first hyphen, e.g. "ABC-0012" gives
            // "ABC". A navi id without a hyphen is used whole as the document number.
            string doc = navid.Split('-')[0];

            // Loads every find-table row of the document in FND_ID order, so when several rows
            // share the navi id, the loop below picks the one with the lowest FND_ID. A failed
            // query yields an empty list, which sends the lookup straight to the table-of-contents
            // fallback.
            List<DocumentFindIndexEntity> FindEntityllist = GetInstance().GetDocumentFindIndex(doc);

            // 検索情報のNavIDから探す
            DocumentFindIndexEntity findEntity = null;
            foreach (DocumentFindIndexEntity findIndexEntity in FindEntityllist)
            {
                if (findIndexEntity.NaviId == navid)
                {
                    findEntity = findIndexEntity;
                    break;
                }
            }

            // 検索情報から取得できなかった場合は、
            // 目次情報のNavIDから探す
            if (findEntity == null)
            {
                // Fallback when the find table has no row for the id: the first table-of-contents
                // entry (level above 0) with the same navi id supplies its Text. If none matches
                // either, the method ends with null.
                foreach (DocumentTocEntity tocEntity in GetInstance().GetDocumentTocs(doc))
                {
                    if (tocEntity.NaviId == navid)
                    {
                        return tocEntity.Text;
                    }
                }
            }

            // HEADを持っているか調べる
            DocumentFindIndexEntity resFindEntity = null;
            if (findEntity != null)
            {
                // Looks for any row whose Head equals the found row's Text, meaning that text is
                // also used as a heading elsewhere. The found row is part of this scan, so a row
                // whose Head equals its own Text counts as a match.
                foreach (DocumentFindIndexEntity findIndexEntity in FindEntityllist)
                {
                    if (findIndexEntity.Head == findEntity.Text)
                    {
                        resFindEntity = findIndexEntity;
                        break;
                    }
                }
            }

            // HEADを持っているもののHEADを返す
            if (findEntity != null)
            {
                // An empty Head gives Text and an empty Text gives Head. With both present, Text
                // is returned when it also heads some row, and Head otherwise. Example: for row
                // {Head "Setup", Text "Wiring"}, the result is "Wiring" if any row has Head
                // "Wiring", and "Setup" if none does.
                if (findEntity.Head == "")
                {
                    return findEntity.Text;
                }
                if (findEntity.Text == "")
                {
                    return findEntity.Head;
                }
                // 親もそのNAVIDのものを持っている場合は、１(FND_TEXT)と区別をつける
                if(resFindEntity != null)
                {
                    return findEntity.Text;
                }
                else
                {
                    return findEntity.Head;
                }
            }

            return null;
        }

        /// <summary>
        /// ナビIDから検索ウィンドウのHEADかFND_TEXTを取得する
        /// ドキュメントDBアクセスが起こるとSQLLiteで例外が起こるため，リストからの取得をにする
        /// </summary>
        /// <param name="navid"></param>
        /// <returns></returns>
        public static string GetTabTitleWithFindEntity(string navid ,List<DocumentFindIndexEntity> findIndexEntityLlist)
        {
            // Applies the same title rule as GetTabTitle, but only to the list the caller already
            // loaded, so no document database is opened. A null list or blank id gives null, and
            // there is no table-of-contents fallback when the id is missing from the list.
            if (String.IsNullOrEmpty(navid) || findIndexEntityLlist== null) { return null; }

            return GetFndHeadOrFndTextWithFindEntity(navid, findIndexEntityLlist);
        }

        /// <summary>
        /// ナビIDから検索ウィンドウのHEADかFND_TEXTを取得する
        /// </summary>
        /// <param name="navid"></param>
        /// <returns></returns>
        private static string GetFndHeadOrFndTextWithFindEntity(string navid, List<DocumentFindIndexEntity> findIndexEntityLlist)
        {
            if (String.IsNullOrEmpty(navid) || findIndexEntityLlist == null) { return null; }


            // 検索情報のNavIDから探す
            DocumentFindIndexEntity findEntity = null;
            // Takes the first row in list order whose NaviId equals the id, so which row wins
            // depends on how the caller ordered the list.
            foreach (DocumentFindIndexEntity findIndexEntity in findIndexEntityLlist)
            {
                if (findIndexEntity.NaviId == navid)
                {
                    findEntity = findIndexEntity;
                    break;
                }
            }

            // HEADを持っているか調べる
            DocumentFindIndexEntity resFindEntity = null;
            if (findEntity != null)
            {
                // As in the database-backed variant, a row whose Head equals the found Text marks
                // that text as a heading. The found row itself is included in this scan.
                foreach (DocumentFindIndexEntity findIndexEntity in findIndexEntityLlist)
                {
                    if (findIndexEntity.Head == findEntity.Text)
                    {
                        resFindEntity = findIndexEntity;
                        break;
                    }
                }
            }

            // HEADを持っているもののHEADを返す
            if (findEntity != null)
            {
                // Same choice as the database-backed variant: an empty Head gives Text, an empty
                // Text gives Head, otherwise Text if it heads some row and Head if not. An id with
                // no row in the list gives null.
                if (findEntity.Head == "")
                {
                    return findEntity.Text;
                }
                if (findEntity.Text == "")
                {
                    return findEntity.Head;
                }
                // 親もそのNAVIDのものを持っている場合は、１(FND_TEXT)と区別をつける
                if (resFindEntity != null)
                {
                    return findEntity.Text;
                }
                else
                {
                    return findEntity.Head;
                }
            }

            return null;
        }

        /// <summary>
        /// 指定ファイルパスのコンテンツデータ取得メソッド
        /// </summary>
        /// <param name="contentPath"></param>
        /// <returns></returns>
        public byte[] GetContents(string contentPath)
        {
            // Serves the viewer's bundled assets from embedded resources instead of from disk.
            // Only the file name selects the asset, so any directory part of contentPath plays no
            // role.
            IxleRioUtility.WriteApplicationLog("指定ファイルパスのコンテンツデータ取得メソッド(ファイルパス：{0})を実行。", contentPath);

            byte[] content;
            string contentString = null;
            Bitmap contentBitmap = null;

            // Path.GetFileName keeps the text after the last separator, so "css/emanual.css" and
            // "emanual.css" both select the stylesheet. The switch compares exactly and
            // case-sensitively, so "Emanual.css" falls to the not-found branch.
            string folderPath = Path.GetFileName(contentPath);
            switch (folderPath)
            {
                // Text assets (stylesheets and scripts) fill contentString and image assets fill
                // contentBitmap. Each case sets exactly one of the two, and names matching no case
                // set neither.
                case "emanual.css":
                    contentString = Properties.Resources.emanual_css;
                    break;
                case "emanual.js":
                    contentString = Properties.Resources.emanual_js;
                    break;
                case "jquery-3.7.1.min.js":
                    contentString = Properties.Resources.jquery_3_7_1_min;
                    break;
                case "highlight.js":
                    contentString = Properties.Resources.highlight;
                    break;
                case "memo_style.css":
                    contentString = Properties.Resources.memo_style;
                    break;
                case "memo_arrow1.png":
                    contentBitmap = Properties.Resources.memo_arrow1;
                    break;
                case "memo_arrow1_Blue.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Blue;
                    break;
                case "memo_arrow1_Blue_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Blue_highlight;
                    break;
                case "memo_arrow1_Green.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Green;
                    break;
                case "memo_arrow1_Green_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Green_highlight;
                    break;
                case "memo_arrow1_Orange.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Orange;
                    break;
                case "memo_arrow1_Orange_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Orange_highlight;
                    break;
                case "memo_arrow1_Purple.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Purple;
                    break;
                case "memo_arrow1_Purple_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Purple_highlight;
                    break;
                case "memo_arrow1_Red.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Red;
                    break;
                case "memo_arrow1_Red_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Red_highlight;
                    break;
                case "memo_arrow1_Yellow.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Yellow;
                    break;
                case "memo_arrow1_Yellow_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow1_Yellow_highlight;
                    break;
                case "memo_arrow2.png":
                    contentBitmap = Properties.Resources.memo_arrow2;
                    break;
                case "memo_arrow2_Blue.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Blue;
                    break;
                case "memo_arrow2_Blue_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Blue_highlight;
                    break;
                case "memo_arrow2_Green.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Green;
                    break;
                case "memo_arrow2_Green_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Green_highlight;
                    break;
                case "memo_arrow2_Orange.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Orange;
                    break;
                case "memo_arrow2_Orange_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Orange_highlight;
                    break;
                case "memo_arrow2_Purple.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Purple;
                    break;
                case "memo_arrow2_Purple_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Purple_highlight;
                    break;
                case "memo_arrow2_Red.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Red;
                    break;
                case "memo_arrow2_Red_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Red_highlight;
                    break;
                case "memo_arrow2_Yellow.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Yellow;
                    break;
                case "memo_arrow2_Yellow_highlight.png":
                    contentBitmap = Properties.Resources.memo_arrow2_Yellow_highlight;
                    break;
                case "memo_menu.png":
                    contentBitmap = Properties.Resources.memo_menu;
                    break;
                case "memo_menu_Blue.png":
                    contentBitmap = Properties.Resources.memo_menu_Blue;
                    break;
                case "memo_menu_Green.png":
                    contentBitmap = Properties.Resources.memo_menu_Green;
                    break;
                case "memo_menu_Orange.png":
                    contentBitmap = Properties.Resources.memo_menu_Orange;
                    break;
                case "memo_menu_Purple.png":
                    contentBitmap = Properties.Resources.memo_menu_Purple;
                    break;
                case "memo_menu_Red.png":
                    contentBitmap = Properties.Resources.memo_menu_Red;
                    break;
                case "memo_menu_Yellow.png":
                    contentBitmap = Properties.Resources.memo_menu_Yellow;
                    break;
                case "memo_window_size.png":
                    contentBitmap = Properties.Resources.memo_window_size;
                    break;
                case "memo_window_size_Blue.png":
                    contentBitmap = Properties.Resources.memo_window_size_Blue;
                    break;
                case "memo_window_size_Green.png":
                    contentBitmap = Properties.Resources.memo_window_size_Green;
                    break;
                case "memo_window_size_Orange.png":
                    contentBitmap = Properties.Resources.memo_window_size_Orange;
                    break;
                case "memo_window_size_Purple.png":
                    contentBitmap = Properties.Resources.memo_window_size_Purple;
                    break;
                case "memo_window_size_Red.png":
                    contentBitmap = Properties.Resources.memo_window_size_Red;
                    break;
                case "memo_window_size_Yellow.png":
                    contentBitmap = Properties.Resources.memo_window_size_Yellow;
                    break;
                // One stylesheet per document language, chosen by the suffix in the requested
                // name. A suffix without its own case, such as another language code, gets no
                // content and ends in the error branch.
                case "emanual_document_de.css":
                    contentString = Properties.Resources.emanual_document_de;
                    break;
                case "emanual_document_en.css":
                    contentString = Properties.Resources.emanual_document_en;
                    break;
                case "emanual_document_it.css":
                    contentString = Properties.Resources.emanual_document_it;
                    break;
                case "emanual_document_ja.css":
                    contentString = Properties.Resources.emanual_document_ja;
                    break;
                case "emanual_document_ko.css":
                    contentString = Properties.Resources.emanual_document_ko;
                    break;
                case "emanual_document_zh-cn.css":
                    contentString = Properties.Resources.emanual_document_zh_cn;
                    break;
                case "emanual_document_zh-tw.css":
                    contentString = Properties.Resources.emanual_document_zh_tw;
                    break;
                case "emanual_document_other.css":
                    contentString = Properties.Resources.emanual_document_other;
                    break;
                case "favicon.ico":
                    // The application icon is converted to a bitmap so it follows the same PNG
                    // encoding path as the other images.
                    contentBitmap = Properties.Resources.Common_AppIcon_Common.ToBitmap();
                    break;
            }

            // Text takes precedence over a bitmap and is returned as UTF-8 bytes. A resource
            // string that is empty or whitespace counts as missing and, with no bitmap set, leads
            // to the error log and a null result.
            if (!string.IsNullOrWhiteSpace(contentString))
            {
                //コンテンツデータ取得処理
                content = System.Text.Encoding.UTF8.GetBytes(contentString);
                IxleRioUtility.WriteApplicationLog("指定ファイルパスのコンテンツデータ取得メソッド(ファイルパス：{0})を実行。 → 取得結果：{1}", contentPath, folderPath);
            }
            else if (contentBitmap != null)
            {
                //コンテンツデータ取得処理
                var bitmapStream = new MemoryStream();
                // Every image is re-encoded as PNG whatever extension was requested, including the
                // favicon.ico name.
                contentBitmap.Save(bitmapStream, System.Drawing.Imaging.ImageFormat.Png);
                content = bitmapStream.GetBuffer();
                IxleRioUtility.WriteApplicationLog("指定ファイルパスのコンテンツデータ取得メソッド(ファイルパス：{0})を実行。 → 取得結果：{1}", contentPath, folderPath);
            }
            else
            {
                // Unknown file names are logged as errors and give null, so callers must check for
                // null before using the bytes.
                IxleRioUtility.WriteApplicationErrorLog("指定ファイルパスのコンテンツデータ取得メソッド(ファイルパス：{0})を実行。 → 取得失敗", contentPath);
                content = null;
            }

            return content;
        }

        /// <summary>
        /// 指定ファイルパスのコンテンツデータ取得メソッド
        /// </summary>
        public byte[] GetContents(string docNumber, string contentPath, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto)
        {
            // Fetches one file of a stored document through a DocumentEntity, consulting the disk
            // cache first when CommonConstants.ContentsDataCashing is on. A blank document number
            // or path returns null before any entity is built.
            byte[] content = null;

            string executeLog = string.Format("ドキュメント番号({0})および指定ファイルパス({1})のコンテンツデータ取得メソッドを実行。", docNumber, contentPath);
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", executeLog, "");

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(contentPath))
            {
                return null;
            }
            // Document numbers are upper-cased, as in most lookups here, so "abc" and "ABC"
            // address the same document. A number known to HelpDocumentStructEditor then overrides
            // the caller's access mode with LocalPath.
            docNumber = docNumber.ToUpperInvariant();

            // 仮想創建状態であるかを確認
            if (InstanceCommonModule.HelpDocumentStructEditor.Exists(docNumber))
            {
                // 仮想創建の場合はローカルパスにアクセスする
                documentDBAccessMode = DocumentDBAccessMode.LocalPath;
            }

            // ドキュメント番号からドキュメントエンティティを取得
            DocumentEntity documentEntity = new DocumentEntity(docNumber, null, documentDBAccessMode);

            if (documentEntity != null)
            {
                // キャッシングの場合は,あるかどうか確認する
                if (CommonConstants.ContentsDataCashing)
                {
                    // With caching on, an existing cache is read for this path. When no cache
                    // exists yet, the whole document is cached first, content stays null, and the
                    // normal fetch below still runs for this request. A cache read that returns
                    // null also falls through to that fetch.
                    if (documentEntity.ExistsCashFiles())
                    {
                        content = documentEntity.GetCashFile(contentPath);
                    }
                    else
                    {
                        documentEntity.CreateCachAllFiles();
                    }
                }

                //ない場合は,コンテンツデータ取得処理
                if (content == null)
                {
                    // 印刷用かどうかを判断する
                    if (Path.GetExtension(contentPath) != ".print")
                    {
                        //コンテンツデータ取得処理
                        content = documentEntity.GetContents(contentPath);

                        // キャッシングの場合は,ドキュメント番号フォルダにキャッシュファイルを作成
                        if (CommonConstants.ContentsDataCashing)
                        {
                            // When caching is on, the fetched bytes are written back to the cache
                            // whether or not the fetch returned content. The print branch below
                            // writes nothing to the cache.
                            documentEntity.CreateCachFile(contentPath, content);
                        }

                        if (content != null)
                        {
                            executeLog = string.Format("ドキュメント番号({0})および指定ファイルパス({1})のコンテンツデータ取得メソッドを実行。 → 取得成功", docNumber, contentPath);
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", executeLog, "");
                        }
                        else
                        {
                            string errorLog = string.Format("ドキュメント番号({0})および指定ファイルパス({1})のコンテンツデータ取得メソッドを実行。 → 取得失敗", docNumber, contentPath);
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", errorLog, "");
                        }
                    }
                    else
                    {
                        //コンテンツデータ取得処理
                        content = documentEntity.GetContentsForPrinting(docNumber, contentPath);

                        // Only a path whose extension is exactly ".print" reaches this branch.
                        // GetContentsForPrinting also receives the document number, and its result
                        // neither comes from nor goes to the cache.
                        if (content != null)
                        {
                            executeLog = string.Format("ドキュメント番号({0})および指定ファイルパス({1})のコンテンツデータ取得メソッドを実行。 → 取得成功", docNumber, contentPath);
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", executeLog, "");
                        }
                        else
                        {
                            string errorLog = string.Format("ドキュメント番号({0})および指定ファイルパス({1})のコンテンツデータ取得メソッドを実行。 → 取得失敗", docNumber, contentPath);
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", errorLog, "");
                        }
                    }
                }
                // ある場合
                else
                {
                    // Reached only when the cache returned non-null bytes for the path.
                    executeLog = string.Format("ドキュメント番号({0})および指定ファイルパス({1})のコンテンツデータ取得メソッドを実行。 → 取得成功", docNumber, contentPath);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", executeLog, "");
                }
            }
            return content;
        }
        /// <summary>
        /// Static pass-through to DocumentEntity.DeleteCashFile. The flag is handed on unchanged
        /// and defaults to false.
        /// </summary>
        public static void DeleteCashFile(bool isAllDelete = false) { DocumentEntity.DeleteCashFile(isAllDelete); }

        /// <summary>
        /// 絶対パスに変換する
        /// 
        /// 戻り値が↓2種類になる
        /// １．　「/」から始まるURL（引数のpageUrlに（/jp/laur/examples/emanual/sample/startup.html）が指定された場合など）
        ///       →表示するコントロールが共有フォルダのアドレスにアクセスするのは禁止されているため共有フォルダの物理パスを使用することはできない．　
        ///       　そのため戻り値には「file:///オンライン工程支援パッケージインストールフォルダ/Web/data」をURLに付加して返す．
        /// ２．　　指定されたドキュメント番号（引数のdocNumberが共有フォルダに存在している場合「5MJ」などの指定された場合など）
        ///       →上記と同じため「file:///オンライン工程支援パッケージインストールフォルダ/Web/data」をURLに付加して返す．
        /// </summary>
        /// <param name="docNumber">ドキュメント番号</param>
        /// <param name="pageUrl">目次情報のURL</param>
        /// <returns></returns>
        public string GetAbsoluteUrl(string docNumber, string pageUrl, string webServerUrl = null)
        {
            // With a storage folder, the result is folder + "/" + pageUrl, prefixed by
            // webServerUrl when one is given. Example: folder F, page "p/index.html" and prefix S
            // give S + "F/p/index.html". With no folder (blank number or none found), pageUrl
            // comes back unchanged and webServerUrl is ignored. No separator is inserted after
            // webServerUrl, so the caller's prefix must already end with one.
            var ret = pageUrl;
            var folderName = GetDocumentDirectory(docNumber);
            if (!string.IsNullOrWhiteSpace(folderName))
            {
                // 最新のブラウザでの挙動に合わせて相対パス指定
                ret = folderName + "/" + pageUrl;
                if (!string.IsNullOrWhiteSpace(webServerUrl))
                {
                    ret = webServerUrl + ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Resolves a page id to its HTML location through a new DocumentEntity for the upper-cased
        /// number. A blank number or id returns null without building the entity. The page-number
        /// overload below has the same shape.
        /// </summary>
        public string GetHtmlUrl(string docNumber, string pageId)
        {
            string htmlFilePath = null;

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return null;
            }
            if (string.IsNullOrWhiteSpace(pageId))
            {
                return null;
            }
            docNumber = docNumber.ToUpperInvariant();

            DocumentEntity documentEntity = new DocumentEntity(docNumber);
            if (documentEntity != null)
            {
                htmlFilePath = documentEntity.GetHtmlUrl(pageId);
            }
            return htmlFilePath;
        }

        public List<DocumentContentEntity> GetDocumentContentIndexCoverHtml(string docNumber, string pageId)
        {
            // The filter is the fixed LIKE literal in this string, run against the document's
            // CONTENTS database, and each row becomes a DocumentContentEntity. A blank number or
            // page id returns the empty list. A thrown exception is printed and returns the rows
            // gathered before it.
            string sql = "SELECT * from TBL_CONTENT WHERE CNT_URL like \" % cover % \"";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentContentEntity> retList = new List<DocumentContentEntity>();


            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return retList;
            }
            docNumber = docNumber.ToUpperInvariant();

            if (string.IsNullOrWhiteSpace(pageId))
            {
                return retList;
            }
            parameters.Add("@PAGEID", pageId);
            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.CONTENTS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentContentEntity documentContentEntity = new DocumentContentEntity(columnarAttribute);
                    retList.Add(documentContentEntity);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentFindIndexAllColumn: {0}", ex.Message);
            }

            return retList;
        }

        public bool CheckExistanceCoverHtmlFromUserDocument (string docNumber, string navId)
        {
            // The result is true when the cover query returns no rows and false when at least one
            // row comes back. Blank inputs also give true, because the query method returns an
            // empty list for them.
            bool ret = false;
            List<DocumentContentEntity> coverhtml;
            // ユーザーマニュアルの場合cover.htmlがあるかを確認
             
            coverhtml = this.GetDocumentContentIndexCoverHtml(docNumber, navId);

             if(coverhtml.Count == 0)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Page numbers start at 1: a page of 0 or less gives null, as does a blank document
        /// number. Otherwise the DocumentEntity maps the page number to its HTML location.
        /// </summary>
        public string GetHtmlUrl(string docNumber, int page)
        {
            string htmlFilePath = null;

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return null;
            }
            if (page <= 0)
            {
                return null;
            }
            docNumber = docNumber.ToUpperInvariant();

            DocumentEntity documentEntity = new DocumentEntity(docNumber);
            if (documentEntity != null)
            {
                htmlFilePath = documentEntity.GetHtmlUrl(page);
            }
            return htmlFilePath;
        }

        /// <summary>
        /// ページＩＤからページ番号を取得する
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="pageId"></param>
        /// <returns></returns>
        public int GetPage(string docNumber, string pageId)
        {
            // Returns 0 for blank inputs, so 0 also serves as the not-found result. Otherwise the
            // DocumentEntity built for the upper-cased number maps the page id to its page number.
            int htmlFilePath = 0;

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return 0;
            }
            if (string.IsNullOrWhiteSpace(pageId))
            {
                return 0;
            }
            docNumber = docNumber.ToUpperInvariant();

            DocumentEntity documentEntity = new DocumentEntity(docNumber);
            if (documentEntity != null)
            {
                htmlFilePath = documentEntity.GetPage(pageId);
            }
            return htmlFilePath;
        }

        /// <summary>
        /// URLからページ番号を取得する
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="url"></param>
        /// <param name="removeHash"></param>
        /// <returns></returns>
        public int GetPage(string docNumber, string url, bool removeHash = true)
        {
            // removeHash is forwarded unchanged, defaulting to true, and is applied inside
            // DocumentEntity.GetPage. A blank number or URL gives 0.
            int htmlFilePath = 0;

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return 0;
            }
            if (string.IsNullOrWhiteSpace(url))
            {
                return 0;
            }
            docNumber = docNumber.ToUpperInvariant();

            DocumentEntity documentEntity = new DocumentEntity(docNumber);
            if (documentEntity != null)
            {
                htmlFilePath = documentEntity.GetPage(url, removeHash);
            }
            return htmlFilePath;
        }

        /// <summary>
        /// ページIDを取得する
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public string GetPageId(string docNumber, int page)
        {
            // Reverse of GetPage: a page below 1 or a blank number gives null, and otherwise the
            // entity maps the page number to its id.
            string pageId = null;

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return null;
            }
            if (page <= 0)
            {
                return null;
            }
            docNumber = docNumber.ToUpperInvariant();

            DocumentEntity documentEntity = new DocumentEntity(docNumber);
            if (documentEntity != null)
            {
                pageId = documentEntity.GetPageId(page);
            }
            return pageId;
        }

        /// <summary>
        /// ページIDを取得する
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public string GetPageId(string docNumber, string url)
        {
            // A blank number or URL gives null. Otherwise the entity built for the upper-cased
            // number maps the URL to its page id.
            string pageId = null;

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return null;
            }
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            docNumber = docNumber.ToUpperInvariant();

            DocumentEntity documentEntity = new DocumentEntity(docNumber);
            if (documentEntity != null)
            {
                pageId = documentEntity.GetPageId(url);
            }
            return pageId;
        }

        /// <summary>
        /// 指定したドキュメント番号のページ数最大値を求める
        /// </summary>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        public int GetPageMaximum(string docNumber)
        {
            // -1 marks a blank document number, which keeps it apart from any count the entity can
            // report.
            int maxPage = -1;

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return -1;
            }
            docNumber = docNumber.ToUpperInvariant();

            DocumentEntity documentEntity = new DocumentEntity(docNumber);
            if (documentEntity != null)
            {
                maxPage = documentEntity.GetPageMaximum();
            }
            return maxPage;
        }

        /// <summary>
        /// 指定ドキュメント番号の保存物理パスの取得メソッド
        /// </summary>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        public string GetDocumentDirectory(string docNumber)
        {
            // Returns string.Empty rather than null for blank input. GetAbsoluteUrl checks this
            // result with IsNullOrWhiteSpace and leaves the page URL unchanged in that case.
            string directoryPath = string.Empty;

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return string.Empty;
            }
            docNumber = docNumber.ToUpperInvariant();

            DocumentEntity documentEntity = new DocumentEntity(docNumber);
            if (documentEntity != null)
            {
                directoryPath = documentEntity.GetDocumentDirectory();
            }
            return directoryPath;
        }

        /// <summary>
        /// ドキュメント番号問わず取得できるアクセスモード
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="documentDBAccessMode"></param>
        /// <returns></returns>
        public DocumentEntity GetDocumentEntityFromDocNum(string docNumber, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto)
        {
            // No query runs here: the entity is constructed for the upper-cased number with the
            // requested access mode, so a non-null result does not show that the document is
            // registered. Only a blank number gives null.
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return null;
            }
            docNumber = docNumber.ToUpperInvariant();

            var retEntity = new DocumentEntity(docNumber, null, documentDBAccessMode);
            return retEntity;
        }

        /// <summary>
        /// ナビIDからドキュメント種別を取得する
        /// </summary>
        /// <param name="naviId"></param>
        /// <returns></returns>
        public DocumentEntity GetDocumentEntityFromNaviId(string naviId)
        {
            // The document number comes from IxleRioUtility.GetDocumentNumberFromNaviId. A blank
            // result there makes GetDocumentEntityFromDocNum return null.
            string docNumber = IxleRioUtility.GetDocumentNumberFromNaviId(naviId);
            return GetDocumentEntityFromDocNum(docNumber);
        }

        /// <summary>
        /// 指定した閲覧単位に一致するドキュメント情報リストを取得する又はNULL
        /// 戻り値のDocumentListはドキュメント情報テーブルの行数と同じ
        /// </summary>
        /// <param name="name"></param>
        /// <param name="browsingUnit"></param>
        /// <returns></returns>
        public List<DocumentEntity> GetDocumentInformation(string name, CommonConst.EnumBrowsingUnit browsingUnit, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto, string rootPath = "")
        {            
            // Three selection modes fill this list. document builds one entity directly from name.
            // category and join first collect manual ids from TBL_CATEGORY or TBL_JOINS in the
            // index database, then read each matching TBL_MANUAL row. A blank name gives null, and
            // a failure in the category or join queries also gives null rather than a partial
            // list.
            List<DocumentEntity> documentInformations = new List<DocumentEntity>();

            string executeLog = string.Format("指定した閲覧単位に一致するドキュメント情報リスト取得メソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", executeLog, "");

            // rootPath goes to the database manager and, in the document case, to the entity. The
            // empty default is passed through unchanged.
            DatabaseManager dbManager = new DatabaseManager(rootPath);
            string sql = string.Empty;
            string subSql = "SELECT * FROM TBL_MANUAL WHERE MAN_ID = @ID";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            switch (browsingUnit)
            {
                case CommonConst.EnumBrowsingUnit.document:
                    // The document case runs no query, so the entity is created even when no such
                    // document is registered. Any browsing unit other than these three returns the
                    // empty list.
                    documentInformations.Add(new DocumentEntity(name, null, documentDBAccessMode, rootPath));
                    break;
                case CommonConst.EnumBrowsingUnit.category:
                    sql = "SELECT CAT_MANID FROM TBL_CATEGORY WHERE CAT_TYPE = @TYPE";
                    parameters.Add("@TYPE", name);
                    break;
                case CommonConst.EnumBrowsingUnit.join:
                    sql = "SELECT JIN_MANID FROM TBL_JOINS WHERE JIN_GROUP = @GROUP";
                    parameters.Add("@GROUP", name);
                    break;
            }

            // カテゴリとジョイントの場合は手動で取得する
            if (browsingUnit == CommonConst.EnumBrowsingUnit.category || browsingUnit == CommonConst.EnumBrowsingUnit.join)
            {
                try
                {
                    executeLog = string.Format("指定した閲覧単位に一致するドキュメント情報リスト取得メソッドを実行。");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", executeLog, "");

                    List<Dictionary<string, object>> selectResult = dbManager.IndexDbSelect(sql, parameters, documentDBAccessMode);
                    foreach (Dictionary<string, object> columnarAttribute in selectResult)
                    {
                        foreach (KeyValuePair<string, object> keyValuePair in columnarAttribute)
                        {
                            // Each selected row holds only the id column, so each value is one
                            // manual id, and ids of 0 or less are skipped. Convert.ToInt32 throws
                            // on a value it cannot convert, which lands in the catch and makes the
                            // method return null.
                            int manId = Convert.ToInt32(keyValuePair.Value);
                            if (manId > 0)
                            {
                                // The same dictionary served the first query, so it is cleared to
                                // drop @TYPE or @GROUP before @ID is bound. The outer results are
                                // already held in a list, so reusing the dictionary does not
                                // disturb the loop.
                                parameters.Clear();
                                parameters.Add("@ID", manId);
                                var selectResultManual = dbManager.IndexDbSelect(subSql, parameters, documentDBAccessMode);
                                foreach (Dictionary<string, object> resultManual in selectResultManual)
                                {
                                    string docNum = resultManual["MAN_MODEL"].ToString();
                                    // Here the entity receives the full TBL_MANUAL row, whereas
                                    // the document case passes only the number, access mode and
                                    // root path. A manual id returned twice by the first query
                                    // yields two entries.
                                    documentInformations.Add(new DocumentEntity(docNum, resultManual));
                                }
                            }
                        }
                    }

                    executeLog = string.Format("指定した閲覧単位に一致するドキュメント情報リスト取得メソッドを実行。 → 実行成功");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", executeLog, "");

                }
                catch (Exception e)
                {
                    string message = string.Format("指定した閲覧単位に一致するドキュメント情報リスト取得メソッドを実行。 → {0}：{1}", e.GetType().Name, e.Message);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", message, "");

                    Console.WriteLine(message);
                    // Failure is signalled with null rather than an empty list, so callers can
                    // tell it apart from a successful lookup that found nothing.
                    documentInformations = null;
                }
            }

            return documentInformations;
        }

        /// <summary>
        /// Derives the document number from the navi id and runs the browsing-unit lookup with the
        /// default access mode and root path. A blank derived number therefore gives null.
        /// </summary>
        public List<DocumentEntity> GetDocumentInformationFromNaviId(string naviId, CommonConst.EnumBrowsingUnit browsingUnit)
        {
            string docNumber = IxleRioUtility.GetDocumentNumberFromNaviId(naviId);
            return GetDocumentInformation(docNumber, browsingUnit);
        }

        /// <summary>
        /// ドキュメントIDからドキュメント情報を取得する
        /// </summary>
        /// <param name="docId">ドキュメントID</param>
        /// <returns></returns>
        public DocumentEntity GetDocumentInformation(int docId)
        {
            // Only the first entity returned is kept. No match, or a failed query (which yields an
            // empty list), gives null.
            List<DocumentEntity> documents;
            DocumentEntity documentEntity = null;

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            string sql = "SELECT * FROM TBL_MANUAL WHERE MAN_ID = @MAN_ID";
            parameters.Add("@MAN_ID", docId);

            documents = this.GetDocumentInformation(sql, parameters, DocumentDBAccessMode.Auto);
            if (documents.Count > 0)
            {
                documentEntity = documents[0];
            }
            return documentEntity;
        }

        /// <summary>
        /// 指定した言語のドキュメント情報リストを取得する又はNULL
        /// 戻り値のDocumentListはドキュメント情報テーブルの行数と同じ
        /// </summary>
        /// <param name="langId"></param>
        /// <returns></returns>
        public List<DocumentEntity> GetDocumentInformation(CommonConst.EnumLanguageId langId, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto)
        {
            // The enum value itself is bound to @LANGID. The overload taking the other-language
            // enum builds the same query and binds its value the same way.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            string sql = "SELECT * FROM TBL_MANUAL WHERE MAN_LANGID = @LANGID";
            parameters.Add("@LANGID", langId);
            return this.GetDocumentInformation(sql, parameters, documentDBAccessMode);
        }

        /// <summary>
        /// 指定した言語のドキュメント情報リストを取得する又はNULL
        /// 戻り値のDocumentListはドキュメント情報テーブルの行数と同じ
        /// </summary>
        /// <param name="otherLangId"></param>
        /// <returns></returns>
        public List<DocumentEntity> GetDocumentInformation(CommonConst.EnumOtherLanguageId otherLangId, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            string sql = "SELECT * FROM TBL_MANUAL WHERE MAN_LANGID = @LANGID";
            parameters.Add("@LANGID", otherLangId);
            return this.GetDocumentInformation(sql, parameters, documentDBAccessMode);
        }

        /// <summary>
        /// 指定したドキュメント種別のドキュメント情報リストを取得する又はNULL
        /// 戻り値のDocumentListはドキュメント情報テーブルの行数と同じ
        /// </summary>
        /// <param name="langId"></param>
        /// <param name="docType"></param>
        /// <returns></returns>
        public List<DocumentEntity> GetDocumentInformation(CommonConst.EnumLanguageId langId, CommonConst.EnumDocType docType)
        {
            // Adds the document class to the language condition and uses the default Auto access
            // mode.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            string sql = "SELECT * FROM TBL_MANUAL WHERE MAN_LANGID = @LANGID AND MAN_DOCCL = @DOCTYPE";
            parameters.Add("@LANGID", langId);
            parameters.Add("@DOCTYPE", docType);
            return this.GetDocumentInformation(sql, parameters);
        }

        /// <summary>
        /// Passes null parameters, so the query runs without bindings and returns every manual in
        /// the index database.
        /// </summary>
        public List<DocumentEntity> GetDocumentInformation()
        {
            string sql = "SELECT * FROM TBL_MANUAL ";
            return this.GetDocumentInformation(sql, null);
        }

        /// <summary>
        /// 文字列のSQLおよびパラメータからドキュメント情報リストを取得する
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <param name="documentDBAccessMode"></param>
        /// <returns></returns>
        public List<DocumentEntity> GetDocumentInformation(string sql, Dictionary<string, object> parameters = null, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto)
        {            
            // Runs caller-supplied SQL against the index database and builds a new DocumentEntity
            // from each row's MAN_MODEL, so the SQL must select that column. The rest of the row
            // is not passed to the entity. Blank SQL gives an empty list, and an exception is
            // printed and returns the entities built so far.
            DatabaseManager dbManager = new DatabaseManager();
            List<DocumentEntity> documentInformations = new List<DocumentEntity>();

            if (string.IsNullOrWhiteSpace(sql))
            {
                return documentInformations;            // 空の戻り値を返す
            }
            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.IndexDbSelect(sql, parameters, documentDBAccessMode);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentEntity documentEntity = new DocumentEntity(columnarAttribute["MAN_MODEL"].ToString());
                    if (documentEntity != null)
                    {
                        documentInformations.Add(documentEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentTocs: {0}", ex.Message);
            }
            return documentInformations;
        }

        /// <summary>
        /// ドキュメントの情報を取得する
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="dataAccessMode"></param>
        /// <returns></returns>
        public DocumentInformation GetDocumentInformation(string docNumber, DataAccessMode dataAccessMode)
        {
            //Mxmlファイルパスの取得
            string manualForder = IxleRioUtility.GetSydalixFolderName(docNumber);
            // The MXML file is looked for in the folder IxleRioUtility.GetSydalixFolderName gives
            // for the number, under the e-manual folder of the root chosen by dataAccessMode.
            String rootPath = Path.Combine(IxleRioUtility.SelectDatabaseFolderPath(dataAccessMode), CommonConstants.EManualFolderName, manualForder);
            // Example: number "ABC" matches files named "ABC_*.mxml" in that folder only, not in
            // its subfolders.
            String searchPattern = docNumber + "_*.mxml";
            // Directory.GetFiles throws when the folder is missing, and the [0] index throws when
            // no file matches; neither is caught here. When several files match, the first one
            // GetFiles lists is parsed.
            String mxmlPath = Directory.GetFiles(rootPath, searchPattern, SearchOption.TopDirectoryOnly)[0];

            // Parsed without a download queue, so change code, discontinued, print, size and
            // related-manual data are left unset.
            return this.Create(mxmlPath, null, dataAccessMode);
        }

        /// <summary>
        /// 指定ドキュメント番号（レベル0以上）の目次情報リストを取得する又はnull
        /// </summary>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        public List<DocumentTocEntity> GetDocumentTocs(string docNumber)
        {
            // TOC_LEVEL > 0 leaves out level-0 rows. The query runs against the document's TOCS
            // database, chosen by the upper-cased number. An exception is printed and returns the
            // rows gathered before it.
            string sql = "SELECT * FROM TBL_TOCS WHERE TOC_LEVEL > 0";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentTocEntity> documentTocs = new List<DocumentTocEntity>();

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return documentTocs;            // 空の戻り値を返す
            }
            docNumber = docNumber.ToUpperInvariant();
            
            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.TOCS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentTocEntity documentTocEntity = new DocumentTocEntity(columnarAttribute);
                    if (documentTocEntity != null)
                    {
                        documentTocs.Add(documentTocEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentTocs: {0}", ex.Message);
            }
            return documentTocs;
        }

        /// <summary>
        /// ナビIDから目次情報リストを取得する又はnull
        /// </summary>
        /// <param name="naviId"></param>
        /// <returns></returns>
        public List<DocumentTocEntity> GetDocumentTocsFromNaviId(string naviId)
        {
            // Same level filter as GetDocumentTocs, narrowed to rows with the given navi id.
            string sql = "SELECT * FROM TBL_TOCS WHERE TOC_LEVEL > 0 AND TOC_NAVID = @NAVID";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentTocEntity> documentTocs = new List<DocumentTocEntity>();

            if (string.IsNullOrWhiteSpace(naviId))
            {
                return documentTocs;            // 空の戻り値を返す
            }

            // The navi id is bound upper-cased. The document number that picks the database is
            // derived from the id as given and is not upper-cased here.
            parameters.Add("@NAVID", naviId.ToUpperInvariant());
            string docNumber = IxleRioUtility.GetDocumentNumberFromNaviId(naviId);

            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.TOCS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentTocEntity documentTocEntity = new DocumentTocEntity(columnarAttribute);
                    if (documentTocEntity != null)
                    {
                        documentTocs.Add(documentTocEntity);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentTocsFromNaviId: {0}", ex.Message);
            }
            return documentTocs;
        }

        /// <summary>
        /// 指定ドキュメント番号（レベル0以上）の全ページのナビIDリストを取得する
        /// </summary>
        /// <param name="documentNumber"></param>
        /// <returns></returns>
        public List<string> GetAllNaviIdOfAllPagesFromDocumentNumber(string documentNumber)
        {
            List<string> allNaviIdOfAllPagesList = new List<string>();
            // Rows whose TOC_MURL contains '#' are excluded, which keeps entries pointing at a
            // whole page and drops anchors inside a page. Level-0 rows are excluded as well.
            // Example: "a.html" is kept and "a.html#s2" is not.
            string sql = "SELECT TOC_NAVID FROM TBL_TOCS WHERE TOC_LEVEL > 0 AND NOT TOC_MURL LIKE '%#%'";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            if (string.IsNullOrWhiteSpace(documentNumber))
            {
                return allNaviIdOfAllPagesList;            // 空の戻り値を返す
            }
            documentNumber = documentNumber.ToUpperInvariant();

            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, documentNumber, DbType.TOCS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentTocEntity documentTocEntity = new DocumentTocEntity(columnarAttribute);
                    if (documentTocEntity != null)
                    {
                        allNaviIdOfAllPagesList.Add(documentTocEntity.NaviId);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetAllNaviIdOfAllPagesFromDocumentNumber: {0}", ex.Message);
            }
            return allNaviIdOfAllPagesList;
        }

        /// <summary>
        /// 指定ドキュメント番号（レベル0以上）の索引情報リストを取得する又はnull
        /// </summary>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        public List<DocumentIndiceEntity> GetDocumentIndeces(string docNumber)
        {
            // Index rows come from TBL_INDICES, read through the same TOCS database type as the
            // table of contents, and level-0 rows are left out.
            string sql = "SELECT * FROM TBL_INDICES WHERE IND_LEVEL > 0";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentIndiceEntity> documentIndices = new List<DocumentIndiceEntity>();
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return documentIndices;            // 空の戻り値を返す
            }
            docNumber = docNumber.ToUpperInvariant();

            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.TOCS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentIndiceEntity documentIndicesItemEntity = new DocumentIndiceEntity(columnarAttribute);
                    documentIndices.Add(documentIndicesItemEntity);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentIndeces: {0}", ex.Message);
            }
            return documentIndices;
        }

        /// <summary>
        /// 指定ドキュメント番号の<イラスト目次情報>リストを取得する又はnull
        /// </summary>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        public List<DocumentIllustTocItemEntity> GetDocumentIllustTocs(string docNumber)
        {
            // Only rows with ILM_ID above 0 are read, and each entity also receives the
            // upper-cased document number.
            string sql = "SELECT * FROM TBL_ILLITEM WHERE ILM_ID > 0";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentIllustTocItemEntity> IllustItemList = new List<DocumentIllustTocItemEntity>();
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return IllustItemList;            // 空の戻り値を返す
            }
            docNumber = docNumber.ToUpperInvariant();

            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.TOCS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentIllustTocItemEntity IllustTocItemEntity = new DocumentIllustTocItemEntity(docNumber, columnarAttribute);
                    IllustItemList.Add(IllustTocItemEntity);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentIllustTocs: {0}", ex.Message);
            }
            return IllustItemList;
        }

        /// <summary>
        /// 指定ドキュメント番号のコンテンツ情報リストを取得する
        /// </summary>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        public List<DocumentContentEntity> GetDocumentContentsFromDocumentNumber(string docNumber)
        {
            // Only rows with CNT_LINEAR = 0 are returned, read from the document's CONTENTS
            // database.
            string sql = "SELECT * FROM TBL_CONTENT WHERE CNT_LINEAR = 0";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentContentEntity> contentsList = new List<DocumentContentEntity>();
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return contentsList;
            }

            docNumber = docNumber.ToUpperInvariant();
            
            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.CONTENTS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentContentEntity DocumentContentEntity = new DocumentContentEntity(columnarAttribute);
                    contentsList.Add(DocumentContentEntity);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentContents: {0}", ex.Message);
            }
            return contentsList;
        }

        /// <summary>
        /// 指定ドキュメントのコンテンツ情報リストをHTMLリンクから取得する
        /// </summary>
        /// <param name="htmlUrlTail"></param>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        public List<DocumentContentEntity> GetDocumentContentsFromHtmlUrlTail(string htmlUrlTail, string docNumber)
        {
            // Requires an exact match on CNT_URL. A null tail is bound as an empty string, so it
            // can only match rows whose URL is empty.
            string sql = "SELECT * FROM TBL_CONTENT WHERE CNT_URL = @CNT_URL";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@CNT_URL", htmlUrlTail ?? string.Empty);
            List<DocumentContentEntity> contentsList = new List<DocumentContentEntity>();
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return contentsList;
            }
            docNumber = docNumber.ToUpperInvariant();

            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.CONTENTS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentContentEntity DocumentContentEntity = new DocumentContentEntity(columnarAttribute);
                    contentsList.Add(DocumentContentEntity);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentContents: {0}", ex.Message);
            }
            return contentsList;
        }

        /// <summary>
        /// 指定ドキュメントのコンテンツ情報リストをナビゲーションIDリンクから取得する
        /// </summary>
        /// <param name="naviId"></param>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        public List<DocumentContentEntity> GetDocumentContentsFromNavId(string naviId, string docNumber)
        {
            string sql = "SELECT * FROM TBL_CONTENT WHERE CNT_TEXT LIKE @NAVID_PATTERN";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The pattern finds content whose CNT_TEXT contains id="<naviId>">, e.g. naviId
            // "ABC-1" becomes %id="ABC-1">%. Any % or _ inside the id acts as a LIKE wildcard.
            parameters.Add("@NAVID_PATTERN", "%id=\"" + naviId + "\">%");
            List<DocumentContentEntity> contentsList = new List<DocumentContentEntity>();
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return contentsList;
            }
            docNumber = docNumber.ToUpperInvariant();

            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.CONTENTS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentContentEntity DocumentContentEntity = new DocumentContentEntity(columnarAttribute);
                    contentsList.Add(DocumentContentEntity);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentContents: {0}", ex.Message);
            }
            return contentsList;
        }

        /// <summary>
        /// 指定ドキュメントの<検索情報>テーブル全ての列のリストを取得する又はnull
        /// </summary>
        /// <param name="docNumber"></param>
        /// <returns></returns>
        public List<DocumentFindIndexEntity> GetDocumentFindIndex(string docNumber)
        {
            // Rows come in FND_ID order. The tab-title lookup relies on this order to take the
            // first matching row.
            string sql = "SELECT * FROM TBL_FIND ORDER BY FND_ID";

            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentFindIndexEntity> findeEntityIndexs = new List<DocumentFindIndexEntity>();
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return findeEntityIndexs;            // 空の戻り値を返す
            }
            docNumber = docNumber.ToUpperInvariant();


            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.FIND);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentFindIndexEntity documentFindIndexEntity = new DocumentFindIndexEntity(columnarAttribute);
                    findeEntityIndexs.Add(documentFindIndexEntity);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentFindIndex: {0}", ex.Message);
            }
            return findeEntityIndexs;
        }

        /// <summary>
        /// 指定ドキュメント番号/ヴァージョンのドキュメント状態を取得する
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="docVersion"></param>
        /// <returns></returns>
        public static CommonConst.EnumRegistrationState GetDocumentState(string docNumber, string docVersion = null, long documentUpdate = -1,DocumentDBAccessMode getPathMode = DocumentDBAccessMode.Auto)
        {
            CommonConst.EnumRegistrationState state;
            // Decides registration state from the index database. sameVersionRegistered means the
            // number and version are registered and, if documentUpdate is positive, the stored
            // MXML's update stamp equals it. oldVersionRegistered means only another version
            // exists, or the stamp differs or cannot be read. unregistered means no row at all. A
            // blank number gives unknown.
            DocumentManager documentManager = new DocumentManager();

            // 仮想創建状態であるかを確認
            if (InstanceCommonModule.HelpDocumentStructEditor.Exists(docNumber))
            {
                // A document known to HelpDocumentStructEditor is always checked against the local
                // path, whatever mode the caller passed.
                getPathMode = DocumentDBAccessMode.LocalPath;
            }

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return CommonConst.EnumRegistrationState.unknown;
            }
            docNumber = docNumber.ToUpperInvariant();

            // A document known to HelpDocumentStructEditor counts as sameVersionRegistered without
            // any query when the mode is SharePath or ShareLocalPath. The mode can only still be
            // one of those here if the first Exists check, made with the caller's casing, did not
            // already switch it to LocalPath.
            if (InstanceCommonModule.HelpDocumentStructEditor.Exists(docNumber))
            {                
                // 屑Ｆと仮想創建資料は必ず上書きで良い
                if (getPathMode == DocumentDBAccessMode.SharePath || getPathMode == DocumentDBAccessMode.ShareLocalPath)
                {
                    return CommonConst.EnumRegistrationState.sameVersionRegistered;
                }
            }

            // With a null or blank docVersion, the query has no version condition, so any
            // registration of the number yields sameVersionRegistered.
            if (documentManager.GetDocumentRegistrations(docNumber, docVersion, getPathMode) > 0)
            {
                state = CommonConst.EnumRegistrationState.sameVersionRegistered;
                // A positive documentUpdate requests a stamp comparison: the MXML for the number
                // and version is parsed, and its master MakedTimeUnix, read from the hexadecimal
                // update attribute, must equal documentUpdate exactly. Zero or the default -1
                // skips the comparison.
                if (documentUpdate > 0)
                {
                    string mxmlPath = IxleRioUtility.GetSydalixRegistrationMxmlPath(docNumber, docVersion);                   
                    if(File.Exists(mxmlPath))
                    {
                        DocumentManager dm = new DocumentManager();
                        try
                        {
                            DocumentInformation di = dm.Create(mxmlPath, null, DataAccessMode.AutoPath);
                            //更新があるなら
                            if(documentUpdate != di.Master.MakedTimeUnix)
                            {
                                state = CommonConst.EnumRegistrationState.oldVersionRegistered;
                            }
                        }
                        catch(Exception e)
                        {
                            // A parse failure is logged and treated as outdated, so the caller
                            // gets oldVersionRegistered rather than an exception.
                            IxleRioUtility.WriteApplicationLog(docNumber + "-" + docVersion + "のMXMLファイルが破損しているため読込に失敗:" + e.Message);
                            state = CommonConst.EnumRegistrationState.oldVersionRegistered;
                        }                        
                    }
                    else
                    {
                        IxleRioUtility.WriteApplicationLog(docNumber + "-" + docVersion + "のMXMLファイルが存在しないため読込に失敗");
                        state = CommonConst.EnumRegistrationState.oldVersionRegistered;
                    }                    
                }
            }
            else if (documentManager.GetDocumentRegistrations(docNumber, null, getPathMode) > 0)
            {
                // Reached when the number is registered under some other version only; this second
                // query drops the version condition.
                state = CommonConst.EnumRegistrationState.oldVersionRegistered;
            }
            else
            {
                state = CommonConst.EnumRegistrationState.unregistered;
            }
            return state;
        }

        /// <summary>
        /// 登録済み数の取得
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="docVersion"></param>
        /// <param name="getPathMode"></param>
        /// <returns></returns>
        public int GetDocumentRegistrations(string docNumber, string docVersion = null, DocumentDBAccessMode getPathMode = DocumentDBAccessMode.Auto)
        {
            // Counts TBL_MANUAL rows for the upper-cased number, adding the version condition only
            // when docVersion is non-blank. A blank number or a failed query gives 0, so 0 does
            // not distinguish unregistered from error.
            int count = 0;
            string sql;
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return 0;
            }
            docNumber = docNumber.ToUpperInvariant();

            sql = "select * from TBL_MANUAL where MAN_MODEL = @ID";
            if (!string.IsNullOrWhiteSpace(docVersion))
            {
                sql += " AND MAN_VER = @VER";
            }
            parameters.Add("@ID", docNumber);
            // @VER is bound even when the SQL has no version condition; in that case the binding
            // is not referenced.
            parameters.Add("@VER", docVersion);
            try
            {
                count = dbManager.IndexDbSelect(sql, parameters, getPathMode).Count;     // 何件選択されるか
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.ExistsDocument:{0}", ex.Message);
            }
            return count;
        }

        /// <summary>
        /// 言語選択やドキュメント種別のドキュメントリスト取得
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="langId"></param>
        /// <param name="docClassId"></param>
        /// <returns></returns>
        public List<DocumentListItem> GetDocumentList(string docNumber, CommonConst.EnumLanguageId langId, string docClassId)
        {
            // Lists manuals of one language and document class, optionally narrowed to models
            // containing docNumber. Example: "BC" matches "ABCD" through LIKE. The query goes
            // through DbSelect with the docNumber and DbType.TOCS.
            string sql;
            DatabaseManager dbManager = new DatabaseManager();
            List<Dictionary<string, object>> selectResult;
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentListItem> documentListItems = new List<DocumentListItem>();

            sql = "select * from TBL_MANUAL where MAN_LANGID = @LANGID and MAN_DOCCL = @DOCCLASS";

            if(!string.IsNullOrWhiteSpace(docNumber))
            {
                docNumber = docNumber.ToUpperInvariant();
                sql += " and MAN_MODEL LIKE @MODEL";
            }

            parameters.Add("@LANGID", langId);
            parameters.Add("@DOCCLASS", docClassId);
            // @MODEL is always bound. With a blank docNumber it becomes "%%", and the SQL then has
            // no MODEL condition.
            parameters.Add("@MODEL", "%" + docNumber + "%");

            try
            {
                selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.TOCS);

                if (selectResult.Count > 0)
                {
                    foreach (Dictionary<string, object> attr in selectResult)
                    {
                        // The casts to long require these columns to arrive boxed as Int64. Any
                        // other type throws InvalidCastException, which the catch below prints
                        // before returning the items built so far.
                        DocumentListItem documentListItem = new DocumentListItem
                        {
                            Id = (long)attr["MAN_ID"],
                            Display = attr["MAN_DISPLAY"].ToString(),
                            DocNumber = attr["MAN_MODEL"].ToString(),
                            DocVersion = attr["MAN_VER"].ToString(),
                            Lang = attr["MAN_LANG"].ToString(),
                            LangId = (long)attr["MAN_LANGID"],
                            Title = attr["MAN_TITLE"].ToString(),
                            Book = attr["MAN_BOOK"].ToString(),
                            DocClass = (long)attr["MAN_DOCCL"]
                        };
                        documentListItems.Add(documentListItem);
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentList: {0}", ex.Message);
            }
            return documentListItems;

        }

        /// <summary>
        /// ドキュメント情報を取得する
        /// </summary>
        /// <param name="mxmlPath"></param>
        /// <param name="queue"></param>
        /// <returns></returns>
        public DocumentInformation Create(string mxmlPath, DownloadDocumentQueue queue, DataAccessMode dataAccessMode = DataAccessMode.AutoPath)
        {
            // Builds a DocumentInformation from one MXML file. It fills column dictionaries for
            // the manual, master, project series, categories, joins, illustration types and
            // related manuals, then wraps each in its entity. The manual id and category ids are
            // looked up in the index database chosen by dataAccessMode, so existing registrations
            // affect the result. A missing file gives null, and XML load errors are not caught
            // here.
            int manId = 0;
            int manNmb = 0;
            int languageId = 0;
            int auther = 0;
            int doccl = 0;
            int media = 0;
            // The initial 1 is replaced for each manual element, based on the version string.
            int visibled = 1;
            long makedTimeUnix = 0;
            string version = string.Empty;
            string manualModel = string.Empty;
            string title = string.Empty;
            string issuey = string.Empty;
            string issuem = string.Empty;
            int productId = 0;
            int seriesId = 0;
            int unitId = 0;
            int modelId = 0;

            DocumentInformation result = new DocumentInformation();
            Dictionary<string, object> manual = new Dictionary<string, object>();
            Dictionary<string, object> master = new Dictionary<string, object>();
            Dictionary<string, object> projectSeries = new Dictionary<string, object>();
            List<Dictionary<string, object>> categories = new List<Dictionary<string, object>>();
            List<Dictionary<string, object>> joints = new List<Dictionary<string, object>>();
            List<Dictionary<string, object>> illustTocs = new List<Dictionary<string, object>>();
            List<Dictionary<string, object>> relatedManuals = new List<Dictionary<string, object>>();

            if (!File.Exists(mxmlPath))
            {
                return null;
            }

            // MAN_FTIME and MAN_UPDATE both receive the current time, not the file's own
            // timestamp.
            long fileTimeUnix = IxleRioUtility.ToUnixTime(DateTime.Now);
            string fileName = Path.GetFileName(mxmlPath);
            XElement xmlDocument = XElement.Load(mxmlPath);

            // The root element's version attribute is the format version, defaulting to "3.0" when
            // absent.
            manual.Add("VER_FORMAT", GetPelmetorAttrValue<string>("version", xmlDocument, "3.0"));
            foreach (XElement head in xmlDocument.Elements("headnmb"))
            {
                // Uses the indexer rather than Add, so when there are several headnmb elements the
                // last one's text is kept.
                manual["MAN_HNMB"] = GetPelmetorAttrValue<string>("text", head, string.Empty);
            }

            // Each manual element adds its columns with Dictionary.Add. A second manual element
            // would repeat those keys and throw ArgumentException, which is not caught in this
            // method.
            foreach (XElement manual2 in xmlDocument.Elements("manual"))
            {
                manualModel = GetPelmetorAttrValue<string>("manual", manual2, string.Empty);
                manual.Add("MAN_MODEL", manualModel);
                // MAN_ID comes from an existing TBL_MANUAL row with this model. It is 0 when the
                // model is not registered yet or the lookup fails.
                manId = GetDocumentId(manualModel, dataAccessMode);
                manual.Add("MAN_ID", manId);
                master.Add("MAS_MODEL", manualModel);
                master.Add("MAS_MASTER", GetPelmetorAttrValue<string>("master", manual2, string.Empty));
                if (manual2.Attribute("update") != null)
                {
                    // The update attribute is read as hexadecimal, e.g. "5F5E100" gives 100000000.
                    // That value becomes both MAS_MAKED and MAN_MAKED, and GetDocumentState
                    // compares it with documentUpdate. A missing attribute leaves 0, and a
                    // non-hexadecimal value throws.
                    makedTimeUnix = Convert.ToInt64(manual2.Attribute("update").Value, 16);
                }
                master.Add("MAS_MAKED", makedTimeUnix);
                // GetPelmetorAttrValue returns the default (3 here) when the attribute is missing
                // or does not parse as an int.
                manual.Add("MAN_STAT", GetPelmetorAttrValue<int>("dbver", manual2, 3));
                manual.Add("MAN_FPATH", Path.Combine(CommonConst.cnsFolderTempDownload, fileName));
                manual.Add("MAN_FTIME", fileTimeUnix);
                manual.Add("MAN_UPDATE", fileTimeUnix);
                var docVersion = GetPelmetorAttrValue<string>("version", manual2, string.Empty);
                manual.Add("MAN_VER", docVersion);
                //visibled
                if (docVersion == CommonConstants.DocumentHideEmblem)
                {
                    // A version equal to CommonConstants.DocumentHideEmblem hides the manual. This
                    // check comes first, so it applies even if that value contains an uppercase
                    // letter.
                    visibled = 0;
                }
                else if (Regex.IsMatch(docVersion, "[A-Z]{1}"))
                {
                    // Any uppercase ASCII letter anywhere in the version, e.g. "B" or "2B", makes
                    // the manual visible, and MAN_NMB is derived by
                    // IxleRioUtility.ConvertAlphabetToInt. A version without one, such as "12" or
                    // "", stays hidden with MAN_NMB 0.
                    visibled = 1;
                    manNmb = IxleRioUtility.ConvertAlphabetToInt(docVersion);
                }
                else
                {
                    visibled = 0;
                }
                manual.Add("MAN_NMB", manNmb);
                manual.Add("MAN_VISIBLED", visibled);

                manual.Add("MAN_DISPLAY", GetPelmetorAttrValue<string>("display", manual2, string.Empty));
                manual.Add("MAN_LANG", GetPelmetorAttrValue<string>("language", manual2, string.Empty));
                languageId = GetPelmetorAttrValue<int>("lcid", manual2, 0);
                manual.Add("MAN_LANGID", languageId);
                title = GetPelmetorAttrValue<string>("title", manual2, string.Empty);
                manual.Add("MAN_TITLE", title);
                manual.Add("MAN_BOOK", GetPelmetorAttrValue<string>("book", manual2, string.Empty));
                manual.Add("MAN_MAKED", makedTimeUnix);
                manual.Add("MAN_GENER", GetPelmetorAttrValue<string>("generator", manual2, "e-Manual作成ツール"));
                auther = GetPelmetorAttrValue<int>("auther", manual2, 0);
                manual.Add("MAN_AUTHER", auther);
                doccl = GetPelmetorAttrValue<int>("docclass", manual2, 0);
                manual.Add("MAN_DOCCL", doccl);
                media = GetPelmetorAttrValue<int>("media", manual2, 0);
                manual.Add("MAN_MEDIA", media);
                manual.Add("MAN_MOVIE", GetPelmetorAttrValue<int>("movie", manual2, 0));
                issuey = GetPelmetorAttrValue<string>("issuey", manual2, string.Empty);
                manual.Add("MAN_ISSUEY", issuey);
                issuem = GetPelmetorAttrValue<string>("issuem", manual2, string.Empty);
                manual.Add("MAN_ISSUEM", issuem);
                manual.Add("MAN_ATTVER", GetPelmetorAttrValue<string>("attver", manual2, "10000"));

                // Download data is added only when a queue is given. Without one, these keys are
                // absent from the manual dictionary.
                if (queue != null)
                {
                    manual.Add("MAN_CHANGECODE", queue.Document.ChangeCode);
                    manual.Add("MAN_DISCONTINUED", queue.Document.Discontinued);
                    manual.Add("MAN_PRINT", queue.Document.PrintDocument.State);

                    foreach (RelatedManual related in queue.Document.RelatedManuals.RelatedManualList)
                    {
                        Dictionary<string, object> tmpRelated = new Dictionary<string, object>();
                        try
                        {
                            // Each related manual becomes one row keyed by this manual's model. If
                            // building one row fails, the error is printed and that row is
                            // skipped, while the others are kept.
                            tmpRelated.Add("RTD_MASMODEL", manualModel);
                            tmpRelated.Add("RTD_LANGID", related.Lang);
                            tmpRelated.Add("RTD_MANMODEL", related.NaviId);
                            relatedManuals.Add(tmpRelated);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("DocumentManager.Create.RelatedDocument:{0} = {1}", manualModel, ex.Message);
                            continue;
                        }
                    }

                    manual.Add("MAN_RSVS1", queue.Document.Size);
                }
            }

            foreach (XElement element in xmlDocument.Elements("category"))
            {
                // The project series row takes the manual's language, id, author, class and media
                // plus the category element's project attributes. A second category element would
                // add these keys again and throw.
                projectSeries.Add("SER_LANGID", languageId);
                projectSeries.Add("SER_MANID", manId);
                projectSeries.Add("SER_AUTHER", auther);
                projectSeries.Add("SER_DOCCL", doccl);
                projectSeries.Add("SER_MEDIA", media);
                projectSeries.Add("SER_TYPE", GetPelmetorAttrValue<int>("projtype", element, 0));
                projectSeries.Add("SER_NAMES", GetPelmetorAttrValue<string>("projseries", element, string.Empty));

                foreach (XElement element2 in element.Elements("item"))
                {
                    Dictionary<string, object> category = new Dictionary<string, object>();
                    // productId, seriesId, unitId and modelId are declared before the loops and
                    // start at 0. An item lacking one of these attributes therefore keeps the id
                    // found for an earlier item.
                    if (element2.Attribute("product") != null)
                    {
                        productId = GetCategoryId(element2.Attribute("product").Value, dataAccessMode);
                    }
                    if (element2.Attribute("series") != null)
                    {
                        seriesId = GetCategoryId(element2.Attribute("series").Value, dataAccessMode);
                    }
                    if (element2.Attribute("units") != null)
                    {
                        unitId = GetCategoryId(element2.Attribute("units").Value, dataAccessMode);
                    }
                    if (element2.Attribute("model") != null)
                    {
                        modelId = GetCategoryId(element2.Attribute("model").Value, dataAccessMode);
                    }

                    category.Add("CAT_LANGID", languageId);
                    category.Add("CAT_MANID", manId);
                    category.Add("CAT_AUTHER", auther);
                    category.Add("CAT_DOCCL", doccl);
                    category.Add("CAT_MEDIA", media);
                    category.Add("CAT_ISSUEY", issuey);
                    category.Add("CAT_ISSUEM", issuem);
                    // Only ids of 0 or more are stored; a negative id returned by GetCategoryId
                    // leaves that column out of the row.
                    if (productId >= 0){ category.Add("CAT_PRDID", productId); }
                    if (seriesId >= 0){ category.Add("CAT_SERID", seriesId); }
                    if (unitId >= 0){ category.Add("CAT_UNTID", unitId); }
                    if (modelId >= 0) { category.Add("CAT_MDLID", modelId); }

                    string manualType = GetPelmetorAttrValue<string>("types", element2, string.Empty);
                    if (!string.IsNullOrWhiteSpace(manualType))
                    {
                        List<string> typeList = new List<string>();
                        // With document class 0, the types attribute is a comma-separated list and
                        // each entry becomes its own category row. Other classes keep the whole
                        // string as one type. Example: class 0 and "Alpha, Beta" give rows with
                        // CAT_TYPE "Alpha" and "Beta".
                        if (doccl == 0)
                        {
                            typeList = manualType.Split(',').ToList<string>();
                        }
                        else
                        {
                            typeList.Add(manualType);
                        }
                        foreach (string type in typeList)
                        {
                            if (!string.IsNullOrWhiteSpace(type))
                            {
                                string typeName = type.Trim();
                                // CAT_TPIDX is the first character of the trimmed type name, e.g.
                                // "Beta" gives "B". Whitespace-only entries were skipped just
                                // above, so the trimmed name has at least one character.
                                string idx = typeName.Substring(0, 1);
                                // Each type gets its own copy of the shared category columns, so
                                // the type keys set next do not carry over between rows.
                                Dictionary<string, object> tmpCategory = new Dictionary<string, object>(category);

                                if (tmpCategory.ContainsKey("CAT_TPIDX"))
                                {
                                    tmpCategory["CAT_TPIDX"] = idx;
                                }
                                else
                                {
                                    tmpCategory.Add("CAT_TPIDX", idx);
                                }

                                if (tmpCategory.ContainsKey("CAT_TYPE"))
                                {
                                    tmpCategory["CAT_TYPE"] = typeName;
                                }
                                else
                                {
                                    tmpCategory.Add("CAT_TYPE", typeName);
                                }

                                categories.Add(tmpCategory);
                            }
                        }
                    }
                }
            }

            foreach (XElement joints2 in xmlDocument.Elements("joins"))
            {
                foreach (XElement element in joints2.Elements("item"))
                {
                    Dictionary<string, object> joint = new Dictionary<string, object>();
                    joint.Add("JIN_LANGID", languageId);
                    joint.Add("JIN_MANID", manId);
                    joint.Add("JIN_AUTHER", auther);
                    joint.Add("JIN_DOCCL", doccl);
                    joint.Add("JIN_MEDIA", media);
                    // Unlike the category loop, these ids start at 0 again for every join item.
                    int productIdL = 0;
                    int seriesIdL = 0;
                    int unitIdL = 0;
                    int modelIdL = 0;

                    if (element.Attribute("product") != null)
                    {
                        productIdL = GetCategoryId(element.Attribute("product").Value, dataAccessMode);
                    }
                    if (element.Attribute("series") != null)
                    {
                        seriesIdL = GetCategoryId(element.Attribute("series").Value, dataAccessMode);
                    }
                    if (element.Attribute("units") != null)
                    {
                        unitIdL = GetCategoryId(element.Attribute("units").Value, dataAccessMode);
                    }
                    if (element.Attribute("model") != null)
                    {
                        modelIdL = GetCategoryId(element.Attribute("model").Value, dataAccessMode);
                    }
                    if (productIdL >= 0){ joint.Add("JIN_PRDID", productIdL); }
                    if (seriesIdL >= 0) { joint.Add("JIN_SERID", seriesIdL); }
                    if (unitIdL >= 0) { joint.Add("JIN_UNTID", unitIdL); }
                    if (modelIdL >= 0) { joint.Add("JIN_MDLID", modelIdL); }

                    joint.Add("JIN_GROUP", GetPelmetorAttrValue<string>("group", element, string.Empty));
                    joint.Add("JIN_ORDER", GetPelmetorAttrValue<int>("order", element, 0));
                    joint.Add("JIN_TYPES", GetPelmetorAttrValue<string>("types", element, string.Empty));
                    joints.Add(joint);
                }
            }

            foreach (XElement element2 in xmlDocument.Elements("illust"))
            {
                foreach (XElement element in element2.Elements("type"))
                {
                    Dictionary<string, object> illustToc = new Dictionary<string, object>();
                    illustToc.Add("ILS_LANGID", languageId);
                    illustToc.Add("ILS_MANID", manId);
                    illustToc.Add("ILS_AUTHER", auther);
                    illustToc.Add("ILS_DOCCL", doccl);
                    illustToc.Add("ILS_MEDIA", media);
                    string typeName = GetPelmetorAttrValue<string>("name", element, string.Empty);
                    // Commas in the illustration type name are stored as tabs, so "A,B" is saved
                    // with a tab between the two parts.
                    typeName = typeName.Replace(",", "\t");
                    illustToc.Add("ILS_TYPE", typeName);
                    illustTocs.Add(illustToc);
                }
            }

            try
            {
                // Entity construction is inside a try block: a failure is printed and the partly
                // filled result is still returned. If there was no manual element, manualModel is
                // still the empty string here.
                result.FormatVersion = manual["VER_FORMAT"].ToString();
                result.Document = new DocumentEntity(manualModel, manual);
                result.Master = new MasterDocumentEntity(master);
                result.ProjectSeries = new ProjectSeriesEntity(projectSeries);
                foreach (Dictionary<string, object> category in categories)
                {
                    result.Categories.Add(new CategoryEntity(category));
                }
                foreach (Dictionary<string, object> joint in joints)
                {
                    result.Joins.Add(new JoinEntity(joint));
                }
                foreach (Dictionary<string, object> illustToc in illustTocs)
                {
                    result.IllsutTocs.Add(new IllsutTocEntity(illustToc));
                }
                foreach (Dictionary<string, object> relatedManuals2 in relatedManuals)
                {
                    result.RelatedDocument.Add(new RelatedEntity(relatedManuals2));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.Create: {0}", ex.Message);
            }

            return result;
        }

        private T GetPelmetorAttrValue<T>(string name, XElement element, T defaultValue)
        {
            int result1;
            long result2;
            // The conversion is chosen from the runtime type of defaultValue, so defaultValue must
            // not be null. Only string, int and long are converted; other types always return the
            // default. A missing attribute, null element, blank name or failed parse also returns
            // the default, e.g. asking for int "dbver" with value "x" gives 3.
            T result = defaultValue;
            if (element != null && !string.IsNullOrWhiteSpace(name) && element.Attribute(name) != null)
            {
                if (result.GetType() == typeof(string))
                {
                    result = (T)(object)element.Attribute(name).Value;
                }
                else if (result.GetType() == typeof(int))
                {
                    if (int.TryParse(element.Attribute(name).Value, out result1))
                    {
                        result = (T)(object)result1;
                    }
                }
                else if (result.GetType() == typeof(long))
                {
                    if (long.TryParse(element.Attribute(name).Value, out result2))
                    {
                        result = (T)(object)result2;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 指定ドキュメント番号に一致するドキュメントID
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="dataAccessMode"></param>
        /// <returns></returns>
        public int GetDocumentId(string docNumber, DataAccessMode dataAccessMode = DataAccessMode.AutoPath)
        {
            // Returns the MAN_ID of the first TBL_MANUAL row for the upper-cased model whose id
            // parses as an int. The database access mode is converted from dataAccessMode. 0 means
            // blank input, no row or a failed query.
            IxleRioUtility.WriteApplicationLog("指定ドキュメント番号に一致するドキュメントID取得メソッド(ドキュメント番号：{0})を実行。", docNumber);

            int resDocId;
            int tmp;
            string sql = "select MAN_ID, MAN_MODEL from TBL_MANUAL where MAN_MODEL = @ID";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return 0;
            }
            docNumber = docNumber.ToUpperInvariant();
            parameters.Add("@ID", docNumber);
            try
            {
                resDocId = 0;
                var mode = IxleRioUtility.DataAccessModeToDocumentDBAccessMode(dataAccessMode);
                List<Dictionary<string, object>> selectResult = dbManager.IndexDbSelect(sql, parameters, mode);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    if (int.TryParse(columnarAttribute["MAN_ID"].ToString(), out tmp))
                    {
                        resDocId = tmp;
                        break;
                    }
                }

                IxleRioUtility.WriteApplicationLog("指定ドキュメント番号に一致するドキュメントID取得メソッド(ドキュメント番号：{0})を実行。 → ドキュメントID({1})を取得成功", docNumber, resDocId.ToString());
            }
            catch (Exception ex)
            {
                string log = "指定ドキュメント番号に一致するドキュメントID取得メソッド(ドキュメント番号：{0})を実行。 → {1}：{2}";
                IxleRioUtility.WriteApplicationErrorLog(log, docNumber, ex.GetType().Name, ex.Message);

                Console.WriteLine(log);
                resDocId = 0;
            }
            return resDocId;
        }

        /// <summary>
        /// 指定言語に一致するドキュメント番号リストを取得する又はnull
        /// 戻り値のDocumentNumberListはドキュメント情報テーブルの行数と同じ
        /// </summary>
        /// <param name="langId"></param>
        /// <returns></returns>
        public List<string> GetDocumentNumbers(CommonConst.EnumLanguageId langId)
        {
            string sql;
            List<string> documentNumbers = new List<string>();
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // EnumLanguageId.All drops the language condition and returns every model in the
            // index. Any other value, including Other, is bound directly to @LANGID.
            if (langId == CommonConst.EnumLanguageId.All)
            {
                sql = "select MAN_MODEL from TBL_MANUAL";
            }
            else
            {
                sql = "select MAN_MODEL from TBL_MANUAL where MAN_LANGID = @LANGID";
                parameters.Add("@LANGID", langId);
            }
            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.IndexDbSelect(sql, parameters);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    documentNumbers.Add(columnarAttribute["MAN_MODEL"].ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentNumbers: {0}", ex.Message);
            }
            return documentNumbers;
        }

        /// <summary>
        /// カテゴリ名称からカテゴリIDを取得する
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        public int GetCategoryId(string categoryName, DataAccessMode dataAccessMode = DataAccessMode.AutoPath)
        {
            // Delegates to CategoryEntity.GetCategoryId with the same access mode. Create keeps
            // the result only when it is 0 or more.
            return CategoryEntity.GetCategoryId(categoryName, dataAccessMode);
        }


        /// <summary>
        /// カテゴリIDからカテゴリ名称を取得する
        /// 取得に失敗する場合はnull
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public string GetCategoryName(int categoryId)
        {
            // Delegates to CategoryEntity.GetCategoryName.
            return CategoryEntity.GetCategoryName(categoryId);
        }

        /// <summary>
        /// 製品カテゴリの階層構造を取得する
        /// </summary>
        /// <param name="enumLanguageId"></param>
        /// <param name="documentDBAccessMode"></param>
        /// <param name="isCreateNew"></param>
        /// <returns></returns>
        public ProductCategoryStruct GetProductCategoryHierarchy(CommonConst.EnumLanguageId enumLanguageId, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto, bool isCreateNew = false)
        {
            // Builds the product tree from TBL_CATEGORY rows joined to their manuals. A failure at
            // any step is printed, and the tree built up to that point is returned.
            var resultHierarchy = new ProductCategoryStruct(enumLanguageId, CommonConst.EnumHierarchyFilter.product);

            try
            {
                if (documentDBAccessMode == DocumentDBAccessMode.Auto)
                {
                    // Auto is resolved from the viewer settings: ShareLocalPath only when sharing
                    // and document sharing are both enabled, and LocalPath otherwise. An explicit
                    // mode is used as given.
                    var isShare = InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting.IsShare;
                    var isShareDocument = InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting.ShareData.IsShareDocument;
                    // 共有設定とデータの共有を両方有効にしている場合のみ
                    if (isShare && isShareDocument == true)
                    {
                        documentDBAccessMode = DocumentDBAccessMode.ShareLocalPath;
                    }
                    else
                    {
                        documentDBAccessMode = DocumentDBAccessMode.LocalPath;
                    }
                }

                string sql;
                Dictionary<string, object> parameters;
                GetHierarchySqlCommand(enumLanguageId, CommonConst.EnumHierarchyFilter.product, out sql, out parameters);

                DatabaseManager dbManager = new DatabaseManager();
                foreach (CategoryEntity categoryEntity in dbManager.CategoryDbSelect(sql, parameters, documentDBAccessMode))
                {
                    if (categoryEntity != null)
                    {
                        // A row whose path already has a node adds its manual id to that node, so
                        // one node can gather several manuals. The first row for a path creates
                        // the node.
                        string path = categoryEntity.GetAbsolutePath(CommonConst.EnumHierarchyFilter.product);
                        ProductCategoryItem child = resultHierarchy.GetChildByPath(path);
                        if (child == null)
                        {
                            resultHierarchy.AddChild(path, new TreeStructSource(CommonConst.EnumHierarchyFilter.product, categoryEntity));
                        }
                        else
                        {
                            child.AddDocument(categoryEntity.CategoryManId);
                        }
                    }
                }

                // 新規に取得する時
                if (isCreateNew)
                {
                    // A fresh build is ordered by ProductCategoryStruct.Sort. Otherwise the order
                    // of the last saved tree is restored first.
                    resultHierarchy.Sort(CommonConst.EnumHierarchyFilter.product);

                }               
                else
                {
                    // 以前の階層と比較してソートする
                    var oldHierarchy = InstanceCommonModule.ProductCategoryStructEditor.LoadProductCategory(enumLanguageId, CommonConst.EnumHierarchyFilter.product);
                    // Without a saved tree, the items keep their database order. Afterwards, the
                    // stable Enumerable.OrderBy by document-type order keeps the reordered
                    // positions among items of the same type.
                    if (oldHierarchy != null)
                    {
                        SortByPrevious(oldHierarchy, resultHierarchy.Items);
                    }

                    // ドキュメントの並び順
                    resultHierarchy.Items = resultHierarchy.Items.OrderBy(x => resultHierarchy.GetDocTypeOrder(x.DocType)).ToList();
                }

                

            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetProductCategoryHierarchy: {0}", ex.Message);
            }
            return resultHierarchy;
        }

        /// <summary>
        /// 以前の階層と比較してソートする
        /// </summary>
        /// <param name="oldHierarchy"></param>
        /// <param name="productCategoryItemList"></param>
        private void SortByPrevious(ProductCategoryStruct oldHierarchy, List<ProductCategoryItem> productCategoryItemList)
        {
            // 一旦 ソートされた新しい情報を参照する為にインデックスを用意し、書き換え元とは別のリストで手順を記録する
            SortedDictionary<int, ProductCategoryItem> tmpSort = new SortedDictionary<int, ProductCategoryItem>();
            // For each item at this level that also exists in the old tree, records its index in
            // its old parent's list, recursing into the item's children before moving to the next
            // item.
            for (int i = 0; i < productCategoryItemList.Count; i++)
            {
                // ターゲットのアイテムを確認
                ProductCategoryItem targetItem = productCategoryItemList[i];

                // 子カテゴリのパスを取得
                string slicePath = targetItem.Path;
                // Trailing tabs are trimmed from the path before looking it up in the old tree.
                slicePath = slicePath.TrimEnd('\t');

                System.Console.WriteLine(slicePath);
                // 過去の情報を取得し、それの親カテゴリの過去情報があるかを確認
                var oldItem = oldHierarchy.GetChildByPath(slicePath);
                if (oldItem != null && oldItem.Parent != null && oldItem.Parent.Items != null)
                {
                    // 親カテゴリの過去情報のリスト内でのインデックスを取得
                    int oldItemIndex = -1;
                    oldItemIndex = oldItem.Parent.Items.IndexOf(oldItem);
                    if (oldItemIndex != -1)
                    {
                        // SortedDictionary.Add throws if two items share the same old index. That
                        // exception reaches the catch in GetProductCategoryHierarchy and ends the
                        // reordering there.
                        tmpSort.Add(oldItemIndex, targetItem);
                    }
                }

                // 子カテゴリがいる場合は再帰呼出し
                if (targetItem.Items != null)
                {
                    SortByPrevious(oldHierarchy, targetItem.Items);
                }
            }

            // ソートした情報を取得
            List<ProductCategoryItem> value = tmpSort.Values.ToList();
            // ソートした情報を書き換え元に反映
            for (int ind = 0; ind < value.Count; ind++)
            {
                // Items found in the old tree move to the front in their old order, each swapped
                // into position ind; items not found end up after them. Example: current [N, B, A]
                // with old indexes A 0 and B 1 gives tmpSort {0:A, 1:B}. A swaps from 2 to 0,
                // giving [A, B, N], and B is already at 1.
                ProductCategoryItem item = value[ind];
                for (int i = 0; i < productCategoryItemList.Count; i++)
                {
                    ProductCategoryItem sliceItem = productCategoryItemList[i];
                    // ソート情報を反映する側のアイテムと等しい時,ソートをリストの並び替えに反映
                    if (item == sliceItem)
                    {
                        if (ind < productCategoryItemList.Count)
                        {
                            ProductCategoryItem tmp = productCategoryItemList[ind];
                            productCategoryItemList[ind] = productCategoryItemList[i];
                            productCategoryItemList[i] = tmp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 製品カテゴリ・タイプ＆タイトルの階層構造を取得する
        /// </summary>
        /// <param name="langId"></param>
        /// <param name="documentDBAccessMode"></param>
        /// <returns></returns>
        public ProductCategoryStruct GetProductTypeAndTitleHierarchy(CommonConst.EnumLanguageId langId, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto)
        {
            // Builds the tree the same way as the product hierarchy, but keyed by type-and-title
            // paths and always ordered by ProductCategoryStruct.Sort. The access mode is passed on
            // as given, including Auto, without consulting the settings.
            CommonConst.EnumHierarchyFilter filter = CommonConst.EnumHierarchyFilter.typeAndTitle;
            DatabaseManager dbManager = new DatabaseManager();
            ProductCategoryStruct resultHierarchy = new ProductCategoryStruct(langId, filter);
            
            string sql;
            Dictionary<string, object> parameters;
            GetHierarchySqlCommand(langId, filter, out sql, out parameters);
            try
            {
                foreach (CategoryEntity categoryEntity in dbManager.CategoryDbSelect(sql, parameters, documentDBAccessMode))
                {
                    if (categoryEntity != null)
                    {
                        string path = categoryEntity.GetAbsolutePath(filter);
                        ProductCategoryItem child = resultHierarchy.GetChildByPath(path);
                        if (child == null)
                        {
                            resultHierarchy.AddChild(path, new TreeStructSource(filter, categoryEntity));
                        }
                        else
                        {
                            child.AddDocument(categoryEntity.CategoryManId);
                        }
                    }
                }
                // ドキュメントの並び順
                resultHierarchy.Sort(CommonConst.EnumHierarchyFilter.typeAndTitle);
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetProductTypeAndTitleHierarchy: {0}", ex.Message);
            }
            return resultHierarchy;
        }

        /// <summary>
        /// 製品カテゴリ階層構造で文書の発行年月を取得する
        /// </summary>
        /// <param name="langId"></param>
        /// <param name="documentDBAccessMode"></param>
        /// <returns></returns>
        public ProductCategoryStruct GetDocumentIssueHierarchy(CommonConst.EnumLanguageId langId, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto)
        {
            CommonConst.EnumHierarchyFilter filter = CommonConst.EnumHierarchyFilter.issue;
            DatabaseManager dbManager = new DatabaseManager();
            ProductCategoryStruct resultHierarchy = new ProductCategoryStruct(langId, filter);

            string sql;
            Dictionary<string, object> parameters;
            GetHierarchySqlCommand(langId, filter, out sql, out parameters);
            try
            {
                // Rows come from TBL_MANUAL as DocumentEntity objects. Manuals whose issue year or
                // month is 0 are left out of the tree.
                foreach (DocumentEntity documentEntity in dbManager.DocumentDbSelect(sql, parameters, documentDBAccessMode))
                {
                    if ((documentEntity != null) && (documentEntity.IssueYear != 0) && (documentEntity.IssueMonth != 0))
                    {
                        // GetAbsolutePath receives 0 as its first argument along with the filter.
                        // Rows with equal paths merge by adding their ManualId to the existing
                        // node.
                        string path = documentEntity.GetAbsolutePath(0,filter);
                        ProductCategoryItem child = resultHierarchy.GetChildByPath(path);
                        if (child == null)
                        {
                            resultHierarchy.AddChild(path, new TreeStructSource(filter, documentEntity));
                        }
                        else
                        {
                            child.AddDocument(documentEntity.ManualId);
                        }
                    }
                }

                resultHierarchy.Sort(CommonConst.EnumHierarchyFilter.issue);
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentIssueHierarchy: {0}", ex.Message);
            }
            return resultHierarchy;

        }

        /// <summary>
        /// ドキュメント番号の階層構造を取得する
        /// </summary>
        /// <param name="langId"></param>
        /// <param name="documentDBAccessMode"></param>
        /// <returns></returns>
        public ProductCategoryStruct GetDocumentNumberHierarchy(CommonConst.EnumLanguageId langId, DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto)
        {
            // Builds the same way as the issue tree, keyed by document-number paths and without
            // the issue year and month filter.
            CommonConst.EnumHierarchyFilter filter = CommonConst.EnumHierarchyFilter.document;
            DatabaseManager dbManager = new DatabaseManager();
            ProductCategoryStruct resultHierarchy = new ProductCategoryStruct(langId, filter);
            
            string sql;
            Dictionary<string, object> parameters;
            GetHierarchySqlCommand(langId, filter, out sql, out parameters);
            try
            {
                foreach (DocumentEntity documentEntity in dbManager.DocumentDbSelect(sql, parameters, documentDBAccessMode))
                {
                    if (documentEntity != null)
                    {
                        string path = documentEntity.GetAbsolutePath(0, filter);
                        ProductCategoryItem child = resultHierarchy.GetChildByPath(path);
                        if (child == null)
                        {
                            resultHierarchy.AddChild(path, new TreeStructSource(filter, documentEntity));
                        }
                        else
                        {
                            child.AddDocument(documentEntity.ManualId);
                        }
                    }
                }

                resultHierarchy.Sort(CommonConst.EnumHierarchyFilter.document);
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentNumberHierarchy: {0}", ex.Message);
            }
            return resultHierarchy;
        }

        /// <summary>
        /// 言語および各ツリーの種類に応じたSQLコマンドおよびパラメータを取得する
        /// </summary>
        /// <param name="langId"></param>
        /// <param name="filter"></param>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        private void GetHierarchySqlCommand(CommonConst.EnumLanguageId langId, CommonConst.EnumHierarchyFilter filter, out string sql, out Dictionary<string, object> parameters)
        {
            // 製品、型式＆タイトルはカテゴリ情報側から取る
            // 文書発行日と文書番号はドキュメント情報テーブルにすべての情報が揃っている

            StringBuilder sqlSelect = new StringBuilder();
            // Product and type-and-title trees start from TBL_CATEGORY left-joined to TBL_MANUAL;
            // issue and document trees read TBL_MANUAL directly. Both kinds exclude manuals whose
            // MAN_DOCCL is 100.
            parameters = new Dictionary<string, object>();
            string tableName;
            string langKey;
            string joinPhrase = "";
            string filterPhrase = "";
            int hideFilter = 100;

            // テーブル名や言語キーの決定
            // カテゴリ情報から探索を始めるパターン
            if (filter == CommonConst.EnumHierarchyFilter.product || filter == CommonConst.EnumHierarchyFilter.typeAndTitle)
            {
                tableName = "TBL_CATEGORY";
                langKey = "CAT_LANGID";
                joinPhrase = " left join TBL_MANUAL on TBL_CATEGORY.CAT_MANID = TBL_MANUAL.MAN_ID ";
                filterPhrase = string.Format(" TBL_MANUAL.MAN_DOCCL <> {0} AND ", hideFilter);
            }
            // ドキュメント情報テーブルから探索を始めるパターン
            else
            {
                tableName = "TBL_MANUAL";
                langKey = "MAN_LANGID";
                joinPhrase = "";
                filterPhrase = string.Format(" TBL_MANUAL.MAN_DOCCL <> {0} AND ", hideFilter);
            }
            // 言語設定がその他の言語の場合
            if (langId == CommonConst.EnumLanguageId.Other)
            {
                // For EnumLanguageId.Other, the language must be none of the seven named
                // languages. Example for Japanese and product: SELECT * FROM TBL_CATEGORY left
                // join TBL_MANUAL on TBL_CATEGORY.CAT_MANID = TBL_MANUAL.MAN_ID WHERE
                // TBL_MANUAL.MAN_DOCCL <> 100 AND CAT_LANGID = @LANGID.
                sqlSelect.Append("SELECT * FROM " + tableName + " " + joinPhrase + " WHERE " + filterPhrase + " ");
                sqlSelect.Append(langKey + " NOT IN (@Japanese, @English, @ChineseSimplified, @ChineseTraditional, @Korea, @German, @Italian)");
                parameters.Add("@Japanese", CommonConst.EnumLanguageId.Japanese);
                parameters.Add("@English", CommonConst.EnumLanguageId.English);
                parameters.Add("@ChineseSimplified", CommonConst.EnumLanguageId.ChineseSimplified);
                parameters.Add("@ChineseTraditional", CommonConst.EnumLanguageId.ChineseTraditional);
                parameters.Add("@Korea", CommonConst.EnumLanguageId.Korea);
                parameters.Add("@German", CommonConst.EnumLanguageId.German);
                parameters.Add("@Italian", CommonConst.EnumLanguageId.Italian);
            }
            else
            {
                sqlSelect.Append("SELECT * FROM " + tableName + " " + joinPhrase + " WHERE " + filterPhrase + " " + langKey + " = @LANGID");
                parameters.Add("@LANGID", langId);
            }
            if (filter == CommonConst.EnumHierarchyFilter.issue)
            {
                // The issue tree additionally requires non-null MAN_ISSUEY and MAN_ISSUEM.
                sqlSelect.Append(" AND MAN_ISSUEY IS NOT NULL AND MAN_ISSUEM IS NOT NULL");
            }
            sql = sqlSelect.ToString();
        }

        /// <summary>
        /// カテゴリの4つの階層の指定でカテゴリ情報リストを取得する
        /// </summary>
        /// <param name="items"></param>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public List<CategoryEntity> GetCategoryEntities(List<int> items, string typeName)
        {
            string sql;
            DatabaseManager dbManager = new DatabaseManager();
            List<CategoryEntity> categoryEntityList = new List<CategoryEntity>();
            List<Dictionary<string, object>> selectResult;
            Dictionary<string, object> parameters = new Dictionary<string, object>();

            // items must hold exactly four ids, in the order product, series, units, model; null
            // or any other count gives an empty list. A row must match all four ids and CAT_TYPE
            // exactly.
            if (items == null || items.Count < 4 || items.Count > 4)
            {
                return categoryEntityList;
            }

            sql = "SELECT * FROM TBL_CATEGORY WHERE CAT_PRDID = @CAT_PRDID AND CAT_SERID = @CAT_SERID AND CAT_UNTID = @CAT_UNTID AND CAT_MDLID = @CAT_MDLID AND CAT_TYPE = @CAT_TYPE";
            parameters.Add("@CAT_PRDID", items[0]);
            parameters.Add("@CAT_SERID", items[1]);
            parameters.Add("@CAT_UNTID", items[2]);
            parameters.Add("@CAT_MDLID", items[3]);
            parameters.Add("@CAT_TYPE", typeName);

            try
            {
                selectResult = dbManager.IndexDbSelect(sql, parameters);
                if (selectResult.Count > 0)
                {
                    foreach (Dictionary<string, object> attr in selectResult)
                    {
                        categoryEntityList.Add(new CategoryEntity(attr));
                    }
                }
            }
            catch(Exception ex)
            {
               Console.WriteLine("DocumentManager.GetCategoryEntities: {0}", ex.Message);
            }

            return categoryEntityList;
        }

        /// <summary>
        /// 指定ドキュメント番号のカテゴリ情報リストを取得する
        /// </summary>
        /// <param name="documentNumber"></param>
        /// <returns></returns>
        public List<CategoryEntity> GetCategoryEntities(string documentNumber)
        {
            string sql;
            StringBuilder stringBuilderSql = new StringBuilder();
            stringBuilderSql.Append("select * from TBL_CATEGORY ");
            stringBuilderSql.Append("inner join TBL_MANUAL ");
            stringBuilderSql.Append("on TBL_CATEGORY.CAT_MANID = TBL_MANUAL.MAN_ID ");
            // The document number is bound as given, without the upper-casing most lookups here
            // apply.
            stringBuilderSql.Append("WHERE TBL_MANUAL.MAN_MODEL = @MAN_MODEL; ");

            sql = stringBuilderSql.ToString();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@MAN_MODEL", documentNumber);
            DatabaseManager dbManager = new DatabaseManager();
            List<CategoryEntity> categoryEntityList = new List<CategoryEntity>();
            List<Dictionary<string, object>> selectResult;

            try
            {
                selectResult = dbManager.IndexDbSelect(sql, parameters);
                if (selectResult.Count > 0)
                {
                    foreach (Dictionary<string, object> attr in selectResult)
                    {
                        categoryEntityList.Add(new CategoryEntity(attr));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetCategoryEntities: {0}", ex.Message);
            }

            return categoryEntityList;

        }

        /// <summary>
        /// ドキュメントカテゴリ指定
        /// </summary>
        /// <param name="language"></param>
        /// <param name="documentNumberList"></param>
        /// <param name="rootFolderPath"></param>
        /// <param name="dataAccessMode"></param>
        /// <returns></returns>
        public bool GetSpecifyDocumentTreeStruct(CommonConst.EnumLanguageId language, List<string> documentNumberList, string rootFolderPath, DataAccessMode dataAccessMode = DataAccessMode.AutoPath)
        {
            // Rebuilds the language's product tree, removes the given documents from it by id, and
            // saves it under rootFolderPath. Any exception gives false. A number that resolves to
            // no id contributes 0 to the id list.
            bool ret = true;

            try
            {               
                ProductCategoryStruct productCategoryStruct = new ProductCategoryStruct(langId, filter);
                List<int> documentIdList = new List<int>();

                foreach (string documentNumber in documentNumberList)
                {
                    documentIdList.Add(this.GetDocumentId(documentNumber, dataAccessMode));
                }

                // Built with the Auto mode and isCreateNew false, so the order of the previously
                // saved tree is restored before the documents are removed.
                productCategoryStruct = this.GetProductCategoryHierarchy(language);
                productCategoryStruct.DeleteItem(documentIdList);

                // ドキュメントカテゴリ設定ファイルを保存
                InstanceCommonModule.ProductCategoryStructEditor.SaveProductCategory(language, CommonConst.EnumHierarchyFilter.product, productCategoryStruct, rootFolderPath);
            }
            catch
            {
                ret = false;
            }
            return ret;

        }

        /// <summary>
        /// 指定ドキュメントIDのドキュメント番号を取得する
        /// 取得に失敗する場合はnull
        /// </summary>
        /// <param name="documentId"></param>
        /// <returns></returns>
        public string GetDocumentNumber(int documentId)
        {
            // An id of 0 or less gives null without a query. If several rows match, the last one's
            // MAN_MODEL wins.
            string manualNumber = null;
            string sql = "select MAN_MODEL from TBL_MANUAL where MAN_ID = @ID";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            if (documentId <= 0)
            {
                return null;
            }
            parameters.Add("@ID", documentId);

            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.IndexDbSelect(sql, parameters);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    manualNumber = columnarAttribute["MAN_MODEL"].ToString();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentNumber: {0}", ex.Message);
            }
            return manualNumber;

        }

        /// <summary>
        /// 登録済み，格納済みのドキュメントは存在しているかチェックするメソッド
        /// </summary>
        public bool IsDocumentRegistered()
        {
            IxleRioUtility.WriteApplicationLog("登録済み，格納済みのドキュメントは存在しているかチェックするメソッドを実行。");

            var dbManager = new DatabaseManager();
            bool resReg;
            string sql = "SELECT MAN_MODEL FROM TBL_MANUAL WHERE MAN_DOCCL <> 100";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // True when the index database holds at least one manual whose MAN_DOCCL is not 100.
            // There is no exception handling here, so a database failure reaches the caller.
            List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, "", DbType.ENA_INDEX);

            if (selectResult.Count > 0)
            {
                resReg = true;
            }
            else
            {
                resReg = false;
            }

            IxleRioUtility.WriteApplicationLog("登録済み，格納済みのドキュメントは存在しているかチェックするメソッドを実行。 → 実行結果：{0}", resReg.ToString());
            return resReg;
        }

        /// <summary>
        /// チェック一覧に必要な情報をリストで取得
        /// </summary>
        /// <returns></returns>
        public List<DocumentForCheckList> GetDocumentsForCheckList()
        {
            List<DocumentForCheckList> documentList = new List<DocumentForCheckList>();

            var dbManager = new DatabaseManager();
            // DISTINCT removes repeated combinations of model, type and issue date, so a manual
            // appears once per distinct category type and issue date.
            var sql = "SELECT DISTINCT MAN.MAN_MODEL, CAT.CAT_TYPE, CAT.CAT_ISSUEY, CAT.CAT_ISSUEM FROM TBL_CATEGORY CAT INNER JOIN TBL_MANUAL MAN ON MAN.MAN_ID = CAT.CAT_MANID ";
            // Uses the DbSelect overload with two string arguments and no parameters. Calling
            // ToString on each column requires the values to be non-null.
            var dbResults = dbManager.DbSelect(sql, null, "", "", DbType.ENA_INDEX);
            foreach (Dictionary<string, object> dbResult in dbResults)
            {
                DocumentForCheckList document = new DocumentForCheckList(dbResult["MAN_MODEL"].ToString(), dbResult["CAT_TYPE"].ToString(), dbResult["CAT_ISSUEY"].ToString(), dbResult["CAT_ISSUEM"].ToString());
                documentList.Add(document);
            }
            return documentList;

        }
        public List<DocumentEntity> GetOverlapDocument(CommonConst.EnumLanguageId langId, CommonConst.EnumDocType docType)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            StringBuilder stringBuilderSql = new StringBuilder();
            stringBuilderSql.Append("select * from TBL_MANUAL ");
            stringBuilderSql.Append("where TBL_MANUAL.MAN_MODEL IN ( ");
            // The subquery picks models that occur more than once anywhere in TBL_MANUAL, across
            // all languages and classes. The outer filter then keeps only rows of the given
            // language and class, ordered by model, so a model duplicated only across languages
            // can appear just once here.
            stringBuilderSql.Append(" select MAN_MODEL from TBL_MANUAL group by MAN_MODEL having count(*) > 1 ) ");
            stringBuilderSql.Append("and MAN_LANGID = @LANGID AND MAN_DOCCL = @DOCTYPE ");
            stringBuilderSql.Append("order by TBL_MANUAL.MAN_MODEL asc");
            string sql = stringBuilderSql.ToString();
            parameters.Add("@LANGID", langId);
            parameters.Add("@DOCTYPE", docType);

            return this.GetDocumentInformation(sql, parameters);
        }


        /// <summary>
        /// ドキュメントのページ情報をリストで取得
        /// </summary>
        /// <param name="documentNumnber"></param>
        /// <param name="findText"></param>
        /// <param name="cntUrl"></param>
        /// <param name="isDown"></param>
        /// <param name="isThisPageSearch"></param>
        /// <returns></returns>
        public DocumentContentEntity GetDocumentSearchPageInfo(string documentNumnber, string findText, string cntUrl, bool isDown, bool isThisPageSearch)
        {
            List<DocumentContentEntity> documentContentEntityList;
            // Searches from the current page in the requested direction first, excluding the
            // current page unless isThisPageSearch is set. It then tries the other direction,
            // including the current page. The first row of the successful list is the nearest
            // match, and null means neither direction found the text.
            if (isDown)
            {
                documentContentEntityList = GetDocumentSearchPageInfoList(documentNumnber, findText, cntUrl, isDown, isThisPageSearch);
                if (documentContentEntityList.Count == 0)
                {
                    // 下方向で見つからなかったら上に進む
                    documentContentEntityList = GetDocumentSearchPageInfoList(documentNumnber, findText, cntUrl, !isDown, true, false);
                    if (documentContentEntityList.Count == 0)
                    {
                        return null;
                    }
                }
            }
            else
            {
                // The upward search uses descending order so the nearest earlier page comes first.
                // Its fallback searches downward with >= in ascending order.
                documentContentEntityList = GetDocumentSearchPageInfoList(documentNumnber, findText, cntUrl, isDown, isThisPageSearch, false);
                if (documentContentEntityList.Count == 0)
                {
                    // 上方向で見つからなかったら下に進む
                    documentContentEntityList = GetDocumentSearchPageInfoList(documentNumnber, findText, cntUrl, !isDown, true);
                    if (documentContentEntityList.Count == 0)
                    {
                        return null;
                    }
                }
            }

            return documentContentEntityList[0];
        }


        /// <summary>
        /// ドキュメントのページ情報をリストで取得
        /// </summary>
        /// <param name="documentNumnber"></param>
        /// <param name="findText"></param>
        /// <param name="cntUrl"></param>
        /// <param name="isDown"></param>
        /// <param name="isThisPageSearch"></param>
        /// <param name="ASC"></param>
        /// <returns></returns>
        public List<DocumentContentEntity> GetDocumentSearchPageInfoList(string documentNumnber, string findText, string cntUrl, bool isDown, bool isThisPageSearch, bool ASC = true)
        {
            var dbManager = new DatabaseManager();

            // The operator comes from the flags: down gives >, up gives <, and isThisPageSearch
            // appends =. Example: isDown true, isThisPageSearch false and ASC give where cnt_page
            // > (page of cntUrl) order by cnt_page ASC.
            var downOrUp = "<";
            if (isDown)
            {
                downOrUp = ">";
            }
            if (isThisPageSearch)
            {
                downOrUp += "=";
            }
            var ascOrDesc = "ASC";
            if(!ASC)
            {
                ascOrDesc = "DESC";
            }

            var parameters = new Dictionary<string, object>();
            StringBuilder stringBuilderSql = new StringBuilder();
            stringBuilderSql.Append("select * from TBL_CONTENT ");
            stringBuilderSql.Append("where cnt_page " + downOrUp + " ");
            // The subquery takes the page of the row whose cnt_url equals cntUrl, with null bound
            // as an empty string. If no row has that URL, the comparison is against NULL and no
            // rows come back.
            stringBuilderSql.Append(" (select cnt_page from TBL_CONTENT where cnt_url = @CNT_URL) ");
            stringBuilderSql.Append("and cnt_text LIKE @FIND_TEXT ");
            stringBuilderSql.Append("order by cnt_page " + ascOrDesc + " ");
            string sql = stringBuilderSql.ToString();
            parameters.Add("@CNT_URL", cntUrl ?? string.Empty);
            // findText is wrapped in % for a substring match, so any % or _ inside it acts as a
            // wildcard. There is no catch here: database errors reach the caller.
            parameters.Add("@FIND_TEXT", "%" + findText + "%");
            var dbResults = dbManager.DbSelect(sql, parameters, documentNumnber, DbType.CONTENTS);

            List<DocumentContentEntity> documentContentEntityList = new List<DocumentContentEntity>();
            foreach (Dictionary<string, object> columnarAttribute in dbResults)
            {
                DocumentContentEntity documentContentEntity = new DocumentContentEntity(columnarAttribute);
                documentContentEntityList.Add(documentContentEntity);
            }
            return documentContentEntityList;
        }

        /// <summary>
        /// 現在のコンテンツのページ数を取得
        /// </summary>
        /// <param name="documentNumber"></param>
        /// <param name="navId"></param>
        /// <returns></returns>
        public int GetContentPage(string documentNumber, string navId)
        {
            // Resolves the navi id to its HTML URL, strips any #fragment (e.g. "p3.html#s1" gives
            // "p3.html"), and reads that URL's CNT_PAGE. With no matching row the result stays 1;
            // with several rows the last one's page wins. int.Parse throws on a non-numeric value.
            var url = GetHtmlUrl(documentNumber, navId);
            if(!string.IsNullOrWhiteSpace(url) && url.Contains("#"))
            {
                url = url.Substring(0, url.IndexOf('#'));
            }
            StringBuilder stringBuilderSql = new StringBuilder();
            stringBuilderSql.Append("select cnt_page from TBL_CONTENT where cnt_url = @CNT_URL; ");
            string sql = stringBuilderSql.ToString();
            var parameters = new Dictionary<string, object>();
            parameters.Add("@CNT_URL", url ?? string.Empty);

            var dbManager = new DatabaseManager();
            var dbResults = dbManager.DbSelect(sql, parameters, documentNumber, DbType.CONTENTS);

            int res =1;
            foreach (var dbResult in dbResults)
            {
                res = int.Parse(dbResult["CNT_PAGE"].ToString());
            }
            return res;
        }

        /// <summary>
        /// テスト用。ドキュメント番号を登録済みから一つ取得
        /// </summary>
        /// <returns></returns>
        public string GetDocumentNumberForTest()
        {
            string sql = "SELECT MAN_MODEL FROM TBL_MANUAL";
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            DatabaseManager dbManager = new DatabaseManager();
            Random random = new Random();
            // Picks one random model from the rows returned. With an empty result, Next(0, 0)
            // returns 0 and the index then throws.
            List<Dictionary<string, object>> dbResults = dbManager.DbSelect(sql, parameters, "", DbType.CONTENTS);

            return dbResults[random.Next(0, dbResults.Count)]["MAN_MODEL"].ToString();
        }

        /// <summary>
        /// テスト用。目次のナビゲーションIDをランダムで取得
        /// </summary>
        /// <param name="documentNumber"></param>
        /// <param name="generatingCount"></param>
        /// <returns></returns>
        public List<string> GetNaviIdListForTest(string documentNumber, int generatingCount)
        {
            List<string> resultList = new List<string>();
            // Each pass reruns the query and picks one random row, so the list has generatingCount
            // entries and may repeat navi ids.
            for (int i = 0; i<generatingCount; i++)
            {
                string sql = "SELECT TOC_NAVID FROM TBL_TOCS";
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                DatabaseManager dbManager = new DatabaseManager();
                Random random = new Random();
                List<Dictionary<string, object>> dbResults = dbManager.DbSelect(sql, parameters, documentNumber, DbType.TOCS);
                Dictionary<string, object> sliceResult = dbResults[random.Next(0, dbResults.Count)];
                resultList.Add(sliceResult["TOC_NAVID"].ToString());
            }
            return resultList;
        }

        /// <summary>
        /// 指定ドキュメントの検索情報テーブルから、ページIDの検索条件で取得結果を返す。
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="pageId"></param>
        /// <returns></returns>
        public List<DocumentFindIndexEntity> GetDocumentFindIndex(string docNumber, string pageId)
        {
            // Returns the find-table rows whose FND_NAVID equals pageId. A blank number or page id
            // gives an empty list, and an exception is printed and returns the rows gathered so
            // far.
            string sql = "SELECT * FROM TBL_FIND WHERE FND_NAVID = @PAGEID";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentFindIndexEntity> findeEntityIndexs = new List<DocumentFindIndexEntity>();
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return findeEntityIndexs;            // 空の戻り値を返す
            }
            docNumber = docNumber.ToUpperInvariant();
            if (string.IsNullOrWhiteSpace(pageId))
            {
                return findeEntityIndexs;
            }
            parameters.Add("@PAGEID", pageId);
            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.FIND);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentFindIndexEntity documentFindIndexEntity = new DocumentFindIndexEntity(columnarAttribute);
                    findeEntityIndexs.Add(documentFindIndexEntity);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentFindIndex: {0}", ex.Message);
            }
            return findeEntityIndexs;
        }

        /// <summary>
        /// 指定ドキュメント番号の目次情報リスト
        /// </summary>
        /// <param name="docNumber"></param>
        /// <param name="pageId"></param>
        /// <returns></returns>
        public List<DocumentTocEntity> GetDocumentTocIndexAllColumn(string docNumber, string pageId)
        {
            // The SQL has no WHERE clause, so every TBL_TOCS row of the document is returned.
            // pageId only decides, by being blank or not, whether the query runs.
            string sql = "SELECT * FROM TBL_TOCS ";
            DatabaseManager dbManager = new DatabaseManager();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<DocumentTocEntity> findeEntityIndexs = new List<DocumentTocEntity>();
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return findeEntityIndexs;            // 空の戻り値を返す
            }
            docNumber = docNumber.ToUpperInvariant();
            if (string.IsNullOrWhiteSpace(pageId))
            {
                return findeEntityIndexs;
            }
            parameters.Add("@PAGEID", pageId);
            try
            {
                List<Dictionary<string, object>> selectResult = dbManager.DbSelect(sql, parameters, docNumber, DbType.TOCS);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    DocumentTocEntity documentTocEntity = new DocumentTocEntity(columnarAttribute);
                    findeEntityIndexs.Add(documentTocEntity);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentFindIndexAllColumn: {0}", ex.Message);
            }
            return findeEntityIndexs;
        }

        /// <summary>
        /// ドキュメント数の取得
        /// </summary>
        /// <param name="documentDBAccessMode"></param>
        /// <param name="enumLanguageId"></param>
        /// <returns></returns>
        public int GetDocumentCount(DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto, CommonConst.EnumLanguageId enumLanguageId = CommonConst.EnumLanguageId.All)
        {
            List<DocumentEntity> documentEntities = new List<DocumentEntity>();
            // For All, the lists for every EnumLanguageId value except All are combined. For
            // Other, the lists for each EnumOtherLanguageId value are combined. Any other value
            // runs one query. The shared InstanceCommonModule.DocumentManager performs all these
            // queries.
            if (enumLanguageId == CommonConst.EnumLanguageId.All)
            {
                foreach (CommonConst.EnumLanguageId value in Enum.GetValues(typeof(CommonConst.EnumLanguageId)))
                {
                    if (value != CommonConst.EnumLanguageId.All)
                    {
                        documentEntities.AddRange(InstanceCommonModule.DocumentManager.GetDocumentInformation(value, documentDBAccessMode));
                    }
                }
            }
            else if (enumLanguageId == CommonConst.EnumLanguageId.Other)
            {
                foreach (CommonConst.EnumOtherLanguageId value in Enum.GetValues(typeof(CommonConst.EnumOtherLanguageId)))
                {
                    documentEntities.AddRange(InstanceCommonModule.DocumentManager.GetDocumentInformation(value, documentDBAccessMode));
                }
            }
            else
            {
                documentEntities = InstanceCommonModule.DocumentManager.GetDocumentInformation(enumLanguageId, documentDBAccessMode);
            }
            // Documents whose model appears in HelpDocumentStructEditor's list are dropped from
            // the count. The loop walks from the end so RemoveAt does not shift entries not yet
            // checked. Example: 5 entities, 2 of them listed, give 3.
            var docIds = InstanceCommonModule.HelpDocumentStructEditor.GetDocumentNumberList();
            // 仮想創建のドキュメントを除去する
            for (int i = documentEntities.Count -1; i >= 0;  i--)
            {
                var exists = false;
                foreach (var docId in docIds)
                {
                    if (documentEntities[i].ManualModel == docId)
                    {
                        exists = true;
                        break;
                    }
                }
                if(exists)
                {
                    documentEntities.RemoveAt(i);
                }
            }
            return documentEntities.Count;
        }

        /// <summary>
        /// 指定したイラスト各別を含んだドキュメント情報リストを取得する
        /// </summary>
        /// <param name="illustType"></param>
        /// <returns></returns>
        public List<DocumentEntity> GetDocumentInformationFromIllustType(string illustType,DocumentDBAccessMode documentDBAccessMode = DocumentDBAccessMode.Auto )
        {
            List<DocumentEntity> documentInformations = new List<DocumentEntity>();

            DatabaseManager dbManager = new DatabaseManager();
            List<Dictionary<string, object>> selectResult;
            Dictionary<string, object> parameters = new Dictionary<string, object>();

            var sql = "SELECT * FROM TBL_ILLUSTS WHERE ILS_TYPE = @ILS_TYPE";
            //イラスト目次のテーブルではタブ文字がコードに置き換わっているため、
            //呼び出し元から渡った検索情報のタブ文字がコードに置き換わっていない可能性がある。
            parameters.Add("@ILS_TYPE", illustType);
            // Create stores commas in type names as tabs, so a name such as "A,B" is held with a
            // tab in place of the comma and matches only when passed in that form.
            try
            {
                selectResult = dbManager.IndexDbSelect(sql, parameters, documentDBAccessMode);
                foreach (Dictionary<string, object> columnarAttribute in selectResult)
                {
                    // Each row yields an entity built from ILS_MANID parsed as an int. A value
                    // that does not parse throws, is printed, and ends the loop with the entities
                    // built so far. A manual listed under the type more than once appears more
                    // than once.
                    DocumentEntity documentInformation = new DocumentEntity(int.Parse(columnarAttribute["ILS_MANID"].ToString()));
                    if (documentInformation != null)
                    {
                        documentInformations.Add(documentInformation);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentManager.GetDocumentInformationFromIllustType: {0}", ex.Message);
            }
            return documentInformations;
        }
    }
}
