/*
 * Maps a request URL onto a relative file path and gathers the document number, version, file
 * name, extension and MIME type from it. CanConvertUrlToFilePath must run first: it stores the
 * URL, splits the first path segment, and calls CanGetFilePath, which fills the path fields and
 * then calls SetContentType. Until that call, every property returns an empty string. Fields are
 * only overwritten, never cleared, so a second call on the same instance can keep values left by
 * the first. Exists then checks the relative path on disk.
 */
using System;
using System.Reflection;
using IxleRio.Module.Common;

namespace SyriRiaServiceServer.ServiceServer
{
    public class ContentsFileInfo
    {
        private string _docNumber = string.Empty;
        private string _docVersion = string.Empty;
        private string _relativePath = string.Empty;
        private string _contentsPath = string.Empty;
        private string _fileName = string.Empty;
        private string _fileExtention = string.Empty;
        /// <summary>
        /// Left empty when the URL resolves to the root path, because SetContentType is only
        /// reached when a file path was found.
        /// </summary>
        private string contentType = string.Empty;
        private string contentsUrl = string.Empty;

        public ContentsFileInfo()
        {
        }

        public string DocNumber
        {
            get
            {
                return _docNumber;
            }
        }

        public string DocVersion
        {
            get
            {
                return _docVersion;
            }
        }

        public string RelativePath
        {
            get
            {
                return _relativePath;
            }
        }

        public string ContentsPath
        {
            get
            {
                return _contentsPath;
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
        }

        public string FileExtention
        {
            get
            {
                return _fileExtention;
            }
        }

        public string ContentType
        {
            get
            {
                return contentType;
            }
        }

        public string ContentsUrl
        {
            get
            {
                return contentsUrl;
            }
        }

        public bool CanConvertUrlToFilePath(Uri url)
        {
            bool result = false;
            string message = string.Format("リクエストURLを絶対ファイルパスに変換するメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, GetType().Name, MethodBase.GetCurrentMethod().Name, url != null ? url.ToString() : string.Empty, message, string.Empty, null);
            if (url != null)
            {
                try
                {
                    // Stored before any parsing so that ContentsUrl holds the request even when
                    // conversion later fails.
                    contentsUrl = url.ToString();
                    message = string.Format("リクエストURL {0} の絶対ファイルパスへの変換を開始。", contentsUrl);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, GetType().Name, MethodBase.GetCurrentMethod().Name, url.ToString(), message, string.Empty, null);
                    // A root URL has only the "/" segment, so the folder is empty and DocNumber
                    // and DocVersion are left untouched.
                    string docFolder = url.Segments.Length >= 2 ? url.Segments[1].Replace("/", "") : "";
                    string docDirectory = docFolder.ToUpperInvariant();
                    if (!string.IsNullOrWhiteSpace(docDirectory))
                    {
                        // Only the first underscore splits the name: "A_B_C" gives number "A" and
                        // version "B_C". Both halves are upper-cased, while docFolder keeps its
                        // original case for the later path strip.
                        if (docDirectory.Contains("_"))
                        {
                            _docNumber = docDirectory.Substring(0, docDirectory.IndexOf("_"));
                            _docVersion = docDirectory.Substring(docDirectory.IndexOf("_") + 1);
                        }
                        else
                        {
                            _docNumber = docDirectory;
                        }
                    }
                    result = CanGetFilePath(url, docFolder);
                    message = string.Format("リクエストURL {0} を絶対ファイルパスに変換するメソッドの実行結果 → {1}", contentsUrl, result ? "成功" : "失敗");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, GetType().Name, MethodBase.GetCurrentMethod().Name, url.ToString(), message, string.Empty, null);
                    return result;
                }
                catch (Exception ex)
                {
                    message = string.Format("リクエストURLを絶対ファイルパスに変換するメソッドを実行。 → {0} : {1}", ex.GetType().Name, ex.Message);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, string.Empty, GetType().Name, MethodBase.GetCurrentMethod().Name, url.ToString(), message, string.Empty, null);
                    result = false;
                    message = string.Format("リクエストURL {0} を絶対ファイルパスに変換するメソッドの実行結果 → {1}", contentsUrl, result ? "成功" : "失敗");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, GetType().Name, MethodBase.GetCurrentMethod().Name, url.ToString(), message, string.Empty, null);
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// File.Exists with a relative path resolves it against the process's current directory, so
        /// the result depends on where the server was started.
        /// </summary>
        public bool Exists()
        {
            if (System.IO.File.Exists(_relativePath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the relative path by cutting the request, without its query and fragment, against
        /// an http base of the same host and port, then removes the document folder to get the
        /// contents path. For the example above, the relative path is "ab12_3/img/logo.PNG" and the
        /// contents path is "img/logo.PNG".
        /// </summary>
        private bool CanGetFilePath(Uri url, string docDirectory)
        {
            Uri baseUri = new Uri("http://" + url.Authority + "/");
            bool result;
            string baseUrl = baseUri.ToString();
            Uri openUrl = new Uri(url.GetLeftPart(UriPartial.Path));
            string openUrlString = openUrl.ToString();
            Uri relativeUri = baseUri.MakeRelativeUri(openUrl);
            _relativePath = relativeUri.ToString();
            string message = string.Format("URL {0} からドキュメント番号フォルダ {1} のファイルパスを取得できたかチェックするメソッドを実行。", baseUrl, docDirectory);
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, GetType().Name, MethodBase.GetCurrentMethod().Name, url.ToString(), message, string.Empty, null);
            // Replace removes every occurrence of "folder/", not only the leading one, and it
            // matches case-sensitively against the original-case folder name.
            _contentsPath = _relativePath.Replace(docDirectory + "/", string.Empty);
            if (!string.IsNullOrWhiteSpace(_relativePath) && !string.IsNullOrWhiteSpace(_contentsPath))
            {
                _fileName = System.IO.Path.GetFileName(_relativePath);
                // The extension is lower-cased so that it matches the lower-case cases in
                // SetContentType; for example, ".PNG" becomes ".png" and maps to image/png.
                _fileExtention = System.IO.Path.GetExtension(_relativePath).ToLower();
                SetContentType();
                result = true;
                message = string.Format("URL {0} からドキュメント番号フォルダ {1} のファイルパスを取得できたかチェックするメソッドの実行結果 → {2}", baseUrl, docDirectory, result ? "成功" : "失敗");
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, GetType().Name, MethodBase.GetCurrentMethod().Name, url.ToString(), message, string.Empty, null);
            }
            else if (string.IsNullOrWhiteSpace(baseUrl) == string.IsNullOrWhiteSpace(openUrlString) && string.IsNullOrWhiteSpace(_relativePath))
            {
                // Reached for the root URL: the base and the request are both non-blank, so the
                // first test compares false with false, and the relative path is empty; the result
                // is true even though no file name or content type is set.
                result = true;
                message = string.Format("URL {0} からドキュメント番号フォルダ {1} のファイルパスを取得できたかチェックするメソッドの実行結果 → {2}", baseUrl, docDirectory, result ? "成功" : "失敗");
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, GetType().Name, MethodBase.GetCurrentMethod().Name, url.ToString(), message, string.Empty, null);
            }
            else
            {
                result = false;
                message = string.Format("URL {0} からドキュメント番号フォルダ {1} のファイルパスを取得できたかチェックするメソッドの実行結果 → {2}", baseUrl, docDirectory, result ? "成功" : "失敗");
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, string.Empty, GetType().Name, MethodBase.GetCurrentMethod().Name, url.ToString(), message, string.Empty, null);
            }
            return result;
        }

        /// <summary>
        /// Picks a MIME type from the lower-cased extension; .print is served as HTML, and any
        /// unlisted or empty extension falls back to text/plain.
        /// </summary>
        private void SetContentType()
        {
            switch (_fileExtention)
            {
                case ".xhtml":
                case ".html":
                case ".htm":
                case ".print":
                    contentType = "text/html";
                    return;

                case ".css":
                    contentType = "text/css";
                    return;

                case ".js":
                    contentType = "text/javascript";
                    return;

                case ".json":
                    contentType = "application/json";
                    return;

                case ".xml":
                    contentType = "application/xml";
                    return;

                case ".gif":
                    contentType = "image/gif";
                    return;

                case ".jpg":
                case ".jpeg":
                    contentType = "image/jpeg";
                    return;

                case ".png":
                    contentType = "image/png";
                    return;

                case ".mp4":
                    contentType = "video/mp4";
                    return;

                case ".mp3":
                    contentType = "audio/mpeg";
                    return;

                case ".pdf":
                    contentType = "application/pdf";
                    return;

                case ".ico":
                    contentType = "image/vnd.microsoft.icon";
                    return;

                default:
                    contentType = "text/plain";
                    break;
            }
        }
    }
}
