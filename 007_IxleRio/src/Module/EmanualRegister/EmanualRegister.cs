/*
 * Registers packaged e-Manual archives and their print companions, and stages updater installers.
 * A document registration copies or moves the package into a fresh GUID folder under the temp work
 * folder and renames it to .zip. It then checks the ZIP header and entry paths, extracts the
 * archive, reads pelmetor.xml into DocumentInformation, and validates the number, format version
 * and file set before handing off to EmanualAddUpdate and refreshing caches, search data and other
 * windows. The temp work folder is shared state that is wiped before each file and again in
 * finally, so concurrent registrations would delete each other's work. In share mode, one document
 * lock wraps the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Fx2;
using IxleRio.Module.Documents;
using IxleRio.Module.Download;
using IxleRio.Module.SydalixShareExclusiveLock;
using IxleRio.Module.EmanualFileInclude;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.Help;
using IxleRio.Module.Log;
using IxleRio.Module.SearchSystem;
using IxleRio.Module.XML.XMLStruct;
using System.Reflection;

namespace IxleRio.Module.EmanualRegister
{
        using System.Text;

        /// <summary>
        ///     E-MANUALファイル登録モジュール
        /// </summary>
        public class EmanualRegister
        {
            /// <summary>
            /// Parameterless delegate type for EmanualUpdated. Inside this class it hides
            /// System.EventHandler, so handlers receive neither a sender nor event arguments.
            /// </summary>
            public delegate void EventHandler();

            /// <summary>
            /// Raised from the finally block of every per-file registration attempt, whether it
            /// succeeded, returned early or threw. A batch of three files therefore raises it three
            /// times. Handlers run synchronously on the registering thread before that file's
            /// method returns.
            /// </summary>
            public event EventHandler EmanualUpdated;
            private string _lockDocNumber = "";

            private string LockDocNumber
            {
                get { return _lockDocNumber; }
            }

            /// <summary>
            /// Starts at -1 and is overwritten by each per-file registration. It becomes 4 once the
            /// share-data access check has run, 3 once all package validations have passed, and 10
            /// on full success. After a batch it reflects only the last file processed, and nothing
            /// in this class resets it between calls.
            /// </summary>
            private int _errorCode = -1;

            public int ErrorCode
            {
                // Read-only view of _errorCode. Read it right after a single-file call, because
                // any later registration overwrites it.
                get { return _errorCode; }
            }

            /// <summary>
            /// Origin of the package. It decides the share-lock mode, which share location is
            /// access-checked, and whether the source file is copied (Include) or moved (every
            /// other value).
            /// </summary>
            public enum RegisterType
            {
                Include,

                Dowload,

                Import,

                Installer,
            }

            /// <summary>
            ///     E-Manualファイルの登録を開始する
            /// </summary>
            /// <param name="sydalixFilePath"></param>
            /// <param name="registerType"></param>
            /// <param name="queue"></param>
            /// <param name="useExclusiveLock"></param>
            /// <param name="helpRegistration"></param>
            /// <returns></returns>
            public bool RegistrationEmanualFile(string sydalixFilePath, RegisterType registerType, ITabLockControl iTabLockControl, CommonConst.EnumRegistrationState registrationState = CommonConst.EnumRegistrationState.unknown, DownloadDocumentQueue queue = null, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool useExclusiveLock = true, bool helpRegistration = false)
            {
                // Wraps the single path in a one-element list, so the batch overload takes care of
                // acquiring and releasing the lock.
                var sydalixFilePathList = new List<string>();
                sydalixFilePathList.Add(sydalixFilePath);

                // The batch overload returns exactly one entry per input path in every branch, so
                // index 0 always exists here and holds this file's outcome.
                return RegistrationEmanualFile(sydalixFilePathList, registerType, iTabLockControl, registrationState, queue, dataAccessMode, useExclusiveLock, helpRegistration)[0];
            }

            /// <summary>
            ///     E-Manualファイルの登録を開始する
            /// </summary>
            /// <param name="sydalixFilePathList"></param>
            /// <param name="registerType"></param>
            /// <param name="queue"></param>
            /// <param name="useExclusiveLock"></param>
            /// <param name="helpRegistration"></param>
            /// <returns></returns>
            public List<bool> RegistrationEmanualFile(List<string> sydalixFilePathList, RegisterType registerType, ITabLockControl iTabLockControl, CommonConst.EnumRegistrationState registrationState = CommonConst.EnumRegistrationState.unknown, DownloadDocumentQueue queue = null, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool useExclusiveLock = true, bool helpRegistration = false)
            {
                //INIファイル情報の読み込み
                var viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);

                // 共有排他情報のチェック
                ExclusiveLockCheck exclusiveLockCheck = new ExclusiveLockCheck();
                // Starts as Failure, so the release step at the end is skipped whenever no lock
                // was taken. That covers share mode being off, useExclusiveLock being false, and
                // ExecExclusiveLock failing. The batch overload acquires at most one document lock
                // for the whole list, processes the paths strictly in order, and reports results
                // in input order.
                CommonConstants.ExecExclusiveLockResult exclusiveLockCheckResult = CommonConstants.ExecExclusiveLockResult.Failure;
                // 共有ビューワモード「ON」
                if (useExclusiveLock && viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument)
                {
                    // 登録種別に応じて排他処理のモードを決める
                    CommonConstants.ExecShareExclusiveLockMode execShareExclusiveLockMode = CommonConstants.ExecShareExclusiveLockMode.OpenTask;
                    // Installer packages take the document lock as a background task, while
                    // Include, Dowload and Import take it as an open task. An unlisted value keeps
                    // the OpenTask default set just above.
                    switch (registerType)
                    {
                        case RegisterType.Include:
                        case RegisterType.Dowload:
                        case RegisterType.Import:
                            execShareExclusiveLockMode = CommonConstants.ExecShareExclusiveLockMode.OpenTask;
                            break;
                        case RegisterType.Installer:
                            execShareExclusiveLockMode = CommonConstants.ExecShareExclusiveLockMode.BackgroundTask;
                            break;
                    }
                    // 共有排他処理告知ファイルチェックを行う
                    exclusiveLockCheckResult =
                        exclusiveLockCheck.ExecExclusiveLock(CommonConstants.LockType.Document, execShareExclusiveLockMode);

                }


                // Holds one bool per input path, in input order. Its count equals
                // sydalixFilePathList.Count in each of the three branches below, which is what
                // lets callers index it by position.
                List<bool> registrationEmanualFileResultList = new List<bool>();
                // 共有ビューワモード「ON」に対する登録単位での排他チェック結果確認
                if (useExclusiveLock && viewerSetting.ShareSetting.IsShare &&
                    viewerSetting.ShareSetting.ShareData.IsShareDocument)
                {
                    //共有排他情報のチェック結果が正常だったら
                    if (exclusiveLockCheckResult == CommonConstants.ExecExclusiveLockResult.Success)
                    {
                        // The lock was obtained, so each file is registered in sequence. A failure
                        // of one file does not stop the files after it, and each attempt wipes the
                        // temp work folder before and after it runs.
                        foreach (var sydalixFilePath in sydalixFilePathList)
                        {
                            registrationEmanualFileResultList.Add(ExecRegistrationEmanualFile(sydalixFilePath,
                                registerType, iTabLockControl, registrationState, queue, dataAccessMode, useExclusiveLock, helpRegistration));
                        }
                    }
                    // 共有排他情報のチェック結果が一件でも失敗していたら処理を行わない
                    else
                    {
                        // The lock was not obtained, so no file is attempted and every path is
                        // reported false. For example, three paths give [false, false, false], and
                        // ErrorCode is left unchanged from the previous call.
                        for (int i = 0; i < sydalixFilePathList.Count; i++)
                        {
                            registrationEmanualFileResultList.Add(false);
                        }
                    }
                }
                // 共有ビューワモード「OFF」
                else
                {
                    // 登録対象e-Manualファイルパスを１ファイルずつ処理する
                    foreach (var sydalixFilePath in sydalixFilePathList)
                    {
                        // This branch runs when share mode is off or useExclusiveLock is false.
                        // Files are registered one after another without any document lock.
                        registrationEmanualFileResultList.Add(ExecRegistrationEmanualFile(sydalixFilePath,
                            registerType, iTabLockControl, registrationState, queue, dataAccessMode, useExclusiveLock, helpRegistration));
                    }
                }

                // 共有排他情報を解除する
                if (useExclusiveLock && viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument &&
                    exclusiveLockCheckResult == CommonConstants.ExecExclusiveLockResult.Success)
                {
                    // Released only when this call obtained the lock, and only after every file
                    // has been processed. The lock therefore spans the whole batch rather than
                    // each file.
                    exclusiveLockCheck.ExclusiveLockForcedRelease(CommonConstants.LockType.Document);
                }

                return registrationEmanualFileResultList;
            }

            /// <summary>
            ///     E-Manualファイルの登録を開始する
            /// </summary>
            /// <param name="sydalixFilePath"></param>
            /// <param name="registerType"></param>
            /// <param name="queue"></param>
            /// <param name="helpRegistration"></param>
            /// <returns></returns>
            private bool ExecRegistrationEmanualFile(string sydalixFilePath, RegisterType registerType, ITabLockControl iTabLockControl, CommonConst.EnumRegistrationState registrationState = CommonConst.EnumRegistrationState.unknown, DownloadDocumentQueue queue = null, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool useExclusiveLock = true, bool helpRegistration = false)
            {
                // Runs the whole pipeline for one package. Each failing step logs and returns
                // false. Whatever happens, the finally block rebuilds the temp work folder and
                // raises EmanualUpdated, so callers need no cleanup of their own. Validation
                // failures post their own user-facing messages through the check methods.
                IxleRioUtility.WriteApplicationLog(
                    "★★" + "e-Manualファイルの登録メソッドを実行。 sydalixFilePath:" + sydalixFilePath + " registerType:" +
                    registerType + " registrationState:" + registrationState + " queue:" + queue + " dataAccessMode:" +
                    dataAccessMode);

                // 実際の登録処理
                try
                {
                    // データベースへのアクセス方法を取得する
                    // EMANUALを立ち上げた段階での状態を取得する。
                    bool isViewerSettingShare = true;
                    // Include and Dowload pass true to the share-data access check, while Import
                    // and Installer pass false. How that flag is interpreted is defined inside
                    // ShareDataAccessCheck.
                    switch (registerType)
                    {
                        case RegisterType.Include:
                        case RegisterType.Dowload:
                            isViewerSettingShare = true;
                            break;
                        case RegisterType.Import:
                        case RegisterType.Installer:
                            isViewerSettingShare = false;
                            break;
                    }

                    // 共有データの置き場の情報(同期場所フォルダ情報又は共有ビューワ保存場所)を参照して，読み書き可否をチェック
                    var shareDataAccessCheckResult = IxleRioUtility.ShareDataAccessCheck(isViewerSettingShare);
                    // Set before the check result is examined. A failed access check therefore
                    // leaves ErrorCode at 4, the same value as a later failure in any step up to
                    // the end of the validations.
                    _errorCode = 4;
                    if (!shareDataAccessCheckResult)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★共有データ格納場所に対してアクセスチェックが失敗した為，登録処理を中断。shareDataAccessCheckResult:" +
                            shareDataAccessCheckResult);
                        return false;
                    }

                    //ファイルパスが存在しない場合はここで中断する
                    if (!File.Exists(sydalixFilePath))
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★sydalix/empfファイルのパスが存在しない為，登録処理を中断。sydalixFilePath:" + sydalixFilePath);
                        return false;
                    }

                    // 一時作業場所フォルダを再作成する
                    var isReCreateTempWorkFolder = ReCreateTempWorkFolder();
                    // Starts from an empty temp work folder, so the GUID folder and the
                    // document-number folder built below contain only this package's files when
                    // the file-set check scans them.
                    if (!isReCreateTempWorkFolder)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★一時作業用フォルダー内への一時フォルダ作成に失敗した為，登録処理を中断。isReCreateTempWorkFolder" +
                            isReCreateTempWorkFolder);
                        return false;
                    }

                    // e-Manualファイルを解凍する。
                    // 一時作業用フォルダー内に新しいGUID名のフォルダを作成して解凍先とする。
                    var unZipTargetFolderPath = Path.Combine(CommonConst.cnsFolderTempWork, Guid.NewGuid().ToString());

                    // 解凍先のtempフォルダを作成
                    var isCreateTempZipFolder = OperateFolder.CreateFolder(unZipTargetFolderPath);
                    // A fresh GUID subfolder keeps the package, its .zip form and its extracted
                    // contents apart from anything else under the temp work folder.
                    if (!isCreateTempZipFolder)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★一時作業用フォルダの再生成に失敗した為，登録処理を中断。isCreateTempZipFolder" +
                            isCreateTempZipFolder);
                        return false;
                    }

                    // 一時作業用フォルダーへemaファイルを移動する
                    var movedFilePath = MoveToTargetPath(sydalixFilePath, unZipTargetFolderPath, registerType);
                    // An empty string means the copy or move failed. For Include the source stays
                    // where it was. For the other types the source has already been moved into the
                    // GUID folder, and it is deleted along with that folder when finally rebuilds
                    // the temp work folder.
                    if (string.IsNullOrEmpty(movedFilePath))
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★一時作業用フォルダへのファイル移動に失敗した為，登録処理を中断。movedFilePath" + movedFilePath);
                        return false;
                    }

                    // 移動したフォルダを参照して拡張子をemaからzipに変更する
                    var changedZipPath = ChangeSydalixToZip(movedFilePath);
                    // The renamed file keeps its base name. For example, ...\<guid>\MANUAL.sydalix
                    // becomes ...\<guid>\MANUAL.zip, and that is the path every later ZIP step
                    // reads.
                    if (string.IsNullOrEmpty(changedZipPath))
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★sydalix/empf⇒zipに失敗した為，登録処理を中断。changedZipPath:" + changedZipPath);
                        return false;
                    }

                    // e-Manualファイルの改ざん検証を行う
                    var originfileExtention = Path.GetExtension(sydalixFilePath);
                    var originfileName = Path.GetFileNameWithoutExtension(sydalixFilePath);
                    var isCheckZip = CheckTamper(changedZipPath, originfileName, originfileExtention, registerType, queue, dataAccessMode);
                    // CheckTamper has already posted a user-facing message on failure, so this
                    // branch only adds a log entry.
                    if (!isCheckZip)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★ZIP改ざん検証に失敗した為，登録処理を中断。originfileExtention:" + originfileExtention +
                            " originfileName:" + originfileName + " isCheckZip:" + isCheckZip);
                        return false;
                    }

                    // 実際の展開先のフォルダのパス(解凍先tempフォルダと同じフォルダパス)
                    var tempFolderPath = Path.Combine(CommonConst.cnsFolderTempWork,
                        Path.GetFileNameWithoutExtension(unZipTargetFolderPath));

                    // ZIPファイルを展開する
                    var isExtractZip = ExtractZip(changedZipPath, tempFolderPath);
                    // A GUID string contains no dot, so GetFileNameWithoutExtension returns it
                    // whole and tempFolderPath equals unZipTargetFolderPath. The archive is
                    // therefore extracted into the folder that holds it, and ExtractZip deletes
                    // the .zip afterwards, leaving only the extracted tree.
                    if (!isExtractZip)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★ZIP展開に失敗した為，登録処理を中断。tempFolderPath" + tempFolderPath +
                            "isExtractZip:" + isExtractZip);
                        return false;
                    }


                    // pelmetor.xmlのパスを取得を取得する
                    var pelmetorXmlPath = Path.Combine(tempFolderPath, CommonConstants.PelmetorFolderName,
                        CommonConstants.PelmetorFileName);
                    // A package without pelmetor.xml at the expected location is rejected with
                    // MSG_Y0003, which names the original file.
                    if (!File.Exists(pelmetorXmlPath))
                    {
                        MessageLogList.AddMessageLogData("MSG_Y0003", new [] {originfileName + originfileExtention}, CommonConstants.MessageLogIcon.Infomation);
                        return false;
                    }

                    // pelmetor.xmlからe-Manualファイルの情報を取得する
                    var viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
                    DocumentInformation mainDocInfo = null;
                    DocumentInformation subDocInfo = null;
                    // AutoPath resolves against the current share settings. In share mode the
                    // document information is built twice: SharePath as the main record and
                    // ShareLocalPath as the sub record, and both go to EmanualAddUpdate. Otherwise
                    // a single LocalPath record is built. An explicit mode yields only a main
                    // record, and subDocInfo stays null.
                    switch (dataAccessMode)
                    {
                        case CommonConstants.DataAccessMode.AutoPath:
                            //EMANUALを立ち上げた段階での状態を取得する。
                            if (viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument)
                            {
                                mainDocInfo = GetDocumentInfo(pelmetorXmlPath, queue, CommonConstants.DataAccessMode.SharePath);
                                subDocInfo = GetDocumentInfo(pelmetorXmlPath, queue, CommonConstants.DataAccessMode.ShareLocalPath);
                            }
                            else
                            {
                                mainDocInfo = GetDocumentInfo(pelmetorXmlPath, queue, CommonConstants.DataAccessMode.LocalPath);
                                subDocInfo = null;
                            }
                            break;
                        case CommonConstants.DataAccessMode.LocalPath:
                            mainDocInfo = GetDocumentInfo(pelmetorXmlPath, queue, CommonConstants.DataAccessMode.LocalPath);
                            subDocInfo = null;
                            break;
                        case CommonConstants.DataAccessMode.SharePath:
                            mainDocInfo = GetDocumentInfo(pelmetorXmlPath, queue, CommonConstants.DataAccessMode.SharePath);
                            subDocInfo = null;
                            break;
                        case CommonConstants.DataAccessMode.ShareLocalPath:
                            mainDocInfo = GetDocumentInfo(pelmetorXmlPath, queue, CommonConstants.DataAccessMode.ShareLocalPath);
                            subDocInfo = null;
                            break;
                    }



                    // DocumentInformationインスタンスが無い場合
                    if (mainDocInfo == null || mainDocInfo.Document == null)
                    {
                        // mainDocInfo is null when pelmetor.xml could not be read or
                        // DocumentManager.Create threw, and GetDocumentInfo has already logged the
                        // exception. The null Document test guards every later access to
                        // mainDocInfo.Document.
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★ドキュメント情報の取得に失敗した為，登録処理を中断。docInfo" + mainDocInfo?.ToString());
                        return false;
                    }

                    // Model and version identify the document in every step below: the folder
                    // name, the database state lookup, tab locks and search data. MakedTimeUnix is
                    // passed to GetDocumentState together with them.
                    var docNumber = mainDocInfo.Document.ManualModel;
                    var docVersion = mainDocInfo.Document.ManualVer;
                    var registerTime = mainDocInfo.Master.MakedTimeUnix;
                    
                    // ヘルプドキュメントか
                    var isHelpDocument =
                        InstanceCommonModule.HelpDocumentStructEditor.Exists(mainDocInfo.Document.ManualModel);

                    // Help documents are skipped in share mode unless this is the
                    // help-registration path. The skip returns true and posts MSG_Y0004, the same
                    // notice as a real success, so the batch result cannot tell the two apart, and
                    // ErrorCode stays at 4.
                    if (isHelpDocument && viewerSetting.ShareSetting.IsShare && !helpRegistration)
                    {
                        MessageLogList.AddMessageLogData("MSG_Y0004", new [] {originfileName + originfileExtention}, CommonConstants.MessageLogIcon.Infomation);
                        IxleRioUtility.WriteApplicationLog("★共有ONかつヘルプドキュメントは登録スキップ。登録処理を中断。isHelpDocument:" + isHelpDocument + " viewerSetting.ShareSetting.IsShare:" + viewerSetting.ShareSetting.IsShare);
                        return true;
                    }

                    // ドキュメント番号が適合するか判定
                    string pattern = "^[A-Z0-9-_]+$";
                    // ManualMedia 1 switches to a pattern that also admits parentheses and '!' but
                    // not underscore. Either way, lowercase letters fail. For example, "AB123"
                    // passes both patterns, "ab123" fails both, "A_1" passes only the first, and
                    // "A(1)" passes only the second.
                    if (mainDocInfo.Document.ManualMedia == 1)
                    {
                        pattern = "^[A-Z0-9()!-]+$";
                    }

                    if (!Regex.Match(docNumber, pattern).Success)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★ドキュメント番号に，大文字のA～Z，0～9以外の値が含まれていた為，登録処理を中断。docNumber：" +
                            docNumber);
                        return false;
                    }

                    // e-Manual基本情報を取得してファイル名の処理を行う
                    var renameFolderName = IxleRioUtility.GetSydalixFolderName(docNumber, docVersion);
                    var renameFolderPath = Path.Combine(CommonConst.cnsFolderTempWork, renameFolderName);
                    // GetSydalixFolderName derives the folder name from number and version. The
                    // extracted tree is copied, not moved, so both the GUID folder and this copy
                    // remain until finally wipes the temp work folder.
                    var isCopyFolder = OperateFolder.CopyFolder(tempFolderPath, renameFolderPath);
                    if (!isCopyFolder)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★フォルダ名の変更に失敗した為，登録処理を中断。isCopyFolder:" + isCopyFolder);
                        return false;
                    }

                    // フォーマットバージョンの検証を行う
                    var isCheckFormatVer = CheckFormatVer(mainDocInfo, originfileName, originfileExtention);
                    // Format version is checked before the file set because CheckImperfect picks
                    // its expected files by version and rejects any version it does not know.
                    if (!isCheckFormatVer)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★フォーマットバージョン検証に失敗した為，登録処理を中断。isCheckFormatVer:" + isCheckFormatVer);
                        return false;
                    }

                    // 不足/不要ファイルの検証を行う
                    var isCheckImperfect = CheckImperfect(mainDocInfo, renameFolderPath, originfileName,
                        originfileExtention);
                    // The file-set check runs on the renamed copy, and before GetReadyEmpp below
                    // creates a print subfolder under the same folder name. Staging the print
                    // package first would make its files count as unexpected extras.
                    if (!isCheckImperfect)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★不足ファイル/不要ファイル検証に失敗した為，登録処理を中断。isCheckImperfect:" + isCheckImperfect);
                        return false;
                    }

                    // 破損ファイルの検証を行う
                    var isCheckBroken = CheckBroken();
                    if (!isCheckBroken)
                    {
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★破損ファイル検証に失敗した為，登録処理を中断。isCheckBroken:" + isCheckBroken);
                        return false;
                    }
                    
                    // システムファイル名を生成する
                    
                    // 文書状態を取得する
                    // 文書状態：新規登録
                    // 文書状態：同一文書登録済@最新改訂登録済み
                    // 文書状態：同一文書登録済@最新改訂未登録　（Unknown from DB)
                    // 文書状態：非同一文書登録済

                    // この処理でシステムファイル名が確定する
                    _errorCode = 3;

                    // Callers can pass a known state to skip the database lookup, as help
                    // registration does with newVersionRegistered. Only unknown triggers
                    // DbValidateRegistrationState.
                    if (registrationState == CommonConst.EnumRegistrationState.unknown)
                    {
                        registrationState = IxleRioUtility.DbValidateRegistrationState(docNumber, docVersion, out var systemFileName);
                    }

                    // ここからはエラーが発生する可能性のない処理の始まり

                    // download indexファイルが存在する場合，登録処理を実施する
                    if (queue != null && !string.IsNullOrEmpty(queue.EmppFilePath))
                    {
                        // An empp path on the download queue means a print package came with the
                        // document. A failure to stage it is only logged and does not stop the
                        // document registration. The queue's PrintDocument.Size is the expected
                        // byte count checked in GetReadyEmpp.
                        IxleRioUtility.WriteApplicationLog("emppファイルパス情報が含まれている為，emppファイルの登録準備を開始。queue.EmppFilePath:" + queue.EmppFilePath);
                        var isGetReadyEmpp = GetReadyEmpp(mainDocInfo.Document.ManualModel, mainDocInfo.Document.ManualVer, queue.EmppFilePath, queue.Document.PrintDocument.Size, queue);
                        if (!isGetReadyEmpp)
                        {
                            IxleRioUtility.WriteApplicationErrorLog("emppファイルの準備失敗。");
                        }
                    }

                    // True only when the database reports oldVersionRegistered for this model,
                    // version and creation time. The same flag later decides whether the tabs
                    // locked here are unlocked again.
                    bool isExistRegisteredVersionManual =  DocumentManager.GetDocumentState(mainDocInfo.Document.ManualModel, mainDocInfo.Document.ManualVer, registerTime, CommonConstants.DocumentDBAccessMode.Auto) == CommonConst.EnumRegistrationState.oldVersionRegistered;
                    if(isExistRegisteredVersionManual)
                    {
                        // Tabs are locked before EmanualAddUpdate replaces anything. The model is
                        // recorded in the tab-lock info, WM_TABLOCK_CLOSE is posted to other
                        // windows, and the caller's tab control, when one is given, locks its
                        // document tabs directly. Help registration passes null for the control.
                        InstanceCommonModule.TabLockInfoStructEditor.AddTabLockInfo(mainDocInfo.Document.ManualModel);
                        InstanceCommonModule.WindowsMessageSend.PostMessage(CommonConstants.WM_Type.WM_TABLOCK_CLOSE);

                        //新改訂マニュアル登録時、先に旧バージョンマニュアルタブをロックする
                        if (iTabLockControl != null)
                        {
                            iTabLockControl.LockDocumentTabs();
                        }
                    }
                    // 選択された文書の登録処理を行う
                    var emanualAddUpdate = new EmanualAddUpdate(mainDocInfo, subDocInfo, registrationState, originfileName, originfileExtention, dataAccessMode);
                    // AddUpdate performs the file placement and database update for the chosen
                    // mode. Its result is held until after the reloads below, so caches and other
                    // windows are refreshed even when it fails.
                    var isAddUpdate = emanualAddUpdate.AddUpdate(dataAccessMode, useExclusiveLock);

                    // 提供文書情報をリロードする
                    var dbLoadType = CommonConstants.DocumentDBAccessMode.LocalPath;
                    // Share mode reloads from ShareLocalPath and otherwise from LocalPath,
                    // independent of the dataAccessMode used for registration.
                    if (viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument)
                    {
                        dbLoadType = CommonConstants.DocumentDBAccessMode.ShareLocalPath;
                    }
                    DocumentManager.DeleteCashFile(true);
                    // The cache file is deleted first. Then the manual table and the product
                    // categories for the document's language are reloaded with the same load type.
                    InstanceCommonModule.DbInfoTblManual.Reload(dbLoadType);
                    
                    // 言語ごとの製品カテゴリ情報のリロードを行う。
                    InstanceCommonModule.ProductCategoryStructEditor.UpdateProductCategory(mainDocInfo.Document.LanguageId, dbLoadType, false);

                    // 保守事例Formの提供文書情報のアップデートメッセージを送る
                    InstanceCommonModule.WindowsMessageSend.SendMessage(CommonConstants.WM_Type.WM_PANELUPDATEMFA);

                    //保守事例Form・ビューワタブが文書編集中情報の削除のアップデートメッセージを送る
                    InstanceCommonModule.TabLockInfoStructEditor.DeleteTabLockInfo(mainDocInfo.Document.ManualModel);

                    // e-Manualファイルのファイル展開，排他処理，応用知識連携
                    if (!isAddUpdate)
                    {
                        // Failure is reported only after the reloads, the panel update message and
                        // the removal of the tab-lock record, so other windows are refreshed in
                        // either case.
                        IxleRioUtility.WriteApplicationErrorLog(
                            "★e-Manualファイルのファイル展開，データベース更新に失敗した為，登録処理を中断。isAddUpdate:" + isAddUpdate);
                        return false;
                    }

                    IxleRioUtility.WriteApplicationLog("e-Manualファイルのファイル展開，データベース更新を完了。");

                    // e-Manual登録成功ログを管理者Formで表示する
                    MessageLogList.AddMessageLogData("MSG_Y0004", new [] {originfileName + originfileExtention}, CommonConstants.MessageLogIcon.Infomation);

                    // Unlocking mirrors the lock step above but runs only on success. The tab-lock
                    // record itself was already removed before the success check.
                    if (isExistRegisteredVersionManual)
                    {
                        //新改訂マニュアル登録後、旧バージョンのマニュアルをアンロック状態に変更
                        InstanceCommonModule.WindowsMessageSend.PostMessage(CommonConstants.WM_Type.WM_TABLOCK_OPEN);

                        if (iTabLockControl != null)
                        {
                            iTabLockControl.UnlockLockedTabs(true);
                        }
                    }

                    // Two managers with near-identical names are used. findFx2Manager, a
                    // DbFindFx2GenarateManager, deletes and generates the per-document hpdb file.
                    // findFx2Manger, a DbFindFx2AllManager, removes and re-registers the document
                    // in the aggregated search data.
                    var findFx2Manager = new DbFindFx2GenarateManager();
                    var langCode = IxleRioUtility.ConvertLanguageCode(mainDocInfo.Document.LanguageId);
                    var findFx2Manger = new DbFindFx2AllManager();
                    // This removal sits outside the inner try. An exception here reaches the outer
                    // catch, and the method returns false after AddUpdate has already succeeded.
                    findFx2Manger.DeleteDocumentFx2Data(docNumber);
                    // hpdbの消去・作成、検索集約DBへの登録（hpdbを読む）を順に行い、終えてから登録を完了する
                    try
                    {
                        // hpdbを消去
                        findFx2Manager.DeleteDatabaseFx2File(docNumber);
                        // hpdbの作成を行う
                        findFx2Manager.GenarateDatabaseFx2File(docNumber, docVersion, mainDocInfo.Document.LanguageId, "");
                        // An exception at any of the three steps is logged and swallowed, and the
                        // remaining steps are skipped. The registration still continues to report
                        // success.
                        findFx2Manger.RegisterDocumentFx2Data(docNumber, langCode);
                    }
                    catch (Exception exception)
                    {
                        IxleRioUtility.WriteApplicationErrorLog("★検索用DBの作成・検索集約DBへの登録に失敗。", exception.Message);
                    }
                    var suggestManager = new SuggestManager();
                    // Suggest data is registered on a thread-pool task that is not awaited, so
                    // this method can return while it still runs. Exceptions inside that task are
                    // not observed here.
                    Task.Run(() =>
                    {
                        //サジェストデータを登録
                        suggestManager.RegistDocument(docNumber, langCode);
                    });

                    // 共有モードアクセス
                    InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(
                        CommonConstants.UpdateType.Document);

                    IxleRioUtility.WriteApplicationLog("★e-Manualファイルの登録に成功した。");
                    _errorCode = 10;
                    return true;
                }
                catch (Exception exception)
                {
                    // とりあえず何らかの例外の発生は全般としてtry-finallyの書式にしている。 (仕切り直しは意味がある)
                    IxleRioUtility.WriteApplicationErrorLog("★e-Manualファイルの登録開始メソッドでトライ失敗。",
                        exception.Message);
                    // Any exception thrown outside the inner try ends here with false, and
                    // ErrorCode keeps whatever value was last set.
                    return false;
                }
                finally
                {
                    // 一時作業用フォルダを再作成して残骸を削除する
                    ReCreateTempWorkFolder();

                    // By this point the temp work folder has been rebuilt, so handlers run after
                    // the staged files are gone. The null test skips raising the event when nobody
                    // subscribed.
                    if (EmanualUpdated != null)
                    {
                        EmanualUpdated();
                    }
                    IxleRioUtility.WriteApplicationLog("★★" +
                                                              "e-Manualファイルの登録メソッドを終了。");
                }
            }

            /// <summary>
            /// Emppファイルの登録を開始する
            /// </summary>
            /// <param name="docNumber"></param>
            /// <param name="docVer"></param>
            /// <param name="emppDownloadedPath"></param>
            /// <param name="emppFileSize"></param>
            /// <returns></returns>
            public bool RegistrationEmppFile(string docNumber, string docVer, string emppDownloadedPath,
                long emppFileSize)
            {
                // Registers a print package on its own. The temp work folder is wiped, the file is
                // staged and verified by GetReadyEmpp, and EmppAddUpdate then runs. The temp work
                // folder is wiped again afterwards whatever the outcome. Returns true only when
                // AddUpdate succeeds.
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "",
                    GetType().Name, MethodBase.GetCurrentMethod().Name, "", "★★Emppファイルの登録更新開始メソッドを実行。" + "docNumber: " + docNumber +  "emppDownloadedPath: " + emppDownloadedPath +  "emppFileSize: " + emppFileSize.ToString());

                bool result = false;

                // 一時作業場所フォルダを再作成する
                var isReCreateTempWorkFolder = ReCreateTempWorkFolder();
                if (isReCreateTempWorkFolder)
                {
                    //queueからemppデータの準備ができるか
                    var isGetReadyEmpp = GetReadyEmpp(docNumber, docVer, emppDownloadedPath, emppFileSize, null);

                    // No queue is passed, so the German/Italian size tolerance in GetReadyEmpp
                    // does not apply, and the file must match emppFileSize exactly.
                    if (isGetReadyEmpp)
                    {
                        //emppファイルの登録
                        var emppAddUpdate = new EmppAddUpdate(docNumber, docVer);
                        var isAddUpdate = emppAddUpdate.AddUpdate();

                        if (isAddUpdate)
                        {
                            result = true;
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "",
                                GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                                 "Emppファイルの登録更新に成功した。isAddUpdate" + isAddUpdate.ToString());
                        }
                        else
                        {
                            // The manual table is reloaded after AddUpdate whether or not it
                            // succeeded, but not when staging failed.
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "",
                                GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                                 "Emppファイルの登録更新に失敗した。isAddUpdate:" + isAddUpdate.ToString());
                        }

                        // リロードする。
                        InstanceCommonModule.DbInfoTblManual.Reload(CommonConstants.DocumentDBAccessMode.Auto);
                    }
                    else
                    {
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "",
                            GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                             "Emppファイルの登録準備に失敗した。isGetReadyEmpp:" + isGetReadyEmpp.ToString());
                        
                    }
                }
                else
                {
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "",
                        GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                         "一時作業用フォルダの再生成に失敗した。isReCreateTempWorkFolder:" + isReCreateTempWorkFolder.ToString());
                }

                // ワークフォルダの残さず中途半端なフォルダ削除をする
                ReCreateTempWorkFolder();

                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "",
                    GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                     "Emppファイルの登録更新開始メソッドのresult:" + result);

                return result;
            }
            
            /// <summary>
            /// Emppファイルの登録準備をする
            /// </summary>
            /// <param name="docNumber"></param>
            /// <param name="docVersion"></param>
            /// <param name="emppDownloadedPath"></param>
            /// <param name="emppFileSize"></param>
            /// <param name="queue"></param>
            /// <returns></returns>
            private bool GetReadyEmpp(string docNumber, string docVersion, string emppDownloadedPath, long emppFileSize, DownloadDocumentQueue queue = null)
            {
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "",
                    GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "★★Emppファイルの登録準備メソッドを実行。" + "docNumber: " + docNumber + "emppDownloadedPath: " +
                    emppDownloadedPath + "emppFileSize: " + emppFileSize.ToString());

                bool result = false;

                try
                {
                    //e-Manualファイルパスが指定されており、ファイルが存在するか
                    if (!string.IsNullOrEmpty(emppDownloadedPath) && File.Exists(emppDownloadedPath))
                    {
                        // Original name and extension are used only in the header and entry-path
                        // checks.
                        var orginExtendName = Path.GetExtension(emppDownloadedPath);
                        var orginFileName = Path.GetFileNameWithoutExtension(emppDownloadedPath);
                        var sydalixFolderName = IxleRioUtility.GetSydalixFolderName(docNumber, docVersion);

                        //一時作業用フォルダにファイルを移動するためのemp一時フォルダ名と作成
                        //テンポラリフォルダPath             tempwork\docnumber_ver\Print
                        var tempPrintFolderPath = Path.Combine(CommonConst.cnsFolderTempWork, sydalixFolderName, "print");
                        //一時フォルダの作成
                        var isCreateTempZipFolder = OperateFolder.CreateFolder(tempPrintFolderPath);
                        // The folder name comes from the same GetSydalixFolderName call as
                        // document registration. In that flow, print therefore lands inside the
                        // document tree that has already been validated.
                        if (isCreateTempZipFolder)
                        {
                            //準備したtempフォルダ内にemppファイルを移動
                            var movedFilePath = MoveToTargetPath(emppDownloadedPath, tempPrintFolderPath, RegisterType.Dowload);
                            
                            if (!string.IsNullOrEmpty(movedFilePath))
                            {
                                //移動先のemppファイルを拡張子を変えてZIP扱いできるように変更
                                var changedZipPath = ChangeSydalixToZip(movedFilePath);
                                
                                // e-Manualファイルの改ざん検証を行う
                                if (!string.IsNullOrEmpty(changedZipPath))
                                {
                                    //emppファイルの先頭部4バイトが「PK」か
                                    var is4byteCheck = Check4ByteHeader(changedZipPath, orginFileName, orginExtendName);

                                    //emppファイルの解凍先に不正なパスが含まれていないか
                                    var isUnzipRootCheck =
                                        CheckUnZipRoot(changedZipPath, orginFileName, orginExtendName);

                                    //ファイルサイズが一致するか
                                    var isFileSizeCheck = CheckFileSize(changedZipPath, emppFileSize);
                                    // The three checks are combined with the non-short-circuit &
                                    // below, so all of them run and log even when an earlier one
                                    // fails. With a queue, a size mismatch is forgiven for German
                                    // and Italian documents only.
                                    if (!isFileSizeCheck && queue != null)
                                    {
                                        // ドイツ語・イタリア語の文書はファイルサイズの不一致を許容する
                                        if (queue.Document.LangId == CommonConst.EnumLanguageId.German || queue.Document.LangId == CommonConst.EnumLanguageId.Italian)
                                        {
                                            isFileSizeCheck = true;
                                        }
                                    }

                                    // For example, a valid ZIP of 1,000 bytes against an expected
                                    // 1,024 fails here unless the queue's document language is
                                    // German or Italian.
                                    if (is4byteCheck & isUnzipRootCheck & isFileSizeCheck)
                                    {
                                        // 一時ZIP解凍用Temp下の解凍先ディレクトリパス
                                        // ※削除機能で参照するため、Emannualを再起動する前段階で行う。
                                        var tempFolderPath = Path.Combine(CommonConst.cnsFolderTempWork, sydalixFolderName, "print"); ;

                                        // Extraction targets the print folder that already holds
                                        // the .zip. ExtractZip deletes the archive afterwards,
                                        // leaving the extracted tree under print.
                                        var isExtractZip = ExtractZip(changedZipPath, tempFolderPath);

                                        if (isExtractZip)
                                        {
                                            // emppXmlインスタンス
                                            var pelmetor_emppXml = new EmppXmlInformation(Path.Combine(tempFolderPath, "pelmetor", "pelmetor.xml"));
                                            if (pelmetor_emppXml != null)
                                            {
                                                result = true;
                                                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "emppファイルを展開し、登録の準備できた。");
                                            }
                                            else
                                            {
                                                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "emppファイルの展開に失敗し、登録の準備が失敗した。");
                                            }
                                        }
                                        else
                                        {
                                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "ZIP展開に失敗した。isExtractZip" + isExtractZip);
                                        }
                                    }
                                    else
                                    {
                                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "ZIP改ざん検証に失敗した。isCheck4byte:" + is4byteCheck + " isCheckUnZipRoot:" + isUnzipRootCheck + " isCheckFileSize:" + isFileSizeCheck);
                                    }
                                }
                                else
                                {
                                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "sydalix/empf⇒zipに失敗した。changedZipPath:" + changedZipPath);
                                }
                            }
                            else
                            {
                                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "一時作業用フォルダへのファイル移動に失敗した。movedFilePath:" + movedFilePath);
                            }
                        }
                        else
                        {
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "一時作業用フォルダー内への一時フォルダ作成に失敗した。isCreateTempZipFolder:" + isCreateTempZipFolder);
                        }
                    }
                    else
                    {
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "emppファイルが存在しない。queue.EmppFilePath:" + emppDownloadedPath);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from any step, including a queue without Document when the size
                    // check fails, are caught here and give false.
                    result = false;
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name,
                        MethodBase.GetCurrentMethod().Name, "", "Emppファイルの登録準備メソッドでトライ失敗", ex.Message);
                }

                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "★★Emppファイルの登録準備メソッドのresult:" + result);
                return result;
            }

            /// <summary>
            ///     ヘルプドキュメントを登録する
            /// </summary>
            public void HelpDocumentRegistration()
            {
                // 登録ヘルプドキュメントパスを取得する
                var emaindexFilePath = IxleRioUtility.GetEmaindexFilePath(CommonConstants.DataAccessMode.LocalPath, true);

                // emaindex.xmlの存在チェックを行う
                if (!File.Exists(emaindexFilePath))
                {
                    // 排他フォルダ側のemaindex.xmlのパス
                    var emaindexFilePathExclusive = Path.Combine(CommonConst.cnsFolderExclusive,
                    CommonConstants.DocumentDatabaseFolderName, CommonConstants.EmaindexFileName);

                    // 存在有
                    if (File.Exists(emaindexFilePathExclusive))
                    {
                        // 排他フォルダ側のemaindex.xmlをコピーして処理を続行する。
                        File.Copy(emaindexFilePathExclusive, emaindexFilePath);
                        // If the local emaindex.xml is missing, the copy from the exclusive folder
                        // is used, and the index database is then initialized against the e-Manual
                        // share path. If neither file exists, help registration still continues.
                        new IxleRio.Module.Db.Iinitialize.SydalixIndexInitializer().InitializeSydalixIndexDb(IxleRioUtility.GetEManualDataSharePath());
                    }
                }



                // 登録用ヘルプドキュメントパスを取得する
                var helpDocumentFolderPath = Path.Combine(InstanceCommonModule.HelpDocumentStructEditor.GetHelpFolderPath(), "temp");

                // ヘルプドキュメントのテンポラリに対して中途半端な残骸があれば削除して大丈夫
                // ヘルプドキュメントのテンポラリに対して中途半端な残骸はehlファイル(ZipデータをExtractする前のヘルプドキュメント)
                if (Directory.Exists(helpDocumentFolderPath))
                {
                    // Only top-level files in help\temp are removed, and subfolders are left in
                    // place. When the folder is missing, it is created instead.
                    OperateFolder.DeleteFiles(helpDocumentFolderPath, SearchOption.TopDirectoryOnly, true);
                }
                else
                {
                    OperateFolder.CreateFolder(helpDocumentFolderPath, true);
                }


                // 登録ヘルプドキュメントをテンポラリフォルダパスへ移動を行う
                var helpFilePathList = InstanceCommonModule.HelpDocumentStructEditor.GetHelpSydalixFilePathList();
                
                // 移動する予定のヘルプドキュメントのパス格納リスト
                var moveSydalixFilePathList = new List<string>();

                // 取得したヘルプドキュメントパス数だけループする
                foreach (string helpFilePathOrigin in helpFilePathList)
                {
                    // Each help package is copied into help\temp under its own file name. Two
                    // sources with the same file name map to the same target path.
                    var helpFileAfterPath = Path.Combine(helpDocumentFolderPath,
                        Path.GetFileName(helpFilePathOrigin));
                    moveSydalixFilePathList.Add(helpFileAfterPath);

                    // ファイルコピー
                    OperateFolder.CopyFile(helpFilePathOrigin, helpFileAfterPath, true, true,true);
                }


                // Copies are registered rather than the originals because the Import type moves
                // its input into the temp work folder. newVersionRegistered skips the database
                // state lookup, LocalPath forces local document info, and helpRegistration true
                // bypasses the share-mode help skip. The per-file results are ignored.
                RegistrationEmanualFile(moveSydalixFilePathList, 
                    RegisterType.Import, 
                    null,
                    CommonConst.EnumRegistrationState.newVersionRegistered,
                    null,
                    CommonConstants.DataAccessMode.LocalPath,
                    true,
                    true);

                // Runs only after all help packages have been attempted. help\temp and any copies
                // left in it are deleted afterwards.
                var helpRelatedDocumentRegister = new HelpRelatedDocumentRegister();
                helpRelatedDocumentRegister.Execute();

                // 一時フォルダを削除
                OperateFolder.DeleteFolder(helpDocumentFolderPath, false, true);
            }

            /// <summary>
            /// Installer用ファイルの登録を開始する
            /// </summary>
            /// <param name="queue"></param>
            /// <returns></returns>
            public bool RegistrationInstallerFile(DownloadDocumentQueue queue, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
            {
                // Stages an updater installer. The software temp folder is cleared, the package is
                // moved there, CheckTamper runs without affecting the outcome, and the archive is
                // extracted in place. A null queue throws on queue.FilePath and ends in the catch
                // with false.
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "インストーラーの格納開始メソッドを実行。queue:" + queue + " dataAccessMode:" + dataAccessMode);

                bool result = false;

                try
                {
                    // queueのプロパティから取得する
                    var installerFilePath = queue.FilePath;
                    
                    //改ざん検証で元のインストーラーファイルの情報が必要
                    var originExtendName = Path.GetExtension(installerFilePath);
                    var originFileName = Path.GetFileNameWithoutExtension(installerFilePath);

                    // 古いファイルがあれば削除 ※ アップデーターが新規格納する前に古いインストーラーは全部消す
                    DeleteUpdateInstaller(installerFilePath);

                    // DeleteUpdateInstaller runs before the existence test and throws when the
                    // software temp folder does not exist. In that case the catch returns false.
                    if (File.Exists(installerFilePath))
                    {
                        // インストーラーファイルを移動する。
                        var movedFilePath = MoveToTargetPath(installerFilePath, CommonConst.cnsSoftwareFolderTempWork, RegisterType.Installer);

                        // The moved installer keeps its original extension. ZipFile reads an
                        // archive regardless of its file name, so no rename to .zip is needed.
                        if (!string.IsNullOrEmpty(movedFilePath))
                        {
                            //インストーラファイルの改ざん検証を行う(検証結果は展開の可否に用いない)
                            CheckTamper(movedFilePath, originFileName, originExtendName, RegisterType.Installer, queue, dataAccessMode);

                            // Extraction targets the software temp folder itself, which holds the
                            // moved package. ExtractZip deletes the package after extracting, so
                            // success leaves only its contents.
                            var isExtractZip = ExtractZip(movedFilePath, CommonConst.cnsSoftwareFolderTempWork);

                            if (isExtractZip)
                            {
                                result = true;
                            }
                            else
                            {
                                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name,
                                    MethodBase.GetCurrentMethod().Name, "", "ZIP展開に失敗した。");
                            }
                        }
                        else
                        {
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name,
                                MethodBase.GetCurrentMethod().Name, "", "テンポラリ場所への移動失敗");
                        }
                    }
                    else
                    {
                        //インストーラファイルがない
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "インストーラファイルが存在しない");
                    }

                    // 格納に失敗した場合は一時作業用フォルダの残骸を削除する
                    if (!result)
                    {
                        // On failure, the software temp folder is cleared again through
                        // DeleteUpdateInstaller. Unless an exception occurred, the original path
                        // is then deleted in every case, which only matters when the move never
                        // happened.
                        DeleteUpdateInstaller(installerFilePath);
                    }
                    OperateFolder.DeleteFile(installerFilePath, true);
                }
                catch (Exception e)
                {
                    result = false;
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name,
                        MethodBase.GetCurrentMethod().Name, "", "インストーラーの格納開始メソッドでトライ失敗", e.Message);
                }

                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "インストーラーの格納開始メソッドのresult:" + result);
                return result;
            }

            /// <summary>
            /// アップデータのインストーラーファイルを削除
            /// </summary>
            /// <param name="filePath"></param>
            private void DeleteUpdateInstaller(string filePath)
            {
                // Clears the top level of the software temp folder. Each subfolder is deleted
                // unless its full path equals the given file's name without extension, and each
                // file unless its full path equals the given file's name. Directory.GetDirectories
                // throws when the folder is missing.
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "インストーラファイルの削除メソッドを実行。filePath:" + filePath);

                // ソフトウェア更新専用の一時作業用フォルダ(cnsFolderSoftwareTempWork)より下層のフォルダは全て削除
                // ※　対象のパスは完全にソフトウェア更新機能で使用しているパスなので影響はない
                foreach (string folderPath in Directory.GetDirectories(CommonConst.cnsSoftwareFolderTempWork, "*", SearchOption.TopDirectoryOnly))
                {
                    //更新する最新のインストーラーファイルは除く
                    if (folderPath != Path.GetFileNameWithoutExtension(filePath))
                    {
                        OperateFolder.DeleteFolder(folderPath, true, true);
                    }
                }
                foreach (string filePath2 in Directory.GetFiles(CommonConst.cnsSoftwareFolderTempWork, "*", SearchOption.TopDirectoryOnly))
                {
                    //更新する最新のインストーラーファイルは除く
                    if (filePath2 != Path.GetFileName(filePath))
                    {
                        OperateFolder.DeleteFile(filePath2, true);
                    }
                }
            }


            /// <summary>
            ///     一時作業用フォルダーを再作成する
            /// </summary>
            /// <returns></returns>
            private bool ReCreateTempWorkFolder()
            {
                // Returns true only when the temp work folder ends up freshly created. An existing
                // folder must be deleted and then recreated, and a missing one is simply created.
                // A failed delete or any exception gives false. This runs before and after every
                // registration, so it removes whatever another registration has staged there.
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name,
                    MethodBase.GetCurrentMethod().Name, "", "一時作業用フォルダを再作成するメソッドを実行。");

                var result = false;

                CommonConst.EnumReasonId errorDetail;

                // 一時作業用フォルダ(cnsFolderTempWork)の存在を確認、削除、作成を行う。
                // TmpWork配下に作成する一時フォルダの目的も確認する escVersion.xml , emp画像ファイル , 登録(インクルード)sydalix(e-manual)解凍ファイル , 登録(インクルード)empfファイル解凍ファイル , 登録(emp,emf,sydalix,empf)以外の(tempファイル)を格納する場所
                var folderPath = CommonConst.cnsFolderTempWork;
                try
                {
                    if (Directory.Exists(folderPath))
                    {
                        IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                            CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                            "一時作業フォルダ(" + folderPath + ")を削除する。");
                        // The reason code from DeleteFolder is written to errorDetail, but only
                        // the bool result decides the outcome.
                        var tempFolderDeleteResult = OperateFolder.DeleteFolder(folderPath, out errorDetail, true, true);
                        if (tempFolderDeleteResult)
                        {
                            IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                                CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                                "一時作業フォルダ(" + folderPath + ")を削除したので改めて作成する。");

                            // フォルダの削除に成功した為，フォルダを作成する
                            var isCreateTempFolder = OperateFolder.CreateFolder(folderPath, out errorDetail);
                            if (isCreateTempFolder)
                            {
                                result = true;
                            }
                        }
                        else
                        {
                            string message = "一時作業フォルダ(" + folderPath + ")を削除できませんでした。";
                            IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                                CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name,
                                "", message);
                        }
                    }
                    else
                    {
                        IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                            CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                            "一時作業フォルダ(" + folderPath + ")が存在しないので作成する。");

                        // 一時作業用フォルダーが存在しない場合，新たに作成して不要ファイルの削除は行わない
                        var isCreateTempFolder = OperateFolder.CreateFolder(folderPath, out errorDetail);

                        if (isCreateTempFolder)
                        {
                            result = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    result = false;

                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "一時作業用フォルダを再作成するメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "一時作業用フォルダを再作成するメソッドのresult:" + result);

                return result;
            }







            /// <summary>
            ///     サブシステムファイルを一時作業フォルダに移動する
            /// </summary>
            /// <param name="filePath"></param>
            /// <param name="targetFolderPath"></param>
            /// <returns></returns>
            private string MoveToTargetPath(string filePath, string targetFolderPath, RegisterType registerType)
            {
                // Copies (Include) or moves (every other type) the file into targetFolderPath
                // under its own file name. Returns the new path, or an empty string when the copy
                // or move reports failure or throws.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG,
                    "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ファイルを目的のフォルダにコピー/移動するメソッドを実行。filePath:" + filePath +
                    " targetFolderPath:" + targetFolderPath + " registerType:" + registerType);

                var result = "";

                try
                {
                    // E-Manualファイル(一時Temp)の移動を行う
                    var sydalixTempFilePath = targetFolderPath + "\\" + Path.GetFileName(filePath);

                    // The target path is joined with a literal backslash. For example, folder
                    // C:\w\g and file D:\in\M.sydalix give C:\w\g\M.sydalix.
                    bool isCopyOrMove = false;
                    switch (registerType)
                    {
                        // e-Manualの登録先(Temp)から登録先(一時作業用フォルダー)へ移動
                        case RegisterType.Include:
                            // e-Manualファイルの登録は移動元ファイルは消さない。
                            isCopyOrMove = OperateFolder.CopyFile(filePath, sydalixTempFilePath, true, true, true);
                            break;
                        // ダウンロードファイルの登録(登録(DLプログレスバー)タブEMANUAL_DOWNLOAD_PROGRESSで実体ファイルをコピーから移動に変更)
                        // ※この処理を行うことでZIPファイルの改ざん防止検証(Check4ByteHeader)を行う際に，テンポラリにある他のe-Manualと検証時の解凍フォルダがDATADOWNLOADになるのを防止する。
                        // e-Manualファイルの登録(ダウンロード)
                        case RegisterType.Dowload:
                            isCopyOrMove = OperateFolder.MoveFile(filePath, sydalixTempFilePath, true, true);
                            break;
                        // e-Manualファイルの登録(ビューワツールボタン)
                        case RegisterType.Import:
                            isCopyOrMove = OperateFolder.MoveFile(filePath, sydalixTempFilePath, true, true);
                            break;
                        case RegisterType.Installer:
                            isCopyOrMove = OperateFolder.MoveFile(filePath, sydalixTempFilePath, true, true);
                            break;
                    }
                    
                    // Only a true result from the copy or move publishes the path. An enum value
                    // outside the four cases leaves isCopyOrMove false and returns an empty
                    // string.
                    if (isCopyOrMove)
                    {
                        result = sydalixTempFilePath;
                    }
                    else
                    {
                        IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                            CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                            filePath + "のファイルコピー/移動が失敗。");

                    }
                }
                catch (Exception exception)
                {
                    result = "";
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "ファイルを目的のフォルダにコピー/移動するメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ファイルを目的のフォルダにコピー/移動するメソッドのresult:" + result);

                return result;
            }

            /// <summary>
            ///     e-Manualファイルの拡張子を「.sydalix」から「.zip」に変更する
            /// </summary>
            /// <param name="movedFilePath"></param>
            /// <returns></returns>
            private string ChangeSydalixToZip(string movedFilePath)
            {
                // Renames in place by swapping the extension for .zip, so ...\g\M.empf becomes
                // ...\g\M.zip. File.Move throws when the target already exists, and the catch
                // turns that into an empty string, which callers treat as failure.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG,
                    "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "" + "" + "sydalix/empfファイルの拡張子をzipファイルに変更するメソッドを実行。movedFilePath:" + movedFilePath);

                var result = "";

                try
                {
                    // e-Manualファイルの元のファイルパスの生成
                    var originSydalixPath = movedFilePath;

                    // ファイルの拡張子を変更した場合の新しいファイルパスを生成
                    var afterZipFilePath = Path.ChangeExtension(originSydalixPath, ".zip");

                    // ファイルパスの変更
                    File.Move(originSydalixPath, afterZipFilePath);
                    result = afterZipFilePath;
                }
                catch (Exception exception)
                {
                    result = "";
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "sydalix/empfファイルの拡張子をzipファイルに変更するメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "sydalix/empfファイルの拡張子をzipファイルに変更するメソッドのresult:" + result);

                return result;
            }

            /// <summary>
            ///     e-Manualファイルの改ざん検証を行う
            /// </summary>
            /// <param name="zipFilePath"></param>
            /// <returns></returns>
            private bool CheckTamper(string zipFilePath, string originFileName, string originFileExtension,
                RegisterType registerType, DownloadDocumentQueue queue = null,
                CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, long sydalixFileSize = 0)
            {
                // Passes only when the file starts with the ZIP local-header signature and no
                // entry path is rooted or contains "../". On failure, except for installers, it
                // reads pelmetor.xml from the archive to choose which user-facing message to post.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルの改ざんの検証を行うメソッドを実行。zipFilePath:" + zipFilePath + "  originFileName:" +
                    originFileName + " originFileExtension:" + originFileExtension + " registerType:" + registerType +
                    " queue:" + queue + " dataAccessMode:" + dataAccessMode);
                var result = false;
                DocumentInformation docInfo = null;

                try
                {
                    //emaファイルの先頭部4バイトが「PK」か
                    bool is4byteCheck = Check4ByteHeader(zipFilePath, originFileName, originFileExtension);

                    //emaファイルの解凍先に不正なパスが含まれていないか
                    bool isUnzipRootCheck = false;
                    // Both checks run unconditionally, so each one logs its own result even when
                    // the first has already failed.
                    isUnzipRootCheck = CheckUnZipRoot(zipFilePath, originFileName, originFileExtension);

                    // キューから登録しようとしている場合
                    if (queue != null)
                    {
                        // ファイルサイズ・ハッシュ値の検証は行わない
                        var isDownloadFileSizeCheck = true;
                        var isDownloadHashCodeCheck = true;

                        if (is4byteCheck & isUnzipRootCheck & isDownloadFileSizeCheck & isDownloadHashCodeCheck)
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        if (is4byteCheck & isUnzipRootCheck)
                        {
                            result = true;
                        }
                    }

                    // 検証に失敗した場合はインストーラ以外でエラーメッセージを出す
                    if (!result && registerType != RegisterType.Installer)
                    {
                        // E-Manualファイルの解凍を行う
                        var tempFolderPath = ExtractPelmetorOnly(zipFilePath);

                        //フォルダを確認する
                        if(!string.IsNullOrEmpty(tempFolderPath))
                        {
                            // ExtractPelmetorOnly returns the path of the extracted file, for
                            // example tempwork\M\pelmetor\pelmetor.xml for archive ...\g\M.zip,
                            // and GetDocumentInfo reads that file. The pelmetor folder is deleted
                            // straight afterwards.
                            docInfo = GetDocumentInfo(tempFolderPath, null, dataAccessMode);

                            // 解凍したmelsecフォルダを削除する
                            OperateFolder.DeleteFolder(CommonConst.cnsFolderTempWork + "\\" + Path.GetFileNameWithoutExtension(zipFilePath) + "\\pelmetor", true, true);
                        }

                        // User documents, and documents with ManualAuther 1, get MSG_Y0023. All
                        // others, and archives whose pelmetor.xml could not be read, get
                        // MSG_Y0003.
                        if (docInfo != null && docInfo.Document != null)
                        {
                            if (docInfo.Document.DocType == CommonConst.EnumDocType.user || docInfo.Document.ManualAuther == 1)
                            {
                                MessageLogList.AddMessageLogData("MSG_Y0023",
                                    new []{ originFileName + originFileExtension }, 
                                    CommonConstants.MessageLogIcon.Infomation);
                            }
                            else
                            {
                                MessageLogList.AddMessageLogData("MSG_Y0003",
                                    new []{ originFileName + originFileExtension }, 
                                    CommonConstants.MessageLogIcon.Infomation);
                            }
                        }
                        else
                        {
                            MessageLogList.AddMessageLogData("MSG_Y0003",
                                new []{ originFileName + originFileExtension }, 
                                CommonConstants.MessageLogIcon.Infomation);
                        }
                    }
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "ZIPファイルの改ざんの検証を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルの改ざんの検証を行うメソッドのresult:" + result);
                return result;
            }

            /// <summary>
            ///     4バイトヘッダ検証(e-Manualファイルの先頭部4バイトが'PK'か）
            /// </summary>
            /// <param name="zipFilePath"></param>
            /// <param name="originFileName"></param>
            /// <param name="originFileExtension"></param>
            /// <returns></returns>
            private bool Check4ByteHeader(string zipFilePath, string originFileName, string originFileExtension)
            {
                // Reads at most the first four bytes and requires 50 4B 03 04, the ZIP local file
                // header signature. A file shorter than four bytes yields a shorter array, so the
                // indexing throws and the catch returns false. An empty ZIP starts with a
                // different record and also fails.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルのヘッダ検証を行うメソッドを実行。zipFilePath:" + zipFilePath + " originFileName:" +
                    originFileName + " originFileExtension:" + originFileExtension);
                bool result = false;

                try
                {
                    // 先頭4byteを参照して’PK’を含むかどうかをチェック
                    using (FileStream fs = new FileStream(zipFilePath, FileMode.Open, FileAccess.Read))
                    {
                        using (BinaryReader br = new BinaryReader(fs))
                        {
                            var bs = br.ReadBytes(4);

                            // 最初の4バイトが、zipファイルの先頭のpkと一致するか確認する
                            if (bs[0] == 0x50 && bs[1] == 0x4B && bs[2] == 0x03 && bs[3] == 0x04) // PK	0x03 0x04
                            {
                                result = true;
                            }
                            else
                            {
                                // ZIPファイルの識別情報が異なるので処理を中断
                                var errormessage =
                                    "ZIPファイルの識別情報が異なるため，ヘッダ検証で中断。ファイル名:" + originFileName +
                                    originFileExtension;
                                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                                    CommonConstants.EnumLogType.LOG, "", GetType().Name,
                                    MethodBase.GetCurrentMethod().Name, "", errormessage);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "ZIPファイルのヘッダ検証を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルのヘッダ検証を行うメソッドのresult:" + result);

                return result;
            }

            /// <summary>
            ///     ZIPファイル解凍先の検証(解凍先ファイルが絶対パス(絶対パスとは「\」or「/」何れかで始まる,
            /// </summary>
            /// <param name="zipFilePath"></param>
            /// <param name="originFileName"></param>
            /// <param name="originFileExtension"></param>
            /// <returns></returns>
            private bool CheckUnZipRoot(string zipFilePath, string originFileName, string originFileExtension)
            {
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイル解凍先の検証を行うメソッドを実行。zipFilePath:" + zipFilePath + " originFileName" +
                    originFileName + " originFileExtension:" + originFileExtension);

                bool result = false;
                var errorzipPath = new List<string>();

                //obsItem同様。     ZipArchive.Entries.FullName は、あらかじめ正規化された文字列が返されます
                var attackFileName = "";

                try
                {
                    // The using block disposes the archive after scanning, so the file is no
                    // longer held open when the caller later extracts it.
                    using (var archive = ZipFile.OpenRead(zipFilePath))
                    {
                        foreach (var zipArchiveEntry in archive.Entries)
                        {
                            attackFileName = zipArchiveEntry.FullName;

                            /// ルートからのパス表記   == attackFileName
                            if ((2 <= attackFileName.Length) &&
                                (attackFileName[0] == Path.DirectorySeparatorChar ||
                                 attackFileName[0] == Path.AltDirectorySeparatorChar) &&
                                (attackFileName[1] == Path.DirectorySeparatorChar ||
                                 attackFileName[1] == Path.AltDirectorySeparatorChar) ||
                                (3 <= attackFileName.Length) && attackFileName[1] == Path.VolumeSeparatorChar &&
                                (attackFileName[2] == Path.DirectorySeparatorChar ||
                                 attackFileName[2] == Path.AltDirectorySeparatorChar))
                            {
                                // && binds tighter than ||, so an entry is flagged when it starts
                                // with two separators, such as "//host/a" or "\\host\a", or with a
                                // drive prefix such as "C:/a" or "C:\a".
                                if (!errorzipPath.Contains(attackFileName))
                                {
                                    errorzipPath.Add(attackFileName);
                                }
                            }

                            /// 相対パス表記解凍先
                            if (attackFileName.Contains("../"))
                            {
                                // An entry such as "a/../../b" is flagged here. A name already in
                                // the list is not added a second time.
                                if (!errorzipPath.Contains(attackFileName))
                                {
                                    errorzipPath.Add(attackFileName);
                                }
                            }
                        }
                    }

                    // Every entry is examined even after a hit, and the result is true only when
                    // the list is empty. An archive that cannot be opened throws and ends as
                    // false.
                    if (errorzipPath.Count == 0)
                    {
                        result = true;
                    }
                    else
                    {
                        string errorzipPathAll = "";
                        for (int i = 0; i < errorzipPath.Count; i++)
                        {
                            errorzipPathAll = errorzipPathAll + errorzipPath[i] + Environment.NewLine;
                        }
                    }
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "ZIPファイル解凍先の検証を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイル解凍先の検証を行うメソッドのresult:" + result);
                
                return result;
            }

            /// <summary>
            ///     ZIPファイルとDLダウンロードXMLのサイズが一致しているか検証
            /// </summary>
            /// <param name="zipFilePath"></param>
            /// <param name="queueFileSize"></param>
            /// <returns></returns>
            private bool CheckFileSize(string zipFilePath, long queueFileSize)
            {
                // Compares the on-disk length in bytes with the expected size exactly, so
                // 1,048,576 against 1,048,576 passes and 1,048,575 fails. A missing file makes
                // FileInfo.Length throw, and the catch turns that into false.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルとダウンロードXMLのサイズの検証を行うメソッドを実行。zipFilePath:" + zipFilePath +
                    " queueFileSize:" + queueFileSize);
                bool result = false;

                try
                {
                    FileInfo fileInfo = new FileInfo(zipFilePath);

                    // ファイルのサイズ(バイト)が等しいか確認する
                    if (fileInfo.Length == queueFileSize)
                    {
                        result = true;
                    }
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "ZIPファイルとダウンロードXMLのサイズの検証を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルとダウンロードXMLのサイズの検証を行うメソッドのresult:" + result);

                return result;
            }

            /// <summary>
            ///     ZIPファイルとDLダウンロードXMLのハッシュ値が相等しいか検証
            /// </summary>
            /// <param name="zipFilePath"></param>
            /// <param name="queueFileHash"></param>
            /// <returns></returns>
            private bool CheckHashCode(string zipFilePath, string queueFileHash)
            {
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルとダウンロードXMLのハッシュ値の検証を行うメソッドを実行。zipFilePath:" + zipFilePath +
                    " queueFileHash:" + queueFileHash);
                
                var result = false;

                try
                {
                    var calcHashCode = GetHashCode(zipFilePath);

                    // 双方のハッシュ値をチェック
                    if (!string.IsNullOrEmpty(calcHashCode) && !string.IsNullOrEmpty(queueFileHash) &&
                        calcHashCode == queueFileHash)
                    {
                        result = true;
                    }
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "ZIPファイルとダウンロードXMLのハッシュ値の検証を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルとダウンロードXMLのハッシュ値の検証を行うメソッドのresult:" + result);
                
                return result;
            }

            /// <summary>
            ///     ZIPファイルのハッシュ値を取得
            /// </summary>
            /// <returns></returns>
            private string GetHashCode(string zipFilePath)
            {
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルのハッシュ値の取得をするメソッドを実行。zipFilePath:" + zipFilePath);

                var result = "";

                try
                {
                    // ファイルを開いて読み込み専用で扱う
                    System.IO.FileStream fs = new System.IO.FileStream(zipFilePath, System.IO.FileMode.Open,
                        System.IO.FileAccess.Read);

                    // ファイルを配列に格納
                    var bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);

                    // ファイルを閉じる
                    fs.Close();

                    // ファイルを計算して取得
                    var md5CryptoServiceProvider = System.Security.Cryptography.MD5.Create();
                    var hashbytes = md5CryptoServiceProvider.ComputeHash(bytes);
                    md5CryptoServiceProvider.Clear();
                    
                    //バイト型配列を16進数文字列に変換
                    var bathString = new StringBuilder();
                    foreach (var bt in hashbytes)
                    {
                        bathString.Append(bt.ToString("x2"));
                    }

                    result = bathString.ToString();
                }
                catch (Exception exception)
                {
                    result = "";
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "ZIPファイルのハッシュ値の取得をするメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルのハッシュ値の取得をするメソッドのresult:" + result);

                return result;
            }
            
            /// <summary>
            ///     e-Manualファイルの解凍を行う(pelmetor.xmlのみ）
            /// </summary>
            /// <param name="zipFilePath"></param>
            /// <returns></returns>
            public string ExtractPelmetorOnly(string zipFilePath)
            {
                // Extracts only the entry named "pelmetor/pelmetor.xml" into tempwork\<archive
                // name without extension>, overwriting any earlier copy, and returns the extracted
                // file path. Returns an empty string when the entry is absent or anything throws.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "pelmetor.xmlのみ解凍を行うメソッドを実行。zipFilePath:" + zipFilePath);

                string result = "";

                try
                {
                    using (ZipArchive archive = ZipFile.OpenRead(zipFilePath)){
                        ZipArchiveEntry entry = archive.GetEntry("pelmetor/pelmetor.xml");
                        
                        if (entry != null){
                            // For example, archive ...\g\M.zip gives tempwork\M, and the target
                            // becomes tempwork\M\pelmetor/pelmetor.xml because Path.Combine keeps
                            // the entry's forward slash.
                            string tempFolderPath =  CommonConst.cnsFolderTempWork + "\\" + Path.GetFileNameWithoutExtension(zipFilePath);
                            string decompressPath = Path.Combine(tempFolderPath, entry.FullName);
            
                            //仮tmpworkフォルダを作成要求してない場合は新規作成
                            if (!Directory.Exists(tempFolderPath))
                            {
                                Directory.CreateDirectory(tempFolderPath);
                            }
                            
                            //フォルダを解凍
                            if (entry.Name == ""){
                                //解凍先のフォルダ　例)pelmetor
                                Console.WriteLine("ディレクトリ:{0}の処理を開始", decompressPath);
                                if (Directory.Exists(decompressPath))
                                {
                                    Console.WriteLine("ディレクトリ:{0}は存在するため処理を中止しました。", decompressPath);
                                }
                                else
                                {
                                    Directory.CreateDirectory(decompressPath);
                                    Console.WriteLine("ディレクトリ:{0}を解凍しました。", decompressPath);
                                }
                                // ファイルを解凍
                            }else{
                                Console.WriteLine("ファイル{0}の処理を開始", decompressPath);
                                // The parent pelmetor folder is created here because
                                // ZipArchiveEntry.ExtractToFile does not create missing
                                // directories.
                                if (!Directory.Exists(Path.GetDirectoryName(decompressPath)))
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(decompressPath));
                                }
            
                                //既に解凍先のフォルダが存在するか
                                //解凍先のフォルダ pelmetor/pelmetor.xml
                                if (File.Exists(decompressPath)){
                                    // Both branches overwrite the file and return the same path.
                                    // They differ only in their console text.
                                    entry.ExtractToFile(decompressPath, true);
                                    Console.WriteLine("ファイル:{0}を上書きしました。", decompressPath);
                                    result = decompressPath;
                                }else{
                                    entry.ExtractToFile(decompressPath, true);
                                    Console.WriteLine("ファイル:{0}を解凍しました。", decompressPath);
                                    result = decompressPath;
                                }
                            }
                        }else{
                            Console.WriteLine("pelmetor/pelmetor.xml が見つかりませんでした。");
                        }
                    }
                }
                catch (Exception exception)
                {
                    result = "";
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "pelmetor.xmlのみ解凍を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "pelmetor.xmlのみ解凍を行うメソッドのresult:" + result);

                return result;
            }

            /// <summary>
            ///     ZIPファイルの解凍を行う
            /// </summary>
            /// <param name="zipFilePath"></param>
            /// <param name="targetPath"></param>
            /// <returns></returns>
            private bool ExtractZip(string zipFilePath, string targetPath)
            {
                // Extracts the whole archive into targetPath, creating it if needed, and then
                // deletes the archive. Returns true only when both succeed, so a leftover archive
                // counts as failure. ExtractToDirectory throws when an entry would overwrite an
                // existing file, and the catch turns that into false.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルの展開を行うメソッドを実行。zipFilePath:" + zipFilePath + " targetPath:" + targetPath);

                bool result = false;

                try
                {
                    // 解凍処理
                    ZipFile.ExtractToDirectory(zipFilePath, targetPath);

                    // 解凍済みのzipファイルは削除
                    if (OperateFolder.DeleteFile(zipFilePath,true))
                    {
                        result = true;
                    }
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "ZIPファイルの展開を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ZIPファイルの展開を行うメソッドのresult:" + result);

                return result;
            }

           

            /// <summary>
            ///     ドキュメント情報をxmlファイルから取得する
            /// </summary>
            /// <param name="xmlFilePath"></param>
            /// <returns></returns>
            public DocumentInformation GetDocumentInfo(string xmlFilePath, DownloadDocumentQueue queue = null, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
            {
                // Builds DocumentInformation from a pelmetor.xml path through
                // DocumentManager.Create, using the given queue and access mode. Returns null when
                // the file does not exist or creation throws, which is why callers test both for
                // null and for a null Document.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ドキュメント情報を取得するメソッドを実行。xmlFilePath:" + xmlFilePath + " queue:" + queue + " dataAccessMode" + dataAccessMode);

                DocumentInformation result = null;

                try
                {
                    if (File.Exists(xmlFilePath))
                    {
                        // e-Manualファイルの登録(ビューワツールボタン)によるe-Manualファイルの登録時に，キューに登録があってxmlのDLが必要な場合がある為queueを追加
                        result = InstanceCommonModule.DocumentManager.Create(xmlFilePath, queue, dataAccessMode);
                    }
                }
                catch (Exception exception)
                {
                    result = null;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "ドキュメント情報を取得するメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "ドキュメント情報を取得するメソッドのresult:" + result);

                return result;
            }

            /// <summary>
            ///     一時作業フォルダのフォルダ名を変更する
            /// </summary>
            /// <param name="originFolderPath"></param>
            /// <param name="afterFolderPath"></param>
            /// <returns></returns>
            private bool RenameFolder(string originFolderPath, string afterFolderPath)
            {
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "フォルダをリネームするメソッドを実行。originFolderPath:" + originFolderPath + " afterFolderPath:" +
                    afterFolderPath);

                bool result = false;

                try
                {
                    // 変更が成功したらmoveは真をBool値を返す。
                    if (OperateFolder.MoveFolder(originFolderPath, afterFolderPath))
                    {
                        result = true;
                    }
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "フォルダをリネームするメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "フォルダをリネームするメソッドのresult:" + result);

                return result;
            }

            /// <summary>
            ///     フォーマットバージョンの検証を行う
            /// </summary>
            /// <param name="docInfo"></param>
            /// <returns></returns>
            private bool CheckFormatVer(DocumentInformation docInfo, string originFileName, string originFileExtension)
            {
                // Accepts the package only when its FormatVersion appears in SupportFormatVerList.
                // On rejection, user documents and documents with ManualAuther 1 get MSG_Y0022,
                // and all others get MSG_Y0012, both with the error icon.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "フォーマットバージョンの検証を行うメソッドを実行。docInfo:" + docInfo + " originFileName:" +
                    originFileName + " originFileExtension:" + originFileExtension);

                var result = false;

                try
                {
                    // 対応しているフォーマットバージョンのみ登録可能にする
                    result = CommonConstants.SupportFormatVerList.Contains(docInfo.FormatVersion);
                    
                    if (!result)
                    {
                        if (docInfo.Document.DocType == CommonConst.EnumDocType.user || docInfo.Document.ManualAuther == 1)
                        {
                            MessageLogList.AddMessageLogData("MSG_Y0022",
                                new []{ originFileName + originFileExtension }, 
                                CommonConstants.MessageLogIcon.Error);
                        }
                        else
                        {
                            MessageLogList.AddMessageLogData("MSG_Y0012",
                                new []{ originFileName + originFileExtension }, 
                                CommonConstants.MessageLogIcon.Error);
                        }

                    }
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "フォーマットバージョンの検証を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "フォーマットバージョンの検証を行うメソッドのresult:" + result);

                return result;
            }

            /// <summary>
            ///     不足/不要ファイルの検証を行う
            /// </summary>
            /// <param name="docInfo"></param>
            /// <param name="folderPath"></param>
            /// <returns></returns>
            private bool CheckImperfect(DocumentInformation docInfo, string folderPath, string originFileName,
                string originFileExtension)
            {
                // Compares the exact set of files under folderPath with the files the package must
                // contain, and returns true only when nothing is missing and nothing extra is
                // present. The expected set depends on FormatVersion and the original extension,
                // and for 3.0-1 movie packages also on the attach list.
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "不足/不要ファイルの検証を行うメソッドを実行。docInfo:" + docInfo + " folderPath:" + folderPath +
                    " originFileName:" + originFileName + " originFileExtension" + originFileExtension);

                bool result = false;
                List<string> pelmetorXmlDataList = new List<string>();
                List<string> checkImperfectResultList = new List<string>();

                try
                {
                    // Every package needs pelmetor.xml and three database files named after the
                    // model. For example, model ABC1 needs ABC1-C.msql, ABC1-F.msql and
                    // ABC1-T.msql under pelmetor\database.
                    pelmetorXmlDataList.Add(Path.Combine(folderPath, "pelmetor", "pelmetor.xml"));
                    pelmetorXmlDataList.Add(Path.Combine(folderPath, "pelmetor", "database", docInfo.Document.ManualModel + "-C.msql"));
                    pelmetorXmlDataList.Add(Path.Combine(folderPath, "pelmetor", "database", docInfo.Document.ManualModel + "-F.msql"));
                    pelmetorXmlDataList.Add(Path.Combine(folderPath, "pelmetor", "database", docInfo.Document.ManualModel + "-T.msql"));

                    //フォーマットバージョンに応じてチェック対象のファイルを変更する
                    if (docInfo.FormatVersion == "3.0" && originFileExtension == ".sydalix")
                    {
                        // 追加で検証するファイルはない
                    }
                    else if (docInfo.FormatVersion == "3.0" && originFileExtension == ".empf")
                    {
                        // PDFがある
                        pelmetorXmlDataList.Add(Path.Combine(folderPath, "pelmetor", "pdf", docInfo.Document.ManualModel + ".pdf"));

                    }
                    else if (docInfo.FormatVersion == "3.0-1" && originFileExtension == ".sydalix")
                    {
                        // 動画の場合は調査する
                        if (docInfo.Document.ManualMovie == 1)
                        {
                            // For 3.0-1 .sydalix packages with ManualMovie 1, the attach folder
                            // must hold <model>_<version>.axml plus every file that axml lists.
                            // For example, ABC1_2.axml naming two files adds three expected paths.
                            var attachFolder = Path.Combine(folderPath, "pelmetor", "attach");
                            var attachFileName = docInfo.Document.ManualModel + "_" + docInfo.Document.ManualVer + ".axml";
                            var attachFilePath = Path.Combine(attachFolder, attachFileName);
                            
                            
                            pelmetorXmlDataList.Add(attachFilePath);
                            
                            // ディレクトリを調査しておく
                            if (!Directory.Exists(attachFolder))
                            {
                                var logSymbol = "MSG_Y0023";
                                // ユーザー文書
                                if (docInfo.Document.DocType == CommonConst.EnumDocType.user || docInfo.Document.ManualAuther == 1)
                                {
                                    logSymbol = "";
                                }
                                
                                MessageLogList.AddMessageLogData(logSymbol,
                                    new []{ originFileName + originFileExtension }, 
                                    CommonConstants.MessageLogIcon.Infomation);

                                // A missing attach folder fails immediately after its message is
                                // posted, without running the file-set comparison.
                                return false;
                            }
                            
                            //AXMLシリアライザを取得する
                            var attachStruct = InstanceCommonModule.AttachStructEditor.LoadAttachStruct(attachFilePath);

                            // A null result from LoadAttachStruct rejects the package without any
                            // user-facing message; only the log records it.
                            if (attachStruct != null)
                            {
                                foreach (var attachItem in attachStruct.Item)
                                {
                                    pelmetorXmlDataList.Add(Path.Combine(attachFolder, attachItem.File));
                                }
                            }
                            else
                            {
                                result=false;
                                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", 
                                    "例外。動画用AXMLファイルのシリアライズが取得できなかった。");

                                return result;
                            }
                        }

                    }
                    else if (docInfo.FormatVersion == "3.0-1" && originFileExtension == ".empf")
                    {
                        // PDFがある
                        pelmetorXmlDataList.Add(Path.Combine(folderPath, "pelmetor", "pdf", docInfo.Document.ManualModel + ".pdf"));
                    }
                    else
                    {
                        // Any other combination is rejected here with only a log entry, such as
                        // extension ".SYDALIX" or a version other than "3.0" or "3.0-1". The
                        // string comparisons are case-sensitive.
                        result = false;
                        IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                            CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                            "例外。フォーマットバージョンdocInfo.FormatVersion:" + docInfo.FormatVersion +
                            " originFileExtension:" + originFileExtension);
                        return result;
                    }

                    //不足/不要ファイルの検証を行う
                    foreach (var filePath in Directory.EnumerateFiles(folderPath, "*", SearchOption.AllDirectories))
                    {
                        // List.Contains does an exact, case-sensitive comparison of full paths, so
                        // expected paths must be built the way EnumerateFiles reports them.
                        // Matched paths are removed, leaving the missing ones, and unmatched disk
                        // files collect as extras. If an expected path is listed twice, Remove
                        // drops only one copy and the other stays missing.
                        if (pelmetorXmlDataList.Contains(filePath))
                        {
                            pelmetorXmlDataList.Remove(filePath);
                        }
                        else
                        {
                            checkImperfectResultList.Add(filePath);
                        }
                    }

                    // For example, if four files are expected and the disk holds those four plus
                    // notes.txt, the expected list ends empty, the extra list holds notes.txt, and
                    // the result is false.
                    if (pelmetorXmlDataList.Count > 0 || checkImperfectResultList.Count > 0)
                    {
                        if (pelmetorXmlDataList.Count > 0)
                        {
                            result = false;
                            string checkImperfectResultAll = "";
                            for (int i = 0; i < pelmetorXmlDataList.Count; i++)
                            {
                                checkImperfectResultAll = checkImperfectResultAll +
                                                          Path.GetFileName(pelmetorXmlDataList[i]) + Environment.NewLine;
                            }
                        }

                        if (checkImperfectResultList.Count > 0)
                        {
                            result = false;
                            string checkImperfectResultAll = "";
                            for (int i = 0; i < checkImperfectResultList.Count; i++)
                            {
                                checkImperfectResultAll = checkImperfectResultAll + checkImperfectResultList[i] +
                                                          Environment.NewLine;
                            }
                        }
                    }
                    else
                    {
                        result = true;
                    }

                    if (!result)
                    {
                        // Uses the same message choice as CheckTamper: MSG_Y0023 for user
                        // documents or ManualAuther 1, and MSG_Y0003 otherwise.
                        if (docInfo.Document.DocType == CommonConst.EnumDocType.user || docInfo.Document.ManualAuther == 1)
                        {
                            MessageLogList.AddMessageLogData("MSG_Y0023",
                                new []{ originFileName + originFileExtension }, 
                                CommonConstants.MessageLogIcon.Infomation);
                        }
                        else
                        {
                            MessageLogList.AddMessageLogData("MSG_Y0003",
                                new []{ originFileName + originFileExtension }, 
                                CommonConstants.MessageLogIcon.Infomation);
                        }
                    }
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "不足/不要ファイルの検証を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "不足/不要ファイルの検証を行うメソッドのresult:" + result);

                return result;
            }

            /// <summary>
            ///     破損ファイルの検証を行う
            /// </summary>
            /// <returns></returns>
            private bool CheckBroken()
            {
                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "破損ファイルの検証を行うメソッドを実行。");

                bool result = false;

                try
                {
                    // 破損ファイルの検証は行わない為，常に成功とする。
                    result = true;
                }
                catch (Exception exception)
                {
                    result = false;
                    IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                        CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                        "破損ファイルの検証を行うメソッドでトライ失敗。" + exception.Message);
                }

                IxleRio.Module.Common.InstanceCommonModule.Logger.Application(
                    CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "",
                    "破損ファイルの検証を行うメソッドのresult:" + result);
                return result;
            }
        }
    }
