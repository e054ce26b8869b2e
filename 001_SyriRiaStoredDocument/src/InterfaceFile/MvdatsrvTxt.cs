/*
 * Appends the fixed line "-SET" to mvdatsrv.txt in a given directory. Write can replace the
 * directory for a single call.
 */
using System.IO;
using System.Text;

namespace SyriRiaStoredDocument.InterfaceFile
{
    /// <summary>
    /// mvdatsrv.txtクラス
    /// </summary>
    public class MvdatsrvTxt
    {
        /// <summary>
        ///　ファイル名
        /// </summary>
        private string _fileName = "mvdatsrv.txt";

        /// <summary>
        /// 保存先のディレクトリパス
        /// </summary>
        private string _saveDirPath = "";


        /// <summary>
        /// This field is never changed, so every Write adds the same "-SET" line.
        /// </summary>
        private string _writeValue = "-SET";


        public MvdatsrvTxt(string saveDirPath)
        {
            _saveDirPath = saveDirPath;
        }



        /// <summary>
        /// 書き込みを行います。
        /// </summary>
        /// <param name="saveDirPath"></param>
        public void Write(string saveDirPath = "")
        {
            // 書き込みに使うファイルパス
            string path = Path.Combine(_saveDirPath, _fileName);

            // 書き込む値
            string writeValue = _writeValue;


            // 引数で値が渡された場合、ファイルパスを差し替える
            if (saveDirPath != "")
            {
                path = Path.Combine(saveDirPath, _fileName);
            }

            // Opens in append mode, so repeated runs add more "-SET" lines instead of replacing
            // the file. Any I/O exception reaches the caller.
            using (var sw = new StreamWriter(path, true, new UTF8Encoding(true)))
            {
                sw.WriteLine(writeValue);
            }
        }


    }
}
