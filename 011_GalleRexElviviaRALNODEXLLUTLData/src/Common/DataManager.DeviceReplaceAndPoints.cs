/*
 * Static DataManager helpers that edit and measure the logging settings kept in the DataManager
 * singleton. ReplaceDeviceData walks every device field of one logging setting, asks
 * GetReplaceDeviceData to map each field through each replacement rule, writes back any mapped
 * result and counts the changes. Other helpers turn devices, data types and sizes into point
 * counts, and GetTotalBufferCapacityValue builds on those counts to estimate buffer use. The rest
 * compact index arrays, build names with a "(n)" suffix that fit byte limits, choose data type
 * lists and output defaults, and screen typed characters by their code page bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Collections;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;


using GalleRex.Elvivia.RALNODEX_LLUTL.Properties;


namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
	public partial class DataManager
	{
		#region メソッド（staticメソッド含む）

		/// <summary>
		/// 収集データエリアの再設定デバイスの保存
		/// </summary>
		/// <param name="settingType"></param>
		/// <param name="settingIndex"></param>
		/// <param name="deviceReplaceInfo"></param>
		/// <returns></returns>
		public static int ReplaceDeviceData(SettingType settingType, int settingIndex, DeviceReplaceInfo deviceReplaceInfo)
		{
			// Counts changed fields, not devices: a field counts once even when several rules
			// match it, so the result is the number of fields rewritten across all sections below.
			int ret = 0;

			// With no device array the method returns 0 at once, and none of the other sections
			// (detail, trigger, period, separate file) is examined.
			DeviceData[] deviceDataArray = GetDeviceDataArray(settingType, settingIndex);
			if (deviceDataArray == null)
			{
				return ret;
			}

			DataManager dataManager = DataManager.GetInstance();

			// The logging setting is read at the same index as the device array, whatever
			// settingType is.
			LoggingSettingData loggingSettingData = dataManager.SettingData.LoggingSettingDataArray[settingIndex];

			// R（Basic）CPUのラベル収集の場合
			if (dataManager.ProjectData.ProjectFileData.IsRBaseCPU() && loggingSettingData != null)
			{
				// On an R base CPU that collects labels, the whole method returns 0 before any
				// section is touched.
				LoggingTargetType loggingTargetType = loggingSettingData.LoggingTypeData.LoggingTargetType;

				if (loggingTargetType.Equals(LoggingTargetType.Label))
				{
					return ret;
				}
			}

			#region 収集データエリアの再設定デバイスの保存
			// 収集データエリアの再設定デバイスの保存
			for (int i = 0; i < deviceDataArray.Length; i++)
			{
				// Null slots and local devices are left as they are; the CPU and label test below
				// then lets label entries through only when the CPU is neither M2G nor R.
				if (deviceDataArray[i] != null && deviceDataArray[i].IsLocalDevice() == false)
				{
					// M2GCPU,RCPUのラベル収集の場合はデバイス再設定を行わない
					if ((dataManager.ProjectData.ProjectFileData.IsM2GCPU() == false && dataManager.ProjectData.ProjectFileData.IsRCPU() == false) ||
						(deviceDataArray[i] != null && deviceDataArray[i].IsLabel() == false))
					{
						//
						// 収集デバイスを取得する
						//
						DeviceData deviceData = deviceDataArray[i];
						DeviceInfo deviceInfo = null;
						// GetDeviceInfo parses the start device; an empty format means it did not
						// match a known device pattern, so the slot is skipped.
						GetDeviceInfo(deviceData.StrDeviceStart, out deviceInfo);
						if (string.IsNullOrEmpty(deviceInfo.StrDeviceFormat))
						{
							continue;
						}

						// Set by any matching rule so that ret grows by at most one for this slot.
						bool boolUpdate = false;

						//
						// 二進演算式の収集デバイスをチェックする
						//
						string strDevice = deviceData.StrDeviceStart;
						if (string.IsNullOrEmpty(strDevice))
						{
							continue;
						}

						// デバイス置換情報に存在しているかチェックする
						foreach (DeviceReplaceDetailInfo deviceReplaceDetailInfo in deviceReplaceInfo.DeviceReplaceDetailInfoArray)
						{
							// strDevice is read once before this loop, so every rule is tested
							// against the original device, and when several rules match, the last
							// one's result is what stays stored.
							if (deviceReplaceDetailInfo != null)
							{
								//
								// 再設定デバイスを取得する
								//
								string strDeviceNew = GetReplaceDeviceData(strDevice, deviceReplaceDetailInfo, DeviceCheckMode.Mid);
								if (string.IsNullOrEmpty(strDeviceNew) == false)
								{
									deviceData.StrDeviceStart = strDeviceNew;

									// Puts the same object back in its slot so that the array
									// passed to SetDeviceDataArray holds the edited entry.
									deviceDataArray[i] = deviceData;

									boolUpdate = true;
								}
							}
						}

						if (boolUpdate)
						{
							ret++;
						}
					}
				}
			}

			// The array is written back even when no slot changed.
			SetDeviceDataArray(settingType, settingIndex, deviceDataArray);
			#endregion

			#region 詳細設定エリアの再設定デバイスの保存

			LoggingIntervalData loggingIntervalData = loggingSettingData.LoggingIntervalData;

			// Expression and condition devices are only used when both the detailed setting and
			// collection device flags are on, so only then are they rewritten.
			if (loggingIntervalData.BDetailedSetting && loggingIntervalData.BLoggingCollectionDevice)
			{
				// 詳細設定エリアの再設定デバイスの保存
				bool boolUpdate1, boolUpdate2;

				string strExpressionDevice = "";
				string strConditionValue = "";

				// 演算式
				boolUpdate1 = false;
				strExpressionDevice = loggingIntervalData.StrExpressionDevice;
				if (string.IsNullOrEmpty(strExpressionDevice) == false)
				{
					// A non-local expression device is always tried; a local one is tried only on
					// a non-R-base CPU, and on M2G only when HasLabel(false) is true. This area
					// uses DeviceCheckMode.Low, whereas the collection area used Mid.
					if ((dataManager.ProjectData.ProjectFileData.IsRBaseCPU() == false &&
						(dataManager.ProjectData.ProjectFileData.IsM2GCPU() == false || loggingIntervalData.HasLabel(false))) ||
						IsLocalDevice(strExpressionDevice) == false)
					{
						// デバイス置換情報に存在しているかチェックする
						foreach (DeviceReplaceDetailInfo deviceReplaceDetailInfo in deviceReplaceInfo.DeviceReplaceDetailInfoArray)
						{
							if (deviceReplaceDetailInfo != null)
							{
								//
								// 再設定デバイスを取得する
								//
								string strDeviceNew = GetReplaceDeviceData(strExpressionDevice, deviceReplaceDetailInfo, DeviceCheckMode.Low);
								if (string.IsNullOrEmpty(strDeviceNew) == false)
								{
									loggingIntervalData.StrExpressionDevice = strDeviceNew;

									boolUpdate1 = true;
								}
							}
						}

						if (boolUpdate1)
						{
							ret++;
						}
					}
				}

				// 条件値
				boolUpdate2 = false;
				strConditionValue = loggingIntervalData.StrConditionValue;

				// The condition value is only a device on M2G when DataConstant is DeviceName; a
				// constant value there is never passed to the replacement rules.
				if (dataManager.ProjectData.ProjectFileData.IsM2GCPU() && loggingIntervalData.DataConstant == DataConstant.DeviceName &&
					IsLocalDevice(strConditionValue) == false)
				{
					// デバイス置換情報に存在しているかチェックする
					foreach (DeviceReplaceDetailInfo deviceReplaceDetailInfo in deviceReplaceInfo.DeviceReplaceDetailInfoArray)
					{
						if (deviceReplaceDetailInfo != null)
						{
							//
							// 再設定デバイスを取得する
							//
							string strDeviceNew = GetReplaceDeviceData(strConditionValue, deviceReplaceDetailInfo, DeviceCheckMode.Low);
							if (string.IsNullOrEmpty(strDeviceNew) == false)
							{
								loggingIntervalData.StrConditionValue = strDeviceNew;

								boolUpdate2 = true;
							}
						}
					}

					if (boolUpdate2)
					{
						ret++;
					}
				}
			}

			#endregion

			#region サンプリング条件の再設定デバイスの保存

			// M2G keeps an array of sampling conditions; other CPUs keep a single
			// LoggingTriggerData, handled in the else branch.
			if (dataManager.ProjectData.ProjectFileData.IsM2GCPU())
			{
				LoggingTriggerData[] _dataM2GCPU = loggingSettingData.LoggingTriggerDataArray;
				if (_dataM2GCPU != null)
				{
					for(int i = 0; i < _dataM2GCPU.Length; i++)
					{
						if (_dataM2GCPU[i] != null)
						{
							bool boolUpdate = false;

							string strDeviceData_Device = _dataM2GCPU[i].StrDeviceName;
							// The trigger device is rewritten only when the device condition is
							// on, the selection is a device rather than a label, and it is
							// non-empty and non-local.
							if (_dataM2GCPU[i].BDeviceCondition &&
								_dataM2GCPU[i].SelectionDeviceLabel == TriggerDataType.Device &&
								string.IsNullOrEmpty(strDeviceData_Device) == false &&
								IsLocalDevice(strDeviceData_Device) == false)
							{
								// デバイス置換情報に存在しているかチェックする
								foreach (DeviceReplaceDetailInfo deviceReplaceDetailInfo in deviceReplaceInfo.DeviceReplaceDetailInfoArray)
								{
									if (deviceReplaceDetailInfo != null)
									{
										//
										// 再設定デバイスを取得する
										//
										string strDeviceNew = GetReplaceDeviceData(strDeviceData_Device, deviceReplaceDetailInfo, DeviceCheckMode.High);
										if (string.IsNullOrEmpty(strDeviceNew) == false)
										{
											_dataM2GCPU[i].StrDeviceName = strDeviceNew;

											boolUpdate = true;
										}
									}
								}

								if (boolUpdate)
								{
									ret++;
								}
							}

							// Reset so the comparison device is counted on its own; each M2G
							// trigger can add up to two to ret.
							boolUpdate = false;

							string strCondition_Device = _dataM2GCPU[i].StrConditionDevice;
							// The comparison side is checked with SpecificationCompData, not
							// SelectionDeviceLabel.
							if (_dataM2GCPU[i].BDeviceCondition &&
								_dataM2GCPU[i].SpecificationCompData == TriggerDataType.Device &&
								string.IsNullOrEmpty(strCondition_Device) == false &&
								IsLocalDevice(strCondition_Device) == false)
							{
								// デバイス置換情報に存在しているかチェックする
								foreach (DeviceReplaceDetailInfo deviceReplaceDetailInfo in deviceReplaceInfo.DeviceReplaceDetailInfoArray)
								{
									if (deviceReplaceDetailInfo != null)
									{
										//
										// 再設定デバイスを取得する
										//
										string strDeviceNew = GetReplaceDeviceData(strCondition_Device, deviceReplaceDetailInfo, DeviceCheckMode.High);
										if (string.IsNullOrEmpty(strDeviceNew) == false)
										{
											_dataM2GCPU[i].StrConditionDevice = strDeviceNew;

											boolUpdate = true;
										}
									}
								}

								if (boolUpdate)
								{
									ret++;
								}
							}
						}
					}
				}
			}
			else
			{
				// The single trigger is considered only when both the device condition and the
				// device-changing option are on.
				LoggingTriggerData _data = loggingSettingData.LoggingTriggerData;
				// データ保存開始
				if (_data.BDeviceCondition && _data.BDeviceChanging)
				{
					bool boolUpdate = false;

					string strDeviceData = _data.StrDeviceName;
					if (string.IsNullOrEmpty(strDeviceData) == false)
					{
						// Local devices are skipped only on R base CPUs; other CPUs pass them to
						// the rules as well.
						if (dataManager.ProjectData.ProjectFileData.IsRBaseCPU() == false || IsLocalDevice(strDeviceData) == false)
						{
							// デバイス置換情報に存在しているかチェックする
							foreach (DeviceReplaceDetailInfo deviceReplaceDetailInfo in deviceReplaceInfo.DeviceReplaceDetailInfoArray)
							{
								if (deviceReplaceDetailInfo != null)
								{
									//
									// 再設定デバイスを取得する
									//
									string strDeviceNew = GetReplaceDeviceData(strDeviceData, deviceReplaceDetailInfo, DeviceCheckMode.High);
									if (string.IsNullOrEmpty(strDeviceNew) == false)
									{
										_data.StrDeviceName = strDeviceNew;

										boolUpdate = true;
									}
								}
							}

							if (boolUpdate)
							{
								ret++;
							}
						}
					}
				}
			}
			#endregion

			#region トリガーとなる指定周期の再設定デバイスの保存

			// Only the specified-period logging type has a period device to rewrite.
			if (loggingSettingData.LoggingTypeData.LoggingType == LoggingType.SpecifiedPeriod)
			{
				LoggingSpecifiedPeriodData _data = loggingSettingData.LoggingSpecifiedPeriodData;

				bool boolUpdate = false;

				string strDeviceData = _data.StrDeviceName;
				if (string.IsNullOrEmpty(strDeviceData) == false)
				{
					// Local period devices are tried only when the CPU is neither R base nor M2G.
					if ((dataManager.ProjectData.ProjectFileData.IsRBaseCPU() == false && dataManager.ProjectData.ProjectFileData.IsM2GCPU() == false) ||
						IsLocalDevice(strDeviceData) == false)
					{
						// デバイス置換情報に存在しているかチェックする
						foreach (DeviceReplaceDetailInfo deviceReplaceDetailInfo in deviceReplaceInfo.DeviceReplaceDetailInfoArray)
						{
							if (deviceReplaceDetailInfo != null)
							{
								//
								// 再設定デバイスを取得する
								//
								string strDeviceNew = GetReplaceDeviceData(strDeviceData, deviceReplaceDetailInfo, DeviceCheckMode.High);
								if (string.IsNullOrEmpty(strDeviceNew) == false)
								{
									_data.StrDeviceName = strDeviceNew;

									boolUpdate = true;
								}
							}
						}

						if (boolUpdate)
						{
							ret++;
						}
					}
				}
			}
			#endregion

			#region separate fileの再設定デバイスの保存
			LoggingSaveData loggingSaveData = loggingSettingData.LoggingSaveData;

			// The separate-file device applies to R, FX5 and M2G CPUs, to logging types other than
			// Trigger, and only when the file switch is driven by a condition.
			if (dataManager.ProjectData.ProjectFileData.IsRCPU() || dataManager.ProjectData.ProjectFileData.IsFX5CPU() || dataManager.ProjectData.ProjectFileData.IsM2GCPU())
			{
				if (loggingSettingData.LoggingTypeData.LoggingType != LoggingType.Trigger)
				{
					if (loggingSaveData.FileChangeType == FileChangeType.Condition)
					{
						bool boolUpdate = false;

						string strDeviceData = loggingSaveData.StrDeviceName;
						if (string.IsNullOrEmpty(strDeviceData) == false &&
							IsLocalDevice(strDeviceData) == false)
						{
							// デバイス置換情報に存在しているかチェックする
							foreach (DeviceReplaceDetailInfo deviceReplaceDetailInfo in deviceReplaceInfo.DeviceReplaceDetailInfoArray)
							{
								if (deviceReplaceDetailInfo != null)
								{
									//
									// 再設定デバイスを取得する
									//
									string strDeviceNew = GetReplaceDeviceData(strDeviceData, deviceReplaceDetailInfo, DeviceCheckMode.High);
									if (string.IsNullOrEmpty(strDeviceNew) == false)
									{
										loggingSaveData.StrDeviceName = strDeviceNew;

										boolUpdate = true;
									}
								}
							}

							if (boolUpdate)
							{
								ret++;
							}
						}
					}
				}
			}
			#endregion
			// Total of all fields changed in all sections; 0 means no rule matched anything.
			return ret;
		}

		// 再設定デバイスを取得する
		private static string GetReplaceDeviceData(string device, DeviceReplaceDetailInfo deviceReplaceDetailInfo, DeviceCheckMode mode)
		{
			// 収集データエリアのデバイス
			DeviceInfo deviceDataInfo = null;

			// デバイス置換情報（変更前）
			DeviceInfo deviceReplaceInfoBeforeInfo = null;

			// デバイス置換情報（変更後）
			DeviceInfo deviceReplaceInfoAfterInfo = null;


			//
			// 収集データエリアのデバイスを取得する
			//
			String errMsg = "";
			// All three devices are parsed with the same mode and a count of 1; only the parse of
			// the new device is tested for an error.
			CheckDevice(device, 1, mode, out errMsg, out deviceDataInfo);

			//
			// デバイス置換情報のデバイスを取得する変更前
			//
			CheckDevice(deviceReplaceDetailInfo.StrDeviceOld, 1, mode, out errMsg, out deviceReplaceInfoBeforeInfo);

			//
			// デバイス置換情報のデバイスを取得する変更後
			//
			if (CheckDevice(deviceReplaceDetailInfo.StrDeviceNew, 1, mode, out errMsg, out deviceReplaceInfoAfterInfo).IsError)
			{
				// An empty string tells every caller "no replacement", so the field keeps its
				// value.
				return "";
			}

			//
			// デバイスの種類が同じ場合
			//
			if (deviceDataInfo.StrDeviceFormat == deviceReplaceInfoBeforeInfo.StrDeviceFormat)
			{
				// When the device and the rule's old device share a format, the device's offset
				// from the old start is measured and applied to the new start.
				int value = 0;
				//
				// ビット表現でない場合
				//
				if (deviceDataInfo.BBitExpression == false)
				{
					//
					// デバイスの差異分
					//
					value = deviceDataInfo.IDeviceNo - deviceReplaceInfoBeforeInfo.IDeviceNo;
					// The offset must lie in 0..IPoint-1: with an old start of 100 and IPoint 10,
					// number 105 gives 5 and is mapped, number 110 gives 10 and is not. IPoint 0
					// rejects every offset.
					if (value < 0 || value > deviceReplaceDetailInfo.IPoint - 1)
					{
						return "";
					}
				}
				//
				// ビット表現の場合（Ｙ０３Ａ等）
				//
				else
				{
					//
					// デバイスの差異分
					//
					value = (deviceDataInfo.IDeviceNo - deviceReplaceInfoBeforeInfo.IDeviceNo) * 16 + (deviceDataInfo.IDeviceBit - deviceReplaceInfoBeforeInfo.IDeviceBit);

					// In bit form each word counts 16 bits: word 12 bit 3 against an old start of
					// word 10 bit 0 gives 2*16+3 = 35, which must also be below IPoint.
					if (value < 0 || value > deviceReplaceDetailInfo.IPoint - 1)
					{
						return "";
					}
				}

				// Holds the base-8 text of the new number for octal devices.
				string stroct;

				//
				// ビット表現でない場合
				//
				if (deviceReplaceInfoAfterInfo.BBitExpression == false)
				{
					// For octal devices the new number plus the offset is written in base 8, so a
					// sum of 10 is written as "12" before it is formatted.
					if (IsOCTDevice(deviceReplaceInfoAfterInfo))
					{
						//
						// ８進で表現するデバイス
						//
						stroct = System.Convert.ToString(deviceReplaceInfoAfterInfo.IDeviceNo + value, 8);

						//
						// デバイスを生成して戻す
						//
						return String.Format(deviceReplaceInfoAfterInfo.StrDeviceFormat, stroct);
					}
					else
					{
						//
						// デバイスを生成して戻す
						//
						return String.Format(deviceReplaceInfoAfterInfo.StrDeviceFormat, deviceReplaceInfoAfterInfo.IDeviceNo + value);
					}
				}
				else
				{
					//
					// ビット表現の場合
					//
					int idevice = deviceReplaceInfoAfterInfo.IDeviceNo + (deviceReplaceInfoAfterInfo.IDeviceBit + value) / 16;
					// Bits carry into the word: with a new start of word 20 bit 14 and offset 5,
					// (14+5)/16 = 1 gives word 21 and 19%16 = 3 gives bit 3, and both go into the
					// format.
					int ibit = (deviceReplaceInfoAfterInfo.IDeviceBit + value) % 16;

					//
					// デバイスを生成して戻す
					//
					return String.Format(deviceReplaceInfoAfterInfo.StrDeviceFormat, idevice, ibit);
				}
			}
			else if (deviceDataInfo.BBitExpression == true || deviceDataInfo.IDeviceDegit > 0)
			{
				//
				// ビット表現の場合
				//
				if (deviceReplaceInfoBeforeInfo.BBitExpression == false && deviceReplaceInfoAfterInfo.BBitExpression == false &&
					deviceReplaceInfoBeforeInfo.IDeviceDegit == 0 && deviceReplaceInfoAfterInfo.IDeviceDegit == 0)
				{
					// Here the device has a bit part or a digit count but the rule uses plain
					// devices. Only rules whose old and new devices both have neither are handled;
					// all other cases fall through to return "".
					DeviceInfo deviceDataPartsLinkInfo;

					// Rebuilds the plain device from the link and number parts, dropping the digit
					// and bit parts, so it can be compared with the rule's old device.
					GetDeviceInfo(deviceDataInfo.StrDevicePartsLink + deviceDataInfo.StrDevicePartsNo, out deviceDataPartsLinkInfo);

					//
					// デバイスの種類が同じ場合
					//
					if (deviceDataPartsLinkInfo.StrDeviceFormat == deviceReplaceInfoBeforeInfo.StrDeviceFormat)
					{
						int value = 0;

						//
						// デバイスの差異分
						//
						value = deviceDataPartsLinkInfo.IDeviceNo - deviceReplaceInfoBeforeInfo.IDeviceNo;

						// The same 0..IPoint-1 window as above applies to the plain device number.
						if (value < 0 || value > deviceReplaceDetailInfo.IPoint - 1)
						{
							return "";
						}

						// Builds the plain new device at the same offset from the new start.
						string strDevice = String.Format(deviceReplaceInfoAfterInfo.StrDeviceFormat, deviceReplaceInfoAfterInfo.IDeviceNo + value);

						// The new device is parsed again to split it into its link and number
						// parts.
						GetDeviceInfo(strDevice, out deviceDataPartsLinkInfo);

						// Rebuilds the device from the new link and number with the original digit
						// and bit parts put back in their original positions.
						string strDeviceNew = deviceDataPartsLinkInfo.StrDevicePartsLink + deviceDataInfo.StrDevicePartsDegit + deviceDataPartsLinkInfo.StrDevicePartsNo + deviceDataInfo.StrDevicePartsBit;

						return strDeviceNew;
					}
				}
			}

			// Different formats, or combinations not covered above, give no replacement.
			return "";
		}

		/// <summary>
		/// 収集デバイスエリアのデータ型が８進数表示か否か
		/// </summary>
		/// <param name="deviceInfo"></param>
		/// <returns></returns>
		public static bool IsOCTDevice(DeviceInfo deviceInfo)
		{
			// Octal numbering applies only on FX5 CPUs and only to devices whose intermediate code
			// is the X or Y code; every other case is decimal.
			DataManager dataManager = DataManager.GetInstance();

			if (dataManager.ProjectData.ProjectFileData.IsFX5CPU())
			{
				if (deviceInfo.IIntermediateCodeDevice == DataManagerCheck2Define.INTERMEDIATECODEDEVICE_X ||
					deviceInfo.IIntermediateCodeDevice == DataManagerCheck2Define.INTERMEDIATECODEDEVICE_Y)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 現在日時の整形表示例を取得する
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string GetDateTimeExample(string text)
		{
			// 現在日時の整形表示例
			string strDateTimeExample = "";

			// 日付、時刻の文字列表示
			CheckDateTimeFormat(text, out strDateTimeExample);

			// Only the sample text produced by CheckDateTimeFormat is returned; the check's result
			// is not returned.
			return strDateTimeExample;
		}

		/// <summary>
		/// 設定データ点数計算
		/// </summary>
		/// <param name="settingType"></param>
		/// <param name="settingIndex"></param>
		/// <returns></returns>
		public static int GetSettingDataPoints(SettingType settingType, int settingIndex)
		{
			// Sums the points of every non-null device slot; a missing array or empty slots give
			// 0.
			int totalPoint = 0;

			DataManager dataManager = DataManager.GetInstance();

			DeviceData[] deviceDataArray = GetDeviceDataArray(settingType, settingIndex);
			if (deviceDataArray != null)
			{
				for (int i = 0; i < deviceDataArray.Length; i++)
				{
					DeviceData deviceData = deviceDataArray[i];
					//
					// 設定有りの場合
					//
					if (deviceData != null)
					{
						DeviceType deviceType = GetDeviceType(deviceData.StrDeviceStart);

						// DWord devices go through ConvertDataTypeToPoints2 so that strings and
						// binaries are rounded to whole double words.
						if (deviceType == DeviceType.DWord)
						{
							int point = ConvertDataTypeToPoints2(deviceType, deviceData.DataType, deviceData.ISize);
							totalPoint += point;
						}
						else
						{
							int point = ConvertDataTypeToPoints(deviceData.DataType, deviceData.ISize);

							totalPoint += point;
						}
					}
				}
			}
			return totalPoint;
		}

		/// <summary>
		/// デバイス＋データタイプ＋サイズ分の点数を取得する
		/// </summary>
		/// <param name="device"></param>
		/// <param name="_dataType"></param>
		/// <param name="_size"></param>
		/// <returns></returns>
		public static int GetDeviceDataPoints(string device, DataType dataType, int size)
		{
			DeviceInfo deviceInfo = null;
			GetDeviceInfo(device, out deviceInfo);
			// A digit-specified device counts as its digit count, whatever the data type and size.
			if (deviceInfo.IDeviceDegit > 0)
			{
				return deviceInfo.IDeviceDegit;
			}

			DeviceType deviceType = GetDeviceType(device);
			if (deviceType == DeviceType.DWord)
			{
				int point = ConvertDataTypeToPoints2(deviceType, dataType, size);
				return point;
			}
			else
			{
				int point = ConvertDataTypeToPoints(dataType, size);
				return point;
			}
		}

		/// <summary>
		/// データタイプ＋サイズ分の点数を取得する
		/// </summary>
		/// <param name="_dataType"></param>
		/// <param name="_size"></param>
		/// <returns></returns>
		public static int ConvertDataTypeToPoints(DataType dataType, int size)
		{
			// Fixed types have set point counts (Bit, Int, Word 1; DInt, DWord, Real, Time 2;
			// DReal 4). String and Binary take half the size rounded up, so size 5 gives 3. Types
			// not listed give 0.
			int point = 0;
			switch (dataType)
			{
				// なし
				case DataType.None:
					point = 0;
					break;
				// Bit
				case DataType.Bit:
					point = 1;
					break;
				// int
				case DataType.Int:
					point = 1;
					break;
				// long
				case DataType.DInt:
					point = 2;
					break;
				// UInt
				case DataType.Word:
					point = 1;
					break;
				// ULong
				case DataType.DWord:
					point = 2;
					break;
				// float
				case DataType.Real:
					point = 2;
					break;
				// double
				case DataType.DReal:
					point = 4;
					break;
				// char[]
				case DataType.String:
					point = (int)Math.Ceiling((double)size/2);
					break;
				// Binary
				case DataType.Binary:
					point = (int)Math.Ceiling((double)size/2);
					break;
				// Time
				case DataType.Time:
					point = 2;
					break;
			}
			return point;
		}

		public static int ConvertDataTypeToPoints2(DeviceType deviceType, DataType dataType, int size)
		{
			if ((dataType == DataType.Binary || dataType == DataType.String) && deviceType == DeviceType.DWord)
			{
				// On DWord devices a string or binary size is rounded up to a multiple of 4 and
				// then halved: size 5 gives ceil(1.25) = 2, times 2 = 4 points, where
				// ConvertDataTypeToPoints would give 3.
				return (int)Math.Ceiling((double)size / 4) * 2;
			}
			else
			{
				return ConvertDataTypeToPoints(dataType, size);
			}
		}

		/// <summary>
		/// 必要に応じて設定データを最適化する
		/// </summary>
		/// <param name="settingType"></param>
		/// <param name="settingIndex"></param>
		public static void OptimizeSettingData(SettingType settingType, int settingIndex)
		{
			// Only the collection index array is compacted here; the M2G variant below also
			// compacts the trigger indices.
			UpperLoggingDeviceData(settingType, settingIndex);
		}
		public static void OptimizeSettingData_M2GCPU(SettingType settingType, int settingIndex)
		{
			UpperLoggingDeviceData(settingType, settingIndex);
			UpperLoggingTriggerData(settingType, settingIndex);
		}
		public static void UpperLoggingDeviceData(SettingType settingType, int settingIndex)
		{
			DataManager dataManager = DataManager.GetInstance();

			// Only Logging settings have these index arrays; any other setting type returns
			// without changes.
			int[] deviceDataIndexArray = null;
			if (settingType == SettingType.Logging)
			{
				deviceDataIndexArray = dataManager.SettingData.LoggingSettingDataArray[settingIndex].IDeviceDataIndexArray;
			}
			else
			{
				return;
			}

			// 収集データエリアの有効データを詰める
			int[] upperDeviceDataIndexArray = new int[deviceDataIndexArray.Length];
			// 番号のみ設定する
			for (int i = 0; i < upperDeviceDataIndexArray.Length; i++)
			{
				// Starts every slot as -1 so that the slots left after compaction read as empty.
				upperDeviceDataIndexArray[i] = -1;
			}
			int k = 0;
			// Moves valid indices to the front and keeps their order: [3, -1, 5] becomes [3, 5,
			// -1].
			for (int i = 0; i < deviceDataIndexArray.Length; i++)
			{
				if (deviceDataIndexArray[i] != -1)
				{
					upperDeviceDataIndexArray[k] = deviceDataIndexArray[i];
					k++;
				}
			}

			//
			// 必要に応じて設定データを最適化する
			//
			if (settingType == SettingType.Logging)
			{
				// Replaces the stored array with a new array of the same length.
				dataManager.SettingData.LoggingSettingDataArray[settingIndex].IDeviceDataIndexArray = upperDeviceDataIndexArray;
			}
		}

		/// <summary>
		/// 必要に応じて設定データを最適化する
		/// </summary>
		/// <param name="settingType"></param>
		/// <param name="settingIndex"></param>
		public static void UpperLoggingTriggerData(SettingType settingType, int settingIndex)
		{
			DataManager dataManager = DataManager.GetInstance();

			int[] triggerDataIndexArray = null;
			if (settingType == SettingType.Logging)
			{
				// Same compaction as UpperLoggingDeviceData, applied to the sampling condition
				// index array.
				triggerDataIndexArray = dataManager.SettingData.LoggingSettingDataArray[settingIndex].ITriggerDataIndexArray;
			}
			else
			{
				return;
			}

			// サンプリング条件の有効データを詰める
			int[] upperTriggerDataIndexArray = new int[triggerDataIndexArray.Length];
			// 番号のみ設定する
			for (int i = 0; i < upperTriggerDataIndexArray.Length; i++)
			{
				upperTriggerDataIndexArray[i] = -1;
			}
			int k = 0;
			for (int i = 0; i < triggerDataIndexArray.Length; i++)
			{
				if (triggerDataIndexArray[i] != -1)
				{
					// Valid entries keep their order; -1 marks empty slots and is left for the
					// tail.
					upperTriggerDataIndexArray[k] = triggerDataIndexArray[i];
					k++;
				}
			}
			
			//
			// 必要に応じて設定データを最適化する
			//
			if (settingType == SettingType.Logging)
			{
				dataManager.SettingData.LoggingSettingDataArray[settingIndex].ITriggerDataIndexArray = upperTriggerDataIndexArray;
			}
		}

		/// <summary>
		/// ファイル名称の重複を防止した文字列を取得
		/// </summary>
		/// <param name="settingType"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string GetSaveDataFileNameNotDuplicate(SettingType settingType, string text, LoggingSettingData loggingSettingData)
		{
			// A name that is not already in use is returned unchanged.
			if(CheckSaveDataFileNameDuplicate(settingType, text).IsError == false)
			{
				return text;
			}

			// Tries the suffixes "(1)" up to the CPU's maximum number of logging settings and
			// returns the first candidate that is not a duplicate.
			for(int i = 0;i < DataManager.GetInstance().ProjectData.ProjectFileData.GetLogginSettingMaxCount(); i++)
			{
				string retName = string.Empty;
				// Shortens the base text one character at a time from the end until the name fits;
				// if even length 0 fails, retName ends as the bare "(n)".
				for(int end = text.Length;end >= 0;end--)
				{
					retName = string.Format("{0}({1})", text.Substring(0, end), i + 1);
					
					int maxNameLength;
					if (DataManager.GetInstance().ProjectData.ProjectFileData.IsSupportEasySocketW())
					{
						// The byte limit for the name is 120 when EasySocketW is supported and 32
						// otherwise.
						maxNameLength = 120;
					}
					else
					{
						maxNameLength = 32;
					}
					if(AppUtil.GetTextBytesLength(retName) > maxNameLength)
					{
						continue;
					}

					// When the setting name is not added to the file name, the name length check
					// alone decides.
					if (loggingSettingData.LoggingSaveData.BFileAddName == false)
					{
						break;
					}

					// Builds the sample file name that this candidate would produce, with the date
					// and time options of the setting, and checks its full byte length.
					string retSaveFile = DataManager.GetSaveFileExample(
						SettingType.None,
						DataManager.GetSettingIndexForLoggingSettingData(loggingSettingData),
						retName,
						loggingSettingData.LoggingSaveData.BFileAddName,
						loggingSettingData.LoggingSaveData.BFileAddDate,
						loggingSettingData.LoggingSaveData.BFileAddTime);

					int maxLength;
					if (DataManager.GetInstance().ProjectData.ProjectFileData.IsSupportEasySocketW())
					{
						maxLength = 128;
					}
					else
					{
						maxLength = 48;
					}

					// The file name limit is 128 bytes with EasySocketW and 48 without.
					if (AppUtil.GetTextBytesLength(retSaveFile) <= maxLength)
					{
						break;
					}
				}

				if(CheckSaveDataFileNameDuplicate(settingType, retName).IsError == false)
				{
					return retName;
				}
			}

			// An empty string means every suffix up to the maximum was already in use.
			return string.Empty;
		}

		/// <summary>
		/// 設定名称の重複を防止した文字列を取得
		/// </summary>
		/// <param name="settingType"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		public static string GetSettingNameNotDuplicate(SettingType settingType, string text)
		{
			// Same suffix search as the file name method, but only the setting name's byte length
			// is limited: 64 bytes with EasySocketW, 32 without.
			if(CheckSettingNameDuplicate(settingType, text).IsError == false)
			{
				return text;
			}

			for(int i = 0;i < DataManager.GetInstance().ProjectData.ProjectFileData.GetLogginSettingMaxCount(); i++)
			{
				string retName = string.Empty;
				for(int end = text.Length;end >= 0;end--)
				{
					retName = string.Format("{0}({1})", text.Substring(0, end), i + 1);
					if (DataManager.GetInstance().ProjectData.ProjectFileData.IsSupportEasySocketW())
					{
						if (AppUtil.GetTextBytesLength(retName) > 64)
						{
							continue;
						}
					}
					else
					{
						if (AppUtil.GetTextBytesLength(retName) > 32)
						{
							continue;
						}
					}

					// The longest prefix that fits is kept; for example "ABC" at limit 32 gives
					// "ABC(1)" at once.
					break;
				}

				if(CheckSettingNameDuplicate(settingType, retName).IsError == false)
				{
					return retName;
				}
			}

			// An empty string means all suffixes up to the maximum count are taken.
			return string.Empty;
		}


		/// <summary>
		/// 指定した文字列が比較対象の配列に存在しない場合に指定した文字列を返す。
		/// 存在する場合は対象の文字列に()で連番をくっつけて返す。
		/// </summary>
		/// <param name="strAry"></param>
		/// <param name="text"></param>
		/// <param name="MaxLen"></param>
		/// <param name="bFileAddName"></param>
		/// <param name="bFileAddDate"></param>
		/// <param name="bFileAddTime"></param>
		/// <returns></returns>
		public static string GetStringNotDuplicateSameLS(string[] strAry, string text, int MaxLen, bool bFileAddName, bool bFileAddDate, bool bFileAddTime)
		{
			string strReturn = text;

			// Calls the search in case-insensitive mode; the result, including an empty string
			// when nothing fits, is what this method returns.
			string strReturn2 = GetStringNotDuplicate(strAry, text, MaxLen, bFileAddName, bFileAddDate, bFileAddTime, true);
			if (strReturn2 != text)
			{
				strReturn = strReturn2;
			}

			return strReturn;
		}

		public static string GetStringNotDuplicate(string[] strAry, string text, int MaxLen, bool bFileAddName, bool bFileAddDate, bool bFileAddTime, bool bSameLSFlg)
		{
			// When bSameLSFlg is set, the entries of strAry are upper-cased in place, so the
			// caller's array comes back changed.
			bool bFind = false;
			string strText = "";

			if (bSameLSFlg)
			{
				strText = text.ToUpper();

				for (int i = 0; i < strAry.Length; i++)
				{
					if (strAry[i] != null)
					{
						strAry[i] = strAry[i].ToUpper();
					}
				}
			}
			else
			{
				strText = text;
			}

			bFind = false;
			// Null entries are ignored in both the presence test and the candidate test.
			foreach (string s in strAry)
			{
				if (s != null)
				{
					if (s == strText)
					{
						bFind = true;
						break;
					}
				}
			}

			if (bFind)
			{
				// The number of suffixes tried equals the length of strAry, not a setting count.
				for (int i = 0; i < strAry.Length; i++)
				{
					string retName = string.Empty;
					for (int end = text.Length; end >= 0; end--)
					{
						retName = string.Format("{0}({1})", text.Substring(0, end), i + 1);

						// A MaxLen of 0 turns off the name length check, and also the file name
						// check below.
						if (AppUtil.GetTextBytesLength(retName) <= MaxLen || MaxLen == 0)
						{
							if (bFileAddName == false)
							{
								break;
							}

							string retSaveFile = DataManager.GetSaveFileExample(
								SettingType.None,
								DataManager.GetSettingIndexForFileName(text),
								retName,
								bFileAddName,
								bFileAddDate,
								bFileAddTime);

							int maxLength;
							if (DataManager.GetInstance().ProjectData.ProjectFileData.IsSupportEasySocketW())
							{
								maxLength = 128;
							}
							else
							{
								maxLength = 48;
							}

							if (AppUtil.GetTextBytesLength(retSaveFile) <= maxLength || MaxLen == 0)
							{
								break;
							}
						}
					}

					// Candidates are compared in upper case in case-insensitive mode, but the
					// original-case text is returned.
					string strRetName = bSameLSFlg ? retName.ToUpper() : retName;

					// bFind now means "candidate is free" and is cleared when any entry equals the
					// candidate.
					bFind = true;
					foreach (string s in strAry)
					{
						if (s != null)
						{
							if (s == strRetName)
							{
								bFind = false;
								break;
							}
						}
					}

					if (bFind)
					{
						return retName;
					}
				}
			}
			else
			{
				return text;
			}

			// Reached only when every suffix tried was already present.
			return string.Empty;
		}

		public static void SetNumberCsvOutputTypeInit(OutputTypeData outputTypeData, DataType dataType)
		{
			// Integer types default to decimal with 0 digits and real types to decimal with 6
			// digits; other types leave outputTypeData unchanged.
			switch (dataType)
			{
				case DataType.Int:
				case DataType.DInt:
				case DataType.Word:
				case DataType.DWord:
					outputTypeData.NumberCsvOutputType = NumberCsvOutputType.Decimal;
					outputTypeData.IDigit = 0;
					break;
				case DataType.Real:
				case DataType.DReal:
					outputTypeData.NumberCsvOutputType = NumberCsvOutputType.Decimal;
					outputTypeData.IDigit = 6;
					break;
			}
		}

		public static void SetNumberOutputTypeInit2(OutputTypeData outputTypeData, DataType dataType)
		{
			switch (dataType)
			{
				case DataType.Int:
				case DataType.DInt:
				case DataType.Word:
				case DataType.DWord:
					outputTypeData.NumberCsvOutputType = NumberCsvOutputType.Decimal;
					outputTypeData.IDigit = 0;
					break;
				case DataType.Real:
				case DataType.DReal:
					// Unlike SetNumberCsvOutputTypeInit, real types here use RealDecimal.
					outputTypeData.NumberCsvOutputType = NumberCsvOutputType.RealDecimal;
					outputTypeData.IDigit = 6;
					break;
			}

			// The map is used only to test membership; its text values are not read.
			SortedList<DataType, String> slDataTypeMap = new SortedList<DataType, string>();
			slDataTypeMap.Add(DataType.Int, Resources.DataTypeIntText);
			slDataTypeMap.Add(DataType.DInt, Resources.DataTypeDIntText);
			slDataTypeMap.Add(DataType.Word, Resources.DataTypeWordText);
			slDataTypeMap.Add(DataType.DWord, Resources.DataTypeDWordText);
			slDataTypeMap.Add(DataType.Real, Resources.DataTypeRealText);
			slDataTypeMap.Add(DataType.DReal, Resources.DataTypeDRealText);

			// The binary output type becomes the data type when it is one of the six numeric
			// types, and Int for any other type, such as Bit or String.
			outputTypeData.NumberBinOutputType = DataType.Int;
			if (slDataTypeMap.ContainsKey(dataType))
			{
				outputTypeData.NumberBinOutputType = dataType;
			}
		}

		public static string GetDeviceText(string device)
		{
			DeviceInfo deviceInfo;

			GetDeviceInfo(device, out deviceInfo);

			// Returns the device text as parsed by GetDeviceInfo.
			return deviceInfo.StrDevice;
		}

		/// <summary>
		/// 指定したデバイスで選択可能なデータタイプ一覧を取得する
		/// </summary>
		/// <param name="device"></param>
		/// <returns></returns>
		public static SortedList<int, string> GetDataTypeMap(string device)
		{
			DeviceInfo deviceInfo;

			GetDeviceInfo(device, out deviceInfo);

			DataManager dataManager = DataManager.GetInstance();
			// Keys are DataType values cast to int, so the SortedList orders entries by enum
			// value, not by the order they are added.
			if (deviceInfo.DeviceType == DeviceType.Bit)
			{
				return new SortedList<int, string> { { (int)DataType.Bit, Resources.DataTypeBitText } };
			}
			else if (deviceInfo.DeviceType == DeviceType.Word)
			{
				// A word device with 4 to 16 digits offers only Word and one with 20 to 32 offers
				// only DWord; other digit counts, including 0, get the full list.
				if (deviceInfo.IDeviceDegit >= 4 && deviceInfo.IDeviceDegit <= 16)
				{
					return new SortedList<int, string> { { (int)DataType.Word, Resources.DataTypeWordText } };
				}
				else if (deviceInfo.IDeviceDegit >= 20 && deviceInfo.IDeviceDegit <= 32)
				{
					return new SortedList<int, string> { { (int)DataType.DWord, Resources.DataTypeDWordText } };
				}
				else
				{
					SortedList<int, string> dataTypeMap = new SortedList<int, string>();
					dataTypeMap.Add((int)DataType.Int, Resources.DataTypeIntText);
					dataTypeMap.Add((int)DataType.DInt, Resources.DataTypeDIntText);
					dataTypeMap.Add((int)DataType.Word, Resources.DataTypeWordText);
					dataTypeMap.Add((int)DataType.DWord, Resources.DataTypeDWordText);
					dataTypeMap.Add((int)DataType.Real, Resources.DataTypeRealText);
					// DReal is left out on FX5 CPUs, and Time is offered only on R, FX5, LH or M2G
					// CPUs.
					if (dataManager.ProjectData.ProjectFileData.IsFX5CPU() == false)
					{
						dataTypeMap.Add((int)DataType.DReal, Resources.DataTypeDRealText);
					}
					dataTypeMap.Add((int)DataType.String, Resources.DataTypeStringText);
					dataTypeMap.Add((int)DataType.Binary, Resources.DataTypeBinaryText);
					if (dataManager.ProjectData.ProjectFileData.IsRCPU_FX5CPU_LHCPU() || dataManager.ProjectData.ProjectFileData.IsM2GCPU())
					{
						dataTypeMap.Add((int)DataType.Time, Resources.DataTypeTimeText);
					}
					return dataTypeMap;
				}
			}
			else if (deviceInfo.DeviceType == DeviceType.DWord)
			{
				// ＣＰＵごとのデータ保存機能一覧
				if (dataManager.ProjectData.ProjectFileData.IsRCPU_FX5CPU_LHCPU() || dataManager.ProjectData.ProjectFileData.IsM2GCPU())
				{
					// RCPU or FX5CPU or LHCPU or M2GCPU
					SortedList<int, string> dataTypeMap = new SortedList<int, string>();

					dataTypeMap.Add((int)DataType.DInt, Resources.DataTypeDIntText);
					dataTypeMap.Add((int)DataType.DWord, Resources.DataTypeDWordText);
					dataTypeMap.Add((int)DataType.Real, Resources.DataTypeRealText);
					if (dataManager.ProjectData.ProjectFileData.IsFX5CPU() == false)
					{
						dataTypeMap.Add((int)DataType.DReal, Resources.DataTypeDRealText);
					}
					dataTypeMap.Add((int)DataType.String, Resources.DataTypeStringText);
					dataTypeMap.Add((int)DataType.Binary, Resources.DataTypeBinaryText);
					dataTypeMap.Add((int)DataType.Time, Resources.DataTypeTimeText);

					return dataTypeMap;
				}
			}
			// Callers always get at least one entry; unsupported devices get a single None entry
			// with empty text.
			return new SortedList<int, string> { { (int)DataType.None, "" } };
		}

		/// <summary>
		/// 入力可能な文字か否か
		/// </summary>
		/// <param name="c"></param>
		/// <param name="KanaFlg"></param>
		/// <returns></returns>
		public static bool IsKeyEnabled(char c, bool KanaFlg)
		{
			DataManager dataManager = DataManager.GetInstance();

			// The character is encoded with the logging code page; characters that encode to more
			// than one byte are always accepted.
			byte[] codes = Encoding.GetEncoding(AppUtil.GetLoggingSettingCodePage()).GetBytes(c.ToString());
			if (codes.Length == 1)
			{
				//ENTER
				if (codes[0] == '\r' || codes[0] == '\n')
				{
					return true;
				}
				//接続文字
				if ((codes[0] < 0x20 || 0x7e < codes[0]) &&
					 (codes[0] < 0xa1 || 0xdf < codes[0]))
				{
					return false;
				}
				//禁則文字
				switch ((char)codes[0])
				{
					// Double quote, comma and semicolon are rejected even though they are
					// printable.
					case '"':
					case ',':
					case ';':
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// バッファ容量に問題があるか？
		/// </summary>
		/// <param name="settingType"></param>
		/// <param name="settingIndex"></param>
		/// <returns></returns>
		public static bool IsBufferCapacityRequiredOver(SettingType settingType, int settingIndex)
		{
			// A negative index is never reported as over capacity.
			if (settingIndex >= 0)
			{
				DataManager dataManager = DataManager.GetInstance();

				// バッファ容量(KW)取得
				int totalBufferCapacityValue = GetTotalBufferCapacityValue(settingType, settingIndex);

				// バッファ容量取得
				int BufferCapacity = dataManager.SettingData.SystemSettingData.BufferCapacityDataArray[settingIndex].iBufferCapacity;

				// バッファ容量が小さかったらエラー
				if (totalBufferCapacityValue > BufferCapacity)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// 合計バッファ容量を取得（K単位で切り上げ）
		/// </summary>
		/// <param name="settingType"></param>
		/// <param name="settingIndex"></param>
		/// <returns></returns>
		public static int GetTotalBufferCapacityValue(SettingType settingType, int settingIndex)
		{
			DataManager dataManager = DataManager.GetInstance();

			LoggingTypeData loggingTypeData = dataManager.SettingData.LoggingSettingDataArray[settingIndex].LoggingTypeData;
			LoggingLineData wk_LoggingLineData = dataManager.SettingData.LoggingSettingDataArray[settingIndex].LoggingLineData;
			// Only Trigger logging uses the configured before and after record lines; other types
			// take them from a new default LoggingLineData.
			if (loggingTypeData.LoggingType != LoggingType.Trigger)
			{
				wk_LoggingLineData = new LoggingLineData();
			}
			// サンプリング点数
			int trace_count = wk_LoggingLineData.IBeforeTriggerRecordLineValue + wk_LoggingLineData.IAfterTriggerRecordLineValue;

			// 各連続サンプリング行のw数
			int wordvalue = GetSettingDataPoints(settingType, settingIndex) * 2 + 2;

			//  拡張項目有りの場合は
			LoggingCsvData loggingCsvData = dataManager.SettingData.LoggingSettingDataArray[settingIndex].LoggingCsvData;

			// 拡張有チェックを行う
			if (loggingCsvData.BDateOutput)
			{
				// 日付
				wordvalue = wordvalue + 10;
			}
			// Each row takes twice the setting's data points plus 2, plus 10 for the date, 8 for
			// the interval, 10 for the step number, 8 for the program name and 4 for the index
			// when enabled.
			if (loggingCsvData.BDataCollectionIntervalOutput)
			{
				// データ収集周期
				wordvalue = wordvalue + 8;
			}
			if (loggingCsvData.BStepNoOutput)
			{
				// ステップNo
				wordvalue = wordvalue + 10;
			}
			if (loggingCsvData.BProgramNameOutput)
			{
				// プログラム名
				wordvalue = wordvalue + 8;
			}

			if (loggingCsvData.BIndexOutput)
			{
				// INDEX
				wordvalue = wordvalue + 4;
			}

			// Rounded up to whole K in decimal: 10 points give 22, plus 10 for the date gives 32;
			// 100 rows give 3200 / 1024 = 3.125, which becomes 4.
			return (int)Math.Ceiling((((decimal)wordvalue * (decimal)trace_count) / 1024));
		}
		#endregion
	}
}
