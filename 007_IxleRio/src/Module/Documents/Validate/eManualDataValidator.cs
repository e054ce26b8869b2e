/*
 * Checks one document's registered data for presence and readability and collects the failures.
 * Run calls each check in a fixed order: the master mxml file, four databases opened in read mode,
 * the movie files listed in the axml file, and the single-volume PDF when ManualMedia is 1. Every
 * check reports through SetValidInfo, which records only failures. IsValid starts true and stays
 * false after the first problem, while ValidMessages gains one entry per failure. An early return
 * inside a check ends only that check; Run still calls the remaining ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.Documents.Validate
{
    ///----------------------------------------------------------------
    /// <summary>
    /// ドキュメントデータの検証
    /// </summary>
    ///----------------------------------------------------------------
    public class eManualDataValidator
    {

        ///================================================================
        private DocumentEntity _documentEntity;

        /// <summary>
        /// Starts true and is only ever set to false. Calling Run again on the same instance adds
        /// to the existing messages and keeps any earlier failure.
        /// </summary>
        private bool _isValid = true;
        private List<string> _validMessages = new List<string>();
        ///================================================================

        public eManualDataValidator(DocumentEntity documentEntity)
        {
            this._documentEntity = documentEntity;
        }

        ///----------------------------------------------------------------
        /// <summary>
        /// ドキュメント情報
        /// </summary>
        public DocumentEntity DocumentEntity
        {
            get { return _documentEntity; }
        }


        ///----------------------------------------------------------------
        /// <summary>
        /// ドキュメント番号
        /// </summary>
        public string DocumentNumber
        {
            get { return _documentEntity.ManualModel; }
        }

        ///----------------------------------------------------------------
        /// <summary>
        /// データが有効か
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
        }

        ///----------------------------------------------------------------
        /// <summary>
        /// 検証メッセージ
        /// </summary>
        public List<string> ValidMessages
        {
            get { return _validMessages; }
        }

        public async Task RunAsync()
        {
            // Runs the synchronous checks on a thread-pool thread. The list behind ValidMessages
            // is filled from that thread, so read IsValid and ValidMessages only after the
            // returned task completes.
            await Task.Run( (Action)(()=> { Run(); }) );
        }



        ///----------------------------------------------------------------
        /// <summary>
        /// ドキュメントデータの検証を実行する
        /// </summary>
        ///----------------------------------------------------------------
        public void Run()
        {

            /// mxmlのチェック
            ValidateMxml();

            /// contentdb.msqlのチェック
            ValidateContentMsql();

            /// tocDb.msqlのチェック
            ValidateTopicMsql();

            /// findDb.msqlのチェック
            ValidateFindMsql();

            /// findFx2Db.msqlのチェック
            ValidateFindFx2Msql();

            /// 動画ファイルのチェック
            ValidateMovieFile();

            /// empfファイルのチェック
            ValidateEmpf();

        }




        ///----------------------------------------------------------------
        /// <summary>
        /// マスターデータのmxmlファイルチェック
        /// </summary>
        ///----------------------------------------------------------------
        private void ValidateMxml()
        {
            var masterMxmlPath = IxleRioUtility.GetSydalixRegistrationMxmlPath(_documentEntity.ManualModel, _documentEntity.ManualVer);
            // A missing file records a failure and skips the load attempt.
            if(!File.Exists(masterMxmlPath) )
            {
                SetValidInfo(false, _documentEntity.ManualModel + ":mxmlファイル" + masterMxmlPath + "が存在しません");

                /// ここがfalseだと、これ以上検証できない
                return;
            }


            var mxml = new PelmetorXmlStructEditor();
            // A null result from Load counts as a read failure.
            if(mxml.Load(masterMxmlPath) == null)
            { 
                SetValidInfo(false, _documentEntity.ManualModel + ":mxmlファイルの読み込みに失敗しました。");

                /// ここがfalseだと、これ以上検証できない
                return;
            }


        }

        ///----------------------------------------------------------------
        /// <summary>
        /// contentdb.msqlのチェック
        /// </summary>
        ///----------------------------------------------------------------
        private void ValidateContentMsql()
        {
            // The four database checks differ only in the DbType passed. A failure message names
            // the type, e.g. for model X it starts with X:CONTENTS followed by the failure text.
            ValiedateDpOpen(DbType.CONTENTS);
        }

        ///----------------------------------------------------------------
        /// <summary>
        /// tocDb.msqlのチェック
        /// </summary>
        ///----------------------------------------------------------------
        private void ValidateTopicMsql()
        {
            ValiedateDpOpen(DbType.TOCS);
        }
        ///----------------------------------------------------------------
        /// <summary>
        /// findDb.msqlのチェック
        /// </summary>
        ///----------------------------------------------------------------
        private void ValidateFindMsql()
        {
            ValiedateDpOpen(DbType.FIND);
        }

        ///----------------------------------------------------------------
        /// <summary>
        /// findFx2Db.msqlのチェック
        /// </summary>
        ///----------------------------------------------------------------
        private void ValidateFindFx2Msql()
        {
            ValiedateDpOpen(DbType.FINDFX2);
        }

        ///----------------------------------------------------------------
        /// <summary>
        /// 動画ファイルのチェック
        /// attachフォルダに
        /// 動画数は0より多い場合のみチェック
        /// </summary>
        ///----------------------------------------------------------------
        private void ValidateMovieFile()
        {
            // Only an exact zero skips the check; any other ManualMovie value goes on to the file
            // checks.
            if (_documentEntity.ManualMovie == 0) return;

            // attach フォルダを取得.
            string attachPath = IxleRioUtility.SelectAttachFolderPath(_documentEntity.ManualModel, CommonConstants.DataAccessMode.AutoPath, "");
            // The settings file name joins ManualModel and ManualVer with an underscore, e.g. A1
            // and 3 give A1_3.axml inside the attach folder.
            string attachFile = _documentEntity.ManualModel + "_" + _documentEntity.ManualVer + ".axml";
            string attachFilePath = System.IO.Path.Combine(attachPath, attachFile);

            // Without the axml file there is no movie list, so the method stops after recording
            // this one failure.
            if (!File.Exists(attachFilePath))
            {
                SetValidInfo(false, _documentEntity.ManualModel + ":設定ファイル" + attachFilePath + "が存在しません");
                return;
            }

            // axml に記載された動画ファイルの存在確認.
            foreach (var item in InstanceCommonModule.AttachStructEditor.LoadAttachStruct(attachFilePath).Item)
            {
                string movieFile = item.File;
                string movieFilePath = System.IO.Path.Combine(attachPath, movieFile);
                // Each missing movie adds its own message and the loop continues, so several files
                // can fail in one run.
                if (!File.Exists(movieFilePath))
                {
                    SetValidInfo(false, _documentEntity.ManualModel + ":動画ファイル" + movieFilePath + "が存在しません");
                }
            }
        }

        ///----------------------------------------------------------------
        /// <summary>
        /// emppファイルのチェック
        /// ePDFの資料番号を取得, ePDFのフォルダパスを取得, マーキングPDF(ハイライト，桜カバー,マーカー) or マーカーPDF, 実ファイル
        /// </summary>
        ///----------------------------------------------------------------
        private void ValidateEmpf()
        {
            // The PDF is checked only for documents whose ManualMedia equals 1.
            if (_documentEntity.ManualMedia != 1) { return;  }

            string sPath = IxleRioUtility.GetEmpfPdfFolderPath(_documentEntity.ManualModel);

            // ePDF PDFフォルダが存在しない場合はチェックしない.
            if (!System.IO.Directory.Exists(sPath))
            {
                // A missing folder records no failure, unlike a missing PDF inside an existing
                // folder.
                return;
            }

            // 単冊PDFファイルのフルパスを取得.
            string sFile = _documentEntity.ManualModel + "_" + _documentEntity.ManualVer + ".pdf";
            // Uses the same naming as the axml file with a .pdf extension, e.g. A1_3.pdf.
            string sFilePath = System.IO.Path.Combine(sPath, sFile);

            // 単冊PDFファイルが存在しない場合は false.
            if (!File.Exists(sFilePath))
            {
                SetValidInfo(false, _documentEntity.ManualModel + ":empf(Pdf)ファイル" + sFilePath + "が存在しません");
            }

        }

        /// <summary>
        /// Returns whether the database opened. The values passed by ref (result, isSummaryMode,
        /// sharedListNo) are locals and are dropped after the call.
        /// </summary>
        private bool ValiedateDpOpen(DbType dbType)
        {
            bool result = false;
            bool isSummaryMode = false;
            int sharedListNo = 0;
            bool isOpen = false;

            try
            {
                var openDbClass = new DatabaseManager("");
                isOpen = openDbClass.OpenDbReadMode(ref result,ref isSummaryMode,ref sharedListNo,_documentEntity.ManualModel,"", dbType);

                if (!isOpen) 
                {
                    _isValid = isOpen;
                    SetValidInfo(false , string.Format("{0}:{1} データベースの読み込みに失敗", _documentEntity.ManualModel, dbType.ToString()));
                }
            }
            catch (Exception ex) 
            {
                _isValid = false;
                // An exception becomes a failure message that carries ex.Message, so a failed open
                // does not stop Run from reaching the later checks.
                SetValidInfo(false, string.Format("{0}:{1} {2}" , _documentEntity.ManualModel, dbType.ToString(), ex.Message)  );
            }

            return isOpen;

        }

        /// <summary>
        /// チェック結果の設定
        /// </summary>
        /// <param name="isValid">検証結果</param>
        /// <param name="errMessage">検証過程のメッセージ</param>
        private void SetValidInfo(bool isValid, string errMessage)
        {
            // Only a change from true to false is applied, so a later call with true cannot clear
            // an earlier failure.
            if (_isValid && !isValid)
            {
                _isValid = isValid;
            }

            if (!isValid)
            {
                // Only failures reach this point, so each stored message reads like "Valid:False
                // Message:A1:..." with the check's text after the model number.
                _validMessages.Add( string.Format("Valid:{0} Message:{1}",isValid, errMessage ));
            }

        }



    }
}
