/*
 * Builds a list of XML download-list files to fetch, one entry per language, document type and
 * file type, and then downloads them one after another with a single WebClient. Callers first
 * register entries through the SetDownloadList overloads or SetSoftwearList; each path ends in
 * RegisterDownloadQueue, which derives the local file name, the local path, the remote URL and a
 * freshness state from any file already on disk. ExcecDownload then walks the accumulated list in
 * registration order. The secure or plain choice for URLs is read once from the viewer settings in
 * the constructor, and the shared queue list is only ever appended to.
 */
using IxleRio.Module.Common;
using IxleRio.Module.XML.XMLStruct;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace IxleRio.Module.Download
{
    /// <summary>
    /// SimpleFaSiteXmlDonwloader.cs
    /// FaSiteのXMLファイル（Emaリスト）のファイルダウンローダ
    /// Emaリスト以外のファイルをダウンロードするために
    /// やむなく新規に作成
    /// </summary>
#pragma warning disable 0618
    public class SimpleFaSiteXmlDonwloader
    {
        /// <summary>
        /// WebClientクラス
        /// </summary>
        private WebClient _viewerWebClient = null;

        /// <summary>
        /// ダウンロードキュー用リスト
        /// </summary>
        private List<DownloadListQueue> _downloadQueues = new List<DownloadListQueue>();

        /// <summary>
        /// 暗号化されているかどうか
        /// </summary>
        private bool _isSecure;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SimpleFaSiteXmlDonwloader()
        {
            // A single WebClient serves every download in ExcecDownload, one file at a time, and
            // SimpleWebClient hands out this same instance.
            _viewerWebClient = new WebClient();
            // Read only once, here: changing the secure-protocol setting later does not alter the
            // URLs of entries registered through this instance, because each RegisterDownloadQueue
            // call passes this stored flag to GetUrl.
            _isSecure = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).DownloadSetting.ProtocolSecure.IsSecure;
        }

        /// <summary>
        /// シンプルWEBダウンローダのWEBクライアント取得
        /// </summary>
        public WebClient SimpleWebClient
        {
            // Returns the shared client, so any header, proxy or credential a caller sets on it
            // applies to every file that ExcecDownload fetches afterwards.
            get { return _viewerWebClient; }
        }



        /// <summary>
        /// ダウンロード数取得
        /// </summary>
        /// <returns>ダウンロード数</returns>
        public int GetDownloadCount()
        {
            // Returns 0 for a null list; otherwise returns the number of registered entries, where
            // a repeated registration is counted each time it was added.
            if (_downloadQueues == null)
            {
                return 0;
            }

            return _downloadQueues.Count;
        }

        /// <summary>
        /// ダウンロード実行
        /// </summary>
        public void ExcecDownload()
        {

            // With nothing registered, the method returns without touching the network or the file
            // system.
            if (_downloadQueues.Count == 0)
            {
                return;
            }

            // Every entry in the list is fetched in registration order, and each call blocks until
            // its file has been written before the next one starts.
            foreach (DownloadListQueue downloadQueue in _downloadQueues)
            {
                string downloadUrl = downloadQueue.Url;
                string filePath = downloadQueue.FilePath;

                // The target folder has to exist before DownloadFile writes to it, so it is
                // created first; a failure in this step sits outside the try block and propagates
                // unwrapped.
                MakeDownloadFolder(filePath);
                try
                {
                    // An existing file at filePath is replaced by the response body.
                    _viewerWebClient.DownloadFile(downloadUrl, filePath);
                }
                catch (Exception e)
                {
                    // The first failure stops the loop: files already fetched stay on disk, later
                    // entries are not attempted, and the original exception is kept as
                    // InnerException with the local path added to the message.
                    throw new Exception("お知らせ情報用XMLのダウンロードで例外が発生:" + downloadQueue.FilePath, e);
                }
            }
        }

        /// <summary>
        /// フォルダのチェック
        /// 無ければ作る
        /// </summary>
        /// <param name="filePath"></param>
        private void MakeDownloadFolder(string filePath)
        {
            // GetDirectoryName strips the file name and keeps the folder part. For a path with no
            // folder part it returns an empty string, which Directory.CreateDirectory rejects with
            // an exception, so filePath must include a folder.
            string downloadFolPath = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(downloadFolPath))
            {
                // CreateDirectory also creates any missing parent folders along the way.
                Directory.CreateDirectory(downloadFolPath);
            }
        }

        /// <summary>
        /// ダウンロードリストのセット
        /// </summary>
        /// <param name="LanguageIds">言語ID配列</param>
        /// <param name="saveFolderPath">ファイルを保存するフォルダのパス。""の場合はアプリフォルダになる。</param>
        public void SetDownloadList(string[] LanguageIds, string saveFolderPath = "")
        {
            // Codes are processed in array order and each one appends its own entries, so a code
            // listed twice queues its files twice. A null array throws as soon as enumeration
            // starts.
            foreach (string id in LanguageIds)
            {
                SetDownloadList(id, saveFolderPath);
            }
        }

        /// <summary>
        /// ダウンロードリストのセット
        /// </summary>
        /// <param name="LanguageId">言語ID</param>
        /// <param name="saveFolderPath">ファイルを保存するフォルダのパス。""の場合はアプリフォルダになる。</param>
        public void SetDownloadList(string LanguageId, string saveFolderPath = "")
        {
            // Only these five codes get all six combinations of catalog, manual and techdata with
            // sydalix and empf. Going by the enum switch below, they are the codes produced for
            // English, ChineseSimplified, ChineseTraditional, Korea and Japanese.
            if (LanguageId == "0009" || LanguageId == "0004" || LanguageId == "0404" || LanguageId == "0012" || LanguageId == "0011")
            {
                // Registration order here sets the download order: catalog, then manual, then
                // techdata, with sydalix before empf in each pair.
                RegisterDownloadQueue(LanguageId, CommonConst.EnumDocType.catalog, CommonConst.EnumFileType.sydalix, saveFolderPath);
                RegisterDownloadQueue(LanguageId, CommonConst.EnumDocType.catalog, CommonConst.EnumFileType.empf, saveFolderPath);
                RegisterDownloadQueue(LanguageId, CommonConst.EnumDocType.manual, CommonConst.EnumFileType.sydalix, saveFolderPath);
                RegisterDownloadQueue(LanguageId, CommonConst.EnumDocType.manual, CommonConst.EnumFileType.empf, saveFolderPath);
                RegisterDownloadQueue(LanguageId, CommonConst.EnumDocType.techdata, CommonConst.EnumFileType.sydalix, saveFolderPath);
                RegisterDownloadQueue(LanguageId, CommonConst.EnumDocType.techdata, CommonConst.EnumFileType.empf, saveFolderPath);
            }
            else if (LanguageId == "0007" || LanguageId == "0010")
            {
                // German ("0007") and Italian ("0010") get only the manual/sydalix entry, matching
                // GetUrl, which has an address only for that pair in these two languages. Any
                // other code, including the empty string produced for an unmapped enum value,
                // registers nothing and raises no error.
                RegisterDownloadQueue(LanguageId, CommonConst.EnumDocType.manual, CommonConst.EnumFileType.sydalix, saveFolderPath);
            }

        }

        /// <summary>
        /// ダウンロードリストのセット
        /// </summary>
        /// <param name="languageIdList">言語ID配列</param>
        /// <param name="saveFolderPath">ファイルを保存するフォルダのパス。""の場合はアプリフォルダになる。</param>
        public void SetDownloadList(List<CommonConst.EnumLanguageId> languageIdList, string saveFolderPath = "")
        {
            // Works like the array overload: a null list throws on enumeration, and each enum
            // value is converted to its string code before anything is queued.
            foreach (CommonConst.EnumLanguageId id in languageIdList)
            {
                SetDownloadList(id, saveFolderPath);
            }
        }

        /// <summary>
        /// ダウンロードリストのセット
        /// </summary>
        /// <param name="languageId">言語ID</param>
        /// <param name="saveFolderPath">ファイルを保存するフォルダのパス。""の場合はアプリフォルダになる。</param> 
        public void SetDownloadList(CommonConst.EnumLanguageId languageId, string saveFolderPath = "")
        {
            // Stays empty for any enum value without a case below, and the string overload then
            // queues nothing for it. Example: Italian becomes "0010", which yields one
            // manual/sydalix entry; English becomes "0009", which yields six entries.
            string languageCode = "";
            switch (languageId)
            {
                case CommonConst.EnumLanguageId.Japanese:
                    {
                        languageCode = "0011";
                        break;
                    }

                case CommonConst.EnumLanguageId.English:
                    {
                        languageCode = "0009";
                        break;
                    }
                case CommonConst.EnumLanguageId.German:
                    {
                        languageCode = "0007";
                        break;
                    }
                case CommonConst.EnumLanguageId.Italian:
                    {
                        languageCode = "0010";
                        break;
                    }
                case CommonConst.EnumLanguageId.Korea:
                    {
                        languageCode = "0012";
                        break;
                    }
                case CommonConst.EnumLanguageId.ChineseSimplified:
                    {
                        languageCode = "0004";
                        break;
                    }
                case CommonConst.EnumLanguageId.ChineseTraditional:
                    {
                        languageCode = "0404";
                        break;
                    }
            }

            SetDownloadList(languageCode, saveFolderPath);
        }

        /// <summary>
        /// ダウンロードリストのセット
        /// </summary>
        /// <param name="saveFolderPath">ファイルを保存するフォルダのパス。""の場合はアプリフォルダになる。</param> 
        public void SetSoftwearList(string saveFolderPath = "")
        {
            // The software entry uses an empty language code, which reaches GetUrl's default case
            // and GetFileName's fixed version-list name. Calling this twice queues the same file
            // twice.
            RegisterDownloadQueue(string.Empty, CommonConst.EnumDocType.software, CommonConst.EnumFileType.zip, saveFolderPath);
        }

        /// <summary>
        /// リストにダウンロード情報を登録する
        /// </summary>
        /// <param name="languageId">言語ID</param>
        /// <param name="docType">ドキュメントタイプ</param>
        /// <param name="fileType">ファイルタイプ</param>
        /// <param name="saveFolderPath">ファイルを保存するフォルダのパス。""の場合はアプリフォルダになる。</param>
        private void RegisterDownloadQueue(string languageId, CommonConst.EnumDocType docType, CommonConst.EnumFileType fileType, string saveFolderPath = "")
        {
            // Example: "0011", manual, empf gives "manual_empf_ja.xml", saved under
            // CommonConst.cnsFolderDownload unless a folder is given.
            string fileName = GetFileName(languageId, docType, fileType);

            //eManualViewer.exeの場所に
            string filePath = Path.Combine(CommonConst.cnsFolderDownload, fileName);
            // Only the exact empty string selects the default folder. A null folder is not equal
            // to "", so it reaches Path.Combine, which throws ArgumentNullException.
            if (saveFolderPath != "")
            {
                //指定されたフォルダに受信ファイルを保存する。
                filePath = Path.Combine(saveFolderPath, fileName);
            }


            // Freshness is measured from the file at filePath before anything is downloaded, so
            // Downloaded describes the local copy as it was at registration time. A combination
            // GetUrl does not know gets an empty Url here, and no check is made at this point.
            DownloadListQueue addDownloadListQueue = new DownloadListQueue()
            {
                Url = GetUrl(_isSecure, languageId, docType, fileType),
                FilePath = filePath,
                LanguageId = languageId,
                DocType = docType,
                FileType = fileType,
                Downloaded = CheckUpdateTimeSpan(filePath, docType)
            };

            // New entries are appended at the end, ExcecDownload processes them in this order, and
            // nothing in this class ever removes an entry.
            _downloadQueues.Add(addDownloadListQueue);
        }

        /// <summary>
        /// ダウンロードファイル名のセット
        /// </summary>
        /// <param name="languageId">言語ID</param>
        /// <param name="docType">ドキュメントタイプ</param>
        /// <param name="fileType">ファイルタイプ</param>
        /// <returns></returns>
        private string GetFileName(string languageId, CommonConst.EnumDocType docType, CommonConst.EnumFileType fileType)
        {
            string fileName;

            // Enum member names are used verbatim in the file name, so renaming an EnumDocType or
            // EnumFileType member changes the local file name, and files saved under the old name
            // are no longer found by CheckUpdateTimeSpan.
            string docKey = docType.ToString();
            string strFileType = fileType.ToString();

            //拡張子
            string extension = "";
            // Maps the numeric code to a short language tag for the file name. An unlisted code
            // leaves the tag empty, which gives names such as "manual_sydalix_.xml".
            switch (languageId)
            {
                case "0009":
                    {
                        extension = "en";
                        break;
                    }
                case "0007":
                    {
                        extension = "de";
                        break;
                    }
                case "0010":
                    {
                        extension = "it";
                        break;
                    }
                case "0004":
                    {
                        extension = "zh-CN";
                        break;
                    }
                case "0404":
                    {
                        extension = "zh-TW";
                        break;
                    }
                case "0012":
                    {
                        extension = "ko";
                        break;
                    }
                case "0011":
                    {
                        extension = "ja";
                        break;
                    }
            }
            // Software entries ignore the language and file type and always use one fixed file
            // name, so every software registration writes to the same local file.
            if (docType == CommonConst.EnumDocType.software)
            {
                fileName = "eManualViewerVerlist.xml";
            }
            else
            {
                // Example: techdata, empf, "0404" gives "techdata_empf_zh-TW.xml".
                fileName = docKey + "_" + strFileType + "_" + extension + ".xml";
            }
            return fileName;
        }

        /// <summary>
        /// ダウンロードURLのセット
        /// </summary>
        /// <param name="isSecure">暗号化の有無</param>
        /// <param name="languageId">言語ID</param>
        /// <param name="docType">ドキュメントタイプ</param>
        /// <param name="fileType">ファイルタイプ</param>
        /// <returns></returns>
        private string GetUrl(bool isSecure, string languageId, CommonConst.EnumDocType docType, CommonConst.EnumFileType fileType)
        {
            // Returns a fixed address for the exact combination of language code, document type,
            // file type and secure flag. In the five full-language blocks the secure flag picks
            // between an https variant and an http variant of each entry. Any combination without
            // a match breaks out of its case and ends at the empty string returned at the bottom.
            switch (languageId)
            {
                // The twelve checks cover catalog, manual and techdata, each with both file types
                // and both flag values. Any other document type, such as software, falls through
                // to the break.
                case "0009":
                    {
                        if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/catalog/en.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/catalog/en.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/catalog/en.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/catalog/en.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/en.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/en.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/en.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/en.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/techdata/en.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/techdata/en.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/techdata/en.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/techdata/en.xml";
                        }
                        break;
                    }
                // German and Italian share one address, returned for manual/sydalix only and
                // always over https whatever isSecure says; every other combination falls through
                // to an empty result.
                case "0007":
                                {
                        if (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                        {
                            return "https://emea.fa-vendor.example/fa/e-manuals/emalist.xml";
                        }
                        break;
                    }
                // Returns the same single address as "0007", under the same manual/sydalix
                // condition.
                case "0010":
                {
                        if (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                        {
                            return "https://emea.fa-vendor.example/fa/e-manuals/emalist.xml";
                        }
                        break;
                    }
                // Same twelve-check layout as "0009", with its own server file for each
                // combination.
                case "0004":
                {
                    if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                    {
                        return "https://www.fa-vendor.example/fa/ssl/list/v121/catalog/zh1.xml";
                    }
                    if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                    {
                        return "http://www.fa-vendor.example/fa/list/v121/catalog/zh1.xml";
                    }
                    if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                    {
                        return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/catalog/zh1.xml";
                    }
                    if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                    {
                        return "http://www.fa-vendor.example/fa/list_empf/v121/catalog/zh1.xml";
                    }
                    if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                    {
                        return "https://www.fa-vendor.example/fa/ssl/list/v121/zh1.xml";
                    }
                    if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                    {
                        return "http://www.fa-vendor.example/fa/list/v121/zh1.xml";
                    }
                    if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                    {
                        return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/zh1.xml";
                    }
                    if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                    {
                        return "http://www.fa-vendor.example/fa/list_empf/v121/zh1.xml";
                    }
                    if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                    {
                        return "https://www.fa-vendor.example/fa/ssl/list/v121/techdata/zh1.xml";
                    }
                    if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                    {
                        return "http://www.fa-vendor.example/fa/list/v121/techdata/zh1.xml";
                    }
                    if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                    {
                        return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/techdata/zh1.xml";
                    }
                    if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                    {
                        return "http://www.fa-vendor.example/fa/list_empf/v121/techdata/zh1.xml";
                    }
                    break;
                }
                // Same twelve-check layout as "0009", with its own server file for each
                // combination.
                case "0404":
                    {
                        if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/catalog/zh2.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/catalog/zh2.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/catalog/zh2.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/catalog/zh2.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/zh2.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/zh2.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/zh2.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/zh2.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/techdata/zh2.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/techdata/zh2.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/techdata/zh2.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/techdata/zh2.xml";
                        }
                        break;
                    }
                // Same twelve-check layout as "0009", with its own server file for each
                // combination.
                case "0012":
                    {
                        if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/catalog/ko.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/catalog/ko.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/catalog/ko.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/catalog/ko.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/ko.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/ko.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/ko.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/ko.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/techdata/ko.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/techdata/ko.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/techdata/ko.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/techdata/ko.xml";
                        }
                        break;
                    }
                // Same twelve-check layout as "0009", with its own server file for each
                // combination.
                case "0011":
                    {
                        if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/catalog/ja.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/catalog/ja.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/catalog/ja.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/catalog/ja.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/ja.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/ja.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/ja.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/ja.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list/v121/techdata/ja.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix))
                        {
                            return "http://www.fa-vendor.example/fa/list/v121/techdata/ja.xml";
                        }
                        if (isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "https://www.fa-vendor.example/fa/ssl/list_empf/v121/techdata/ja.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf))
                        {
                            return "http://www.fa-vendor.example/fa/list_empf/v121/techdata/ja.xml";
                        }
                        break;
                    }
                // Reached by the empty code that SetSoftwearList passes and by any unknown code;
                // only the software/zip pair yields an address here.
                default:
                    {
                        if (isSecure && (docType == CommonConst.EnumDocType.software && fileType == CommonConst.EnumFileType.zip))
                        {
                            return "https://www.fa-vendor.example/dl/fa/software/update/eManualViewerVerlist.xml";
                        }
                        if (!isSecure && (docType == CommonConst.EnumDocType.software && fileType == CommonConst.EnumFileType.zip))
                        {
                            return "http://www.fa-vendor.example/dl/fa/software/update/eManualViewerVerlist.xml";
                        }
                        break;
                    }
            }

            // An empty string means no address was found; RegisterDownloadQueue stores it without
            // checking.
            return string.Empty;
        }

        /// <summary>
        /// ダウンロードリストの更新を判断
        /// </summary>
        /// <returns>更新チェック結果</returns>
        private CommonConst.EnumDownloadListState CheckUpdateTimeSpan(string filePath, CommonConst.EnumDocType docType)
        {
            // Classifies the local copy as notDownloaded when there is no file,
            // latestVersionDownloaded when its timestamp is less than one day old, and
            // oldVersionDownloaded when it is older, cannot be parsed, or cannot be read.
            CommonConst.EnumDownloadListState downloadListState;
            DateTime xmlFileTime;
            // Both sides of the subtraction below are in UTC, so the one-day threshold is not
            // shifted by the local time zone or by daylight-saving changes.
            DateTime nowTime = DateTime.UtcNow;

            // A new manager is created on each call and is used only in the non-software branch.
            DownloadListManager downloadListManager = new DownloadListManager();

            // A missing file skips all parsing and reports notDownloaded.
            if (File.Exists(filePath))
            {
                try
                {
                    if (docType == CommonConst.EnumDocType.software)
                    {
                        //常にupdateがDateTime.Now.AddDay(0)になるため
                        //ファイルから最終更新日時を取得
                        FileInfo fileInfo = new FileInfo(filePath);
                        // The UTC write time of the file on disk stands in for the list's own
                        // update stamp.
                        xmlFileTime = fileInfo.LastWriteTimeUtc;
                    }
                    else
                    {
                        //XMLファイルから最終更新日時を取得
                        DownloadListStruct faxml = downloadListManager.LoadDownloadListXml(filePath);
                        // A null result from LoadDownloadListXml counts as stale and returns at
                        // once, without the age check.
                        if (faxml != null)
                        {
                            // Update is parsed with the current culture, and a string without an
                            // offset is taken as local time before conversion to UTC. A null or
                            // malformed value throws, and the catch below treats the file as
                            // stale.
                            xmlFileTime = DateTime.Parse(faxml.Update).ToUniversalTime();
                        }
                        else
                        {
                            return CommonConst.EnumDownloadListState.oldVersionDownloaded;
                        }
                    }
                    // Example: a list stamped 30 hours ago gives 1.25 days and is stale, while one
                    // stamped 20 hours ago gives about 0.83 days and counts as latest. A timestamp
                    // in the future gives a negative span and also counts as latest.
                    TimeSpan subtractionTime = nowTime - xmlFileTime;

                    // The comparison is inclusive, so a list exactly 24 hours old already counts
                    // as stale.
                    if (subtractionTime.TotalDays >= 1)
                    {
                        //1日以上前の場合は更新必要
                        downloadListState = CommonConst.EnumDownloadListState.oldVersionDownloaded;
                    }
                    else
                    {
                        downloadListState = CommonConst.EnumDownloadListState.latestVersionDownloaded;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is only written to the console, and the entry is marked stale,
                    // so a corrupt or locked local file does not stop registration.
                    Console.WriteLine("CheckUpdateTimeSpan: {0}", ex.ToString());
                    downloadListState = CommonConst.EnumDownloadListState.oldVersionDownloaded;
                }

            }
            else
            {
                //ファイルが存在しない
                downloadListState = CommonConst.EnumDownloadListState.notDownloaded;
            }
            return downloadListState;
        }
    }
#pragma warning restore 0618
}
