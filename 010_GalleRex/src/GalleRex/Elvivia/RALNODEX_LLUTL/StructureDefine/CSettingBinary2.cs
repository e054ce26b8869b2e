using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine
{
    /// <summary>
    /// State shared by the record converters: the code page of the record text, and the setting
    /// being converted with its type, which the CSV writer consults.
    /// </summary>
    public class CSettingBinary2
    {
        /// <summary>Code page of the text fields; each setting converter sets it from the record or the source.</summary>
        public static int m_iUnitCodePage;

        /// <summary>Type of the setting being converted.</summary>
        public static SettingType _setttingType = SettingType.Logging;

        /// <summary>The logging setting being converted.</summary>
        public static LoggingSettingData loggingSettingData = new LoggingSettingData();
    }
}
