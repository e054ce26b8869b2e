/*
 * Bundles an assertion data object and a connection setting data object into one cloneable unit.
 * The constructor creates a default instance of each part. Clone deep-copies the parts by calling
 * each part's own Clone, and a null part stays null in the copy.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// 付属データ
    /// </summary>
    [Serializable]
    public class AttachedData : ICloneable
    {
        #region フィールド

        /// <summary>
        /// アサートデータ
        /// </summary>
        private AssertData _assertData;

        /// <summary>
        /// 接続設定データ
        /// </summary>
        private ConnectSettingData _connectSettingData;

        #endregion


        /// <summary>
        /// アサートデータ
        /// </summary>
        public AttachedData()
        {
            _assertData = new AssertData();

            _connectSettingData = new ConnectSettingData();
        }


        /// <summary>
        /// アサートデータ
        /// </summary>
        public AssertData AssertData
        {
            get { return _assertData; }
            set { _assertData = value; }
        }

        /// <summary>
        /// 接続設定データ
        /// </summary>
        public ConnectSettingData ConnectSettingData
        {
            get { return _connectSettingData; }
            set { _connectSettingData = value; }
        }

        /// <summary>
        /// 付属データ
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The new instance already holds fresh default parts from the constructor. The
            // branches below replace them, so the copy mirrors the source even where a part was
            // set to null.
            AttachedData temporary = new AttachedData();

            //アサートデータ
            if( this._assertData != null )
            {
                // The cast relies on AssertData.Clone returning an AssertData instance.
                temporary.AssertData = (AssertData)this._assertData.Clone();
            }
            else
            {
                temporary.AssertData = null;
            }

            //接続設定データ
            if( this._connectSettingData != null )
            {
                temporary.ConnectSettingData = (ConnectSettingData)this._connectSettingData.Clone();
            }
            else
            {
                temporary.ConnectSettingData = null;
            }

            return temporary;
        }

    }//クラス

}//名前空間
