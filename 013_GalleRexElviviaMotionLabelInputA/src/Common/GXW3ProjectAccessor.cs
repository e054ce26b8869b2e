/*
 * Lazy singleton around a GXW3CallProject. Initialize creates and initializes the project only on
 * its first successful call, and drops it again if that throws so a later call can retry.
 * GetLabels and GetLabelAssignment forward to the project with the global-label object kind and
 * turn any exception into -999, the value of CALL_ERROR_INTERNAL. Both rely on Initialize having
 * succeeded first.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// GXW3ProjectAccessor
    /// GXW3APIを使用する際のInterface
    /// </summary>
    public class GXW3ProjectAccessor
    {
        #region Fields
        /// <summary>
        /// Null until Initialize succeeds, and reset to null when initialization throws.
        /// </summary>
        private GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib.GXW3CallProject m_gxw3Project = null; // GXW3コールプロジェクト
        private static GXW3ProjectAccessor m_instance;    // インスタンス
        #endregion

        #region  Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected GXW3ProjectAccessor()
        {

        }
        #endregion

        #region  Method
        /// <summary>
        /// インスタンス取得
        /// </summary>
        /// <returns>インスタンス</returns>
        public static GXW3ProjectAccessor GetInstance()
        {
            // Created on first request and reused afterwards.
            if (m_instance == null)
            {
                m_instance = new GXW3ProjectAccessor();
            }
            return m_instance;
        }

        /// <summary>
        /// GXW3コールAPIに必要な
        /// 初期化（プロジェクトの生成と共通情報をAPIに通知）
        /// </summary>
        /// <returns>処理結果</returns>
        public int Initialize()
        {
            int result = InputAssistEnums.CALL_SUCCESS;

            try
            {
                // A project that already exists is kept, so repeated calls return success without
                // initializing again.
                if (null == this.m_gxw3Project)
                {
                    this.m_gxw3Project = new GXW3CallProject();
                    // Both initializers run in this order, and if either throws the project is
                    // discarded.
                    this.m_gxw3Project.Initialize();
                    this.m_gxw3Project.InitializeEX("default");
                }

                return result;
            }
            catch(Exception)
            {
                // Resetting to null makes the next Initialize build a new project instead of
                // reusing a half-initialized one.
                this.m_gxw3Project = null;
                result = InputAssistEnums.CALL_ERROR_INTERNAL;
                return result;
            }
        }

        /// <summary>
        /// ラベルリスト取得
        /// </summary>
        /// <param name="globalLabel">グローバルラベル</param>
        /// <param name="labelListSize">リストサイズ</param>
        /// <param name="axisInfoList">軸情報リスト</param>
        /// <returns>0(成功)、本コールの戻り値</returns>
        public int GetLabels(byte[] callID, string globalLabel, out uint labelListSize, out GXW3CallLibStruct.ST_LABEL_INFO_WRAP[] axisInfoList)
        {
            // Outputs are set first, so callers see 0 and null on the exception path as well.
            labelListSize = 0;
            axisInfoList = null;

            try
            {
                int result = 0;

                // The call reports its status through the ref result, which is returned as is, so
                // a non-zero code passes straight to the caller.
                m_gxw3Project.GetLabels(callID, InputAssistEnums.GXW3CALL_OBJ_GLOBAL_LABEL, globalLabel, InputAssistEnums.GXW3CALL_LABEL_ALL, 0, ref labelListSize, ref axisInfoList, ref result);

                return result;
            }
            catch(Exception)
            {
                labelListSize = 0;
                axisInfoList = null;
                // The same value as InputAssistEnums.CALL_ERROR_INTERNAL, written as a literal.
                // Calling before a successful Initialize also returns it, because the null project
                // throws inside the try.
                return -999;
            }


        }

        /// <summary>
        /// ラベル名からラベルの割付け情報を取得するAPI
        /// </summary>
        /// <param name="labelName">ラベル名</param>
        /// <param name="labelAssignment">表示名</param>
        /// <param name="labelClass">クラス</param>
        /// <param name="labelDataType">データ型</param>
        /// <returns></returns>
        public int GetLabelAssignment(byte[] callID, string labelName, out string labelAssignment, out string labelClass, out string labelDataType)
        {
            labelAssignment = string.Empty;
            labelClass = string.Empty;
            labelDataType = string.Empty;

            try
            {
                int result = 0;

                // "*" is passed as it stands together with the global-label object kind; the three
                // strings come back through ref parameters.
                m_gxw3Project.GetLabelAssignment(callID, labelName, "*", InputAssistEnums.GXW3CALL_OBJ_GLOBAL_LABEL, ref labelAssignment, ref labelClass, ref labelDataType, ref result);

                return result;

            }
            catch (Exception)
            {
                labelAssignment = "";
                labelClass = "";
                labelDataType = "";

                return -999;
            }
        }

        #endregion
    }
}
