/*
 * Holds one common block plus exactly ten per-file entries of collection and save status. The
 * constructor creates every entry, so indexes 0 through 9 are never null on a new object, and
 * index 10 throws.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STWORKDEVICE_NO85_INDIVIDUAL
    {
        public string strFilePath;			//項目1：形式ファイル名
        public string strFileTitle;			//項目2：形式ファイルのタイトル名
        public UInt16 wLoggingType;				//項目3：データ収集の状態
        public UInt16 wLoggingStatus;			//項目4：データ収集の動作状況
        public UInt16 wProgres;					//項目5：データ収集の中間完了状態
        public UInt16 wPreservation;			//項目6：データ保存の動作状況
        
        public STWORKDEVICE_NO85_INDIVIDUAL()
        {
            this.wLoggingType = 0;
            this.wLoggingStatus = 0;
            // Strings start empty rather than null; wPreservation is not assigned and keeps the
            // default 0.
            this.strFilePath = string.Empty;
            this.strFileTitle = string.Empty;
            this.wProgres = 0;
        }
    };

    public class STWORKDEVICE_NO85
    {
        public STWORKDEVICE_COMMON cCommonData;	//共通要素
        public STWORKDEVICE_NO85_INDIVIDUAL[] acIndividualData;	//個別要素

        public STWORKDEVICE_NO85()
        {
            this.cCommonData = new STWORKDEVICE_COMMON();
            this.acIndividualData = new STWORKDEVICE_NO85_INDIVIDUAL[10];
            for (int i = 0; i < 10; i++)
            {
                this.acIndividualData[i] = new STWORKDEVICE_NO85_INDIVIDUAL();
            }
        }
    };
}
