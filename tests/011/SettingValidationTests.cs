/*
 * Checks that DataManager's validation methods either pass or report exactly one error of a given
 * AppError class, and provides the setup helpers used by the helper tests as well. AssertError
 * asserts the error count and the exact class. StartWithSettings takes the DataManager instance,
 * rolls back any open change, sets the PLC series, starts a new change and fills every logging
 * slot from the given names. Both tests using it close their change with Rollback.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;
using Xunit;

namespace Tests.P011
{
    [Collection("PlcSimulator")]
    public class SettingValidationTests
    {
        /// <summary>
        /// Assert.Single fails on zero or several errors, and Assert.IsType needs the exact class,
        /// so an error of a subclass of T also fails.
        /// </summary>
        internal static void AssertError<T>(AppCheckResult result) where T : AppError
        {
            Assert.True(result.IsError);
            Assert.IsType<T>(Assert.Single(result.ErrorList));
        }

        /// <summary>Starts a change holding logging settings named as given (null leaves a slot empty).</summary>
        internal static DataManager StartWithSettings(ProjectPLCSeriesNo series, params string[] names)
        {
            DataManager dm = DataManager.GetInstance();
            // Repeats Rollback until no change is open, so a test that failed before its own
            // Rollback does not leave StartChange below facing an open change.
            while (dm.Status == DataManagerStatusType.Changing)
            {
                dm.Rollback();
            }
            dm.ProjectData.ProjectFileData.PCSeriesData = series;
            dm.StartChange();
            LoggingSettingData[] settings = dm.SettingData.LoggingSettingDataArray;
            // Every slot is overwritten: slots beyond names.Length, and null names, become null.
            // Each named setting gets the file name name + "_F", e.g. "B" gives "B_F".
            for (int i = 0; i < settings.Length; i++)
            {
                settings[i] = (i < names.Length && names[i] != null)
                    ? new LoggingSettingData { StrLoggingName = names[i], LoggingSaveData = { StrFileName = names[i] + "_F" } }
                    : null;
            }
            return dm;
        }

        [Fact]
        public void Checks_GiveTheErrorClassOfTheFault()
        {
            // "11" lies outside 0..10 and "x" is not a number; both report the same error class.
            Assert.False(DataManager.CheckNumber("5", 0, 10).IsError);
            AssertError<NumberCheckError>(DataManager.CheckNumber("11", 0, 10));
            AssertError<NumberCheckError>(DataManager.CheckNumber("x", 0, 10));

            DataManager dm = StartWithSettings(ProjectPLCSeriesNo.ePLCSeries_FX5CPU, "A", "B", "C");
            int index;
            // With A, B and C in slots 0 to 2, the first free slot is 3, which is returned through
            // index.
            Assert.False(DataManager.CheckAddSettingCount(SettingType.Logging, out index).IsError);
            Assert.Equal(3, index);
            dm.SettingData.LoggingSettingDataArray[3] = new LoggingSettingData { StrLoggingName = "D" };
            // Once slot 3 is filled as well, adding another setting is refused.
            AssertError<SettingMaxCheckError>(DataManager.CheckAddSettingCount(SettingType.Logging, out index));
            // Without a name, the check covers the existing names A, B, C and D, which are all
            // distinct; the name "B" collides with slot 1.
            Assert.False(DataManager.CheckSettingNameDuplicate(SettingType.Logging).IsError);
            AssertError<SettingNameDuplicateCheckError>(DataManager.CheckSettingNameDuplicate(SettingType.Logging, "B"));
            // "c_f" collides with slot 2's "C_F", so file names are compared without regard to
            // case.
            AssertError<SaveDataFileNameDuplicateCheckError>(DataManager.CheckSaveDataFileNameDuplicate(SettingType.Logging, "c_f"));

            // A quoted part is accepted; each malformed form below maps to its own error class: an
            // unpaired quote, "<" inside quotes, an empty quoted pair, and "<" outside quotes.
            Assert.False(DataManager.CheckSaveFileNameFormat("LOG\"_A\"").IsError);
            AssertError<SaveFileNameFormatCheckQuotationConsistencyError>(DataManager.CheckSaveFileNameFormat("LOG\""));
            AssertError<SaveFileNameFormatCheckQuotationError>(DataManager.CheckSaveFileNameFormat("\"<\""));
            AssertError<SaveFileNameFormatCheckQuotationRequiredError>(DataManager.CheckSaveFileNameFormat("A\"\""));
            AssertError<SaveFileNameFormatCheckError>(DataManager.CheckSaveFileNameFormat("A<B"));

            string example;
            Assert.False(DataManager.CheckDateTimeFormat("YYYY/MM/DD", out example).IsError);
            // The YYYY/MM/DD format yields today's date as its example, matching .NET's
            // "yyyy/MM/dd".
            Assert.Equal(System.DateTime.Now.ToString("yyyy/MM/dd"), example);
            // A format that lacks the month is rejected.
            AssertError<DateTimeFormatCheckError>(DataManager.CheckDateTimeFormat("YYYY/DD", out example));

            // Whole-setting checks: a specified-period logging is FX5 only; user file names are not for Q.
            LoggingSettingData setting = dm.SettingData.LoggingSettingDataArray[0];
            setting.LoggingTypeData.LoggingType = LoggingType.SpecifiedPeriod;
            Assert.False(DataManager.CheckTypeSettingInfo(setting).IsError);
            // Switching the series to R inside the same change makes the same setting fail the
            // type check.
            dm.ProjectData.ProjectFileData.PCSeriesData = ProjectPLCSeriesNo.ePLCSeries_RCPU;
            AssertError<NumberCheckError>(DataManager.CheckTypeSettingInfo(setting));
            setting.LoggingSaveData.SaveFileSettingType = SaveFileSettingType.UserSetting;
            Assert.False(DataManager.CheckUserSettingInfo(setting).IsError);
            // The user file-name setting that passes under R fails under Q.
            dm.ProjectData.ProjectFileData.PCSeriesData = ProjectPLCSeriesNo.ePLCSeries_QCPU;
            AssertError<NumberCheckError>(DataManager.CheckUserSettingInfo(setting));
            dm.Rollback();
        }
    }
}
