/*
 * Appends the stored-document path to incdocs.txt in a given directory. The directory and value
 * are set in the constructor, and Write can override either one for a single call.
 */
using System.IO;
using System.Text;

namespace SyriRiaStoredDocument.InterfaceFile
{
    /// <summary>
    /// incdocs.txtクラス
    /// </summary>
    public class IncdocsTxt
    {
        /// <summary>
        ///　ファイル名
        /// </summary>
        private string _fileName = "incdocs.txt";

        /// <summary>
        /// 保存先のディレクトリパス
        /// </summary>
        private string _saveDirPath = "";


        private string _writeValue = "";



        public IncdocsTxt(string saveDirPath , string value)
        {
            _saveDirPath = saveDirPath;
            _writeValue = value;
        }



        /// <summary>
        /// 書き込みを行います。
        /// </summary>
        /// <param name="saveDirPath"></param>
        /// <param name="value"></param>
        public void Write(string saveDirPath = "", string value = "")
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

            // 引数で書き込む値が渡された場合
            if(value != "")
            {
                writeValue = value;
            }

            // Opens the file in append mode, creating it if it does not exist. UTF8Encoding(true)
            // allows a byte-order mark, which StreamWriter writes only when the file starts out
            // empty.
            using (var sw = new StreamWriter(path, true, new UTF8Encoding(true)))
            {
                // Each call adds one line, for example "1;c:\docs" for the path c:\docs.
                sw.WriteLine("1;" + writeValue);
            }


        }






    }
}
