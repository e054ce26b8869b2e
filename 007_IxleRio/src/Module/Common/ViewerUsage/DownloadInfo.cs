/*
 * A lazily created single instance that holds the chosen download method and builds a hex
 * parameter recording which document kinds the manual database stores for seven languages.
 * GetDocumentStoredInfoBinary gives four bits per language. The resulting 28 bits are followed by
 * reserved and extension zeros, the download method digit and three zero bits, and the whole
 * binary string is printed as ten hex digits.
 */
using IxleRio.Module.Common;
using System;
using System.Text;

namespace IxleRio.Module.Common.ViewerUsage
{
    public class DownloadInfo
    {
        private static DownloadInfo _downloadInfo;
        private DownloadInfo() { }

        /// <summary>
        /// インスタンスの取得
        /// </summary>
        public static DownloadInfo GetInstance()
        {
            // Created on the first call with no locking.
            if (_downloadInfo == null)
                _downloadInfo = new DownloadInfo();

            return _downloadInfo;
        }

        public CommonConstants.DownloadMethod DownloadMethod { get; private set; }

        public void SetDownloadMethod(CommonConstants.DownloadMethod downloadMethod)
        {
            this.DownloadMethod = downloadMethod;
        }

        public string GetUrlParamaterHex()
        {
            var uiLanguageId0String = GetDocumentStoredInfoBinary(CommonConst.EnumLanguageId.Japanese);
            var uiLanguageId1String = GetDocumentStoredInfoBinary(CommonConst.EnumLanguageId.English);
            var uiLanguageId2String = GetDocumentStoredInfoBinary(CommonConst.EnumLanguageId.ChineseSimplified);
            var uiLanguageId3String = GetDocumentStoredInfoBinary(CommonConst.EnumLanguageId.ChineseTraditional);
            var uiLanguageId4String = GetDocumentStoredInfoBinary(CommonConst.EnumLanguageId.Korea);
            var uiLanguageId5String = GetDocumentStoredInfoBinary(CommonConst.EnumLanguageId.German);
            var uiLanguageId6String = GetDocumentStoredInfoBinary(CommonConst.EnumLanguageId.Italian);
			var reservedArea = "0000";
            var ext = "0000";
            // The method's integer value is written as decimal text into the binary string, so the
            // base-2 parse succeeds only when that value is 0 or 1.
            var downloadMethod = String.Format("{0}", (int)this.DownloadMethod);
			var hashAlgo = "000";

            // There are 28 language bits plus 4, 4, 1 and 3 bits, 40 in all, so X10 gives exactly
            // ten digits. Example: if Japanese has only catalog and manual stored and the method
            // is 1, the result is "C000000008".
            return System.Convert.ToInt64(uiLanguageId0String + uiLanguageId1String + uiLanguageId2String + uiLanguageId3String + uiLanguageId4String + uiLanguageId5String + uiLanguageId6String + reservedArea + ext + downloadMethod + hashAlgo, 2).ToString("X10");
        }

        private string GetDocumentStoredInfoBinary(CommonConst.EnumLanguageId lang)
        {
            StringBuilder binaryString = new StringBuilder();

            // Bits go in the order catalog, manual, technews-or-techdata, then a reserved zero, so
            // for each language up to four database queries run, since the OR skips techdata when
            // technews is found.
            binaryString.Append(String.Format("{0}", GetDocumentStoredInfoFlag(lang, CommonConst.EnumDocType.catalog)));
            binaryString.Append(String.Format("{0}", GetDocumentStoredInfoFlag(lang, CommonConst.EnumDocType.manual)));
            if (GetDocumentStoredInfoFlag(lang, CommonConst.EnumDocType.technews) == 1 || GetDocumentStoredInfoFlag(lang, CommonConst.EnumDocType.techdata) == 1)
                binaryString.Append("1");
            else
                binaryString.Append("0");
            binaryString.Append("0"); // 予備
            return binaryString.ToString();
        }

        private int GetDocumentStoredInfoFlag(CommonConst.EnumLanguageId lang, CommonConst.EnumDocType docType)
        {
            // A flag is 1 when the manual database returns at least one row for the language and
            // document type, and 0 when it returns null or none.
            var dbColumn = InstanceCommonModule.DbInfoTblManual.GetDocumentTblInfo(lang, docType);

            if (dbColumn == null || dbColumn.Count <= 0)
                return 0;

            return 1;
        }
    }
}
