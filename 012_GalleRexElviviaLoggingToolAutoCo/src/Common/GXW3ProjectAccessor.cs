using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.GXW3CallLib;
using GalleRex.Elvivia.LoggingToolAutoComplete.Common;

namespace GalleRex.Elvivia.LoggingToolAutoComplete.Common
{
    public class GXW3ProjectAccessor
    {
        #region Private members
        //gxw3Project
		private GXW3CallProject m_gxw3Project ;
		private static GXW3ProjectAccessor m_instance;
        #endregion Private members

        #region protected constructer
		protected GXW3ProjectAccessor()
		{

		}
        #endregion protected constructer
        #region public methods

        /// <summary>
        /// Get instance class method
        /// </summary>
        /// <returns></returns>
		public static GXW3ProjectAccessor GetInstance()
		{
			if (m_instance == null)
			{
				m_instance = new GXW3ProjectAccessor();
			}
			return m_instance;
		}

        /// <summary>
        /// Initailaize gxw3Call
        /// </summary>
        /// <returns></returns>
		public int Initialize()
		{
			int rtn = 0 ;
			try
			{
				if (m_gxw3Project == null)
				{
					//Create gxw3Project instance
					m_gxw3Project = new GXW3CallProject();
					//Initialize gxw3Project
					m_gxw3Project.Initialize() ;
					//Specify connection destination
					m_gxw3Project.InitializeEX( "default" ) ;
				}
				return rtn;
			}
			catch (Exception)
			{
				m_gxw3Project = null;
				//Return Internal error code
				rtn = (int)AutoCompleteEnums.CALL_ERROR_INTERNAL;
				return rtn;
			}
		}

        /// <summary>
        /// Get Lsbel Assign Data
        /// </summary>
        /// <param name="callID"></param>
        /// <param name="labelName"></param>
        /// <param name="objectName"></param>
        /// <param name="objectType"></param>
        /// <param name="getLabelListMaxSize"></param>
        /// <param name="labelDataCount"></param>
        /// <param name="labelDataListSize"></param>
        /// <param name="labelDataList"></param>
        /// <returns></returns>
        public int GetLabelAssignmentExt(byte[] callID, string labelName, string objectName, int objectType, UInt32 getLabelListMaxSize, out UInt32 labelDataCount, out UInt32 labelDataListSize, out GXW3CallLibStruct.ST_LABEL_ASSIGNMENT_DATA_WRAP[] labelDataList)
        {
            labelDataCount = 0;
            labelDataListSize = 0;
			
			//初期化
			labelDataList = new GXW3CallLibStruct.ST_LABEL_ASSIGNMENT_DATA_WRAP[getLabelListMaxSize];
			
            // ラベル候補の取得処理
            try
            {
                int iRet = 0;
                //Get label data from GXW3Call
                m_gxw3Project.GetLabelAssignmentExt(callID, labelName, objectName, objectType, getLabelListMaxSize, ref labelDataCount, ref labelDataListSize, ref labelDataList, ref iRet);

                return iRet;
            }
            catch (Exception)
            {
                labelDataCount = 0;
                labelDataListSize = 0;
                labelDataList = null;

                //Error:system internal error
                return (int)AutoCompleteEnums.CALL_ERROR_INTERNAL;
            }
        }
        #endregion public methods
    }
}
