/*
 * Rebuilds document package files from data already stored in the document, PDF and attachment
 * folders. For each document number it finds the stored .mxml and zips it with its .msql
 * databases, an optional PDF and optional attachments into one archive in the output folder. It
 * records per number whether this worked. GetSourceFolderPath chooses each source folder: a given
 * root path wins over the mode, and otherwise the share or local database path is used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using IxleRio.Module.Common;

namespace IxleRio.Module.Documents
{
    /// <summary>
    /// 登録済み文書から文書ファイル（.sydalix／.empf）を出力フォルダに再生成する
    /// </summary>
    public class DocumentRegenerat
    {
        /// <summary>
        /// 指定した文書の登録済みデータ（文書・PDF・添付の各フォルダ）から、登録と逆の対応で文書ファイルを出力フォルダ直下に再生成する
        /// </summary>
        /// <param name="documentNumbers">文書番号のリスト</param>
        /// <param name="outputFolderPath">出力フォルダ</param>
        /// <param name="regeneratMode">再生成元のデータ</param>
        /// <param name="sourceRootPath">再生成元のルートフォルダ（共有データ・任意フォルダの場合）</param>
        /// <param name="isClearOutputFolder">出力フォルダを先に空にするかどうか</param>
        /// <returns>文書番号ごとの結果</returns>
        public Dictionary<string, bool> ExecDocumentRegenerat(List<string> documentNumbers, string outputFolderPath, CommonConstants.DocumentRegeneratMode regeneratMode, string sourceRootPath = null, bool isClearOutputFolder = false)
        {
            var result = new Dictionary<string, bool>();

            // Clearing removes the whole output folder first; without the flag, existing files
            // stay and only packages with the same names are replaced.
            if (isClearOutputFolder && Directory.Exists(outputFolderPath))
            {
                Directory.Delete(outputFolderPath, true);
            }
            Directory.CreateDirectory(outputFolderPath);

            foreach (string documentNumber in documentNumbers)
            {
                string folderName = IxleRioUtility.GetSydalixFolderName(documentNumber);
                bool isRegenerated = false;
                try
                {
                    // 登録先: 文書フォルダ\<文書番号>_<版数>.mxml と <文書番号>_<版数>-C/-F/-T.msql
                    string sydalixFolderPath = Path.Combine(GetSourceFolderPath(CommonConstants.eManualDataType.eManual, regeneratMode, sourceRootPath), folderName);
                    // Takes the first mxml named <number>_*; if the folder or file is missing, the
                    // document is reported as false without an exception.
                    string mxmlPath = Directory.Exists(sydalixFolderPath)
                        ? Directory.GetFiles(sydalixFolderPath, documentNumber + "_*.mxml", SearchOption.TopDirectoryOnly).FirstOrDefault()
                        : null;
                    if (mxmlPath != null)
                    {
                        // For number A123 and file A123_2.mxml this is A123_2, which names the
                        // PDF, the databases, the attachment xml and the package.
                        string versionFileName = Path.GetFileNameWithoutExtension(mxmlPath);
                        // PDFを持つ文書はempf（pelmetor\pdf\<文書番号>.pdf）として再生成する
                        string pdfPath = Path.Combine(GetSourceFolderPath(CommonConstants.eManualDataType.Pdf, regeneratMode, sourceRootPath), folderName, versionFileName + ".pdf");
                        // A PDF beside the document makes the package .empf; otherwise the
                        // standard extension from CommonConst is used.
                        string packagePath = Path.Combine(outputFolderPath, versionFileName + (File.Exists(pdfPath) ? ".empf" : CommonConst.consSydalixFileExtension));
                        // ZipArchiveMode.Create cannot open an existing file, so an old package is
                        // removed first; Delete does nothing if the file is absent.
                        File.Delete(packagePath);
                        using (ZipArchive archive = ZipFile.Open(packagePath, ZipArchiveMode.Create))
                        {
                            archive.CreateEntryFromFile(mxmlPath, "pelmetor/pelmetor.xml");
                            foreach (string databasePath in Directory.GetFiles(sydalixFolderPath, versionFileName + "-*.msql", SearchOption.TopDirectoryOnly))
                            {
                                // Entry names replace the version prefix with the bare number, so
                                // A123_2-C.msql becomes pelmetor/database/A123-C.msql.
                                archive.CreateEntryFromFile(databasePath, "pelmetor/database/" + documentNumber + Path.GetFileName(databasePath).Substring(versionFileName.Length));
                            }
                            if (File.Exists(pdfPath))
                            {
                                archive.CreateEntryFromFile(pdfPath, "pelmetor/pdf/" + documentNumber + ".pdf");
                            }
                            // 動画の文書: 添付フォルダの axml と、axml に記載されたファイル
                            string attachFolderPath = Path.Combine(GetSourceFolderPath(CommonConstants.eManualDataType.Attach, regeneratMode, sourceRootPath), folderName);
                            string attachXmlPath = Path.Combine(attachFolderPath, versionFileName + CommonConstants.AttachXmlFileExtension);
                            if (File.Exists(attachXmlPath))
                            {
                                archive.CreateEntryFromFile(attachXmlPath, "pelmetor/attach/" + Path.GetFileName(attachXmlPath));
                                // Each file listed in the axml is read from the attachment folder;
                                // a missing one throws, and the document is reported as false.
                                foreach (var attachItem in InstanceCommonModule.AttachStructEditor.LoadAttachStruct(attachXmlPath).Item)
                                {
                                    archive.CreateEntryFromFile(Path.Combine(attachFolderPath, attachItem.File), "pelmetor/attach/" + attachItem.File);
                                }
                            }
                        }
                        // Reached only after the archive has been closed without an exception.
                        isRegenerated = true;
                    }
                }
                catch (Exception exception)
                {
                    // Errors are handled per document: each is logged here, and then the loop goes
                    // on to the next number.
                    IxleRioUtility.WriteApplicationErrorLog("文書({0})の再生成に失敗しました。 {1} : {2}", documentNumber, exception.GetType().Name, exception.Message);
                }
                IxleRioUtility.WriteApplicationLog("文書({0})の再生成 → {1}", documentNumber, isRegenerated ? "成功" : "失敗");
                // Indexer assignment is used, so a repeated number overwrites its earlier result
                // instead of throwing.
                result[documentNumber] = isRegenerated;
            }

            return result;
        }

        /// <summary>
        /// 再生成元の種別ごとのフォルダ
        /// </summary>
        private static string GetSourceFolderPath(CommonConstants.eManualDataType dataType, CommonConstants.DocumentRegeneratMode regeneratMode, string sourceRootPath)
        {
            // A non-empty root path makes the mode irrelevant.
            if (!string.IsNullOrEmpty(sourceRootPath))
            {
                return IxleRioUtility.GetDatabaseContensFolderPath(dataType, sourceRootPath);
            }
            switch (regeneratMode)
            {
                case CommonConstants.DocumentRegeneratMode.ShareData:
                    return IxleRioUtility.GetDatabaseContensFolderPath(dataType, CommonConstants.DataAccessMode.SharePath);
                // Every mode except ShareData reads from the local path.
                default:
                    return IxleRioUtility.GetDatabaseContensFolderPath(dataType, CommonConstants.DataAccessMode.LocalPath);
            }
        }
    }
}
