using System;
using System.Collections.Generic;
using System.IO;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;

namespace IxleRio.Module.Documents
{
    /// <summary>
    /// 登録済み文書のデータを出力フォルダに再生成する
    /// </summary>
    public class DocumentRegenerat
    {
        /// <summary>
        /// 指定した文書のデータ（文書・PDF・添付・検索の各フォルダ）を出力フォルダに再生成する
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

            if (isClearOutputFolder && Directory.Exists(outputFolderPath))
            {
                Directory.Delete(outputFolderPath, true);
            }
            Directory.CreateDirectory(outputFolderPath);

            foreach (string documentNumber in documentNumbers)
            {
                string folderName = IxleRioUtility.GetSydalixFolderName(documentNumber);
                bool isRegenerated = false;
                foreach (CommonConstants.eManualDataType dataType in new[] { CommonConstants.eManualDataType.eManual, CommonConstants.eManualDataType.Pdf, CommonConstants.eManualDataType.Attach, CommonConstants.eManualDataType.Finds })
                {
                    string sourceFolderPath = Path.Combine(GetSourceFolderPath(dataType, regeneratMode, sourceRootPath), folderName);
                    if (!Directory.Exists(sourceFolderPath))
                    {
                        continue;
                    }
                    string destFolderPath = Path.Combine(outputFolderPath, folderName, Path.GetFileName(Path.GetDirectoryName(sourceFolderPath)));
                    isRegenerated = OperateFolder.CopyFolder(sourceFolderPath, destFolderPath);
                    if (!isRegenerated)
                    {
                        break;
                    }
                }
                IxleRioUtility.WriteApplicationLog("文書({0})の再生成 → {1}", documentNumber, isRegenerated ? "成功" : "失敗");
                result[documentNumber] = isRegenerated;
            }

            return result;
        }

        /// <summary>
        /// 再生成元の種別ごとのフォルダ
        /// </summary>
        private static string GetSourceFolderPath(CommonConstants.eManualDataType dataType, CommonConstants.DocumentRegeneratMode regeneratMode, string sourceRootPath)
        {
            if (!string.IsNullOrEmpty(sourceRootPath))
            {
                return IxleRioUtility.GetDatabaseContensFolderPath(dataType, Path.Combine(sourceRootPath, CommonConstants.RootDatabaseFolderName));
            }
            switch (regeneratMode)
            {
                case CommonConstants.DocumentRegeneratMode.ShareData:
                    return IxleRioUtility.GetDatabaseContensFolderPath(dataType, CommonConstants.DataAccessMode.SharePath);
                default:
                    return IxleRioUtility.GetDatabaseContensFolderPath(dataType, CommonConstants.DataAccessMode.LocalPath);
            }
        }
    }
}
