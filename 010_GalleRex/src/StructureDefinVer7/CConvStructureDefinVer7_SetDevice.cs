/*
 * Converts one entry of the version-7 device array with the same rules as the version-6 device
 * converter. A null device clears only the presence flag, a default pass from a new DeviceData
 * comes before the source pass, and reading turns a zero flag into null. The start device still
 * uses the version-6 Ab layout inside the version-7 record.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2;
using StructureDefinVer1;
using StructureDefinVer6;

namespace StructureDefinVer7
{
    /// <summary>
    /// DeviceData ver7用 C#⇔C++ configuration converter class
    /// </summary>
    public unsafe class CConvStructureDefinVer7_SetDevice
    {
        public static _DEVICEDATASTRUCT_7* ToCDevice( _DEVICEDATASTRUCT_7* s, DeviceData src )
        {
            if ( src == null )
            {
                s->BDevice = 0;
                return s;
            }
            s->BDevice = 1;

            DeviceData t = new DeviceData();

            // StrDeviceStart : ab_deviceクラス
            _AB_DEVICE_6* a = ( _AB_DEVICE_6* )( &( s->stStrDeviceStart ) );
            CConvStructureDefinVer6_SetAb.ToCAb( a, t.StrDeviceStart );

            //データ種別
            s->DataType = ( sbyte )t.DataType;
            //Sizes
            s->ISize = ( short )t.ISize;
            //計算結果出力
            CConvStructureDefinVer1_SetOutputTypeData.ToCOutputDataType( ( _OUTPUTTYPEDATASTRUCT* )s, t.OutputTypeData );


            // 再処理
            CConvStructureDefinVer6_SetAb.ToCAb( a, src.StrDeviceStart );
            //データ種別
            s->DataType = ( sbyte )src.DataType;
            //Sizes
            if ( src.DataType == DataType.String || src.DataType == DataType.Binary )
            {
                // The source size is kept only for String and Binary. Other types store the
                // default size from the first pass, and the cast to short wraps values above
                // 32767.
                s->ISize = ( short )src.ISize;
            }
            //計算結果出力
            if ( src.DataType != DataType.Time && src.DataType != DataType.String && src.DataType != DataType.Binary )
            {                
                // Output settings come from the source for every type except Time, String
                // and Binary, which keep the defaults.
                CConvStructureDefinVer1_SetOutputTypeData.ToCOutputDataType( ( _OUTPUTTYPEDATASTRUCT* )s, src.OutputTypeData );
                if ( src.DataType == DataType.Bit )
                {
                    // For Bit, the number format and digit count are taken from a new
                    // OutputTypeData, which discards the source's values for these two fields.
                    OutputTypeData o = new OutputTypeData();
                    s->OutputTypeData._n10OutputFormat = ( sbyte )o.NumberCsvOutputType;
                    s->OutputTypeData._i10_ndigit = o.IDigit;
                }
            }


            return s;
        }

        public static DeviceData ToCSharp( _DEVICEDATASTRUCT_7* s )
        {
            if ( s->BDevice == 0 )
            {
                return null;
            }

            // The size widens from short to int, so a negative stored size stays negative.
            var t = new DeviceData();
            // StrDeviceStart : ab_deviceクラス
            t.StrDeviceStart = CConvStructureDefinVer6_SetAb.ToCSharpAb( ( _AB_DEVICE_6* )( &( s->stStrDeviceStart ) ) );
            //データ種別
            t.DataType = ( DataType )( s->DataType );
            //Sizes
            t.ISize = ( int )( s->ISize );
            //計算結果出力
            t.OutputTypeData = CConvStructureDefinVer1_SetOutputTypeData.ToCSharpOutputDataType( ( _OUTPUTTYPEDATASTRUCT* )s );

            return t;
        }
    }
}
