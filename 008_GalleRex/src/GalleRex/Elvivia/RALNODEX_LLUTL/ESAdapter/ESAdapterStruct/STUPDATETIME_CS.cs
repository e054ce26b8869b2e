/*
 * Stores a timestamp as eight separate ushort fields, from year down to milliseconds, including a
 * day of week. The constructor sets each field to zero.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct
{
    public class STUPDATETIME_CS
    {
        public ushort usYear;

        public ushort usMonth;

        public ushort usDayOfWeek;

        public ushort usDay;

        public ushort usHour;

        public ushort usMinute;

        public ushort usSecond;

        public ushort usMilliseconds;

        public STUPDATETIME_CS()
        {
            usYear = 0;
            usMonth = 0;
            usDayOfWeek = 0;
            usDay = 0;
            usHour = 0;
            usMinute = 0;
            usSecond = 0;
            usMilliseconds = 0;
        }
    }
}
