/*
 * Starts the Adobe program whose path comes from the registry, opening a document's PDF at the
 * page a navigation id points to. It also keeps the processes it starts so they can be killed
 * later by document number. The one shared instance keeps a dictionary from keys of the form
 * "<documentNumber>-<n>" to Process objects. ShowAcrobatOrReader adds entries, using
 * CreateDirectoryKey to pick a free slot, and CloseAcrobatProcess kills and removes them.
 * StartAcrobatOrReaderProcess starts the program the same way but gives the process back to the
 * caller without storing it, so CloseAcrobatProcess cannot close that process.
 */
using System.Diagnostics;
using System.Collections.Generic;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Registry;
using IxleRio.Module.Common;

namespace IxleRio.Module.Documents
{
	public class AcrobatController
	{
		/// <summary>
		/// Lazily created by GetInstance; every caller of GetInstance shares this one instance and
		/// its process dictionary.
		/// </summary>
		private static AcrobatController s_acrobatController = null;
		/// <summary>
		/// Keys are ManualModel + "-" + a slot index from 0 to 29, so at most 30 processes are
		/// tracked per document number; only ShowAcrobatOrReader adds entries.
		/// </summary>
		private Dictionary<string, Process> _acrobatProcessDirectory = new Dictionary<string, Process>();
		
		public bool PdfMessageNotShow;

		/// <summary>
		/// Private, so the class can only be obtained through GetInstance.
		/// </summary>
		private AcrobatController()
		{ }
		/// <summary>
		/// Creates the instance on the first call and returns that same object on every later call.
		/// </summary>
		public static AcrobatController GetInstance()
		{
			if (s_acrobatController == null)
			{
				s_acrobatController = new AcrobatController();
			}
			return s_acrobatController;
		}

        /// <summary>
        /// 図版・目次をAdobe Acrobatで開く
        /// </summary>
        /// <param name="naviId">ナビID</param>
        public CommonConstants.ShowAcrobatOrReaderResult ShowAcrobatOrReader(string naviId)
        {
            // Stays Success unless one of the failure branches below overwrites it.
            CommonConstants.ShowAcrobatOrReaderResult result = CommonConstants.ShowAcrobatOrReaderResult.Success;

            // If no entity matches the navi id, the method returns at once, without reading the
            // registry or starting a process.
            DocumentEntity documentEntity = InstanceCommonModule.DocumentManager.GetDocumentEntityFromNaviId(naviId);
            if (documentEntity == null)
            {
                result = CommonConstants.ShowAcrobatOrReaderResult.DocumentEntityNotFound;
                return result;
            }
            //Acrobat起動対象はPDF（マニュアルメディア＝1）のみ
            if (documentEntity.ManualMedia != 1)
            {
                // Any other media value returns here before the registry is read.
                result = CommonConstants.ShowAcrobatOrReaderResult.DocumentTypeMismatch;
                return result;
            }

            //Acrobat実行パス取得
            string acrobatPath = RegistryManager.GetAdobeSoftwareExePath();

            // An empty or whitespace path skips the launch entirely, and AcrobatNotInstall is
            // returned at the end.
            if (string.IsNullOrWhiteSpace(acrobatPath))
            {
                result = CommonConstants.ShowAcrobatOrReaderResult.AcrobatNotInstall;
            }
            else
            {
                try
                {
                    //Acrobatの起動
                    ProcessStartInfo psi = new ProcessStartInfo
                    {
                        FileName = acrobatPath
                    };

                    // Page taken from the navi id; it is placed in the "page=N" open parameter
                    // below.
                    string pageNUmber = IxleRioUtility.GetPdfPageNumber(naviId);

                    //PDFが設置されているパスを作成
                    string pdfFilePath = documentEntity.GetPdfFilePath();

                    //PDFファイルのページ番号と、対象のページ番号を指定
                    string option = string.Format("/n /s /o /A \"page={0}\" \"{1}\"", pageNUmber, pdfFilePath);
                    // For example, page 5 and path C:\docs\a.pdf give: /n /s /o /A "page=5"
                    // "C:\docs\a.pdf". The quotes keep a path containing spaces as a single
                    // argument.
                    psi.Arguments = option;
                    psi.CreateNoWindow = true;

                    // Process.Start may return null when no new process resource is started; such
                    // a launch still counts as Success but is not stored.
                    Process ps = Process.Start(psi);

                    //文書番号単位のキーで起動したプロセスを保持する
                    if (ps != null)
                    {
                        // The key uses ManualModel. When all 30 slots are already taken,
                        // CreateDirectoryKey returns an empty string; a second such Add throws a
                        // duplicate-key exception. The catch then reports ExceptionError, while
                        // the process that was started keeps running and is not tracked.
                        string directoryKey = CreateDirectoryKey(documentEntity.ManualModel);
                        _acrobatProcessDirectory.Add(directoryKey, ps);
                    }
                }
                catch
                {
                    // Any exception, whether from starting the process or adding it to the
                    // dictionary, becomes ExceptionError and its details are discarded.
                    result = CommonConstants.ShowAcrobatOrReaderResult.ExceptionError;
                }
            }
            return result;
        }

        /// <summary>
        /// Same launch arguments as ShowAcrobatOrReader, but the caller supplies the PDF path and
        /// owns the returned Process. It returns null when no program path is found, when starting
        /// throws, or when Process.Start returns null.
        /// </summary>
        public Process StartAcrobatOrReaderProcess(string naviId, string pdfFilePath)
        {
            string acrobatPath = RegistryManager.GetAdobeSoftwareExePath();

            if (string.IsNullOrWhiteSpace(acrobatPath))
            {
                return null;
            }
            Process ps = null;
            try
            {
                //Acrobatの起動
                ProcessStartInfo psi = new ProcessStartInfo
                {
                    FileName = acrobatPath
                };

                string pageNUmber = IxleRioUtility.GetPdfPageNumber(naviId);

                //PDFファイルのページ番号と、対象のページ番号を指定
                string option = string.Format("/n /s /o /A \"page={0}\" \"{1}\"", pageNUmber, pdfFilePath);
                psi.Arguments = option;
                psi.CreateNoWindow = true;
                ps = Process.Start(psi);
            }
            catch
            {
                // A null return covers every failure case, so callers cannot tell which one
                // occurred.
                ps = null;
            }
            return ps;
        }

        /// <summary>
        /// Wraps the single value in a list; the list overload treats each element as a navi id and
        /// derives the document number from it.
        /// </summary>
        public void CloseAcrobatProcess(string documentNumber)
        {
            List<string> list = new List<string>();
            list.Add(documentNumber);

            CloseAcrobatProcess(list);
        }

        public void CloseAcrobatProcess(List<string> documentNumberList)
        {
            // Every element is converted with GetDocumentNumberFromNaviId, so the list must hold
            // navi ids rather than plain document numbers.
            foreach (string naviId in documentNumberList)
            {
                string documentNumber = IxleRioUtility.GetDocumentNumberFromNaviId(naviId);

                List<string> closeProcessKeyList = new List<string>();
                // Checks the same 30 slots that CreateDirectoryKey fills, and gaps do not stop the
                // scan. For example, with only X-0 and X-2 present, both are collected and closed.
                for (int i = 0; i < 30; i++)
                {
                    string directoryKey = documentNumber + "-" + i.ToString();
                    if (this._acrobatProcessDirectory.ContainsKey(directoryKey))
                    {
                        closeProcessKeyList.Add(directoryKey);
                    }
                }

                //_acrobatProcessDirectoryからプロセスを取得、Closeしたら_acrobatProcessDirectoryからも取り除く
                if (closeProcessKeyList.Count != 0)
                {
                    foreach (string key in closeProcessKeyList)
                    {
                        try
                        {
                            // Kill, then Dispose, then Remove. If Kill throws, the catch still
                            // disposes the process and removes the entry, so a process that cannot
                            // be killed does not keep its slot.
                            this._acrobatProcessDirectory[key].Kill();
                            this._acrobatProcessDirectory[key].Dispose();
                            this._acrobatProcessDirectory.Remove(key);
                        }
                        catch
                        {
                            this._acrobatProcessDirectory[key].Dispose();
                            this._acrobatProcessDirectory.Remove(key);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first unused slot key. For example, with X-0 and X-1 taken it returns X-2,
        /// and a slot freed by CloseAcrobatProcess is reused. It returns an empty string when all
        /// 30 slots are taken.
        /// </summary>
        private string CreateDirectoryKey(string documentNumber)
        {
            string result = "";

            for (int i = 0; i < 30; i++)
            {
                string directoryKey = documentNumber + "-" + i.ToString();
                if (!this._acrobatProcessDirectory.ContainsKey(directoryKey))
                {
                    result = directoryKey;
                    break;
                }
            }
            return result;
        }
    }
}
