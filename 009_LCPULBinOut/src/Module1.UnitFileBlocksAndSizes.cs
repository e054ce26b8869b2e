/*
 * Moves logging settings in both directions between fixed binary blocks, reached through raw
 * pointers, and editable data objects. The trigger condition and device, the CSV output options
 * and the save file naming and rotation are each read from, and written back into, the same bit
 * layouts. A bit mask used by a writer is the one its reader tests, so a change on one side needs
 * a matching change on the other. Size helpers add a fixed base to the variable device and
 * extension parts. The ExDelete and SetExBind overloads free extension areas by address. The
 * remaining methods fill additional-information entries and turn a date format string into a run
 * of 8-byte token entries.
 */
using System;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using UnitFileVer1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1;
using UnitFileVer4 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer4;
using UnitFileVer7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7;
using UnitFileVer8 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8;

unsafe partial class Module1
{
    /// <summary>
    /// Reads a trigger block into a LoggingSpecifiedPeriodData. Only a block whose setting target
    /// is 2 (device value) is decoded; any other target yields a new object with its default
    /// values.
    /// </summary>
    internal static unsafe LoggingSpecifiedPeriodData convertToLoggingSpecifiedPeriodData(UnitFileVer1.tagLoggingTriggerDataStruct* pSrc)
    {
        System.Text.Encoding encode = System.Text.Encoding.GetEncoding(CSettingBinary.m_iUnitCodePage);
        LoggingSpecifiedPeriodData dst = new LoggingSpecifiedPeriodData();
        if (pSrc->byLoggingTriggerSettingTarget == 2 /* E_LOGGING_TRIGGER_SETTING_TARGET.E_LOGGING_TRIGGER_SETTING_TARGET_DEVICE_VALUE */)
        {
            UnitFileVer1._EXPRESSIONDEVICESTRUCT* pTriggerInfo = default(UnitFileVer1._EXPRESSIONDEVICESTRUCT*);
            // Bit 4 of the state-change flags marks an edge trigger described by triggerinfo.
            // Comparison value 5 maps to rising edge, 10 to falling edge, and any other value
            // falls back to falling edge.
            if ((pSrc->wDeviceStateChangeCondition & 4) == 4)
            {
                pTriggerInfo = &pSrc->device_value.triggerinfo;
                if (pSrc->device_value.comparison_value == 5)
                {
                    dst.DeviceConditionalExpression = ConditionalExpression.OffOn;
                }
                else if (pSrc->device_value.comparison_value == 10)
                {
                    dst.DeviceConditionalExpression = ConditionalExpression.OnOff;
                }
                else
                {
                    dst.DeviceConditionalExpression = ConditionalExpression.OnOff; // Initial Value
                }
            }

            // Bit 2 marks a match condition held in condition. When bits 4 and 2 are both set,
            // this block runs second, so the match expression and the condition device replace the
            // edge settings.
            if ((pSrc->wDeviceStateChangeCondition & 2) == 2)
            {
                pTriggerInfo = &pSrc->device_value.condition;
                if (pSrc->device_value.condition_comparison_value == 1)
                {
                    dst.DeviceConditionalExpression = ConditionalExpression.Equal;
                }
                else
                {
                    dst.DeviceConditionalExpression = ConditionalExpression.Equal; // Initial Value
                }

                // Display mode 1 means hexadecimal, so a stored 255 is shown as "FF". Any other
                // mode shows decimal, e.g. "255".
                if (pSrc->device_value.rd_data_disp_mode == 1)
                {
                    dst.CardinalNumber = PointType.Hex ; 
                    // The value is formatted as hex, parsed back and stored into the source block,
                    // so the caller's buffer is written as well as read.
                    pSrc->device_value.cond_value = Convert.ToInt16(string.Format("{0:X}", pSrc->device_value.cond_value), 16);
                    dst.StrConditionValue = string.Format("{0:X}", pSrc->device_value.cond_value);
                }
                else
                {
                    dst.CardinalNumber = PointType.Dec;
                    pSrc->device_value.cond_value = Convert.ToInt16(string.Format("{0}", pSrc->device_value.cond_value));
                    dst.StrConditionValue = string.Format("{0}", pSrc->device_value.cond_value);
                }
                
            }

            // pTriggerInfo stays null when neither bit is set, which leaves StrDeviceName unset.
            // Otherwise the device code fields are copied one by one into an EDeviceName so that
            // DataManager can build the device name text.
            if (null != pTriggerInfo)
            {
                EDeviceName EDevCode = new EDeviceName();
                EDevCode.cDevCode = pTriggerInfo->eDevCode.cDevCode;
                EDevCode.cExtCode = pTriggerInfo->eDevCode.cExtCode;
                EDevCode.wDevNo = pTriggerInfo->eDevCode.wDevNo;
                EDevCode.wExtNo = pTriggerInfo->eDevCode.wExtNo;
                EDevCode.wDevMod = pTriggerInfo->eDevCode.wDevMod;
                EDevCode.wExtMod = pTriggerInfo->eDevCode.wExtMod;

                dst.StrDeviceName = DataManager.ConvertToStringFromEDevCode(EDevCode);

                using (EDevCode as IDisposable)
                {

                }

            }
        }
        return dst;
    }

    /// <summary>
    /// Writes a LoggingSpecifiedPeriodData back into a trigger block, mirroring
    /// convertToLoggingSpecifiedPeriodData. The device type found from the name decides between the
    /// edge block and the condition block.
    /// </summary>
    internal static unsafe void ConvertToTriggerLoggingShot(UnitFileVer1.tagLoggingTriggerDataStruct* pDstStruct, LoggingSpecifiedPeriodData Dst)
    {
        // イベントトリガ
        // 設定先を初期化
        pDstStruct->byLoggingTriggerSettingTarget = 2;//DEVICE_VALUE;
        DeviceInfo device = new DeviceInfo();
        if( null != device )
        {
            // The device name is resolved through DataManager. The resulting DeviceType selects
            // the edge path for Bit and the match condition path for every other type.
            DataManager.GetDeviceInfo(Dst.StrDeviceName, out device);

            UnitFileVer1._EXPRESSIONDEVICESTRUCT* triggerinfo = default(UnitFileVer1._EXPRESSIONDEVICESTRUCT*);

            if (device.DeviceType == DeviceType.Bit)
            {
                triggerinfo = &(pDstStruct->device_value.triggerinfo);
                // Flags are ORed into wDeviceStateChangeCondition, so bits already set in the
                // block stay set. The reader gives the condition path (bit 2) precedence when both
                // bits are present.
                pDstStruct->wDeviceStateChangeCondition |= 4;//立ち上がり/立ち下がり設定ありのみ        

                
            }
            else
            {
                triggerinfo = &(pDstStruct->device_value.condition);
                pDstStruct->wDeviceStateChangeCondition |= 2;//条件成立で開始

                pDstStruct->device_value.device_value_write_code3 = unchecked((sbyte)-1);
                pDstStruct->device_value.device_value_write_code4 = unchecked((sbyte)-1);

                // An empty condition string leaves rd_data_disp_mode and cond_value unchanged.
                // Convert.ToInt16 throws FormatException on text that is not a number in the
                // chosen base, and OverflowException on decimal text outside -32768..32767. Hex
                // text of up to four digits wraps, e.g. "FFFF" stores -1.
                if (Dst.StrConditionValue.Length > 0)
                {
                    if (Dst.CardinalNumber == PointType.Hex)
                    {
                        pDstStruct->device_value.rd_data_disp_mode = 1;
                        pDstStruct->device_value.cond_value = Convert.ToInt16(Dst.StrConditionValue, 16);
                    }
                    else
                    {
                        pDstStruct->device_value.rd_data_disp_mode = 0;
                        pDstStruct->device_value.cond_value = Convert.ToInt16(Dst.StrConditionValue);
                    }
                }

            }
            // The comparison codes 1, 5 and 10 are the values the reader decodes. An expression
            // that matches no case writes no comparison code.
            switch (Dst.DeviceConditionalExpression)
            {
                case ConditionalExpression.Equal:
                    pDstStruct->device_value.condition_comparison_value = 1;//一致
                    break;
                case ConditionalExpression.OffOn:	// ON
                    pDstStruct->device_value.comparison_value = 5;//立ち上げり
                    break;
                case ConditionalExpression.OnOff:
                    pDstStruct->device_value.comparison_value = 10;//立ち下がり
                    break;
                default:
                    break;
            }

            // The device details fill whichever expression block was selected above, which is the
            // block whose flag bit was set.
            WriteExpressionDevice(triggerinfo, device);

            using (device as IDisposable)
            {
	        
            }

        }

        
        //ここまで
    }

    /// <summary>
    /// Splits wCsvOutputSettingContents into one flag per bit: bit 0 date, 1 collection interval, 2
    /// step number, 3 program name, 4 trigger, 5 index, 6 device comment and 7 file comment. The
    /// text fields tied to bits 0, 4 and 6 are read only when their bit is set.
    /// </summary>
    internal static unsafe LoggingCsvData convertToLoggingCsvData(UnitFileVer1.tagLoggingOutSettiong* pSrc)
    {
        System.Text.Encoding encode = System.Text.Encoding.GetEncoding(CSettingBinary.m_iUnitCodePage);
        LoggingCsvData dst = new LoggingCsvData();

        // The file comment flag is bit 7 (0x80). For example, contents 0x81 turns on both the file
        // comment and the date column.
        byte byCommentMask = (byte)((pSrc->wCsvOutputSettingContents >> 7/* & 0x80 */) & 1);
        dst.BFileCommentOutput = byCommentMask != 0;

        // The comment is read up to its first zero byte within 514 bytes and decoded with the unit
        // code page. An empty comment leaves StrFileComment at its default.
        if ((pSrc->szFileComment != null)
            && (strnlen(pSrc->szFileComment, 514u)) != 0)
        {

             dst.StrFileComment = new string(pSrc->szFileComment, 0, (int)strnlen(pSrc->szFileComment, 514u), encode);
        } 

        byte exMask = (byte)(pSrc->wCsvOutputSettingContents& 1);
        dst.BDateOutput = exMask != 0;
        if ((pSrc->wCsvOutputSettingContents & 1)!= 0)// Date Output
        {
        dst.StrDateFormat = new string(pSrc->szDateFormat);
        }

        exMask = (byte)((pSrc->wCsvOutputSettingContents >> 1) /* & 0x2 */ & 1);
        dst.BDataCollectionIntervalOutput = exMask != 0;

        exMask = (byte)((pSrc->wCsvOutputSettingContents >> 2) /* & 0x4 */ & 1);
        dst.BStepNoOutput = exMask != 0;

        exMask = (byte)((pSrc->wCsvOutputSettingContents >> 3) /* & 0x8 */ & 1);
        dst.BProgramNameOutput = exMask != 0;

        exMask = (byte)((pSrc->wCsvOutputSettingContents >> 4) /* & 0x10 */ & 1);
        dst.BTriggerOutput = exMask != 0;

        if ((pSrc->wCsvOutputSettingContents & 16) != 0)// Trigger Output
        {
            // The trigger occurrence text is bounded at 34 bytes and decoded with the unit code
            // page.
            dst.StrTriggerOccurrence = new string(pSrc->szTriggerOccurrence, 0, (int)strnlen(pSrc->szTriggerOccurrence, 34u), encode);
        }

        exMask = (byte)((pSrc->wCsvOutputSettingContents >> 5) /* & 0x20 */ & 1);
        dst.BIndexOutput = exMask != 0;

        exMask = (byte)((pSrc->wCsvOutputSettingContents >> 6) /* & 0x40 */ & 1);
        dst.BDeviceCommentOutput = exMask != 0;

        if ((pSrc->wCsvOutputSettingContents & 64) != 0)// Device Output
        {

            // Drive numbers 0, 2 and 4 are mapped. Any other value leaves DeviceCommentDriveNo at
            // its default.
            switch (pSrc->wDeviceCommentDriveNo)
            {
                case 0:
                    dst.DeviceCommentDriveNo = DeviceCommentDriveNo.ProgramMemory;
                    break;
                case 2:
                    dst.DeviceCommentDriveNo = DeviceCommentDriveNo.MemoryCard;
                    break;
                case 4:
                    dst.DeviceCommentDriveNo = DeviceCommentDriveNo.StandardROM;
                    break;
            }
            {
                char[] trimChar = new char[] { ' ' };
                // Writing a zero at byte 8 caps the name at eight bytes before strnlen runs, so
                // its bound of 14 never takes effect. Trailing spaces are then trimmed, e.g.
                // "COMMENT " reads as "COMMENT". This line also writes into the source block.
                pSrc->cDeviceCommentFileName[8] = 0;
                dst.StrDeviceCommentFileName = new string(pSrc->cDeviceCommentFileName, 0, (int)strnlen(pSrc->cDeviceCommentFileName, 9 + 5), encode).TrimEnd(trimChar);
            }
        }



        return dst;
    }

    /// <summary>
    /// Fills a save block from Src.LoggingSaveData and returns the same pointer; nothing is written
    /// when Src or its save data is null. Trigger logging skips the file change fields and stores
    /// 0 as the excess type.
    /// </summary>
    internal static unsafe UnitFileVer1.tagLoggingSave* ConvertToLoggingSaveStruct(UnitFileVer1.tagLoggingSave* dstStruct, LoggingSettingData Src)
    {
        if (null != Src && null != Src.LoggingSaveData)
        {
            // The file name is written through stringDecode into a field of 34 bytes.
            stringDecode(Src.LoggingSaveData.StrFileName, dstStruct->szFileName, 34);
            
            if (Src.LoggingTypeData.LoggingType != LoggingType.Trigger)
            {
                dstStruct->wFileChangeType = (byte)Src.LoggingSaveData.FileChangeType;
            }

            //日時/ｼｮｯﾄ　宣言　と　ファイルチェンジ
            if (Src.LoggingTypeData.LoggingType != LoggingType.Trigger)
            {
                // The change type just stored selects the limit: 0 switches files by line count
                // and any other value by byte size. Only one of the two limit fields is written.
                if (dstStruct->wFileChangeType == 0)
                {
                    dstStruct->iFileChangeLine = Src.LoggingSaveData.ILineSize;
                }
                else
                {
                    dstStruct->dwFileChangeByte = (uint)Src.LoggingSaveData.IFileSize;
                }
            }

            // File name additions are packed as bit 0 name, bit 1 date and bit 2 time. For
            // example, name and time together give 1 + 4 = 5.
            uint dateTimeAdd = ((true == Src.LoggingSaveData.BFileAddTime) ? 1u * 4u : 0u) + ((true == Src.LoggingSaveData.BFileAddDate) ? 1u * 2u : 0u);
            dateTimeAdd = ((true == Src.LoggingSaveData.BFileAddName) ? 1u : 0u) + dateTimeAdd;

            dstStruct->wFileAddContents = (byte)(dateTimeAdd);



            // The file count is copied as is for every logging type.
            dstStruct->iFilseCount = Src.LoggingSaveData.IFileCount;

            if (null != Src.LoggingTypeData && LoggingType.Trigger != Src.LoggingTypeData.LoggingType)
            {
                dstStruct->hhh = (byte)Src.LoggingSaveData.FileExcessType;
            }
            else
            {
                dstStruct->hhh = 0;
            }
        }

        return dstStruct;
    }

    /// <summary>
    /// Reverse of ConvertToLoggingSaveStruct. For trigger logging, the change type and both
    /// limits keep the defaults of a new LoggingSaveData, while the excess type is still taken from
    /// the block.
    /// </summary>
    internal static unsafe LoggingSaveData ConvertToLoggingSaveData(UnitFileVer1.tagLoggingSave* pSrc, LoggingSettingData Src)
    {
        LoggingSaveData dst = new LoggingSaveData();

        dst.StrFileName = new string(pSrc->szFileName);

        if (Src.LoggingTypeData.LoggingType != LoggingType.Trigger)
        {
            dst.FileChangeType = (FileChangeType)pSrc->wFileChangeType;

            if (pSrc->wFileChangeType == 0)// Line
            {
                dst.ILineSize = pSrc->iFileChangeLine;
            }
            else
            {
                dst.IFileSize = (int)pSrc->dwFileChangeByte;
            }
        }


        // Each addition flag is masked out and shifted down to 0 or 1. For example, a stored 6
        // gives date and time without the name.
        byte wFileAddContentsTemp1 = (byte)(pSrc->wFileAddContents & 0x1);
        dst.BFileAddName = wFileAddContentsTemp1 != 0;
        byte wFileAddContentsTemp2 = (byte)((byte)(pSrc->wFileAddContents & 0x2) >> 1);
        dst.BFileAddDate = wFileAddContentsTemp2 != 0;
        byte wFileAddContentsTemp3 = (byte)((byte)(pSrc->wFileAddContents & 0x4) >> 2);
        dst.BFileAddTime = wFileAddContentsTemp3 != 0;

        dst.IFileCount = pSrc->iFilseCount;
        // The excess byte is cast directly, so a stored value with no matching member becomes an
        // unnamed enum value.
        dst.FileExcessType = (FileExcessType)pSrc->hhh;
        return dst;
    }

	/// <summary>
	/// The size of a basic setting block is a fixed 1160 bytes plus the variable device data part.
	/// That part starts at byte offset 218 and is measured by GetDeviceDataConSize.
	/// </summary>
	internal static unsafe uint GetIOTableBinarySettingSize(UnitFileVer1.tagLoggingSettingDataStruct *psrcstruct) {
		uint uiirand = GetDeviceDataConSize((UnitFileVer1.tagDeviceDataConStruct*)((byte*)psrcstruct + 218));
		uint uiirand2 = 0u;

		uiirand2 = 1160u + uiirand;
		return uiirand2;
	}

    /// <summary>
    /// When bit 0 of wExFlag is set, the first dwExOffset entry is taken as the address of a
    /// forward setting, which is cleared and then freed. A zero entry is skipped.
    /// </summary>
    internal static unsafe void ExDelete(UnitFileVer4.tagExtendFunction* pEX)
    {
        uint nCount = 0;
        // 書き出し設定(転送先)領域を開放
        if (((pEX->wExFlag) & 0x0001) != 0)
        {
            UnitFileVer4.tagLoggingForwardSetting* pDeleteAddr = (UnitFileVer4.tagLoggingForwardSetting*)(pEX->dwExOffset[nCount]);
            if (pDeleteAddr != null)
            {
                FreeLoggingForwardSettingVer4(pDeleteAddr);
                delete(pDeleteAddr);
            }
        }
    }

    /// <summary>
    /// Clears the forward setting at pAdd and frees it only when bit 0 of isDelete is set. The same
    /// address is returned either way, so after a freeing call the result must not be dereferenced.
    /// </summary>
    internal static unsafe void* SetExBind(UnitFileVer4.tagLoggingForwardSetting* pAdd, uint isDelete)
    {
        FreeLoggingForwardSettingVer4(pAdd);

        if ((isDelete & 0x0001) != 0)
        {
            delete(pAdd);
        }

        return pAdd;
    }

	/// <summary>
	/// Total size is the basic block, read through the leading Ver1 layout, plus the extension area
	/// size from GetExtendFunctionSizeVer4.
	/// </summary>
	internal static unsafe uint GetIOTableBinarySizeEx(UnitFileVer4.tagLoggingSettingDataStructVer4 *lpLoggingSettingDataStructVer4) {
		uint uiirand = GetIOTableBinarySettingSize((UnitFileVer1.tagLoggingSettingDataStruct*)lpLoggingSettingDataStructVer4);
		uint uiirand2 = 0u;

		uiirand2 = GetExtendFunctionSizeVer4(&(lpLoggingSettingDataStructVer4->ExtendFunction)) + uiirand;
		return uiirand2;
	}

    /// <summary>
    /// Applies the same single-area freeing rule as the other ExDelete overload, using this
    /// layout's types.
    /// </summary>
    internal static unsafe void ExDelete(UnitFileVer7.tagExtendFunction* pEX)
    {
        uint nCount = 0;
        // 書き出し設定(転送先)領域を開放
        if ((pEX->wExFlag & 0x0001) != 0)
        {
            UnitFileVer7.tagLoggingForwardSetting* pDeleteAddr = (UnitFileVer7.tagLoggingForwardSetting*)(pEX->dwExOffset[nCount]);
            if (pDeleteAddr != null)
            {
                FreeLoggingForwardSettingVer7(pDeleteAddr);
                delete(pDeleteAddr);
            }
            
        }
    }

    /// <summary>
    /// Performs the same clear-then-optionally-free steps as the other forward setting overloads.
    /// </summary>
    internal static unsafe void* SetExBind(UnitFileVer7.tagLoggingForwardSetting* pAdd, uint isDelete)
    {
        FreeLoggingForwardSettingVer7(pAdd);

        if ((isDelete & 0x0001) != 0)
        {
            delete(pAdd);
        }

        return pAdd;
    }

	/// <summary>
	/// Computes the same sum as the other GetIOTableBinarySizeEx overloads, for this layout.
	/// </summary>
	internal static unsafe uint GetIOTableBinarySizeEx(UnitFileVer7.tagLoggingSettingDataStructVer4 *lpLoggingSettingDataStructVer4) {
		uint uiirand = GetIOTableBinarySettingSize((UnitFileVer1.tagLoggingSettingDataStruct*)lpLoggingSettingDataStructVer4);
		uint uiirand2 = 0u;

		uiirand2 = GetExtendFunctionSizeVer7(&(lpLoggingSettingDataStructVer4->ExtendFunction)) + uiirand;
		return uiirand2;
	}

    /// <summary>
    /// Up to three extension areas may be present. Each is flagged by one bit of wExFlag, and the
    /// areas are stored in flag order. nCount counts the areas already passed, so each read lands
    /// on the right slot.
    /// </summary>
    internal static unsafe void ExDelete(UnitFileVer8.tagExtendFunction* pEX)
    {

        int nCount = 0;
        uint nAddeV;
        // 書き出し設定(転送先)領域を開放
        if ((pEX->wExFlag & 0x0001) != 0)
        {
            UnitFileVer8.tagLoggingForwardSetting* pDeleteAddr = (UnitFileVer8.tagLoggingForwardSetting*)pEX->dwExOffset[0];
            if (pDeleteAddr != null)
            {
                FreeLoggingForwardSettingVer8(pDeleteAddr);
                delete(pDeleteAddr);
            }
            nCount = 1;
        }

        // サンプリング用バッファサイズ拡張(拡張ファイルレジスタ)領域を開放
        if ((pEX->wExFlag & 0x0002) != 0)
        {
            // Slots are read at byte offset nCount * 6 + 4 from pEX. With flags 0x7 the file
            // register area is at offset 10 and the link area at 16; with flags 0x6 they are at 4
            // and 10.
            nAddeV = *(uint*)((byte*)pEX + nCount * 6 + 4);
            if (0 != nAddeV)
            {
                delete((void*)nAddeV);
            }

            nCount++;
        }

        // サンプリング用バッファサイズ拡張(リンク)領域を開放
        if ((pEX->wExFlag & 0x0004) != 0)
        {
            nAddeV = *(uint*)((byte*)pEX + nCount * 6 + 4);
            if (0 != nAddeV)
            {
                delete((void*)nAddeV);
            }
        }
    }

    /// <summary>
    /// 書き出し設定領域貼り付ける
    /// </summary>
    /// <param name="pAdd">貼り付ける書き出し設定領域先頭アドレス</param>
    /// <param name="isDelete">領域を解放するフラグ、解放する場合はTaregetChk.Raiseを指定</param>
    /// <returns>貼り付けた先頭領域アドレス</returns>
    internal static unsafe void* SetExBind(UnitFileVer8.tagLoggingForwardSetting* pAdd, uint isDelete)
    {
        FreeLoggingForwardSettingVer8(pAdd);

        if ((isDelete & 0x0001) != 0)
        {
            delete(pAdd);
        }

        return pAdd;
    }

    /// <summary>
    /// 拡張ファイルレジスタ(保存設定)を貼り付ける
    /// </summary>
    /// <param name="pAdd">貼り付ける保存設定領域先頭アドレス</param>
    /// <param name="isDelete">領域を解放するフラグ、解放する場合はTaregetChk.Raiseを指定</param>
    /// <returns>貼り付けた先頭領域アドレス</returns>
    internal static unsafe void* SetExBind(UnitFileVer8.tagExtendSaveSetting* pAdd, uint isDelete)
    {
        // Unlike the forward setting overload, this area is not cleared first. It is freed only
        // when bit 0 of isDelete is set, and the address is returned either way.
        if ((isDelete & 0x0001) != 0)
        {
            delete(pAdd);
        }

        return pAdd;
    }

    /// <summary>
    /// リンク(保存設定)を貼り付ける
    /// </summary>
    /// <param name="pAdd">貼り付ける保存設定領域先頭アドレス</param>
    /// <param name="isDelete">領域を解放するフラグ、解放する場合はTaregetChk.Raiseを指定</param>
    /// <returns>貼り付けた先頭領域アドレス</returns>
    internal static unsafe void* SetExBind(UnitFileVer8.tagExtendLoggingForwardSetting* pAdd, uint isDelete)
    {
        if ((isDelete & 0x0001) != 0)
        {
            delete(pAdd);
        }

        return pAdd;
    }

    /// <summary>
    /// データロギング設定領域サイズ獲得
    /// </summary>
    /// <param name="lpLoggingSettingDataStructVer8">対象となる構造体が格納されている領域の先頭ポインタ</param>
    /// <returns>データロギング設定領域サイズ</returns>
	internal static unsafe uint GetIOTableBinarySizeEx(UnitFileVer8.tagLoggingSettingDataStructVer8 *lpLoggingSettingDataStructVer8) {
		uint uiirand = GetIOTableBinarySettingSize((UnitFileVer1.tagLoggingSettingDataStruct*)lpLoggingSettingDataStructVer8);
		uint uiirand2 = 0u;

		uiirand2 = GetExtendFunctionSizeVer8(&(lpLoggingSettingDataStructVer8->ExtendFunction)) + uiirand;
		return uiirand2;
	}

    /// <summary>
    /// 追加情報枠番号0(個別追加情報)の設定値獲得
    /// </summary>
    /// <param name="t">追加情報枠番号0(個別追加情報)先頭ポインタ</param>
    /// <returns>取得終了コード</returns>
    internal static unsafe int GetIoTableBinaryAdditonalCount0(UnitFileVer8.tagAdditionalInformation *t)
    {
        // Each GetIoTableBinaryAdditonalCount method writes a fixed command number and data size
        // into one entry, clears the padding and returns 0. Entry 0 is all zero: command 0 with no
        // data.
        t->wCommandNo = 0;
        t->wDataSize = 0;
        t->wPadding = 0;

        return 0;
    }

    /// <summary>
    /// 追加情報枠番号1(TimeStamp追加)の設定値獲得
    /// </summary>
    /// <param name="t">追加情報枠番号1(TimeStamp追加)先頭ポインタ</param>
    /// <returns>取得終了コード</returns>
    internal static unsafe int GetIoTableBinaryAdditonalCount1(UnitFileVer8.tagAdditionalInformation *t)
    {
        t->wCommandNo = 1;
        t->wDataSize = 4;
        t->wPadding	= 0;

        return 0;
    }

    /// <summary>
    /// 追加情報枠番号2(残存容量　パーセント追加)の設定値獲得
    /// </summary>
    /// <param name="t">追加情報枠番号2(残存容量　パーセント追加)先頭ポインタ</param>
    /// <returns>取得終了コード</returns>
    internal static unsafe int GetIoTableBinaryAdditonalCount2(UnitFileVer8.tagAdditionalInformation *t)
    {
        t->wCommandNo = 1;
        t->wDataSize = 2;
        t->wPadding = 0;

        return 0;
    }

    /// <summary>
    /// 追加情報枠番号3(残存容量　キロバイト追加)の設定値獲得
    /// </summary>
    /// <param name="t">追加情報枠番号3(残存容量　キロバイト追加)先頭ポインタ</param>
    /// <returns>取得終了コード</returns>
    internal static unsafe int GetIoTableBinaryAdditonalCount3(UnitFileVer8.tagAdditionalInformation *t)
    {
        t->wCommandNo = 2;
        t->wDataSize = 2;
        t->wPadding = 0;

        return 0;
    }

    /// <summary>
    /// 追加情報枠番号4(残存容量　推定可表示)の設定値獲得
    /// </summary>
    /// <param name="t">追加情報枠番号4(残存容量　推定可表示)先頭ポインタ</param>
    /// <returns>取得終了コード</returns>
    internal static unsafe int GetIoTableBinaryAdditonalCount4(UnitFileVer8.tagAdditionalInformation *t)
    {
        t->wCommandNo = 3;
        t->wDataSize = 2;
        t->wPadding = 0;

        return 0;
    }

    /// <summary>
    /// 追加情報枠番号５(ｺﾝﾃﾝﾂﾌｧｲﾙ出力先容量追加)設定値獲得
    /// </summary>
    /// <param name="t">追加情報枠番号5(ｺﾝﾃﾝﾂﾌｧｲﾙ出力先容量追加)先頭ﾎﾟｲﾝﾀ</param>
    /// <returns>int 取得終了ｺｰﾄﾞ</returns>
    internal static unsafe int GetIoTableBinaryAdditonalCount5(UnitFileVer8.tagAdditionalInformation *t)
    {
        t->wCommandNo = 4;
        t->wDataSize  = 3;
        t->wPadding   = 0;

        return 0;
    }
    /// <summary>
    /// 追加情報枠番号６(ｺﾝﾃﾝﾂﾌｧｲﾙ出力先推定可表示追加)設定値獲得
    /// </summary>
    /// <param name="t">追加情報枠番号6(ｺﾝﾃﾝﾂﾌｧｲﾙ出力先推定可表示追加)先頭ﾎﾟｲﾝﾀ</param>
    /// <returns>int 取得終了ｺｰﾄﾞ</returns>
    internal static unsafe int GetIoTableBinaryAdditonalCount6(UnitFileVer8.tagAdditionalInformation *t)
    {
        t->wCommandNo = 5;
        t->wDataSize  = 2;
        t->wPadding   = 0;

        return 0;
    }

    /// <summary>
    /// 追加情報枠番号7(ｺﾝﾃﾝﾂﾌｧｲﾙ出力先表示(MB)追加)設定値獲得
    /// </summary>
    /// <param name="t">追加情報枠番号7(ｺﾝﾃﾝﾂﾌｧｲﾙ出力先表示(MB)追加)先頭ﾎﾟｲﾝﾀ</param>
    /// <returns>int 取得終了ｺｰﾄﾞ</returns>
    internal static unsafe int GetIoTableBinaryAdditonalCount7(UnitFileVer8.tagAdditionalInformation *t)
    {
        t->wCommandNo = 6;
        t->wDataSize  = 2;
        t->wPadding   = 0;

        return 0;
    }

    /// <summary>
    /// 追加情報枠番号8(本体ﾒﾓﾘｽﾞﾚｼﾞｽﾀ番号追加)設定値獲得
    /// </summary>
    /// <param name="t">追加情報枠番号8(本体ﾒﾓﾘｽﾞﾚｼﾞｽﾀ番号追加)先頭ﾎﾟｲﾝﾀ</param>
    /// <returns>int 取得終了ｺｰﾄﾞ</returns>
    internal static unsafe int GetIoTableBinaryAdditonalCount8(UnitFileVer8.tagAdditionalInformation *t)
    {
        t->wCommandNo = 7;
        t->wDataSize  = 2;
        t->wPadding   = 0;

        return 0;
    }

    internal static unsafe int GetIoTableBinaryAdditonalCount9(UnitFileVer8.tagAdditionalInformation *t, int index)
    {
        t->wCommandNo	= 8;
        t->wDataSize	= 2;
        t->wPadding		= 0;

        return 0;
    }

    /// <summary>
    /// Writes a literal entry: command 0xFF with the string length as data size. Only the length is
    /// stored, and the byte cast keeps the low 8 bits, so a 300-character string records 44.
    /// </summary>
    internal static unsafe int GetIoTableBinaryAdditonalCount255(UnitFileVer8.tagAdditionalInformation *t, string setString)
    {
        t->wCommandNo = unchecked((byte)-1);
        t->wDataSize  = (byte)setString.Length;
        t->wPadding   = 0;

        return 0;
    }

    /// <summary>
    /// 拡張ファイルレジスタ(保存設定)を貼り付ける
    /// </summary>
    /// <param name="pAdd">貼り付ける領域の先頭領域アドレス</param>
    /// <param name="strFormat">フォーマット文字列</param>
    /// <returns>取得終了コード</returns>
    internal static unsafe int SetExtendSaveSetting(UnitFileVer8.tagExtendSaveSetting* pAdd, string strFormat)
    {
        // Turns a date format string into 8-byte entries starting at byte offset 78 of pAdd,
        // writing only command, length and 0 into the first three bytes of each entry. Tokens map
        // to commands 1 for YYYY or YY, 2 MM, 3 DD, 4 ddd, 5 hh, 6 mm and 7 ss. A run of any other
        // characters becomes one literal entry with command 0xFF and its length.
        byte* pExend;

        string strExtendFormat = "";
        // nExtendCount counts the entries written. Inside the loop it advances together with
        // pExend, so both point to the same next free slot.
        int nExtendCount = 0;
        bool bQuotMark = false;

        string strTemp = strFormat;

        // An empty format skips parsing. pExend is set only inside this branch, and the writes
        // after it compute their offsets from nExtendCount instead.
        if (strFormat.Length > 0)
        {
        pExend = (byte*)pAdd + 78;

        // For example, "YYYYMMDD_hh" writes (1,4), (2,2) and (3,2). On reaching hh it flushes the
        // underscore as (0xFF,1) and then writes (5,2), so nExtendCount ends at 5.
        do
        {
            // A double quote toggles literal mode and is dropped. Inside quotes every character,
            // including token letters, goes into the literal run, so a quoted YY gives one literal
            // of length 2 rather than a year.
            if (strTemp.StartsWith("\""))
            {
                strTemp = strTemp.Substring(1);
                bQuotMark = (true == bQuotMark) ? false : true;
            }
            else if (bQuotMark == true)
            {
                strExtendFormat += strTemp[0];
                strTemp = strTemp.Substring(1);
            }
            else
            {
                // Matching is case sensitive, so MM is month and mm is minute. YYYY is tested
                // before YY, so a four-digit year is not read as two YY tokens.
                bool bYYYY = strTemp.StartsWith("YYYY");
                bool bYY = strTemp.StartsWith("YY");
                bool bMM = strTemp.StartsWith("MM");
                bool bDD = strTemp.StartsWith("DD");
                bool bddd = strTemp.StartsWith("ddd");
                bool bhh = strTemp.StartsWith("hh");
                bool bmm = strTemp.StartsWith("mm");
                bool bss = strTemp.StartsWith("ss");

                // A character that starts no token is added to the pending literal run.
                if ((bYYYY || bYY || bMM || bDD || bddd || bhh || bmm || bss) == false)
                {
                    strExtendFormat = strExtendFormat + strTemp[0];
                    strTemp = strTemp.Substring(1);
                }
                else
                {
                    // 追加文字列を書き込み
                    if (strExtendFormat.Length > 0)
                    {
                        // Before a token is written, any pending literal run is flushed as its own
                        // entry, so entries stay in the order of the string.
                        pExend[0] = unchecked((byte)-1);
                        pExend[1] = (byte)strExtendFormat.Length;
                        pExend[2] = 0;

                        nExtendCount++;
                        pExend = pExend + 8;
                        strExtendFormat = "";
                    }

                    // YYYY
                    if (bYYYY == true)
                    {
                        pExend[0] = 1;
                        pExend[1] = 4;
                        pExend[2] = 0;

                        nExtendCount++;
                        pExend = pExend + 8;
                        strTemp = strTemp.Substring(4);
                        continue;
                    }
                    // YY
                    else if (bYY == true)
                    {
                        pExend[0] = 1;
                        pExend[1] = 2;
                        pExend[2] = 0;

                        nExtendCount++;
                        pExend = pExend + 8;
                        strTemp = strTemp.Substring(2);
                        continue;
                    }
                    // MM
                    else if (bMM == true)
                    {
                        pExend[0] = 2;
                        pExend[1] = 2;
                        pExend[2] = 0;

                        nExtendCount++;
                        pExend = pExend + 8;
                        strTemp = strTemp.Substring(2);
                        continue;
                    }
                    // DD
                    else if (bDD == true)
                    {
                        pExend[0] = 3;
                        pExend[1] = 2;
                        pExend[2] = 0;

                        nExtendCount++;
                        pExend = pExend + 8;
                        strTemp = strTemp.Substring(2);
                        continue;
                    }
                    // ddd
                    else if (bddd == true)
                    {
                        pExend[0] = 4;
                        pExend[1] = 3;
                        pExend[2] = 0;

                        nExtendCount++;
                        pExend = pExend + 8;
                        strTemp = strTemp.Substring(3);
                        continue;
                    }
                    // hh
                    else if (bhh == true)
                    {
                        pExend[0] = 5;
                        pExend[1] = 2;
                        pExend[2] = 0;

                        nExtendCount++;
                        pExend = pExend + 8;
                        strTemp = strTemp.Substring(2);
                        continue;
                    }
                    // mm
                    else if (bmm == true)
                    {
                        pExend[0] = 6;
                        pExend[1] = 2;
                        pExend[2] = 0;

                        nExtendCount++;
                        pExend = pExend + 8;
                        strTemp = strTemp.Substring(2);
                        continue;
                    }
                    // ss
                    else if (bss == true)
                    {
                        pExend[0] = 7;
                        pExend[1] = 2;
                        pExend[2] = 0;

                        nExtendCount++;
                        pExend = pExend + 8;
                        strTemp = strTemp.Substring(2);
                        continue;
                    }
                }
            }

            
        } while (strTemp.Length > 0);
        }

        // 追加文字を書き込み
        if (strExtendFormat.Length > 0)
        {
            *((byte*)pAdd + 78 + nExtendCount * 8) = unchecked((byte)-1);
            *((byte*)pAdd + 78 + nExtendCount * 8 + 1) = (byte)strExtendFormat.Length;
            *((byte*)pAdd + 78 + nExtendCount * 8 + 2) = 0;
            // A literal run left at the end of the string, such as text after the last token or a
            // closing quoted part, is flushed here as the final entry.
            ++nExtendCount;
        }

        // 終端文字を書き込む
        *((byte*)pAdd + 78 + nExtendCount * 8) = 0;
        *((byte*)pAdd + 78 + nExtendCount * 8 + 1) = 0;
        *((byte*)pAdd + 78 + nExtendCount * 8 + 2) = 0;

        // The terminator entry of three zero bytes was written after the last entry, e.g. at
        // offset 78 + 5 * 8 = 118 for the example above. An empty format writes only the
        // terminator, at offset 78.
        return 0;
    }
}
