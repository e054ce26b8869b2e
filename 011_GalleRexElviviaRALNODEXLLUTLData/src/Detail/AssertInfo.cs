/*
 * Holds one assertion record (a number, class name, function name, function process name, message
 * and date) and renders it as one comma-separated line through StrText. The public constructor
 * fills the four text fields and leaves the number at 0 and the date empty, so callers set
 * IAssertNo and StrDate afterwards through their properties. Clone builds a field-by-field copy
 * starting from the private parameterless constructor.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// アサート情報有
    /// </summary>
    [Serializable]
    public class AssertInfo : ICloneable
    {
        #region フィールド

        /// <summary>
        /// ｱｻｰﾄ№
        /// </summary>
        private int _iAssertNo;

        /// <summary>
        /// クラス名
        /// </summary>
        private string _strClassName;

        /// <summary>
        /// 関数名
        /// </summary>
        private string _strFunctionName;

        /// <summary>
        /// 関数処理名
        /// </summary>
        private string _strFunctionProcessName;

        /// <summary>
        /// ｱｻｰﾄﾒｯｾｰｼﾞ
        /// </summary>
        private string _strAssertMessage;

        /// <summary>
        /// 日付
        /// </summary>
        private string _strDate;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// アサート情報
        /// </summary>
        private AssertInfo()
        {
            // Parameterless construction is private, so outside code must use the four-argument
            // constructor; Clone uses this one to get a blank instance whose fields it then
            // overwrites.
            _iAssertNo = 0;
            _strClassName = "";
            _strFunctionName = "";
            _strFunctionProcessName = "";
            _strAssertMessage = "";
            _strDate = "";
        }
        
        /// <summary>
        /// アサート情報
        /// </summary>
        /// <param name="strClassName">クラス名</param>
        /// <param name="strFunctionName">ﾌｧﾝｸｼｮﾝ名</param>
        /// <param name="strFunctionProcessName">関数処理名</param>
        /// <param name="strAssertMessage">ｱｻｰﾄﾒｯｾｰｼﾞ</param>
        public AssertInfo(string strClassName, string strFunctionName, string strFunctionProcessName, string strAssertMessage)
        {
            // Number and date are not parameters: they start as 0 and an empty string, and StrText
            // prints them as "00000" and an empty last field until they are set.
            _iAssertNo = 0;
            // The strings are stored as passed; a null argument stays null and prints as an empty
            // field in StrText.
            _strClassName = strClassName;
            _strFunctionName = strFunctionName;
            _strFunctionProcessName = strFunctionProcessName;
            _strAssertMessage = strAssertMessage;
            _strDate = "";
        }

        #endregion


        #region プロパティ

        /// <summary>
        /// ｱｻｰﾄ№
        /// </summary>
        public int IAssertNo
        {
            get { return _iAssertNo; }
            set { _iAssertNo = value; }
        }

        /// <summary>
        /// クラス名
        /// </summary>
        public string StrClassName
        {
            get { return _strClassName; }
            set { _strClassName = value; }
        }

        /// <summary>
        /// 関数名
        /// </summary>
        public string StrFunctionName
        {
            get { return _strFunctionName; }
            set { _strFunctionName = value; }
        }

        /// <summary>
        /// 関数処理名
        /// </summary>
        public string StrFunctionProcessName
        {
            get { return _strFunctionProcessName; }
            set { _strFunctionProcessName = value; }
        }

        /// <summary>
        /// ｱｻｰﾄﾒｯｾｰｼﾞ
        /// </summary>
        public string StrAssertMessage
        {
            get { return _strAssertMessage; }
            set { _strAssertMessage = value; }
        }

        /// <summary>
        /// 日付
        /// </summary>
        public string StrDate
        {
            get { return _strDate; }
            set { _strDate = value; }
        }

        /// <summary>
        /// 文字列型
        /// </summary>
        public string StrText
        {
            get
            {
                // Builds six comma-joined fields in a fixed order: number, class, function,
                // process, message, date. Fields are not quoted or escaped, so a comma inside any
                // text shifts the later fields for a reader that splits on commas.
                StringBuilder sb = new StringBuilder();
                // The d5 format zero-pads the number to at least five digits: 42 gives "00042",
                // 123456 stays "123456", and -7 gives "-00007".
                sb.Append( string.Format("{0:d5}", _iAssertNo) );
                sb.Append( string.Format(",{0}", _strClassName) );
                sb.Append( string.Format(",{0}", _strFunctionName) );
                sb.Append( string.Format(",{0}", _strFunctionProcessName) );
                sb.Append( string.Format(",{0}", _strAssertMessage) );
                sb.Append( string.Format(",{0}", _strDate) );

                return sb.ToString();
            }
        }

        #endregion


        /// <summary>
        /// ｱｻｰﾄ情報
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Copying the six fields gives an independent copy, because the number is a value type
            // and .NET strings are immutable.
            AssertInfo temporary = new AssertInfo();
            temporary.IAssertNo = this._iAssertNo;
            temporary.StrClassName = this._strClassName;
            temporary.StrFunctionName = this._strFunctionName;
            temporary.StrFunctionProcessName = this._strFunctionProcessName;
            temporary.StrAssertMessage  = this._strAssertMessage;
            temporary.StrDate = this._strDate;

            return temporary;
        }

    }//クラス

}//名前空間
