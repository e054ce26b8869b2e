/*
 * Holds the project file header: model name, setting version, checksum, code page and minor
 * version. The constructor picks the setting version from the CPU type of the project held by the
 * DataManager singleton. It then writes that version, with the minor version, back into the
 * singleton's own header object, so building an instance changes shared state. Clone returns a
 * memberwise copy.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Properties;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// 【プロジェクトファイルヘッダ】
    /// </summary>
    [Serializable]
    public class ProjectFileHeaderData : ICloneable
    {
        private string _strModelName;

        private ushort _usSettingVersion;

        private ushort _usCheckSum;

        /// <summary>
        /// コードページ
        /// </summary>
        private int _iCodePage;

        /// <summary>
        /// マイナーバージョン番号
        /// </summary>
        private ushort _usProjectFileVersionEx;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProjectFileHeaderData()
        {
            _strModelName = Resources.UnitName;
            DataManager dataManager = DataManager.GetInstance();

            if (dataManager != null)
            {
                // The checks run in this order and the first matching CPU type wins: LCPU gives 7,
                // RCPU 10, FX5 CPU 4, LHCPU 2, M2G CPU 1, and anything else 11.
                if (dataManager.ProjectData.ProjectFileData.IsLCPU())
                {
                    // Only the LCPU branch and the branch without a DataManager set the minor
                    // version to 10; every other branch leaves it at its default of 0.
                    _usSettingVersion = 7;
                    _usProjectFileVersionEx = 10;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsRCPU())
                {
                    _usSettingVersion = 10;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsFX5CPU())
                {
                    _usSettingVersion = 4;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsLHCPU())
                {
                    _usSettingVersion = 2;
                }
                else if (dataManager.ProjectData.ProjectFileData.IsM2GCPU())
                {
                    _usSettingVersion = 1;
                }
                else
                {
                    _usSettingVersion = 11;
                }
            }
            else
            {
                _usSettingVersion = 11;
                _usProjectFileVersionEx = 10;
            }

            if (dataManager != null)
            {
                // Overwrites the shared header's version fields with this instance's values; for
                // an RCPU project that means setting version 10 and minor version 0.
                dataManager.ProjectFileHeaderData.UsSettingVersion = _usSettingVersion;
                dataManager.ProjectFileHeaderData.m_usProjectFileVersionEx = _usProjectFileVersionEx;
            }

            _usCheckSum = 65535;

            // Without a DataManager the code page stays 0. Otherwise it is the code page of the
            // Unicode encoding when IsSupportEasySocketW reports true, and the code page of
            // Encoding.Default when it does not, which depends on the machine running the code.
            if (dataManager != null)
            {
            	// Support Unicode with Easy Socket
                if (dataManager.ProjectData.ProjectFileData.IsSupportEasySocketW())
                    _iCodePage = System.Text.Encoding.Unicode.CodePage;
                else
                    _iCodePage = System.Text.Encoding.Default.CodePage;
            }
        }

        public string StrModelName
        {
            get { return _strModelName; }
            set { _strModelName = value; }
        }

        public ushort UsSettingVersion
        {
            get { return _usSettingVersion; }
            set { _usSettingVersion = value; }
        }

        public ushort UsCheckSum
        {
            get { return _usCheckSum; }
            set { _usCheckSum = value; }
        }

        public int ICodePage
        {
            get { return _iCodePage; }
            set { _iCodePage = value; }
        }

        /// <summary>
        /// マイナーバージョン番号
        /// </summary>
        public ushort m_usProjectFileVersionEx
        {
            get { return _usProjectFileVersionEx; }
            set { _usProjectFileVersionEx = value; }
        }

        #region ICloneable メンバ

        public object Clone()
        {
            // MemberwiseClone already copies every field, and all of them are value types or a
            // string, so the copy shares no mutable state with the source.
            ProjectFileHeaderData copy = (ProjectFileHeaderData)MemberwiseClone();

            copy.StrModelName = _strModelName;
            copy.UsSettingVersion = _usSettingVersion;
            copy.UsCheckSum = _usCheckSum;
            copy.ICodePage = _iCodePage;
            copy.m_usProjectFileVersionEx = _usProjectFileVersionEx;
            return copy;
        }

        #endregion
    }
}
