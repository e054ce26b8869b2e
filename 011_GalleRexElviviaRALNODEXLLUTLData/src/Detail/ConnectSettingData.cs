/*
 * Holds connection settings: whether authentication is used, the user name, the password, an
 * enabled flag and relay route text. It also builds the status bar user-name text from them. The
 * route default and the status bar strings come from the resource file, so their text depends on
 * the resources in use. Clone copies all five fields into a fresh instance.
 */
using System;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// 接続設定データ
    /// </summary>
    [Serializable]
    public class ConnectSettingData : ICloneable
    {
        #region フィールド

        /// <summary>
        /// 認証
        /// </summary>
        private bool _bCertify;

        /// <summary>
        /// ﾕｰｻﾞ名
        /// </summary>
        private string _strUserName;

        /// <summary>
        /// ﾊﾟｽﾜｰﾄﾞ
        /// </summary>
        private string _strPassword;
        
        /// <summary>
        /// 有効
        /// </summary>
        private bool _bEnabled;
        
        /// <summary>
        /// 中継情報
        /// </summary>
        private string _strConnectRoute;

        #endregion


        /// <summary>
        /// 接続設定データ
        /// </summary>
        public ConnectSettingData()
        {
            _bCertify = false;
            _strUserName = "";
            _strPassword = "";
            _bEnabled = false;
            // Unlike the other fields, the route starts from a resource string rather than an
            // empty one.
            _strConnectRoute = Properties.Resources.ConnectRouteText;
        }


        /// <summary>
        /// 認証
        /// </summary>
        public bool BCertify
        {
            get { return _bCertify; }
            set { _bCertify = value; }
        }

        /// <summary>
        /// ﾕｰｻﾞ名
        /// </summary>
        public string StrUserName
        {
            get { return _strUserName; }
            set { _strUserName = value; }
        }

        /// <summary>
        /// ﾊﾟｽﾜｰﾄﾞ
        /// </summary>
        public string StrPassword
        {
            get { return _strPassword; }
            set { _strPassword = value; }
        }

        /// <summary>
        /// 有効
        /// </summary>
        public bool BEnabled
        {
            get { return _bEnabled; }
            set { _bEnabled = value; }
        }

        /// <summary>
        /// 中継情報
        /// </summary>
        public string StrConnectRoute
        {
            get { return _strConnectRoute; }
            set { _strConnectRoute = value; }
        }

        /// <summary>
        /// ステータスバーユーザー名
        /// </summary>
        public string StrStatusBarUserName
        {
            get
            {
                // The stored user name is shown only while authentication is on. Otherwise the
                // resource's placeholder for no user goes into the same format, so a stored name
                // is hidden whenever BCertify is false.
                if (true == this.BCertify)
                {
                    return string.Format(Properties.Resources.StatusBarUserNameFormat, _strUserName);
                }
                return string.Format(Properties.Resources.StatusBarUserNameFormat, Properties.Resources.ConnectSettingDataUserNameNoneText);
            }
        }

        /// <summary>
        /// 接続設定データ
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The constructor's defaults, including the resource route text, are overwritten
            // below, so the copy takes the source's route even if it was changed. Strings are
            // immutable, so sharing them keeps the copy independent.
            ConnectSettingData temporary = new ConnectSettingData();

            temporary.BCertify = this._bCertify;
            temporary.StrUserName = this._strUserName;
            temporary.StrPassword = this._strPassword;
            temporary.BEnabled = this._bEnabled;
            temporary.StrConnectRoute = this._strConnectRoute;

            return temporary;
        }

    }//クラス

}//名前空間
