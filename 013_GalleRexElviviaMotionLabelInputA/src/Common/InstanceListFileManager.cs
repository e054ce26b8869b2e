/*
 * Turns a JSON instance list into an AxisItemGroup that maps each axis type-name string to the
 * axis names of that type. ReadFromJsonData deserializes the bytes, after JsonFileBom strips any
 * UTF-8 BOM. It then checks the list header and dispatches on its type text: "AXIS" goes to
 * AxisFile_SetAxisItem and "AXES_GROUP" goes to AxisGroupFile_SetAxisItem. Each of those
 * re-validates the header type and every entry through ErrCheck. It then turns each entry's
 * numeric type code into a LabelAxisTypeName path and collects names under it without duplicates.
 * Every failure, including exceptions thrown while parsing, is reported as false rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// Holds no state, so each call depends only on its arguments and one instance can be reused
    /// for several inputs.
    /// </summary>
    public class InstanceListFileManager
    {
        /// <summary>
        /// JSONデータから軸リストアイテムを設定する
        /// </summary>
        /// <param name="jsonData">JSONデータ</param>
        /// <param name="axisdata">軸データ（軸リスト）</param>
        /// <returns>true:正常終了　false：異常終了</returns>
        public bool ReadFromJsonData(byte[] jsonData, out AxisItemGroup axisdata)
        {
            bool isNomalEnd = false;
            // axisdata gets a fresh empty group before any check, so on every false return the
            // caller still receives a non-null, empty group.
            axisdata = new AxisItemGroup();

            InstanceListFile instanceData;
            // The null check covers JSON text that is the literal null, for which deserialization
            // succeeds but yields no object. Short-circuit evaluation ensures the header ErrCheck
            // runs only after both earlier tests pass.
            if (Deserialize<InstanceListFile>(jsonData, out instanceData) && instanceData != null &&
                instanceData.InstanceList.ErrCheck())
            {
                // The type text is matched exactly and case-sensitively; any other value, such as
                // "axis", leaves the result false.
                switch (instanceData.InstanceList.type)
                {
                    case "AXIS":
                        // The called method assigns its own new group to axisdata, so the group
                        // created above is replaced here.
                        isNomalEnd = AxisFile_SetAxisItem(ref instanceData, out axisdata);
                        break;
                    case "AXES_GROUP":
                        isNomalEnd = AxisGroupFile_SetAxisItem(ref instanceData, out axisdata);
                        break;
                    default:
                        break;
                }
            }
            return isNomalEnd;
        }

        /// <summary>
        /// ファイルJSONデータをデシリアライズする
        /// </summary>
        /// <param name="filepath">JSONファイルのパス</param>
        /// <param name="instanceData">デシリアライズしたJSON形式のデータ</param>
        /// <returns>true:正常終了　false：異常終了</returns>
        private bool OpenJsonFile(string filepath, out InstanceListFile instanceData)
        {
            bool isNomalEnd = false;
            instanceData = null;

            // jsonData stays null if opening or reading the file throws, because the catch
            // swallows the exception. In that case deserialization is skipped and the method
            // returns false.
            byte[] jsonData = null;

            try
            {
                //JSONファイルを開く
                using (StreamReader sr = new StreamReader(filepath, Encoding.UTF8))
                {
                    // StreamReader with UTF-8 consumes a leading BOM while decoding, and GetBytes
                    // does not emit one, so these re-encoded bytes carry no BOM.
                    jsonData = Encoding.UTF8.GetBytes(sr.ReadToEnd());
                    sr.Close();
                }
            }
            catch(Exception )
            {
                //-----------------------------------------------------------------------
                // 例外用：停止しない
                //-----------------------------------------------------------------------
            }
            //デシリアライズする
            if (jsonData != null)
            {
                isNomalEnd = Deserialize<InstanceListFile>(jsonData, out instanceData);
            }
            return isNomalEnd;
        }

        /// <summary>
        /// 軸情報リストのエラーチェックを行う
        /// </summary>
        /// <param name="instanceData">軸情報リスト</param>
        /// <returns>true:正常終了　false：異常終了</returns>
        private bool AxisFile_ErrCheck(InstanceListFile instanceData)
        {
            bool isNomalEnd = false;

            // Validation fails at once unless the header type is exactly "AXIS", independent of
            // how the method was reached.
            if ("AXIS" == instanceData.InstanceList.type)
            {
                bool isEnd = true;
                // Every entry must pass its own ErrCheck, and the first failure stops the loop. An
                // empty instance list passes and leads to an empty but successful result.
                foreach (var item in instanceData.Instance)
                {
                    if (false == item.ErrCheck())
                    {

                        isEnd = false;
                        break;
                    }
                }

                if(isEnd)
                {
                    isNomalEnd = true;
                }
            }

            return isNomalEnd;
        }

        /// <summary>
        /// 軸情報リストから構造体情報リストを設定する
        /// </summary>
        /// <param name="instanceData">軸情報ファイルデータ</param>
        /// <param name="axisdata">構造体情報リスト</param>
        /// <returns>true:正常終了　false：異常終了</returns>
        private bool AxisFile_SetAxisItem(ref InstanceListFile instanceData, out AxisItemGroup axisdata)
        {
            axisdata = new AxisItemGroup();

            // Validation runs before any entry is added, so one bad entry yields an empty group
            // rather than a partial one.
            if (false == AxisFile_ErrCheck(instanceData))
            {
                return false;
            }

            foreach (var item in instanceData.Instance)
            {
                String axisPath;
                // Maps the entry's numeric type code to a path string. Codes 0, 2, 3, 4 and 5 are
                // recognised. Any other code, including 1, gives an empty path, and that entry is
                // skipped silently.
                switch (item.type)
                {
                    case 0:         //AXIS_REAL
                        axisPath = LabelAxisTypeName.AXIS_REAL;
                        break;
                    case 2:         //AXIS_ENCODER
                        axisPath = LabelAxisTypeName.AXIS_ENCODER;
                        break;
                    case 3:         //AXIS_VIRTUAL
                        axisPath = LabelAxisTypeName.AXIS_VIRTUAL;
                        break;
                    case 4:         //AXIS_VIRTUAL_ENCODER
                        axisPath = LabelAxisTypeName.AXIS_VIRTUAL_ENCODER;
                        break;
                    case 5:         //AXIS_VIRTUAL_LINK
                        axisPath = LabelAxisTypeName.AXIS_VIRTUAL_LINK;
                        break;
                    default:
                        axisPath = string.Empty;
                        break;
                }

                if(!string.IsNullOrEmpty(axisPath))
                {
                    // Creates the AxisItem for a path the first time it is seen, so each path key
                    // appears once. Example: entries (0,"Ax1"), (3,"V1"), (0,"Ax2") and (0,"Ax1")
                    // produce AXIS_REAL with Ax1 and Ax2, and AXIS_VIRTUAL with V1. The check
                    // below drops the repeated Ax1.
                    if (false == axisdata.AxisItemList.ContainsKey(axisPath))
                    {
                        AxisItem axisItem = new AxisItem();
                        axisItem.Path = axisPath;                                                 //パス
                        axisdata.AxisItemList.Add(axisPath, axisItem);
                    }
                    // A duplicate name within one path is added once, but the same name under two
                    // different type codes is kept under both paths.
                    if(false == axisdata.AxisItemList[axisPath].AxisNames.Contains(item.name))
                    {
                        axisdata.AxisItemList[axisPath].AxisNames.Add(item.name);
                    }
                }
            }

            // Returns true even when every entry was skipped, which leaves the group empty.
            return true;
        }

        /// <summary>
        /// 軸グループ情報リストのエラーチェックを行う
        /// </summary>
        /// <param name="instanceData">軸グループ情報リスト</param>
        /// <returns>true:正常終了　false：異常終了</returns>
        private bool AxisGroupFile_ErrCheck(InstanceListFile instanceData)
        {
            bool isNomalEnd = false;

            // Applies the same per-entry checks as the axis version, but requires the header type
            // "AXES_GROUP".
            if ("AXES_GROUP" == instanceData.InstanceList.type)
            {
                bool isEnd = true;
                foreach (var item in instanceData.Instance)
                {
                    if (false == item.ErrCheck())
                    {

                        isEnd = false;
                        break;
                    }
                }

                if (isEnd)
                {
                    isNomalEnd = true;
                }
            }

            return isNomalEnd;
        }

        /// <summary>
        /// 軸グループ情報リストから構造体情報リストを設定する
        /// </summary>
        /// <param name="instanceData">軸グループ情報ファイルデータ</param>
        /// <param name="axisdata">構造体情報リスト</param>
        /// <returns>true:正常終了　false：異常終了</returns>
        private bool AxisGroupFile_SetAxisItem(ref InstanceListFile instanceData, out AxisItemGroup axisdata)
        {
            axisdata = new AxisItemGroup();
            
            if (false == AxisGroupFile_ErrCheck(instanceData))
            {
                return false;
            }

            foreach (var item in instanceData.Instance)
            {
                string axisPath = string.Empty;
                // Only codes 0 and 100 are recognised here, mapping to AXES_GROUP and
                // AXES_GROUP_ROBOT; any other code skips the entry. Code 0 means a different path
                // here than in AxisFile_SetAxisItem, so its meaning depends on the header type
                // that was dispatched.
                switch (item.type)
                {
                    case 0:         //AXES_GROUP
                        axisPath = LabelAxisTypeName.AXES_GROUP;
                        break;
                    case 100:       //AXES_GROUP_ROBOT
                        axisPath = LabelAxisTypeName.AXES_GROUP_ROBOT;
                        break;
                    default:
                        axisPath = string.Empty;
                        break;
                }

                // Grouping and de-duplication work exactly as in AxisFile_SetAxisItem: one
                // AxisItem per path, and each name listed once under it.
                if (!string.IsNullOrEmpty(axisPath))
                {
                    if (false == axisdata.AxisItemList.ContainsKey(axisPath))
                    {
                        AxisItem axisItem = new AxisItem();
                        axisItem.Path = axisPath;                          //パス
                        axisdata.AxisItemList.Add(axisPath, axisItem);
                    }
                    if(false == axisdata.AxisItemList[axisPath].AxisNames.Contains(item.name))
                    {
                        axisdata.AxisItemList[axisPath].AxisNames.Add(item.name);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// JSONデータをデータ型に変換する。
        /// </summary>
        /// <typeparam name="T">変換先のデータ型</typeparam>
        /// <param name="jsonData">JSON形式の文字配列</param>
        /// <param name="data">JSONデータを変換したデータ</param>
        /// <returns>成否(成功：true)</returns>
        /// <remarks>BOMの処理も行う。</remarks>
        private static bool Deserialize<T>(byte[] jsonData, out T data) where T : class
        {
            bool isSuccess = false;
            // For a class type, default(T) is null, so every false return leaves data null.
            data = default(T);

            // Null or zero-length input returns false without any attempt to parse.
            if (jsonData != null && jsonData.Length > 0)
            {
                try
                {
                    //BOM有無を確認
                    byte[] jsonDataWithoutBom = JsonFileBom.HandleBOM(jsonData, InputAssistEnums.OpType.Remove);

                    // HandleBOM returns null when stripping fails. That case is reported as false,
                    // because the serializer must be given bytes that begin with the JSON text
                    // itself.
                    if (jsonDataWithoutBom != null)
                    {
                        using (MemoryStream jsonstream = new MemoryStream(jsonDataWithoutBom, 0, jsonDataWithoutBom.Length))
                        {
                            var serializer = new DataContractJsonSerializer(typeof(T));
                            // ReadObject throws on malformed JSON or on content that does not fit
                            // T, and the catch below turns that into false. Valid JSON null
                            // succeeds with data set to null, which callers must check separately.
                            data = (T)serializer.ReadObject(jsonstream);

                            isSuccess = true;
                        }
                    }
                }
                catch (Exception )
                {
                }
            }
            return isSuccess;
        }
    }

    /// <summary>
    /// JSONファイルBOM取扱クラス
    /// </summary>
    static class JsonFileBom
    {
        /// <summary>
        /// BOM判定
        /// ※対象のデータからBOMが存在するか確認する。
        /// </summary>
        /// <param name="opType">処理方法に応じた引数</param>
        /// <param name="jsonData">対象の読込後のデータ</param>
        public static byte[] HandleBOM(byte[] jsonData, InputAssistEnums.OpType opType)
        {
            // Null or empty input returns null for both operation types, and Deserialize treats
            // that as failure.
            byte[] retBytes = null;

            if ((jsonData != null) && (jsonData.Length > 0))
            {
                bool hasBOM = HasBOM(jsonData);

                // Add returns the input array unchanged when it already starts with the UTF-8 BOM.
                // Otherwise it returns a new array with the BOM bytes prepended, so the BOM is
                // never doubled.
                if (opType == InputAssistEnums.OpType.Add)
                {
                    if (hasBOM)
                    {
                        retBytes = jsonData;
                    }
                    else
                    {
                        retBytes = Encoding.UTF8.GetPreamble().Concat(jsonData).ToArray();
                    }
                }
                else  // RemoveBOM
                {
                    // Remove copies everything after the BOM into a new array: a 10-byte input
                    // that starts with the 3-byte UTF-8 preamble yields 7 bytes. Without a BOM,
                    // the original array itself is returned, not a copy.
                    if (hasBOM)
                    {
                        try
                        {
                            long bomSkipNum = Encoding.UTF8.GetPreamble().Length;
                            retBytes = new byte[(int)(jsonData.Length - bomSkipNum)];
                            Array.Copy(jsonData, bomSkipNum, retBytes, 0, retBytes.Length);
                        }
                        catch (Exception)
                        {
                            retBytes = null;
                        }
                    }
                    else
                    {
                        retBytes = jsonData;
                    }
                }
            }
            return retBytes;
        }

        /// <summary>
        /// BOM処理判定
        /// </summary>
        /// <param name="jsonData">対象データ</param>
        /// <returns>判定（BOM有:true）</returns>
        private static bool HasBOM(byte[] jsonData)
        {
            // Assumes a match and clears the flag at the first differing byte. Only the first
            // preamble-length bytes are examined, so a BOM appearing later in the data is not
            // detected.
            bool hasBOM = true;
            byte[] bomBytes = System.Text.Encoding.UTF8.GetPreamble();
            for (int i = 0; i < bomBytes.Length; i++)
            {
                if (bomBytes[i] != jsonData[i])
                {
                    hasBOM = false;
                    break;
                }
            }
            return hasBOM;
        }
    }
}
