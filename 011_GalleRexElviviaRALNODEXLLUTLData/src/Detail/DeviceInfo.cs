/*
 * Holds the description of one PLC device reference: its letter code and format, flags for which
 * notations it allows, and numeric parts such as number, bit and digit. It also holds the device
 * type and maximum, intermediate-code and modification values, the string pieces the device text
 * was split into, and a second set of wider extension and modification values. All of it is plain
 * get/set storage with no validation or cross-field checks, so keeping the numeric fields and the
 * string parts consistent is up to the code that fills them. Clone produces an independent copy by
 * copying all 27 fields.
 */
using System;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// デバイス情報
    /// </summary>
    [Serializable]
    public class DeviceInfo : ICloneable
    {
        #region フィールド

        /// <summary>
        /// デバイス種類（アルファベット）
        /// </summary>
        private string _strDevice;

        /// <summary>
        /// デバイスフォーマット
        /// </summary>
        private string _strDeviceFormat;

        /// <summary>
        /// センサ時専用か
        /// </summary>
        private bool _bNormalOnly;

        /// <summary>
        /// ビット指定可
        /// </summary>
        private bool _bBitExpression;

        /// <summary>
        /// インデックス修飾可
        /// </summary>
        private bool _bIndexQualification;

        /// <summary>
        /// デバイス桁指定可
        /// </summary>
        private bool _bDeviceDegit;
        
        /// <summary>
        /// 間接指定可
        /// </summary>
        private bool _bIndirectAssignment;

        /// <summary>
        /// デバイス番号を保持する
        /// </summary>
        private int _iDeviceNo;

        /// <summary>
        /// デバイスビットを保持する
        /// </summary>
        private int _iDeviceBit;

        /// <summary>
        /// デバイス桁を保持する
        /// </summary>
        private int _iDeviceDegit;

        /// <summary>
        /// デバイタイプ
        /// </summary>
        private DeviceType _deviceType;

        /// <summary>
        /// デバイスの最大値
        /// </summary>
        private uint _iDeviceMax;

        /// <summary>
        /// デバイス拡張番号
        /// </summary>
        private ushort _iExtensionDeviceNo;

        /// <summary>
        /// 中間コードデバイス
        /// </summary>
        private byte _iIntermediateCodeDevice;

        /// <summary>
        /// 中間コード拡張
        /// </summary>
        private byte _iIntermediateCodeExtension;

        /// <summary>
        /// デバイス修飾
        /// </summary>
        private ushort _iDeviceModification;

        /// <summary>
        /// 拡張修飾
        /// </summary>
        private ushort _iExtensionModification;

        /// <summary>
        /// デバイスリンク
        /// </summary>
        private string _strDevicePartsLink;

        /// <summary>
        /// デバイス桁
        /// </summary>
        private string _strDevicePartsDegit;

        /// <summary>
        /// デバイスNo
        /// </summary>
        private string _strDevicePartsNo;

        /// <summary>
        /// デバイスビット
        /// </summary>
        private string _strDevicePartsBit;

        /// <summary>
        /// デバイス拡張番号２
        /// </summary>
        private uint _iExtensionDeviceNo2;

        /// <summary>
        /// 上位デバイス分の13ビットの修飾方法
        /// </summary>
        private ushort _iDeviceModification2;

        /// <summary>
        /// 上位デバイスの3ビットの修飾情報
        /// </summary>
        private ushort _iDeviceModificationInfo2;

        /// <summary>
        /// 上位拡張修飾の５ビットの修飾方法
        /// </summary>
        private byte _iExtensionModification2;

        /// <summary>
        /// 上位デバイスの３ビットの修飾情報
        /// </summary>
        private byte _iExtensionModificationInfo2;

        /// <summary>
        /// タイマカウンタ種別（TC以外）
        /// </summary>
        private bool _bTimerCounterType;

        #endregion


        /// <summary>
        /// デバイス情報
        /// </summary>
        public DeviceInfo()
        {
            // Every text field starts as an empty string and every flag as false, so a fresh
            // instance names no device and allows no notation.
            _strDevice = "";
            _strDeviceFormat = "";
            _bNormalOnly = false;
            _bBitExpression = false;
            _bIndexQualification = false;
            _bDeviceDegit = false;
            _bIndirectAssignment = false;
            // Number, bit and digit start at 0. Because 0 can also be a real device number, these
            // fields alone cannot tell a default instance from device number 0.
            _iDeviceNo = 0;
            _iDeviceBit = 0;
            _iDeviceDegit = 0;
            // DeviceType.None marks that no type has been assigned yet.
            _deviceType = DeviceType.None;
            // The maximum starts at 0. As a uint it can never hold a negative limit, and code
            // comparing it with the signed IDeviceNo has to convert one side.
            _iDeviceMax = 0;
            // The first extension number is a ushort (0 to 65535) while IExtensionDeviceNo2 is a
            // uint, so the second set can carry values the first cannot.
            _iExtensionDeviceNo = 0;
            // The intermediate-code values are single bytes, 0 to 255. Assigning a larger int
            // needs an explicit cast, which when unchecked keeps only the low 8 bits; for example,
            // 300 becomes 44.
            _iIntermediateCodeDevice = 0;
            _iIntermediateCodeExtension = 0;
            _iDeviceModification = 0;
            _iExtensionModification = 0;
            // The four parts strings hold the pieces of a device text apart from the numeric
            // fields. Nothing here keeps them in step with IDeviceNo, IDeviceBit or IDeviceDegit.
            _strDevicePartsLink = "";
            _strDevicePartsDegit = "";
            _strDevicePartsNo = "";
            _strDevicePartsBit = "";
            // The second set of values starts at zero; 0x0000 is zero written in hex.
            _iExtensionDeviceNo2 = 0x0000;
            // The field comments give bit widths for these values: 13 and 3 bits for the device
            // modification pair, and 5 and 3 bits for the extension pair. The properties store any
            // value of the declared type as given, so keeping values within those widths is the
            // caller's job.
            _iDeviceModification2 = 0;
            _iDeviceModificationInfo2 = 0;
            _iExtensionModification2 = 0;
            _iExtensionModificationInfo2 = 0;
            // Defaults to false; per its field comment, this flag concerns timer and counter types
            // other than TC.
            _bTimerCounterType = false;
        }


        /// <summary>
        /// デバイス種類（アルファベット）
        /// </summary>
        public string StrDevice
        {
            get { return _strDevice; }
            set { _strDevice = value; }
        }

        /// <summary>
        /// デバイスフォーマット
        /// </summary>
        public string StrDeviceFormat
        {
            get { return _strDeviceFormat; }
            set { _strDeviceFormat = value; }
        }

        /// <summary>
        /// センサ時専用か
        /// </summary>
        public bool BNormalOnly
        {
            get { return _bNormalOnly; }
            set { _bNormalOnly = value; }
        }

        /// <summary>
        /// ビット指定可
        /// </summary>
        public bool BBitExpression
        {
            get { return _bBitExpression; }
            set { _bBitExpression = value; }
        }

        /// <summary>
        /// インデックス修飾可
        /// </summary>
        public bool BIndexQualification
        {
            get { return _bIndexQualification; }
            set { _bIndexQualification = value; }
        }

        /// <summary>
        /// デバイス桁指定可
        /// </summary>
        public bool BDeviceDegit
        {
            get { return _bDeviceDegit; }
            set { _bDeviceDegit = value; }
        }

        /// <summary>
        /// 間接指定可
        /// </summary>
        public bool BIndirectAssignment
        {
            get { return _bIndirectAssignment; }
            set { _bIndirectAssignment = value; }
        }

        /// <summary>
        /// デバイス番号
        /// </summary>
        public int IDeviceNo
        {
            // This is a signed int, so unlike IDeviceMax it accepts negative values as they are.
            get { return _iDeviceNo; }
            set { _iDeviceNo = value; }
        }

        /// <summary>
        /// デバイスビット
        /// </summary>
        public int IDeviceBit
        {
            get { return _iDeviceBit; }
            set { _iDeviceBit = value; }
        }

        /// <summary>
        /// デバイス桁
        /// </summary>
        public int IDeviceDegit
        {
            get { return _iDeviceDegit; }
            set { _iDeviceDegit = value; }
        }

        /// <summary>
        /// デバイスタイプ
        /// </summary>
        public DeviceType DeviceType
        {
            // The property has the same name as the DeviceType type, so inside this class the name
            // refers to either one depending on context.
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        /// <summary>
        /// デバイスの最大値
        /// </summary>
        public uint IDeviceMax
        {
            get { return _iDeviceMax; }
            set { _iDeviceMax = value; }
        }

        /// <summary>
        /// デバイス拡張番号
        /// </summary>
        public ushort IExtensionDeviceNo
        {
            get { return _iExtensionDeviceNo; }
            set { _iExtensionDeviceNo = value; }
        }

        /// <summary>
        /// 中間コードデバイス
        /// </summary>
        public byte IIntermediateCodeDevice
        {
            get { return _iIntermediateCodeDevice; }
            set { _iIntermediateCodeDevice = value; }
        }

        /// <summary>
        /// 中間コード拡張
        /// </summary>
        public byte IIntermediateCodeExtension
        {
            get { return _iIntermediateCodeExtension; }
            set { _iIntermediateCodeExtension = value; }
        }

        /// <summary>
        /// デバイス修飾
        /// </summary>
        public ushort IDeviceModification
        {
            get { return _iDeviceModification; }
            set { _iDeviceModification = value; }
        }

        /// <summary>
        /// 拡張修飾
        /// </summary>
        public ushort IExtensionModification
        {
            get { return _iExtensionModification; }
            set { _iExtensionModification = value; }
        }

        /// <summary>
        /// デバイスリンク
        /// </summary>
        public string StrDevicePartsLink
        {
            get { return _strDevicePartsLink; }
            set { _strDevicePartsLink = value; }
        }

        /// <summary>
        /// デバイス桁
        /// </summary>
        public string StrDevicePartsDegit
        {
            get { return _strDevicePartsDegit; }
            set { _strDevicePartsDegit = value; }
        }

        /// <summary>
        /// デバイスNo
        /// </summary>
        public string StrDevicePartsNo
        {
            get { return _strDevicePartsNo; }
            set { _strDevicePartsNo = value; }
        }

        /// <summary>
        /// デバイスビット
        /// </summary>
        public string StrDevicePartsBit
        {
            get { return _strDevicePartsBit; }
            set { _strDevicePartsBit = value; }
        }

        /// <summary>
        /// デバイス拡張番号
        /// </summary>
        public uint IExtensionDeviceNo2
        {
            get { return _iExtensionDeviceNo2; }
            set { _iExtensionDeviceNo2 = value; }
        }

        /// <summary>
        /// デバイス修飾方法
        /// </summary>
        public ushort IDeviceModification2
        {
            get { return _iDeviceModification2; }
            set { _iDeviceModification2 = value; }
        }

        /// <summary>
        /// デバイス修飾指標
        /// </summary>
        public ushort IDeviceModificationInfo2
        {
            get { return _iDeviceModificationInfo2; }
            set { _iDeviceModificationInfo2 = value; }
        }

        /// <summary>
        /// 拡張修飾方法
        /// </summary>
        public byte IExtensionModification2
        {
            get { return _iExtensionModification2; }
            set { _iExtensionModification2 = value; }
        }

        /// <summary>
        /// 拡張修飾方法
        /// </summary>
        public byte IExtensionModificationInfo2
        {
            get { return _iExtensionModificationInfo2; }
            set { _iExtensionModificationInfo2 = value; }
        }

        /// <summary>
        /// タイマカウンタ種別（TC以外）
        /// </summary>
        public bool BTimerCounterType
        {
            get { return _bTimerCounterType; }
            set { _bTimerCounterType = value; }
        }

        /// <summary>
        /// デバイス情報クローン
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Starts from a default instance and overwrites every field. Any field added to the
            // class must also be copied here, or the clone keeps that field's default.
            DeviceInfo temporary = new DeviceInfo();
            // Assignments go through the properties, which store values unchanged. Strings are
            // immutable, so sharing them does not link the copy to the original.
            temporary.StrDevice = this._strDevice;
            temporary.StrDeviceFormat = this._strDeviceFormat;
            temporary.BNormalOnly = this._bNormalOnly;
            temporary.BBitExpression = this._bBitExpression;
            temporary.BIndexQualification = this._bIndexQualification;
            temporary.BDeviceDegit = this._bDeviceDegit;
            temporary.BIndirectAssignment = this._bIndirectAssignment;
            temporary.IDeviceNo = this._iDeviceNo;
            temporary.IDeviceBit = this._iDeviceBit;
            temporary.IDeviceDegit = this._iDeviceDegit;
            temporary.DeviceType = this._deviceType;
            temporary.IDeviceMax = this._iDeviceMax;
            temporary.IExtensionDeviceNo = this._iExtensionDeviceNo;
            temporary.IIntermediateCodeDevice = this._iIntermediateCodeDevice;
            temporary.IIntermediateCodeExtension = this._iIntermediateCodeExtension;
            temporary.IDeviceModification = this._iDeviceModification;
            temporary.IExtensionModification = this._iExtensionModification;
            temporary.StrDevicePartsLink = this._strDevicePartsLink;
            temporary.StrDevicePartsDegit = this._strDevicePartsDegit;
            temporary.StrDevicePartsNo = this._strDevicePartsNo;
            temporary.StrDevicePartsBit = this._strDevicePartsBit;
            temporary.IExtensionDeviceNo2 = this._iExtensionDeviceNo2;
            temporary.IDeviceModification2 = this._iDeviceModification2;
            temporary.IDeviceModificationInfo2 = this._iDeviceModificationInfo2;
            temporary.IExtensionModification2 = this._iExtensionModification2;
            temporary.IExtensionModificationInfo2 = this._iExtensionModificationInfo2;
            temporary.BTimerCounterType = this._bTimerCounterType;

            // Returned as object, as ICloneable requires; callers cast it back to DeviceInfo.
            return temporary;
        }

    }//クラス

}//名前空間
