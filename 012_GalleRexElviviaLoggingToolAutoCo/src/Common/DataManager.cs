/*
 * Fetches label candidates for a Token through the shared GXW3ProjectAccessor. A single
 * DataManager is created eagerly in a static field and returned by GetInstance, and the protected
 * constructor leaves creation of further instances to derived types.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib;

namespace GalleRex.Elvivia.LoggingToolAutoComplete.Common
{
    public class DataManager
    {
        /// <summary>
        /// DataManagerのインスタンスを取得する
        /// </summary>
        /// <returns></returns>
        public static DataManager GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// 入力補完処理対象ラベルの候補リストを取得する
        /// </summary>
        /// <param name="data">ラベルフィルタ、POU/プログラム名、ラベル候補の最大取得数等の入力情報</param>
        /// <param name="labelList">データマネージャから渡されてくる入力補完候補一覧データ</param>
        /// <returns>処理結果(エラーコード)</returns>
        public int GetLabelCandidate(Token data, ref GXW3CallLibStruct.ST_LABEL_ASSIGNMENT_DATA_WRAP[] labelList)
        {
            int iRet = 0;
            UInt32 labelDataCount = 0;

            UInt32 labelDataListSize = 0;

            GXW3ProjectAccessor  GxInstance = GXW3ProjectAccessor.GetInstance();

            // GXW3Callの初期化処理
            iRet = GxInstance.Initialize();
            // Initialize runs on every lookup but creates the project connection only until it
            // succeeds once; a nonzero code here is returned before any query.
            if (iRet != 0)
            {
                return iRet;
            }

            // ラベル候補の取得処理
            iRet = GxInstance.GetLabelAssignmentExt(
                                            data.CallID,
                                            data.LabelName,
                                            data.PrgBlockName,
                                            data.ObjectType,
                                            data.ListMaxSize,
                                            out labelDataCount,
                                            out labelDataListSize,
                                            out labelList);

            // The accessor's code is returned unchanged; the count and size outputs are dropped,
            // and labelList is null if the accessor caught an exception.
            return iRet;
        }
        #region instance
        private static DataManager instance = new DataManager();
        #endregion
        #region private constracter
        /// <summary>
        /// データ取得クラスのクラスコンストラクタ
        /// </summary>
        protected DataManager()
        {

        }
        #endregion
    }
}
