/*
 * State shared by the setting converters: the code page of the record being converted, and the
 * setting type and setting whose interval and logging types decide the CSV defaults.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine
{
    public class CSettingBinary
    {
        /// <summary>Code page of the strings in the record being converted.</summary>
        public static int m_iUnitCodePage = 932;

        /// <summary>Kind of setting being converted.</summary>
        public static SettingType _setttingType;

        /// <summary>Setting being converted.</summary>
        public static LoggingSettingData loggingSettingData = new LoggingSettingData();
    }
}
