/*
 * Holds an extended save setting: a file-setting mode, a format string and a byte buffer that
 * starts as 64 zero bytes. Clone returns a copy whose buffer is a separate array, so changing
 * bytes in one copy leaves the other unchanged.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// サンプリング設定データ格納リスト 拡張情報格納プロパティ
    /// </summary>
    [Serializable]
    public class ExtendSaveSetting : ICloneable
    {
        /// <summary>ファイル形式設定</summary>
        public SaveFileSettingType BFormatSettingEnable
        {
            get { return _bSaveFileSettingType; }
            set { _bSaveFileSettingType = value; }
        }

        /// <summary>ファイルフォーマット</summary> 
        public string strSaveFileFormat
        {
            get { return _strSaveFileFormat; }
            set { _strSaveFileFormat = value; }
        }

        /// <summary>
        /// ファイル形式設定
        /// </summary>
        private SaveFileSettingType _bSaveFileSettingType;

        /// <summary>
        /// ファイルフォーマット
        /// </summary>
        private string _strSaveFileFormat;

        /// <summary>ファイルフォーマット文字</summary>
        public byte[] ucSaveFileName //ファイル名
        {
            get { return _ucSaveFileName; }
            set { _ucSaveFileName = value; }
        }
        /// <summary>
        /// The 64 bytes are only the starting length: the setter stores any array it is given, of
        /// any length or null, so readers must not assume 64.
        /// </summary>
        private byte[] _ucSaveFileName = new Byte[64];

        public ExtendSaveSetting()
        {
            // New objects start in EasySetting mode, with the format string left null.
            _bSaveFileSettingType = SaveFileSettingType.EasySetting;
        }

        /// <summary>
        /// このオブジェクトのクローンを作ります。
        /// </summary>
        /// <returns>生成されたインスタンス</returns>
        public object Clone()
        {
            // The new object first gets EasySetting and a fresh 64-byte array from its own
            // constructor, and the initializer then replaces both with this object's values.
            return new ExtendSaveSetting
            {
                BFormatSettingEnable = _bSaveFileSettingType,
                strSaveFileFormat = _strSaveFileFormat,
                ucSaveFileName = _ucSaveFileName == null ? null : (byte[])_ucSaveFileName.Clone(),
            };
        }
    }
}
