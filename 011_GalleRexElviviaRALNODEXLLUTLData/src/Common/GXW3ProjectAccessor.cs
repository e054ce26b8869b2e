/*
 * Wraps one GXW3CallProject from GXW3CallLib behind a single shared GXW3ProjectAccessor and turns
 * each library call into an int result. 0 means success, nonzero codes are compared with
 * GXW3OpenIfError values, and any exception becomes CALL_ERROR_INTERNAL, -999. Calls need an
 * order: GetInstance, then Initialize to build the project object, then an open method with a
 * callID buffer that every later call also receives, and finally CloseProject. If Initialize
 * fails, the object stays null, so the instance methods throw inside their try blocks and return
 * -999. Static helpers read a PLCopen XML file into the program, POU and safety lists that
 * ExportPlcFormatGvlAndPrgData takes, and read a CRC stored in a program file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib;
using System.Xml;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>GX Works3プロジェクトアクセサクラス</summary>
    public class GXW3ProjectAccessor
    {
        /// <summary>GX Works3 OpenIFプロジェクトのインスタンスを管理するオブジェクト</summary>
        private GXW3CallProject m_gxw3Project;

        /// <summary>シングルトンのインスタンスを管理するオブジェクト</summary>
        private static GXW3ProjectAccessor m_instance = null;

        /// <summary>OpenIF API配下を対応しているか否か確認するためのディクショナリ</summary>
        private Dictionary<uint, bool> m_openIFApiSupportDic = new Dictionary<uint, bool>();

        /// <summary>コンストラクタ</summary>
        protected GXW3ProjectAccessor()
        {
        }

        /// <summary>シングルトンのインスタンスを取得するメソッド</summary>
        /// <returns>シングルトンのインスタンス</returns>
        public static GXW3ProjectAccessor GetInstance()
        {
            // The instance is created lazily on the first call and then reused, so every caller
            // shares one m_gxw3Project and one API support cache. The protected constructor keeps
            // code outside the class hierarchy from making another copy with new.
            if (m_instance == null)
            {
                m_instance = new GXW3ProjectAccessor();
            }
            return m_instance;
        }

        /// <summary>初期化メソッド</summary>
        public void Initialize()
        {
            // Thanks to the null test, Initialize does nothing once a project object exists, so
            // repeated calls neither recreate the OpenIF object nor reset it.
            try
            {
                // GX Works3 OpenIFプロジェクトのインスタンスを生成
                if (this.m_gxw3Project == null)
                {
                    // The object is assigned before its two initialization calls run. If either
                    // call throws, the field must be set back to null; otherwise a
                    // half-initialized object would pass the null test and never be initialized
                    // again.
                    this.m_gxw3Project = new GXW3CallProject();
                    // 初期化
                    this.m_gxw3Project.Initialize();
                    // データ変換情報初期化
                    this.m_gxw3Project.InitializeEX("default");
                }
            }
            catch (Exception)
            {
                // 初期化に失敗したインスタンスは破棄し、次回呼び出し時に再初期化する
                this.m_gxw3Project = null;
            }
        }

        /// <summary>プロジェクトを開くメソッド</summary>
        /// <param name="gxw3ProjectPath">プロジェクトファイルのパス</param>
        /// <param name="callID">コールIDの領域</param>
        /// <returns>実行結果</returns>
        public int OpenProject(string gxw3ProjectPath, byte[] callID)
        {
            // callID is passed to the library by ref, but only this method's own parameter can be
            // replaced that way. The caller keeps its original array and sees only what the
            // library writes into that array.
            try
            {
                // GX Works3 OpenIFがエラーを返した場合に表示する画面を非表示に
                int iShowErrorDialog = 1;
                // 入力バッファが足りなくてセットできなかったサイズ
                int dwSetBufSize = 0;
                // プロジェクトを開く
                this.m_gxw3Project.OpenProject(gxw3ProjectPath, 300, 2, ref callID, ref iShowErrorDialog, ref dwSetBufSize);
                // The library reports its outcome through dwSetBufSize, so that ref value, 0
                // before the call, is the result: 0 for success, otherwise a code comparable with
                // GXW3OpenIfError.
                return dwSetBufSize;
            }
            catch (Exception)
            {
                // Any exception maps to -999, including the NullReferenceException raised when
                // Initialize never succeeded, so callers handle a single internal-error code.
                return (int)GXW3OpenIfError.CALL_ERROR_INTERNAL;
            }
        }

        /// <summary>プロジェクトを閉じるメソッド</summary>
        /// <param name="callID">コールIDの領域</param>
        /// <returns>実行結果</returns>
        public int CloseProject(byte[] callID)
        {
            try
            {
                // 出力バッファが足りなくて取得できなかったサイズ
                int dwGetBufSize = 0;
                // プロジェクトを閉じる
                this.m_gxw3Project.CloseProject(callID, 4, ref dwGetBufSize);
                // A nonzero code from the first attempt is kept as the result unless it is one of
                // the two transient codes, 4103 busy or 4102 no response; only those start the
                // retry loop.
                if (dwGetBufSize != 0)
                {
                    // 通信中の場合は１秒後にリトライを10回繰り返す
                    if ((int)GXW3OpenIfError.CALL_ERROR_IS_BUSY == dwGetBufSize ||
                        (int)GXW3OpenIfError.CALL_ERROR_NOT_RESPONSE == dwGetBufSize)
                    {
                        // With a 1000 ms pause before each of up to 10 retries, this method can
                        // block its thread for about ten seconds plus the time of eleven close
                        // calls.
                        const int SLEEP_SEC = 1000;
                        const int MAX_RETRY_NUM = 10;
                        for (int i = 0; i < MAX_RETRY_NUM; i++)
                        {
                            Thread.Sleep(SLEEP_SEC);
                            // プロジェクトを閉じる
                            this.m_gxw3Project.CloseProject(callID, 4, ref dwGetBufSize);
                            // The loop stops at the first code that is not transient, whether
                            // success or another error. If all ten retries still get busy or no
                            // response, that last code is returned.
                            if ((int)GXW3OpenIfError.CALL_ERROR_IS_BUSY != dwGetBufSize &&
                                (int)GXW3OpenIfError.CALL_ERROR_NOT_RESPONSE != dwGetBufSize)
                            {
                                break;
                            }
                        }
                    }
                }
                return dwGetBufSize;
            }
            catch (Exception)
            {
                return (int)GXW3OpenIfError.CALL_ERROR_INTERNAL;
            }
        }

        /// <summary>プロジェクトのPLCタイプを取得する</summary>
        /// <param name="callID">コールIDの領域</param>
        /// <param name="plcType">PLCタイプ:出力結果</param>
        /// <param name="plcSeries">PLCシリーズ:出力結果</param>
        /// <returns>実行結果</returns>
        public int GetPlcType(byte[] callID, ref uint plcType, ref uint plcSeries)
        {
            try
            {
                // 出力バッファが足りなくて取得できなかったサイズ
                int getBufSize = 0;
                // プロジェクトのPLCタイプを取得する
                this.m_gxw3Project.GetPlcType(callID, ref plcType, ref plcSeries, ref getBufSize);
                return getBufSize;
            }
            catch (Exception)
            {
                // On an exception, plcType and plcSeries keep whatever the caller or the library
                // last put in them, so after -999 they carry no result.
                return (int)GXW3OpenIfError.CALL_ERROR_INTERNAL;
            }
        }

        /// <summary>オブジェクトをXMLファイルにエクスポートする</summary>
        /// <param name="callID">コールIDの領域</param>
        /// <param name="exportFilePath">エクスポート先ファイルパス</param>
        /// <param name="objectName">オブジェクト名</param>
        /// <param name="objectType">オブジェクトの種類</param>
        /// <returns>実行結果</returns>
        public int ExportObjectXml(byte[] callID, string exportFilePath, string objectName, int objectType)
        {
            // iOutputType and iExModeType are fixed for every export. Of the two size outputs,
            // only dwSetBufSize decides the result; dwGetBufSize is filled but never returned.
            try
            {
                // 出力情報のタイプ
                int iOutputType = 1;
                // 拡張モードタイプ
                int iExModeType = 0;
                // 出力バッファが足りなくて取得できなかったサイズ
                int dwGetBufSize = 0;
                // 入力バッファが足りなくてセットできなかったサイズ
                int dwSetBufSize = 0;
                // オブジェクトをXMLファイルにエクスポートする
                this.m_gxw3Project.ExportObjectXmlExt(callID, exportFilePath, iOutputType, objectName, objectType, iExModeType, ref dwGetBufSize, ref dwSetBufSize);
                // 対象外のオブジェクト指定時を正常終了として扱う
                if ((int)GXW3OpenIfError.CALL_ERROR_OBJECTS_SKIPPED == dwSetBufSize)
                {
                    // CALL_ERROR_OBJECTS_SKIPPED, 6401, is turned into 0, so a skipped object
                    // reaches the caller as plain success, no different from an exported one;
                    // every other code passes through unchanged.
                    dwSetBufSize = 0;
                }
                return dwSetBufSize;
            }
            catch (Exception)
            {
                return (int)GXW3OpenIfError.CALL_ERROR_INTERNAL;
            }
        }

        /// <summary>PLC形式フォーマットの共有ラベル・プログラムファイルを指定フォルダにプログラム格納用フォルダを作って出力する</summary>
        /// <param name="callID">コールIDの領域</param>
        /// <param name="exportFolderPath">エクスポート先フォルダパス</param>
        /// <param name="programFileNameList">プログラムファイル名の</param>
        /// <returns>実行結果</returns>
        public int ExportPlcFormatGvlAndPrgData(byte[] callID, string exportFolderPath, List<string> programFileNameList, List<string> programTypeList)
        {
            try
            {
                // 出力バッファが足りなくて取得できなかったサイズ
                int getBufSize = 0;

                // 共有ラベル名リストを取得
                string[] globalLabelListNames = null;
                // The global label names are read first, so an error there is returned before any
                // export starts. globalLabelListNames stays null if the library does not set it.
                this.m_gxw3Project.GetGlobalLabelListNames(callID, ref globalLabelListNames, ref getBufSize);
                if (getBufSize != 0)
                {
                    return getBufSize;
                }
                // 共有ラベルが0件でなければ共有ラベルの出力が必要
                bool outputGvl = false;
                // Both null and an empty array mean there are no global labels, and in that case
                // no GLBLINF entry is added.
                if (globalLabelListNames != null && globalLabelListNames.Length != 0)
                {
                    outputGvl = true;
                }
                // 出力対象の件数を算出
                int programCount = programFileNameList.Count;
                if (outputGvl)
                {
                    programCount += 1;
                }
                // With no program files and no global labels, the count is 0 and the method
                // reports success without calling the export.
                if (programCount <= 0)
                {
                    return 0;
                }

                // 出力対象件数分の配列を作成
                GXW3CallLibStruct.ST_PLC_FILE_DATA_WRAP[] oPlcfileDatawraps = new GXW3CallLibStruct.ST_PLC_FILE_DATA_WRAP[programCount];

                // 出力対象リストを作成
                int fileCount = 0;
                // When global labels exist, their entry always takes index 0, and fileCount shifts
                // each program entry by one. With globals and two programs the array has length 3:
                // globals at [0], programs at [1] and [2]. Without globals, the programs fill [0]
                // and [1].
                if (outputGvl)
                {
                    // 共有ラベルの格納情報
                    oPlcfileDatawraps[0] = new GXW3CallLibStruct.ST_PLC_FILE_DATA_WRAP();
                    // 出力対象ドライブ情報
                    // ファイルの種類 = プラグラム（HEX）
                    oPlcfileDatawraps[0].wFileType = 0xD;

                    // ファイル名
                    StringToUShortArray("GLBLINF", oPlcfileDatawraps[0].wFileName);

                    // ドライブ番号
                    oPlcfileDatawraps[0].lDriveNo = 0x02;
                    fileCount += 1;
                }
                // programTypeList is read at the same index as programFileNameList, so it needs at
                // least as many items. A shorter or null list throws, and the catch turns that
                // into -999. GetGXW3ProgramFileList builds both lists one item per resource.
                for (int i = 0; i < programFileNameList.Count; i++)
                {
                    // Each entry is created fresh. Its wFileName array is then filled in place by
                    // StringToUShortArray, which copies one ushort per character and stops
                    // silently at the array's end.
                    oPlcfileDatawraps[fileCount + i] = new GXW3CallLibStruct.ST_PLC_FILE_DATA_WRAP();
                    // 安全プログラムかどうか判定し、ファイルの種類を決める
                    ushort fileType = 0x05; // （ファイルの種類 = ロジックプログラム（QnAシリーズプログラムファイル））
                    // Only the exact, case-sensitive text "safety" selects the safety file type;
                    // null, empty or any other value keeps 0x05.
                    if (!(string.IsNullOrEmpty(programTypeList[i])) && "safety" == programTypeList[i])
                    {
                        fileType = 0x30; // （ファイルの種類 = 安全プログラム（RnSプログラムファイル（ソースコード有り））
                    }
                    oPlcfileDatawraps[fileCount + i].wFileType = fileType;

                    // ファイル名
                    StringToUShortArray(programFileNameList[i], oPlcfileDatawraps[fileCount + i].wFileName);

                    // ドライブ番号
                    oPlcfileDatawraps[fileCount + i].lDriveNo = 0x02;
                }

                // 出力対象件数分PLC形式フォーマットファイルをエクスポート
                getBufSize = 0;
                // The first attempt runs without compiling. isCompile is held in a variable
                // because the retry loop below reuses whatever value the fallback leaves in it.
                bool isCompile = false;
                this.m_gxw3Project.ExportPlcFormatData(callID, oPlcfileDatawraps, exportFolderPath, isCompile, ref getBufSize);
                if (getBufSize != 0)
                {
                    // CALL_ERROR_NOT_SUPPORT_PCTYPE, 20497, causes exactly one repeat with
                    // isCompile true, and that repeat's code replaces the first. The repeat may
                    // itself come back busy and then enter the retry loop, which keeps compiling.
                    if ((int)GXW3OpenIfError.CALL_ERROR_NOT_SUPPORT_PCTYPE == getBufSize)
                    {
                        // ビルドを行う
                        isCompile = true;
                        this.m_gxw3Project.ExportPlcFormatData(callID, oPlcfileDatawraps, exportFolderPath, isCompile, ref getBufSize);
                    }
                    // 通信中の場合は１秒後にリトライを10回繰り返す
                    if ((int)GXW3OpenIfError.CALL_ERROR_IS_BUSY == getBufSize ||
                        (int)GXW3OpenIfError.CALL_ERROR_NOT_RESPONSE == getBufSize)
                    {
                        // Counting the first call, the compile fallback and ten retries, the
                        // export runs at most twelve times and sleeps at most ten seconds.
                        const int SLEEP_SEC = 1000;
                        const int MAX_RETRY_NUM = 10;
                        for (int i = 0; i < MAX_RETRY_NUM; i++)
                        {
                            Thread.Sleep(SLEEP_SEC);
                            this.m_gxw3Project.ExportPlcFormatData(callID, oPlcfileDatawraps, exportFolderPath, isCompile, ref getBufSize);
                            if ((int)GXW3OpenIfError.CALL_ERROR_IS_BUSY != getBufSize &&
                                (int)GXW3OpenIfError.CALL_ERROR_NOT_RESPONSE != getBufSize)
                            {
                                break;
                            }
                        }
                    }
                }
                return getBufSize;
            }
            catch (Exception)
            {
                return (int)GXW3OpenIfError.CALL_ERROR_INTERNAL;
            }
        }

        /// <summary>割付情報を取得する</summary>
        /// <param name="callID">コールIDの領域</param>
        /// <param name="labelName">ラベル名</param>
        /// <param name="objectName">オブジェクト名</param>
        /// <param name="objectType">オブジェクトの種類</param>
        /// <param name="assignmentDevice">割付デバイス:出力結果</param>
        /// <param name="labelClass">ラベルクラス:出力結果</param>
        /// <param name="labelDataType">ラベルデータ型:出力結果</param>
        /// <returns>実行結果</returns>
        public int GetLabelAssignment(byte[] callID, string labelName, string objectName, int objectType, out string assignmentDevice, out string labelClass, out string labelDataType)
        {
            // 初期化
            assignmentDevice = string.Empty;
            // The outputs start as empty strings, so a normal return where the library wrote
            // nothing yields "", while the catch sets them to null. Callers may therefore see ""
            // after a normal return and null after -999.
            labelClass = string.Empty;
            labelDataType = string.Empty;
            try
            {
                // 出力バッファが足りなくて取得できなかったサイズ
                int getBufSize = 0;
                // 共有ラベルの割付情報を取得する
                this.m_gxw3Project.GetLabelAssignment(callID, labelName, objectName, objectType, ref assignmentDevice, ref labelClass, ref labelDataType, ref getBufSize);
                return getBufSize;
            }
            catch (Exception)
            {
                // パラメータをクリア
                assignmentDevice = null;
                labelClass = null;
                labelDataType = null;
                return (int)GXW3OpenIfError.CALL_ERROR_INTERNAL;
            }
        }

        #region  privateメソッド

        /// <summary>StringをString分ループして、ushort配列に変換する</summary>
        /// <param name="source">string.</param>
        /// <param name="dest">ushort array.</param>
        private void StringToUShortArray(string source, ushort[] dest)
        {
            try
            {
                char[] source2 = source.ToCharArray();
                // Each char is copied as its UTF-16 code unit, and no terminator is written, so
                // positions past the name keep their earlier contents, zeros in a new array.
                // Copying 10 characters into an 8-element array stores the first 8, and the
                // IndexOutOfRangeException is then swallowed, leaving a truncated name. A null
                // source or dest is swallowed the same way.
                for (int i = 0; i < source.Length; ++i)
                {
                    dest[i] = source2[i];
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion // privateメソッド

        #region publicメソッド追加

        /// <summary>GXW3プロジェクトファイルのパスからPlcOpenXML設定ファイルのパスを取得するメソッド</summary>
        /// <param name="xmlPath">PlcOpenXML設定ファイルのパス</param>
        /// <param name="programFileList">プロジェクトに含まれるプログラムファイル名のリスト</param>
        /// <param name="programBlockDic">プロジェクトに含まれるリソース内プログラムのKeyにリソース名をValueにプログラムファイル名を格納して返す辞書</param>
        /// <returns>成否</returns>
        public static bool GetGXW3ProgramFileList(string xmlPath, out List<string> programFileList, out Dictionary<string, string> programBlockDic, out List<string> programTypeList)
        {
            // All three outputs stay null unless the whole file is read without error, so a false
            // result never comes with partial lists.
            programFileList = null;
            programBlockDic = null;
            programTypeList = null;
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch external DTDs or entities that
                // the file refers to.
                xmldoc.XmlResolver = null;
                xmldoc.Load(xmlPath);
                XmlNamespaceManager ns = new XmlNamespaceManager(xmldoc.NameTable);
                // The prefix x is bound to the PLCopen TC6 namespace, so every XPath step must
                // carry x:, or it matches nothing in a document whose elements live in that
                // namespace.
                ns.AddNamespace("x", "http://www.plcopen.org/xml/tc6_0201");

                // Resources are collected under every configuration, so resources from several
                // configurations merge into one flat list.
                string xpath = "/x:project/x:instances/x:configurations/x:configuration/x:resource";
                List<XmlElement> retObj;
                if (!GetXmlElementList(xmldoc, xpath, out retObj, ns))
                {
                    return false;
                }
                var programFileLs = new List<string>();
                var programBlockDc = new Dictionary<string, string>();
                var programTypels = new List<string>();
                // programFileLs and programTypels each gain exactly one item per resource, so
                // index i in both refers to the same resource. ExportPlcFormatGvlAndPrgData reads
                // them at the same index.
                foreach (var node in retObj)
                {
                    // プログラムファイル名好取得
                    string resourceName;
                    // A resource without a name attribute adds null to the file list, because
                    // GetXmlAttributeValue leaves its output null when no attribute matches.
                    GetXmlAttributeValue(node, "name", out resourceName);
                    programFileLs.Add(resourceName);

                    List<XmlElement> resultXml;
                    string xpath3 = "x:pouInstance";
                    if (!GetXmlElementList(node, xpath3, out resultXml, ns))
                    {
                        return false;
                    }
                    // プログラムファイル名と属すリソース名のキーバリューペアを取得
                    foreach (var ele in resultXml)
                    {
                        string pouName;
                        GetXmlAttributeValue(ele, "name", out pouName);
                        // Keys are POU instance names and values are the enclosing resource's
                        // name. A POU name that repeats anywhere in the file makes Add throw, and
                        // a missing name passes a null key, which also throws; either way the
                        // catch returns false.
                        programBlockDc.Add(pouName, resourceName);

                    }
                    // 安全プログラム情報を取得
                    string xpath4 = "x:addData/x:data/x:resourceProperties";
                    List<XmlElement> resultXml2;
                    if (!GetXmlElementList(node, xpath4, out resultXml2, ns))
                    {
                        return false;
                    }
                    string typeStr = string.Empty;
                    // Only the first resourceProperties element is read. With no such element, or
                    // no safety attribute on it, the type stays an empty string.
                    if (resultXml2.Count > 0)
                    {
                        GetXmlAttributeValue(resultXml2[0], "safety", out typeStr);
                        if (string.IsNullOrEmpty(typeStr))
                        {
                            typeStr = string.Empty;
                        }
                    }
                    programTypels.Add(typeStr);
                }
                programFileList = programFileLs;
                programBlockDic = programBlockDc;
                programTypeList = programTypels;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>XmlDocumentからリストにXmlNodeを追加するStaticメソッド</summary>
        /// <param name="xmlNode">検索対象のNode</param>
        /// <param name="xPath">検索したいノードのXPath</param>
        /// <param name="list">検索結果を格納するXmlElementのリスト</param>
        /// <param name="xmlNamespaceManager">Xml.Namespaceを管理するクラスのIns.</param>
        private static bool GetXmlElementList(XmlNode xmlNode, string xPath, out List<XmlElement> list, XmlNamespaceManager xmlNamespaceManager = null)
        {
            // The list is always created, so callers get an empty list, never null, when nothing
            // matches. Results that are not elements, such as attribute or text nodes, are dropped
            // by the as XmlElement test.
            list = new List<XmlElement>();
            XmlNodeList nodeList;
            if (xmlNamespaceManager == null)
            {
                nodeList = xmlNode.SelectNodes(xPath);
            }
            else
            {
                nodeList = xmlNode.SelectNodes(xPath, xmlNamespaceManager);
            }
            foreach (var resultNode in nodeList)
            {
                var node = resultNode as XmlElement;
                if (node != null)
                {
                    list.Add(node);
                }
            }
            // Every path returns true. Failures appear only as exceptions from SelectNodes, for
            // example an XPathException for a prefix the namespace manager does not define.
            return true;
        }
        /// <summary>XmlNodeから属性名を指定して値を取得するStaticメソッド</summary>
        /// <param name="xmlElement">検索したいノードのXPath</param>
        /// <param name="xmlAttributeName">KeyにXml属性を持つDictionar</param>
        /// <param name="attributeValue">取得したい値</param>
        private static bool GetXmlAttributeValue(XmlNode xmlElement, string xmlAttributeName, out string attributeValue)
        {
            // Attribute names are compared through Name, which includes any prefix, so "name"
            // matches only an unprefixed attribute. The first match is returned; when nothing
            // matches, the output stays null and the result is false.
            attributeValue = null;
            var valueList = new List<string>();
            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                if (attribute.Name == xmlAttributeName)
                {
                    valueList.Add(attribute.Value);
                }
            }
            if (valueList.Count == 0)
            {
                return false;
            }
            attributeValue = valueList[0];
            return true;
        }

        /// <summary>プログラムファイルに付与されているCRCを返す</summary>
        /// <param name="filePath">検索したいノードのXPath</param>
        /// <param name="crcValue">KeyにXml属性を持つDictionar</param>
        public static bool GetProgramAttachedCRC(string filePath, out ulong crcValue)
        {
            // A missing file counts as success with CRC 0, so the result alone cannot tell a
            // missing file from a stored CRC of zero.
            if (!System.IO.File.Exists(filePath))
            {
                crcValue = 0;
                return true;
            }
            if (!AnalyzeProgramAttachedCRC(filePath, out crcValue))
            {
                return false;
            }
            return true;
        }

        /// <summary>指定ファイル形式で格納されているプログラムファイルが格納しているCRCを取り出す</summary>
        /// <param name="filePath">検索するプログラムファイルのパス</param>
        /// <param name="prgAttachInfoCrc">格納されているプログラムのCRC</param>
        public static bool AnalyzeProgramAttachedCRC(string filePath, out ulong prgAttachInfoCrc)
        {
            prgAttachInfoCrc = 0;
            // The stream is opened before the try, so an exception while opening reaches the
            // caller instead of becoming false. That covers denied access, or a file removed after
            // GetProgramAttachedCRC checked that it exists. Disposing the reader closes the stream
            // on every path.
            using (BinaryReader prgbr = new BinaryReader(new FileStream(filePath, FileMode.Open, FileAccess.Read)))
            {
                try
                {
                    // prgファイルのBodyLengthを読み飛ばす
                    if (prgbr.ReadBytes(2).Length != 2)
                    {
                        return false;
                    }
                    // prgファイルのHeaderLengthをushortで読み込む
                    byte[] headerLengthBytes = prgbr.ReadBytes(2);
                    if (headerLengthBytes.Length != 2)
                    {
                        return false;
                    }
                    // headerLength includes the two 2-byte length fields already read, so 4 is
                    // subtracted before skipping: a value of 32 skips 28 more bytes. A value below
                    // 4 gives a negative count, ReadBytes throws, and the catch returns false.
                    // BitConverter decodes in host byte order, which is little-endian on x86 and
                    // x64.
                    ushort headerLength = BitConverter.ToUInt16(headerLengthBytes, 0);
                    // prgファイルのHeaderを読み飛ばす
                    if (prgbr.ReadBytes(headerLength - 2 - 2).Length != headerLength - 2 - 2)
                    {
                        return false;
                    }
                    // デバッグ情報があれば読み飛ばす
                    byte[] debugInfoLengthBytes = prgbr.ReadBytes(4);
                    if (debugInfoLengthBytes.Length != 4)
                    {
                        return false;
                    }
                    UInt32 debugInfoLength = BitConverter.ToUInt32(debugInfoLengthBytes, 0);
                    // debugInfoLength includes its own 4-byte field and the 8-byte CRC that ends
                    // the block, so 12 is subtracted: for 100, 88 bytes are skipped and the next 8
                    // are the CRC. The subtraction is unsigned, so a length of 10 wraps to
                    // 4294967294 and casts to -2; ReadBytes then throws and the result is false.
                    if (prgbr.ReadBytes((int)(debugInfoLength - 4 - 8)).Length != debugInfoLength - 4 - 8)
                    {
                        return false;
                    }
                    byte[] prgAttachInfoCrcBytes = prgbr.ReadBytes(8);
                    if (prgAttachInfoCrcBytes.Length != 8)
                    {
                        return false;
                    }
                    prgAttachInfoCrc = BitConverter.ToUInt64(prgAttachInfoCrcBytes, 0);
                }
                catch
                {
                    return false;
                }
            }
            // True is reached only after every read returned its full length, so a file cut short
            // at any field yields false with the CRC still 0.
            return true;
        }
        #endregion // publicメソッド追加

        #region publicメソッド変更

        /// <summary>プロジェクトを開くメソッド</summary>
        /// <param name="gxw3ProjectPath">プロジェクトファイルのパス</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="callID">コールIDの領域</param>
        /// <returns>実行結果</returns>
        public int OpenProjectWithPassword(string gxw3ProjectPath, string userName, string password, byte[] callID)
        {
            // Same as OpenProject except that it also passes userName and password.
            // GXW3OpenIfError lists CALL_ERROR_LOGIN_FAILED, 4612, among the codes for a login
            // that is refused.
            try
            {
                // GX Works3 OpenIFがエラーを返した場合に表示する画面を非表示に
                int iShowErrorDialog = 1;
                // 入力バッファが足りなくてセットできなかったサイズ
                int dwSetBufSize = 0;
                // プロジェクトを開く
                this.m_gxw3Project.OpenProjectWithPassword(gxw3ProjectPath, 300, 2, userName, password, ref callID, ref iShowErrorDialog, ref dwSetBufSize);
                return dwSetBufSize;
            }
            catch (Exception)
            {
                return (int)GXW3OpenIfError.CALL_ERROR_INTERNAL;
            }
        }

        /// <summary>プロジェクトを開くメソッド</summary>
        /// <param name="gxw3ProjectPath">プロジェクトファイルのパス</param>
        /// <param name="userName">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="projectPassword">プロジェクトパスワード</param>
        /// <param name="callID">コールIDの領域</param>
        /// <returns>実行結果</returns>
        public int OpenProjectWithPasswordExt(string gxw3ProjectPath, string userName, string password, string projectPassword, byte[] callID)
        {
            // Adds projectPassword to the credentials. GXW3OpenIfError lists
            // CALL_ERROR_PROJECT_PASSWORD_AUTHENTICATION_FAILED, 41010, for a project password
            // that is refused.
            try
            {
                // GX Works3 OpenIFがエラーを返した場合に表示する画面を非表示に
                int iShowErrorDialog = 1;
                // 入力バッファが足りなくてセットできなかったサイズ
                int dwSetBufSize = 0;
                // プロジェクトを開く
                this.m_gxw3Project.OpenProjectWithPasswordExt(gxw3ProjectPath, 300, 2, userName, password, projectPassword, ref callID, ref iShowErrorDialog, ref dwSetBufSize);
                return dwSetBufSize;
            }
            catch (Exception)
            {
                return (int)GXW3OpenIfError.CALL_ERROR_INTERNAL;
            }
        }

        #endregion // publicメソッド変更

        #region publicメソッド追加2

        /// <summary>指定したラベルの安全側クラスを取得する</summary>
        /// <param name="callID">コールIDの領域</param>
        /// <param name="labelName">ラベル名</param>
        /// <param name="objectName">オブジェクト名</param>
        /// <param name="objectType">オブジェクトの種類 FileESdlData.EM_TYPE_ESEMBLOC</param>
        /// <param name="safetyCategory">ラベル安全側クラス</param>
        public int ReturnSafetyCategoryOfLabel(byte[] callID, string labelName, string objectName, int objectType, out uint safetyCategory)
        {
            // safetyCategory is 0 before the call and reset to 0 in the catch, so with -999 it
            // reads 0. After a nonzero library code, it holds whatever the library left in it.
            safetyCategory = 0;
            try
            {
                // 出力バッファが足りなくて取得できなかったサイズ
                int getBufSize = 0;
                // 指定したラベルの変数情報を取得する
                m_gxw3Project.GetLabelCategory(callID, labelName, objectName, objectType,
                                                   ref safetyCategory, ref getBufSize);
                return getBufSize;
            }
            catch (Exception)
            {
                safetyCategory = 0;
                // -999 is the same number as GXW3OpenIfError.CALL_ERROR_INTERNAL, written here as
                // a literal.
                return -999; //internal error
            }
        }
        #endregion // publicメソッド追加2

        #region publicメソッド追加3

        /// <summary>指定したAPIIDがサポートされているかを判定する</summary>
        /// <param name="uint apiId">APIIF</param>
        /// <remarks>GXW3OpenIFから取得したバージョン情報を元に判定する。サポートされているか不明な場合はfalseを返す。</remarks>
        /// <returns>true:サポートされている false:サポートされていない</returns>
        public bool CheckSupport(uint apiId)
        {
            // Results are cached per apiId for the life of the shared instance, so each id is
            // checked at most once. A later change in the installed GX Works3 goes unseen while
            // this instance lives.
            if (this.m_openIFApiSupportDic.ContainsKey(apiId))
            {
                return this.m_openIFApiSupportDic[apiId];
            }

            bool support = false;
            // Only APIID_ISFBLABELINSTANCE has a rule; every other id is stored and returned as
            // false.
            if (GXW3OpenIfDefine.APIID_ISFBLABELINSTANCE == apiId)
            {
                support = AppUtil.CheckRequiredGXW3Version(1, 130);
            }
            else
            {
                support = false;
            }

            // Add cannot meet an existing key here, because the ContainsKey test above was false
            // for this id.
            this.m_openIFApiSupportDic.Add(apiId, support);
            return support;
        }

        #endregion // publicメソッド追加3

        #region publicメソッド追加4

        /// <summary>指定したラベルがInardFBLabelであるかを判定する</summary>
        /// <param name="callID">コールIDの領域<param>
        /// <param name="labelName">ラベル名<param>
        /// <param name="objectName">オブジェクト名<param>
        /// <param name="objectType">オブジェクトの種類 FileESdlData.EM_TYPE_ESEMBLOC</param>
        /// <param name="fbLabelType">FBラベルの種類</param>
        /// <returns>実行結果</param>
        public int IsFbLabelInstance(byte[] callID, string labelName, string objectName, int objectType, out uint fbLabelType)
        {
            fbLabelType = 0;
            try
            {
                // 出力バッファが足りなくて取得できなかったサイズ
                int getBufSize = 0;
                // When the API is unsupported, no OpenIF call is made, and 4108,
                // CALL_ERROR_NOT_SUPPORT_FUNCTION, is returned with fbLabelType still 0.
                if (CheckSupport(GXW3OpenIfDefine.APIID_ISFBLABELINSTANCE))
                {
                    // 指定したラベルの変数情報を取得する
                    m_gxw3Project.IsFbLabelInstance(callID, labelName, objectName, objectType,
                                                       ref fbLabelType, ref getBufSize);
                }
                else
                {
                    getBufSize = (int)GXW3OpenIfError.CALL_ERROR_NOT_SUPPORT_FUNCTION;
                }
                return getBufSize;
            }
            catch (Exception)
            {
                // Unlike ReturnSafetyCategoryOfLabel, this catch does not reset fbLabelType, so it
                // keeps whatever it held when the exception arose.
                return (int)GXW3OpenIfError.CALL_ERROR_INTERNAL;
            }
        }

        #endregion // publicメソッド追加4
    }
}
