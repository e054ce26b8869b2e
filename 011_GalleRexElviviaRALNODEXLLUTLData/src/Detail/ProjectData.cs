/*
 * Pairs a ProjectFileData with a GXW3ProjectData, and the constructor creates both. Clone copies
 * each through its own Clone and keeps a null member null, so source and copy share neither
 * object.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// プロジェクトの読み込みデータクラス
    /// </summary>
    public class ProjectData : ICloneable
    {
        #region フィールド

        ProjectFileData _projectFileData;
        GXW3ProjectData _gxw3ProjectData;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProjectData()
        {
            _projectFileData = new ProjectFileData();
            _gxw3ProjectData = new GXW3ProjectData();
        }

        #region プロパティ

        public ProjectFileData ProjectFileData
        {
            get { return _projectFileData; }
            set { _projectFileData = value; }
        }
        public GXW3ProjectData GXW3ProjectData
        {
            get { return _gxw3ProjectData; }
            set { _gxw3ProjectData = value; }
        }

        #endregion

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>クローンデータ</returns>
        public object Clone()
        {
            ProjectData projectData = new ProjectData();

            // The constructor already gave the new object fresh members, so the null branches are
            // needed to carry a null member over instead of leaving a new empty one in place.
            if (this._projectFileData != null)
            {
                projectData.ProjectFileData = (ProjectFileData)this._projectFileData.Clone();
            }
            else
            {
                projectData.ProjectFileData = null;
            }
            if (this._gxw3ProjectData != null)
            {
                projectData.GXW3ProjectData = (GXW3ProjectData)this._gxw3ProjectData.Clone();
            }
            else
            {
                projectData.GXW3ProjectData = null;
            }

            return projectData;
        }
    }
}
