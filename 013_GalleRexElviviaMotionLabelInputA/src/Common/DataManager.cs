/*
 * Eager singleton that uses GXW3ProjectAccessor for two lookups. GetAxisDataGXW reads the labels
 * of each name in InputAssistEnums.GlobalLabelList and groups label names by their data type
 * string into an AxisItemGroup. GetLabelAssignmentMotionUnit returns the assignment text for one
 * label name. Both first call the accessor's Initialize and return its error code when that fails.
 * ConvertDataTypeToPoints_M2G is a static DataType-to-point-count mapping that
 * CollectedData.ErrCheck uses.
 */
using System;
using System.Linq;
using GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// 軸情報やモーション単位情報などの情報管理クラス
    /// </summary>
    internal class DataManager
    {
        #region InstancePattern

        /// <summary>
        /// Created when the class is first used and never replaced, so every caller of GetInstance
        /// shares it.
        /// </summary>
        private static DataManager instance = new DataManager();

        /// <summary>
        /// インスタンスの捕捉
        /// </summary>
        /// <returns>インスタンス</returns>
        public static DataManager GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected DataManager()
        {
        }

        #endregion


        /// <summary>
        /// GXW3APIを使用し、軸情報を取得する
        /// </summary>
        /// <param name="callID">GXW3API実行用ID</param>
        /// <param name="axisData">取得した軸情報</param>
        /// <returns>処理結果(0:成功 0以外:失敗)</returns>
        public int GetAxisDataGXW(byte[] callID, out AxisItemGroup axisData)
        {
            int result = InputAssistEnums.CALL_SUCCESS;
            AxisItemGroup axis = new AxisItemGroup();

            GXW3ProjectAccessor gxw3ProjectAccessor = GXW3ProjectAccessor.GetInstance();
            result = gxw3ProjectAccessor.Initialize();
            // On initialization failure axisData is an empty group rather than null.
            if (result != InputAssistEnums.CALL_SUCCESS)
            {
                axisData = axis;
                return result;
            }

            foreach (var globalLabel in Common.InputAssistEnums.GlobalLabelList)
            {
                // グローバルラベルごとにラベル一覧を取得する
                uint labelCount = 0;
                GXW3CallLibStruct.ST_LABEL_INFO_WRAP[] axisInfoList = null;
                // A failing or empty call for one global label is skipped and the loop moves on;
                // only the final group count decides the result.
                result = gxw3ProjectAccessor.GetLabels(callID, globalLabel, out labelCount, out axisInfoList);
                if (result == InputAssistEnums.CALL_SUCCESS && axisInfoList != null)
                {
                    foreach (GXW3CallLibStruct.ST_LABEL_INFO_WRAP axisinfo in axisInfoList)
                    {
                        // Labels without a data type string are ignored.
                        if (!string.IsNullOrEmpty(axisinfo.szDataTypeStr))
                        {
                            // One AxisItem per data type string, with Path set to that string. For
                            // example, labels A and B that both have type T give a single entry T
                            // holding names A and B.
                            if (!(axis.AxisItemList.ContainsKey(axisinfo.szDataTypeStr)))
                            {
                                AxisItem axisitem = new AxisItem();
                                axisitem.Path = axisinfo.szDataTypeStr;
                                axis.AxisItemList.Add(axisinfo.szDataTypeStr, axisitem);
                            }

                            // Names are deduplicated within a data type, so the same label
                            // returned under two global labels is listed once.
                            if (!(axis.AxisItemList[axisinfo.szDataTypeStr].AxisNames.Contains(axisinfo.szNameStr)))
                            {
                                axis.AxisItemList[axisinfo.szDataTypeStr].AxisNames.Add(axisinfo.szNameStr);
                            }
                        }
                    }
                }
            }

            // 軸情報が1件以上取得できた場合は成功
            if ((axis.AxisItemList).Count > 0)
            {
                // Any error code from the last GetLabels call is overwritten here. Success needs
                // only one group, and an empty result becomes CALL_ERROR_INTERNAL.
                result = InputAssistEnums.CALL_SUCCESS;
            }
            else
            {
                result = InputAssistEnums.CALL_ERROR_INTERNAL;
            }

            axisData = axis;
            return result;
        }

        /// <summary>データ型＞Mel6点数変換</summary>
        /// <param name="value">データ型</param>
        /// <returns>Mel点数</returns>
        public static int ConvertDataTypeToPoints_M2G(InputAssistEnums.DataType value)
        {
            int result = 0;

            // Counts follow the bit widths in the DataType comments: Bit and 16-bit types give 1,
            // 32-bit types 2 and 64-bit types 4. None, String, Binary and Time fall to the default
            // and give 0.
            switch (value)
            {
                case InputAssistEnums.DataType.Bit:
                case InputAssistEnums.DataType.Int:
                case InputAssistEnums.DataType.Word:
                    result = 1;
                    break;
                case InputAssistEnums.DataType.DInt:
                case InputAssistEnums.DataType.DWord:
                case InputAssistEnums.DataType.Real:
                    result = 2;
                    break;
                case InputAssistEnums.DataType.DReal:
                case InputAssistEnums.DataType.Long:
                case InputAssistEnums.DataType.ULong:
                    result = 4;
                    break;
                default:
                    result = 0;
                    break;
            }

            return result;
        }

        /// <summary>表示名からラベル名取得</summary>
        /// <param name="labelName">ラベル名</param>
        /// <param name="labelAssignment">表示名</param>
        /// <returns>処理結果(0:成功 0以外:失敗)</returns>
        public int GetLabelAssignmentMotionUnit(byte[] callID, string labelName, out string labelAssignment)
        {
            int result = InputAssistEnums.CALL_SUCCESS;
            string label_Class = string.Empty;
            string label_DataType = string.Empty;
            GXW3ProjectAccessor gxw3ProjectAccessor = GXW3ProjectAccessor.GetInstance();

            // The accessor is a shared singleton, so its project is created once and reused by
            // both lookups here.
            result = gxw3ProjectAccessor.Initialize();

            if (result != InputAssistEnums.CALL_SUCCESS)
            {
                labelAssignment = string.Empty;
                return result;
            }

            // The label's class and data type come back from the call but are discarded.
            // labelAssignment is empty when initialization fails.
            result = gxw3ProjectAccessor.GetLabelAssignment(callID, labelName, out labelAssignment, out label_Class, out label_DataType);

            return result;
        }
    }
}
