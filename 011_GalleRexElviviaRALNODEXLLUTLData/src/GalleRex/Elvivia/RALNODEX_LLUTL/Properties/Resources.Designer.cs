namespace GalleRex.Elvivia.RALNODEX_LLUTL.Properties {
    /// <summary>
    ///   指定された言語などを使用してローカライズされた文字列などを検索するため、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは ResGen または Visual Studio のようなツールを使用して StronglyTypedResourceBuilder
    // クラスによって自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager のインスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GalleRex.Elvivia.RALNODEX_LLUTL.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべての resource 検索に対する現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CodePageInit {
            get {
                return ResourceManager.GetString("CodePageInit", resourceCulture);
            }
        }
        
        internal static string ConfirmedAssertMessage {
            get {
                return ResourceManager.GetString("ConfirmedAssertMessage", resourceCulture);
            }
        }
        
        internal static string ConnectRouteText {
            get {
                return ResourceManager.GetString("ConnectRouteText", resourceCulture);
            }
        }
        
        internal static string ConnectSettingDataUserNameNoneText {
            get {
                return ResourceManager.GetString("ConnectSettingDataUserNameNoneText", resourceCulture);
            }
        }
        
        internal static string DataTypeBinaryText {
            get {
                return ResourceManager.GetString("DataTypeBinaryText", resourceCulture);
            }
        }
        
        internal static string DataTypeBitText {
            get {
                return ResourceManager.GetString("DataTypeBitText", resourceCulture);
            }
        }
        
        internal static string DataTypeDIntText {
            get {
                return ResourceManager.GetString("DataTypeDIntText", resourceCulture);
            }
        }
        
        internal static string DataTypeDRealText {
            get {
                return ResourceManager.GetString("DataTypeDRealText", resourceCulture);
            }
        }
        
        internal static string DataTypeDWordText {
            get {
                return ResourceManager.GetString("DataTypeDWordText", resourceCulture);
            }
        }
        
        internal static string DataTypeIntText {
            get {
                return ResourceManager.GetString("DataTypeIntText", resourceCulture);
            }
        }
        
        internal static string DataTypeRealText {
            get {
                return ResourceManager.GetString("DataTypeRealText", resourceCulture);
            }
        }
        
        internal static string DataTypeStringText {
            get {
                return ResourceManager.GetString("DataTypeStringText", resourceCulture);
            }
        }
        
        internal static string DataTypeTimeText {
            get {
                return ResourceManager.GetString("DataTypeTimeText", resourceCulture);
            }
        }
        
        internal static string DataTypeWordText {
            get {
                return ResourceManager.GetString("DataTypeWordText", resourceCulture);
            }
        }
        
        internal static string DateCheckErrorMessage {
            get {
                return ResourceManager.GetString("DateCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string DateFormatCommaCountCheckErrorMessage {
            get {
                return ResourceManager.GetString("DateFormatCommaCountCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string DateTimeFormatCheckErrorMessage {
            get {
                return ResourceManager.GetString("DateTimeFormatCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string DeviceCheckErrorMessage {
            get {
                return ResourceManager.GetString("DeviceCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string DEVICECOMMENT_NUMBER_DEFAULT {
            get {
                return ResourceManager.GetString("DEVICECOMMENT_NUMBER_DEFAULT", resourceCulture);
            }
        }
        
        internal static string DeviceDataMaxCheckErrorMessage {
            get {
                return ResourceManager.GetString("DeviceDataMaxCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string DeviceDataPointsCheckErrorMessage {
            get {
                return ResourceManager.GetString("DeviceDataPointsCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string DeviceDataPointsCheckErrorMessage_RCPU {
            get {
                return ResourceManager.GetString("DeviceDataPointsCheckErrorMessage_RCPU", resourceCulture);
            }
        }
        
        internal static string DeviceDataSetCheckErrorMessage {
            get {
                return ResourceManager.GetString("DeviceDataSetCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string DeviceDataSetCheckErrorMessage_RCPU {
            get {
                return ResourceManager.GetString("DeviceDataSetCheckErrorMessage_RCPU", resourceCulture);
            }
        }
        
        internal static string DeviceDataTypeCheckBitErrorMessage {
            get {
                return ResourceManager.GetString("DeviceDataTypeCheckBitErrorMessage", resourceCulture);
            }
        }
        
        internal static string DeviceDataTypeCheckWordErrorMessage {
            get {
                return ResourceManager.GetString("DeviceDataTypeCheckWordErrorMessage", resourceCulture);
            }
        }
        
        internal static string ErrorMessageNotGetMsg {
            get {
                return ResourceManager.GetString("ErrorMessageNotGetMsg", resourceCulture);
            }
        }
        
        internal static string FebCheckErrorMessage {
            get {
                return ResourceManager.GetString("FebCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string FileChangeTypeConditionText {
            get {
                return ResourceManager.GetString("FileChangeTypeConditionText", resourceCulture);
            }
        }
        
        internal static string FileChangeTypeFileSizeText {
            get {
                return ResourceManager.GetString("FileChangeTypeFileSizeText", resourceCulture);
            }
        }
        
        internal static string FileChangeTypeLineText {
            get {
                return ResourceManager.GetString("FileChangeTypeLineText", resourceCulture);
            }
        }
        
        internal static string FtpStrBTransferInvalid {
            get {
                return ResourceManager.GetString("FtpStrBTransferInvalid", resourceCulture);
            }
        }
        
        internal static string FtpStrBTransferValid {
            get {
                return ResourceManager.GetString("FtpStrBTransferValid", resourceCulture);
            }
        }
        
        internal static string FX5CPUSeriesDefaltCPUTypeName {
            get {
                return ResourceManager.GetString("FX5CPUSeriesDefaltCPUTypeName", resourceCulture);
            }
        }
        
        internal static string FX5CPUSeriesName {
            get {
                return ResourceManager.GetString("FX5CPUSeriesName", resourceCulture);
            }
        }
        
        internal static string LabelFatalErrorMessage {
            get {
                return ResourceManager.GetString("LabelFatalErrorMessage", resourceCulture);
            }
        }
        
        internal static string LabelNotLoadedProjectErrorMessage {
            get {
                return ResourceManager.GetString("LabelNotLoadedProjectErrorMessage", resourceCulture);
            }
        }
        
        internal static string LCPUSeriesDefalstCPUTypeName {
            get {
                return ResourceManager.GetString("LCPUSeriesDefalstCPUTypeName", resourceCulture);
            }
        }
        
        internal static string LCPUSeriesName {
            get {
                return ResourceManager.GetString("LCPUSeriesName", resourceCulture);
            }
        }
        
        internal static string LHCPUSeriesDefalutCPUTypeName {
            get {
                return ResourceManager.GetString("LHCPUSeriesDefalutCPUTypeName", resourceCulture);
            }
        }
        
        internal static string LHCPUSeriesName {
            get {
                return ResourceManager.GetString("LHCPUSeriesName", resourceCulture);
            }
        }
        
        internal static string LoggingClassString0 {
            get {
                return ResourceManager.GetString("LoggingClassString0", resourceCulture);
            }
        }
        
        internal static string LoggingClassString1 {
            get {
                return ResourceManager.GetString("LoggingClassString1", resourceCulture);
            }
        }
        
        internal static string LoggingClassString2 {
            get {
                return ResourceManager.GetString("LoggingClassString2", resourceCulture);
            }
        }
        
        internal static string LoggingClassString3 {
            get {
                return ResourceManager.GetString("LoggingClassString3", resourceCulture);
            }
        }
        
        internal static string LoggingClassString4 {
            get {
                return ResourceManager.GetString("LoggingClassString4", resourceCulture);
            }
        }
        
        internal static string LoggingClassString5 {
            get {
                return ResourceManager.GetString("LoggingClassString5", resourceCulture);
            }
        }
        
        internal static string LoggingClassString6 {
            get {
                return ResourceManager.GetString("LoggingClassString6", resourceCulture);
            }
        }
        
        internal static string LoggingClassString7 {
            get {
                return ResourceManager.GetString("LoggingClassString7", resourceCulture);
            }
        }
        
        internal static string LoggingClassString8 {
            get {
                return ResourceManager.GetString("LoggingClassString8", resourceCulture);
            }
        }
        
        internal static string LoggingClassStringA {
            get {
                return ResourceManager.GetString("LoggingClassStringA", resourceCulture);
            }
        }
        
        internal static string LoggingClassStringB {
            get {
                return ResourceManager.GetString("LoggingClassStringB", resourceCulture);
            }
        }
        
        internal static string LoggingCompleteControlTxtLoggingNameItemName {
            get {
                return ResourceManager.GetString("LoggingCompleteControlTxtLoggingNameItemName", resourceCulture);
            }
        }
        
        internal static string LoggingCsvControlTxtDeviceCommentFileName {
            get {
                return ResourceManager.GetString("LoggingCsvControlTxtDeviceCommentFileName", resourceCulture);
            }
        }
        
        internal static string LoggingCsvControlTxtFileCommentTxtFileComment {
            get {
                return ResourceManager.GetString("LoggingCsvControlTxtFileCommentTxtFileComment", resourceCulture);
            }
        }
        
        internal static string LoggingCsvControlTxtTriggerOccurrenceItemName {
            get {
                return ResourceManager.GetString("LoggingCsvControlTxtTriggerOccurrenceItemName", resourceCulture);
            }
        }
        
        internal static string LoggingDirectoryUnit {
            get {
                return ResourceManager.GetString("LoggingDirectoryUnit", resourceCulture);
            }
        }
        
        internal static string LoggingFileCountFormat {
            get {
                return ResourceManager.GetString("LoggingFileCountFormat", resourceCulture);
            }
        }
        
        internal static string LoggingFileCountFormatOverWrite {
            get {
                return ResourceManager.GetString("LoggingFileCountFormatOverWrite", resourceCulture);
            }
        }
        
        internal static string LoggingFileCountFormatStop {
            get {
                return ResourceManager.GetString("LoggingFileCountFormatStop", resourceCulture);
            }
        }
        
        internal static string LoggingFileTypeBinaryText {
            get {
                return ResourceManager.GetString("LoggingFileTypeBinaryText", resourceCulture);
            }
        }
        
        internal static string LoggingFileTypeCsvShiftJisText {
            get {
                return ResourceManager.GetString("LoggingFileTypeCsvShiftJisText", resourceCulture);
            }
        }
        
        internal static string LoggingFileTypeCsvText {
            get {
                return ResourceManager.GetString("LoggingFileTypeCsvText", resourceCulture);
            }
        }
        
        internal static string LoggingFileTypeCsvUnicodeText {
            get {
                return ResourceManager.GetString("LoggingFileTypeCsvUnicodeText", resourceCulture);
            }
        }
        
        internal static string LoggingFileTypeJsonText {
            get {
                return ResourceManager.GetString("LoggingFileTypeJsonText", resourceCulture);
            }
        }
        
        internal static string LoggingFileTypeUnicodeText {
            get {
                return ResourceManager.GetString("LoggingFileTypeUnicodeText", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalControlTxtDetailStepProgramName {
            get {
                return ResourceManager.GetString("LoggingIntervalControlTxtDetailStepProgramName", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalDataContinuous {
            get {
                return ResourceManager.GetString("LoggingIntervalDataContinuous", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalDataDetailedSetting {
            get {
                return ResourceManager.GetString("LoggingIntervalDataDetailedSetting", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalDataNetwork {
            get {
                return ResourceManager.GetString("LoggingIntervalDataNetwork", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalDataProgram {
            get {
                return ResourceManager.GetString("LoggingIntervalDataProgram", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalDataTimeDesignation {
            get {
                return ResourceManager.GetString("LoggingIntervalDataTimeDesignation", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalDeviceSetting {
            get {
                return ResourceManager.GetString("LoggingIntervalDeviceSetting", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalInterrupt {
            get {
                return ResourceManager.GetString("LoggingIntervalInterrupt", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalMilliSecondFormat {
            get {
                return ResourceManager.GetString("LoggingIntervalMilliSecondFormat", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalMultiCPUSettingSecondFormat {
            get {
                return ResourceManager.GetString("LoggingIntervalMultiCPUSettingSecondFormat", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalSecondFormat {
            get {
                return ResourceManager.GetString("LoggingIntervalSecondFormat", resourceCulture);
            }
        }
        
        internal static string LoggingIntervalStepNoSetting {
            get {
                return ResourceManager.GetString("LoggingIntervalStepNoSetting", resourceCulture);
            }
        }
        
        internal static string LoggingLineDataFormat {
            get {
                return ResourceManager.GetString("LoggingLineDataFormat", resourceCulture);
            }
        }
        
        internal static string LoggingOutputOffText {
            get {
                return ResourceManager.GetString("LoggingOutputOffText", resourceCulture);
            }
        }
        
        internal static string LoggingOutputOnText {
            get {
                return ResourceManager.GetString("LoggingOutputOnText", resourceCulture);
            }
        }
        
        internal static string LoggingSaveDataFileAddDateText {
            get {
                return ResourceManager.GetString("LoggingSaveDataFileAddDateText", resourceCulture);
            }
        }
        
        internal static string LoggingSaveDataFileAddDeviceDataValueText {
            get {
                return ResourceManager.GetString("LoggingSaveDataFileAddDeviceDataValueText", resourceCulture);
            }
        }
        
        internal static string LoggingSaveDataFileAddNameText {
            get {
                return ResourceManager.GetString("LoggingSaveDataFileAddNameText", resourceCulture);
            }
        }
        
        internal static string LoggingSaveDataFileAddTimeText {
            get {
                return ResourceManager.GetString("LoggingSaveDataFileAddTimeText", resourceCulture);
            }
        }
        
        internal static string LoggingSaveForInfoPassStop {
            get {
                return ResourceManager.GetString("LoggingSaveForInfoPassStop", resourceCulture);
            }
        }
        
        internal static string LoggingSaveForStop {
            get {
                return ResourceManager.GetString("LoggingSaveForStop", resourceCulture);
            }
        }
        
        internal static string LoggingSaveForString48 {
            get {
                return ResourceManager.GetString("LoggingSaveForString48", resourceCulture);
            }
        }
        
        internal static string LoggingStateString1 {
            get {
                return ResourceManager.GetString("LoggingStateString1", resourceCulture);
            }
        }
        
        internal static string LoggingStateString144 {
            get {
                return ResourceManager.GetString("LoggingStateString144", resourceCulture);
            }
        }
        
        internal static string LoggingStateString145 {
            get {
                return ResourceManager.GetString("LoggingStateString145", resourceCulture);
            }
        }
        
        internal static string LoggingStateString146 {
            get {
                return ResourceManager.GetString("LoggingStateString146", resourceCulture);
            }
        }
        
        internal static string LoggingStateString16 {
            get {
                return ResourceManager.GetString("LoggingStateString16", resourceCulture);
            }
        }
        
        internal static string LoggingStateString17 {
            get {
                return ResourceManager.GetString("LoggingStateString17", resourceCulture);
            }
        }
        
        internal static string LoggingStateString18 {
            get {
                return ResourceManager.GetString("LoggingStateString18", resourceCulture);
            }
        }
        
        internal static string LoggingStateString19 {
            get {
                return ResourceManager.GetString("LoggingStateString19", resourceCulture);
            }
        }
        
        internal static string LoggingStateString2 {
            get {
                return ResourceManager.GetString("LoggingStateString2", resourceCulture);
            }
        }
        
        internal static string LoggingStateString3 {
            get {
                return ResourceManager.GetString("LoggingStateString3", resourceCulture);
            }
        }
        
        internal static string LoggingStateString32 {
            get {
                return ResourceManager.GetString("LoggingStateString32", resourceCulture);
            }
        }
        
        internal static string LoggingStateString33 {
            get {
                return ResourceManager.GetString("LoggingStateString33", resourceCulture);
            }
        }
        
        internal static string LoggingStateString34 {
            get {
                return ResourceManager.GetString("LoggingStateString34", resourceCulture);
            }
        }
        
        internal static string LoggingStateString48 {
            get {
                return ResourceManager.GetString("LoggingStateString48", resourceCulture);
            }
        }
        
        internal static string LoggingStateString64 {
            get {
                return ResourceManager.GetString("LoggingStateString64", resourceCulture);
            }
        }
        
        internal static string LoggingTriggerControltxtLoggingTriggerStepNoProgramName {
            get {
                return ResourceManager.GetString("LoggingTriggerControltxtLoggingTriggerStepNoProgramName", resourceCulture);
            }
        }
        
        internal static string LoggingTriggerDataDetailedSetting {
            get {
                return ResourceManager.GetString("LoggingTriggerDataDetailedSetting", resourceCulture);
            }
        }
        
        internal static string LoggingTriggerDataLogdrgSetting {
            get {
                return ResourceManager.GetString("LoggingTriggerDataLogdrgSetting", resourceCulture);
            }
        }
        
        internal static string LoggingTriggerDataOperationSetting {
            get {
                return ResourceManager.GetString("LoggingTriggerDataOperationSetting", resourceCulture);
            }
        }
        
        internal static string LoggingTypeAlwaysText {
            get {
                return ResourceManager.GetString("LoggingTypeAlwaysText", resourceCulture);
            }
        }
        
        internal static string LoggingTypeSpecifiedPeriodText {
            get {
                return ResourceManager.GetString("LoggingTypeSpecifiedPeriodText", resourceCulture);
            }
        }
        
        internal static string LoggingTypeString0 {
            get {
                return ResourceManager.GetString("LoggingTypeString0", resourceCulture);
            }
        }
        
        internal static string LoggingTypeString1 {
            get {
                return ResourceManager.GetString("LoggingTypeString1", resourceCulture);
            }
        }
        
        internal static string LoggingTypeString2 {
            get {
                return ResourceManager.GetString("LoggingTypeString2", resourceCulture);
            }
        }
        
        internal static string LoggingTypeTriggerText {
            get {
                return ResourceManager.GetString("LoggingTypeTriggerText", resourceCulture);
            }
        }
        
        internal static string M2GCPUSeriesDefaultCPUTypeName {
            get {
                return ResourceManager.GetString("M2GCPUSeriesDefaultCPUTypeName", resourceCulture);
            }
        }
        
        internal static string M2GCPUSeriesName {
            get {
                return ResourceManager.GetString("M2GCPUSeriesName", resourceCulture);
            }
        }
        
        internal static string MemoryTypeDataMemory {
            get {
                return ResourceManager.GetString("MemoryTypeDataMemory", resourceCulture);
            }
        }
        
        internal static string MemoryTypeFunction {
            get {
                return ResourceManager.GetString("MemoryTypeFunction", resourceCulture);
            }
        }
        
        internal static string MemoryTypeNetworkDrive {
            get {
                return ResourceManager.GetString("MemoryTypeNetworkDrive", resourceCulture);
            }
        }
        
        internal static string MemoryTypeSDCard {
            get {
                return ResourceManager.GetString("MemoryTypeSDCard", resourceCulture);
            }
        }
        
        internal static string MessageBoxCaption {
            get {
                return ResourceManager.GetString("MessageBoxCaption", resourceCulture);
            }
        }
        
        internal static string MessageDetailText {
            get {
                return ResourceManager.GetString("MessageDetailText", resourceCulture);
            }
        }
        
        internal static string MessageMeasureText {
            get {
                return ResourceManager.GetString("MessageMeasureText", resourceCulture);
            }
        }
        
        internal static string NoSupportLoggignFuncErrMsg {
            get {
                return ResourceManager.GetString("NoSupportLoggignFuncErrMsg", resourceCulture);
            }
        }
        
        internal static string NumberCheckErrorMessage {
            get {
                return ResourceManager.GetString("NumberCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string NumberCheckErrorMessage2 {
            get {
                return ResourceManager.GetString("NumberCheckErrorMessage2", resourceCulture);
            }
        }
        
        internal static string OnlinePLCCommunicationErr {
            get {
                return ResourceManager.GetString("OnlinePLCCommunicationErr", resourceCulture);
            }
        }
        
        internal static string OnlinePLCTypeNoSupport {
            get {
                return ResourceManager.GetString("OnlinePLCTypeNoSupport", resourceCulture);
            }
        }
        
        internal static string OpenProjectErrorMessage {
            get {
                return ResourceManager.GetString("OpenProjectErrorMessage", resourceCulture);
            }
        }
        
        internal static string OpenProjectFileErrorMessage {
            get {
                return ResourceManager.GetString("OpenProjectFileErrorMessage", resourceCulture);
            }
        }
        
        internal static string OpenProjectFileVersionError {
            get {
                return ResourceManager.GetString("OpenProjectFileVersionError", resourceCulture);
            }
        }
        
        internal static string OtherCpuTypeErrMsg {
            get {
                return ResourceManager.GetString("OtherCpuTypeErrMsg", resourceCulture);
            }
        }
        
        internal static string OutputTypeBitFormat {
            get {
                return ResourceManager.GetString("OutputTypeBitFormat", resourceCulture);
            }
        }
        
        internal static string OutputTypeDecimalFormat {
            get {
                return ResourceManager.GetString("OutputTypeDecimalFormat", resourceCulture);
            }
        }
        
        internal static string OutputTypeHexFormat {
            get {
                return ResourceManager.GetString("OutputTypeHexFormat", resourceCulture);
            }
        }
        
        internal static string OutputTypeIndexFormat {
            get {
                return ResourceManager.GetString("OutputTypeIndexFormat", resourceCulture);
            }
        }
        
        internal static string OutputTypeRealDecimalFormat {
            get {
                return ResourceManager.GetString("OutputTypeRealDecimalFormat", resourceCulture);
            }
        }
        
        internal static string PcRootPath {
            get {
                return ResourceManager.GetString("PcRootPath", resourceCulture);
            }
        }
        
        internal static string ProjectControlTxtCommentDefault {
            get {
                return ResourceManager.GetString("ProjectControlTxtCommentDefault", resourceCulture);
            }
        }
        
        internal static string QCPUSeriesDefalstCPUTypeName {
            get {
                return ResourceManager.GetString("QCPUSeriesDefalstCPUTypeName", resourceCulture);
            }
        }
        
        internal static string QCPUSeriesName {
            get {
                return ResourceManager.GetString("QCPUSeriesName", resourceCulture);
            }
        }
        
        internal static string RCPUSeriesDefalstCPUTypeName {
            get {
                return ResourceManager.GetString("RCPUSeriesDefalstCPUTypeName", resourceCulture);
            }
        }
        
        internal static string RCPUSeriesName {
            get {
                return ResourceManager.GetString("RCPUSeriesName", resourceCulture);
            }
        }
        
        internal static string SaveDataFileNameDuplicateCheckErrorMessage {
            get {
                return ResourceManager.GetString("SaveDataFileNameDuplicateCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string SaveFileExampleCsvFormat {
            get {
                return ResourceManager.GetString("SaveFileExampleCsvFormat", resourceCulture);
            }
        }
        
        internal static string SaveFileNameFormatCheckErrorMessage {
            get {
                return ResourceManager.GetString("SaveFileNameFormatCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string SaveFileNameFormatCheckQuotationConsistencyErrorMessage {
            get {
                return ResourceManager.GetString("SaveFileNameFormatCheckQuotationConsistencyErrorMessage", resourceCulture);
            }
        }
        
        internal static string SaveFileNameFormatCheckQuotationErrorMessage {
            get {
                return ResourceManager.GetString("SaveFileNameFormatCheckQuotationErrorMessage", resourceCulture);
            }
        }
        
        internal static string SaveFileNameFormatCheckQuotationRequiredErrorMessage {
            get {
                return ResourceManager.GetString("SaveFileNameFormatCheckQuotationRequiredErrorMessage", resourceCulture);
            }
        }
        
        internal static string SettingMaxCheckErrorMessage {
            get {
                return ResourceManager.GetString("SettingMaxCheckErrorMessage", resourceCulture);
            }
        }
        
        internal static string SettingNameDuplicateCheckErrorLoggingMessage {
            get {
                return ResourceManager.GetString("SettingNameDuplicateCheckErrorLoggingMessage", resourceCulture);
            }
        }
        
        internal static string SettingTitleFormat {
            get {
                return ResourceManager.GetString("SettingTitleFormat", resourceCulture);
            }
        }
        
        internal static string StackCountOverAssertMessage {
            get {
                return ResourceManager.GetString("StackCountOverAssertMessage", resourceCulture);
            }
        }
        
        internal static string StatusBarSettingCountFormat {
            get {
                return ResourceManager.GetString("StatusBarSettingCountFormat", resourceCulture);
            }
        }
        
        internal static string StatusBarUserNameFormat {
            get {
                return ResourceManager.GetString("StatusBarUserNameFormat", resourceCulture);
            }
        }
        
        internal static string SummarySettingNoneText {
            get {
                return ResourceManager.GetString("SummarySettingNoneText", resourceCulture);
            }
        }
        
        internal static string TimeOutErrorMessage {
            get {
                return ResourceManager.GetString("TimeOutErrorMessage", resourceCulture);
            }
        }
        
        internal static string UnitName {
            get {
                return ResourceManager.GetString("UnitName", resourceCulture);
            }
        }
    }
}
