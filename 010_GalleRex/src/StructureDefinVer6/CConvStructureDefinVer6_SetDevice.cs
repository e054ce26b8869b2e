/*
 * Converts one entry of the version-6 device array between a DeviceData object and its fixed
 * record. Writing first stores the values of a newly constructed DeviceData and then overwrites
 * them from the source, so every field the source pass skips keeps its default. Reading rebuilds
 * the object field by field. A slot whose presence flag is zero maps to null in both directions.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer2;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using StructureDefinVer1;

namespace StructureDefinVer6
{
    /// <summary>
    /// DeviceData ver6用 C#⇔C++ configuration converter class
    /// </summary>
    public unsafe class CConvStructureDefinVer6_SetDevice
    {
        public static _DEVICEDATASTRUCT_6* ToCDevice( _DEVICEDATASTRUCT_6* s, DeviceData src )
        {
            // A null device only clears the presence flag; the rest of the slot is left as it was
            // in memory.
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
                // The size is taken from the source only for String and Binary. For example, a
                // WORD device with size 10 still stores the default size. The cast to short wraps
                // values above 32767.
                s->ISize = ( short )src.ISize;
            }
            //計算結果出力
            if ( src.DataType != DataType.Time && src.DataType != DataType.String && src.DataType != DataType.Binary )
            {                
                // Output settings are copied only for types other than Time, String and
                // Binary; those three keep the default output settings.
                CConvStructureDefinVer1_SetOutputTypeData.ToCOutputDataType( ( _OUTPUTTYPEDATASTRUCT* )s, src.OutputTypeData );
                if ( src.DataType == DataType.Bit )
                {
                    // For Bit, the number format and digit count are reset to a new
                    // OutputTypeData's values after the copy, so the source's choices for these
                    // two fields never reach the record.
                    OutputTypeData o = new OutputTypeData();
                    s->OutputTypeData._n10OutputFormat = ( sbyte )o.NumberCsvOutputType;
                    s->OutputTypeData._i10_ndigit = o.IDigit;
                }
            }


            return s;
        }

        public static DeviceData ToCSharp( _DEVICEDATASTRUCT_6* s )
        {
            // Zero marks an empty slot, so callers get null instead of an object.
            if ( s->BDevice == 0 )
            {
                return null;
            }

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
