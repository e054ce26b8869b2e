/*
 * Keeps one shared DataManager that holds the project data, file header data, attached assert
 * records and setting data, plus static helpers that check numbers and turn device structures into
 * device name strings. Setting data is edited through a stack of layers. StartChange pushes a copy
 * of the confirmed data or of the current top layer, the SettingData property reads and replaces
 * the top layer, Commit folds the top layer into the one below it or into the confirmed data, and
 * Rollback discards it. InitilizeDZ creates one client library object, chosen by CPU kind, and
 * SetGX2bootFlg dispatches to it. Assert records go to a bounded log that keeps the first ten and
 * the latest ten.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Management;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Properties;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データ管理クラス
    /// </summary>
    public partial class DataManager
    {
        /// <summary>
        /// m_gxw3ProjectConnected プロジェクト通知受付フラグ
        /// </summary>
        private bool m_gxw3ProjectConnected = false;
       

        #region 定数定義
        /// <summary>
        /// スタック最大数
        /// </summary>
        private const int STACK_MAXLENGTH = 30;
        /// <summary>
        /// ログ収集状態(停止中)
        /// </summary>
        private const int LOGGING_STATES_STOP = 0x0001;
        /// <summary>
        /// ログ収集状態(実行コンポーネント完了)
        /// </summary>
        private const int LOGGING_STATES_OTHEREXCUTE_COMPLETE = 0x0002;
        /// <summary>
        /// ログ収集状態(実行コンポーネント異常)
        /// </summary>
        private const int LOGGING_STATES_OTHEREXCUTE_ERR = 0x0003;
        /// <summary>
        /// ログ収集状態(収集中/待機中(未収集))
        /// </summary>
        private const int LOGGING_STATES_STANDBY_NOLOGGING = 0x0092;
        #endregion

        #region インスタンス生成
        /// <summary>
        /// The single shared instance; it stays null until the first GetInstance call finishes
        /// constructing it.
        /// </summary>
        private static DataManager instance = null;
        /// <summary>
        /// インスタンス生成中(生成中に呼ばれた場合はnullを返す)
        /// </summary>
        private static bool creatingInstance = false;
        /// <summary>
        /// インスタンス生成の排他(生成中の他スレッドは生成完了を待つ)
        /// </summary>
        private static readonly object instanceLock = new object();

        /// <summary>
        /// インスタンス生成処理
        /// </summary>
        /// <returns>インスタンス</returns>
        public static DataManager GetInstance()
        {
            // The lock makes other threads wait until construction finishes, so they receive the
            // finished instance rather than building a second one.
            lock (instanceLock)
            {
                // The lock is reentrant, so a GetInstance call made on the same thread while the
                // constructor runs gets past the lock. The flag makes that call skip creation and
                // return null instead of recursing.
                if (instance == null && !creatingInstance)
                {
                    creatingInstance = true;
                    try
                    {
                        instance = new DataManager();
                    }
                    finally
                    {
                        // Resetting the flag in finally means a constructor that throws leaves
                        // instance null and creatingInstance false, so a later call tries again.
                        creatingInstance = false;
                    }
                }
                return instance;
            }
        }
        #endregion

        #region privateメソッド
        //--------------------
        // 設定値チェック関連
        //--------------------

        /// <summary>
        /// ユニットファイルバージョン取得
        /// </summary>
        /// <returns></returns>
        private static ushort m_UnitFileVersion()
        {
            // The method is static, so it reads the CPU kind through the shared instance rather
            // than through this.
            DataManager manager = DataManager.GetInstance();
            // The checks run in a fixed order and the first one that matches decides the version;
            // a project matching none of them gets 9.
            if (manager.ProjectData.ProjectFileData.IsLCPU())
            {
                // LCPUは8
                return (8);
            }
            else if (manager.ProjectData.ProjectFileData.IsRCPU())
            {
                // RCPUは9
                return (9);
            }
            else if (manager.ProjectData.ProjectFileData.IsFX5CPU())
            {  
             // FX5CPUは4 
                return (4);
            }
            else if (manager.ProjectData.ProjectFileData.IsLHCPU())
            {
                // LHCPUは1
                return (1);
            }
            else if (manager.ProjectData.ProjectFileData.IsM2GCPU())
            {
                // M2GCPUは1
                return (1);
            }

            // デフォルトは9
            return (9);
        }

        #endregion

        #region コンストラクタ/デストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected DataManager()
        {
            // 初期化処理
            Initilize();
        }
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~DataManager()
        {
            // Terminate is reached from the finalizer thread, not from any caller's thread.
            Terminate();
        }
        #endregion

        #region プロパティ
        //-----------------
        // プロパティ
        //-----------------
        /// <summary>
        /// ステータスプロパティ
        /// </summary>
        public DataManagerStatusType Status
        {
            get
            {
                // The status has no flag of its own and comes from the stack depth: any open edit
                // layer means Changing, and an empty stack means Confirmed.
                if (_stackWorkData.Count > 0)
                {
                    return (DataManagerStatusType.Changing);
                }
                else
                {
                    return (DataManagerStatusType.Confirmed);
                }
            }
        }

        /// <summary>
        /// m_DZClient - DZControler 参照
        /// </summary>
        private Object m_DZClient;


        /// <summary>
        /// ファイルヘッダ情報
        /// </summary>
        protected ProjectFileHeaderData _projectFileHeaderData;
        /// <summary>
        /// プロジェクトデータ
        /// </summary>
        protected ProjectData _projectData;
        /// <summary>
        /// 設定データプロパティ
        /// </summary>
        public SettingData SettingData
        {
            get
            {
                if (Status == DataManagerStatusType.Confirmed)
                {
                    // With no edit open, callers get a clone, so changes they make to the result
                    // never reach the confirmed data.
                    return (SettingData)_confirmedData.Clone();
                }
                else
                {
                    // During an edit the top layer itself is returned, so changes made to the
                    // returned object go straight into the working layer.
                    return _stackWorkData.Peek();
                }
            }
            set
            {
                // 確定中の設定は不可
                if (Status == DataManagerStatusType.Confirmed)
                {
                    // With no open layer there is nothing to replace, so the assignment is
                    // recorded as an assert and the value is dropped.
                    AddAssertInfo(new AssertInfo("DataManager", "SettingData", "ConfirmedAssert", Resources.ConfirmedAssertMessage));
                    return;
                }

                // Pop followed by Push swaps only the top layer and leaves the stack depth
                // unchanged.
                _stackWorkData.Pop();
                _stackWorkData.Push(value);
            }
        }

        /// <summary>
        /// 確定データ
        /// </summary>
        protected SettingData _confirmedData;
        /// <summary>
        /// 作業中の設定データのスタック
        /// </summary>
        private Stack<SettingData> _stackWorkData;
        
        /// <summary>
        /// 付加情報
        /// </summary>
        private AttachedData _attachedData;
        /// <summary>
        /// 付加情報プロパティ
        /// </summary>
        public AttachedData AttachedData
        {
            get
            {
                return (_attachedData);
            }
            set
            {
                _attachedData = value;
            }
        }
        /// <summary>
        /// ファイルヘッダ情報プロパティ
        /// </summary>
        public ProjectFileHeaderData ProjectFileHeaderData
        {
            get
            {
                return (_projectFileHeaderData);
            }
            set
            {
                _projectFileHeaderData = value;
            }
        }

        /// <summary>
        /// プロジェクトデータプロパティ
        /// </summary>
        public ProjectData ProjectData
        {
            get
            {
                return (_projectData);
            }
            set
            {
                _projectData = value;
            }
        }

        /// <summary>
        /// DZClient のハンドル
        /// </summary>
        private IntPtr _hwnd;
        /// <summary>
        /// コードページ
        /// </summary>
        private int _iCodePage;
        /// <summary>
        /// プロセス名
        /// </summary>
        private string _strProcessName;
      

        /// <summary>
        /// Pojectシリーズ情報
        /// </summary>
        private ProjectPLCSeriesNo _pojectPLCSeriesNo;

        /// <summary>
        /// Pojectモデル情報
        /// </summary>
        private ProjectM2GModelNo _pojectM2GModelNo;
       

        /// <summary>
        /// PLC識別子
        /// </summary>
        public static ushort UnitFileVersion
        {
            // Computed again on every read from the current project data, so it follows any change
            // of CPU kind.
            get
            {
                return m_UnitFileVersion();
            }
        }
        #endregion
        /// <summary>
        /// Serialises AddAssertInfo so that assert numbers and list updates stay consistent when
        /// several threads record asserts.
        /// </summary>
        object addAssertInfoLock = new object();
        #region publicメソッド
        //--------------------
        // 基本メソッド
        //--------------------
        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initilize()
        {
            // GXW3パーツの初期化
            InitializeGXW3();


            // New containers replace the old ones, which discards confirmed data, any open edit
            // layers and the assert history.
            _projectFileHeaderData = new ProjectFileHeaderData();
            _projectData = new ProjectData();
            _confirmedData = new SettingData();
            _stackWorkData = new Stack<SettingData>();
            _attachedData = new AttachedData();


            // In the constructor m_DZClient is still null, so this only runs when Initilize is
            // called again after InitilizeDZ. m_DZClient itself is not cleared here, so a later
            // InitilizeDZ keeps the existing client.
            if (m_DZClient != null)
            {
                // DNavi利用終了通知
                EndUseDNavi();
            }
        }

        /// <summary>
        /// 初期化処理(DZライブラリ)
        /// </summary>
        /// <param name="hwnd">[in]自身のウィンドウイメージのハンドル</param>
        /// <param name="iCodePage">[in]コードページ</param>
        /// <param name="strProcessName">[in]Ｌｉｆｅ＿ｌｉｂｒａｒｙが実装されているdll名（拡張子）</param>
        public uint InitilizeDZ(IntPtr hwnd, int iCodePage, string strProcessName)
        {
            // Stays at success when a client already exists, because the library is then not
            // initialised again.
            uint lErrorCode = CDZClientlibErr.DZCLILIB_SUCCESS;

            // These values are stored on every call, even when the client already exists.
            _hwnd = hwnd;
            _iCodePage = iCodePage;
            _strProcessName = strProcessName;
            // Reads ProjectData, so the project file data must be loaded before this is called.
            _pojectPLCSeriesNo = ProjectData.ProjectFileData.PCSeriesData;
            _pojectM2GModelNo = ProjectData.ProjectFileData.M2GModelData;

            // CDZClientlibの生成
            string strModuleName = string.Empty;
            if (m_DZClient == null)
            {
                DataManager manager = DataManager.GetInstance();
                // RCPU, FX5CPU, LHCPU and M2GCPU projects use CDZClientlib2 with their series
                // name. Every other kind, LCPU included, uses CDZClientlib with no module name.
                if (manager.ProjectData.ProjectFileData.IsRCPU())
                {
                    strModuleName = Resources.RCPUSeriesName;
                    m_DZClient = new CDZClientlib2();
                }
                else if (manager.ProjectData.ProjectFileData.IsFX5CPU())
                {
                    strModuleName = Resources.FX5CPUSeriesName;
                    m_DZClient = new CDZClientlib2();
                }
                else if (manager.ProjectData.ProjectFileData.IsLHCPU())
                {
                    strModuleName = Resources.LHCPUSeriesName;
                    m_DZClient = new CDZClientlib2();
                }
                else if (manager.ProjectData.ProjectFileData.IsM2GCPU())
                {
                    strModuleName = Resources.M2GCPUSeriesName;
                    m_DZClient = new CDZClientlib2();
                }
                else
                {
                    m_DZClient = new CDZClientlib();
                }
                // The runtime type picks the Initialize overload. CDZClientlib2 also receives the
                // module name and the M2G controller model name.
                if (m_DZClient is CDZClientlib2)
                {
                    lErrorCode = ((CDZClientlib2)m_DZClient).Initialize(hwnd, iCodePage, strProcessName, strModuleName, manager.ProjectData.ProjectFileData.GetM2GControllerModelName());
                }
                else
                {
                    lErrorCode = ((CDZClientlib)m_DZClient).Initialize(hwnd, iCodePage, strProcessName);
                }
            }

            // Returns the library's own error code unchanged.
            return (lErrorCode);
        }

        /// <summary>
        /// GX2起動フラグの設定
        /// </summary>
        public void SetGX2bootFlg(int Flg, string PLCType)
        {
            // Dispatches on the client type created by InitilizeDZ. If m_DZClient is still null,
            // the else branch runs against the null reference.
            if (m_DZClient is CDZClientlib2)
            {
                ((CDZClientlib2)m_DZClient).SetGX2bootFlg(Flg, PLCType);
            }
            else
            {
                ((CDZClientlib)m_DZClient).SetGX2bootFlg(Flg, PLCType);
            }

        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public void Terminate()
        {
            // コンポーネントの御終了
            TerminateDZ();

            // The DZ client is ended first and the GXW3 part afterwards.
            TerminateGXW3();
        }

        /// <summary>
        /// 編集開始
        /// </summary>
        public void StartChange()
        {
            // Depth before and after is traced, which helps match StartChange calls against Commit
            // and Rollback calls.
            Trace.WriteLine(String.Format("DataManager StartChange  Go>[{0}]", _stackWorkData.Count));
            // The first layer copies the confirmed data and a nested layer copies the current top.
            // For example, depth 0 becomes 1 holding a confirmed clone, and depth 1 becomes 2
            // holding a clone of layer 1, so each layer can be committed into or rolled back to
            // the one beneath it.
            if (Status == DataManagerStatusType.Confirmed)
            {
                // 確定データを保持
                _stackWorkData.Push((SettingData)_confirmedData.Clone());
            }
            else
            {
                // Reaching 30 layers only records an assert; the push below still happens, so
                // there is no hard limit on depth.
                if (_stackWorkData.Count >= STACK_MAXLENGTH)
                {
                    AddAssertInfo(new AssertInfo("DataManager", "StartChange", "", Resources.StackCountOverAssertMessage));
                }

                // ワークデータをコピー
                _stackWorkData.Push((SettingData)_stackWorkData.Peek().Clone());
            }
            Trace.WriteLine(String.Format("DataManager StartChange  End>[{0}]", _stackWorkData.Count));
        }

        /// <summary>
        /// 設定の確定
        /// </summary>
        public void Commit()
        {
            Trace.WriteLine(String.Format("DataManager Commit  Go>[{0}]", _stackWorkData.Count));
            // Committing with no open layer records an assert and changes nothing.
            if (Status == DataManagerStatusType.Confirmed)
            {
                AddAssertInfo(new AssertInfo("DataManager", "Commit", "", Resources.ConfirmedAssertMessage));
                Trace.WriteLine(String.Format("DataManager Commit  End>[{0}]", _stackWorkData.Count));
                return;
            }

            // スタックデータを取り出す
            SettingData write_data = _stackWorkData.Pop();

            // At depth 1, popping leaves 0 and the popped layer becomes the confirmed data. At
            // depth 2, the popped layer replaces layer 1 and the depth ends at 1, so one Commit
            // closes exactly one StartChange.
            if (_stackWorkData.Count == 0)
            {
                // ワークが空であれば確定データとする
                _confirmedData = write_data;
            }
            else
            {
                // 上位データを保持しているデータを消して、取り出したデータを追加する
                _stackWorkData.Pop();
                // The lower layer was a copy taken at StartChange, so it is replaced by the edited
                // version instead of being merged.
                _stackWorkData.Push(write_data);
            }

            Trace.WriteLine(String.Format("DataManager Commit  End>[{0}]", _stackWorkData.Count));
        }

        /// <summary>
        /// 確定前の設定に戻す
        /// </summary>
        public void Rollback()
        {
            Trace.WriteLine(String.Format("DataManager Rollback  Go>[{0}]", _stackWorkData.Count));
            // Rolling back with no open layer records an assert and changes nothing.
            if (Status == DataManagerStatusType.Confirmed)
            {
                AddAssertInfo(new AssertInfo("DataManager", "Rollback", "", Resources.ConfirmedAssertMessage));
                Trace.WriteLine(String.Format("DataManager Rollback  End>[{0}]", _stackWorkData.Count));
                return;
            }

            // ワークデータを元に戻す
            _stackWorkData.Pop();
            // The layer below is left as it was, because StartChange pushed a clone rather than
            // sharing that layer.
            Trace.WriteLine(String.Format("DataManager Rollback  End>[{0}]", _stackWorkData.Count));
        }


        /// <summary>
        /// 付加情報の追加
        /// </summary>
        /// <param name="assertInfo">AssertInfo</param>
        public void AddAssertInfo(AssertInfo assertInfo)
        {
            lock (addAssertInfoLock)
            {
                // Numbers start at 1 and come from the running total, which also counts records
                // dropped from the lists, so numbers keep increasing across evictions.
                assertInfo.IAssertNo = _attachedData.AssertData.IAssertCount + 1;
                // The timestamp uses local time.
                assertInfo.StrDate = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

                // The first ten records are kept for good, the next ten go to the second list, and
                // after that the oldest entry in the second list is evicted. For example, the 21st
                // record evicts the 11th, and after the 25th the second list holds records 16 to
                // 25.
                if (_attachedData.AssertData.FirstAssertInfoList.Count < 10)
                {
                    _attachedData.AssertData.FirstAssertInfoList.Add(assertInfo);
                }
                else if (_attachedData.AssertData.LastAssertInfoList.Count < 10)
                {
                    _attachedData.AssertData.LastAssertInfoList.Add(assertInfo);
                }
                else
                {
                    _attachedData.AssertData.LastAssertInfoList.RemoveAt(0);
                    _attachedData.AssertData.LastAssertInfoList.Add(assertInfo);
                }

                // The total grows with every record, including records that were stored only after
                // an eviction.
                _attachedData.AssertData.IAssertCount++;
            }
        }
        //--------------------
        // 設定値チェック関連
        //--------------------
        /// <summary>
        /// 数値の確認
        /// </summary>
        /// <param name="text">チェック対象の文字列</param>
        /// <param name="min">最小数</param>
        /// <param name="max">最大数</param>
        /// <returns>チェック結果</returns>
        /// <remarks>
        /// チェック優先順位
        ///   1.文字変換出来るかどうか
        ///   2.最大値、最小値に収まっているかどうか
        /// </remarks>
        public static DataManagerCheckResult CheckNumber(string text, long min, long max)
        {
            long value = 0;

            // Null or empty text yields the default result, the same result a valid number
            // returns.
            if (string.IsNullOrEmpty(text))
            {
                return (new DataManagerCheckResult());
            }

            try
            {
                // Text that is not an integer, or that is outside the long range, makes Parse
                // throw, and that is reported as a number error.
                value = long.Parse(text);
            }
            catch (Exception)
            {
                return (new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error.NumberCheckError(new DataManagerErrorCode(0, 0))));
            }
            // Both bounds are inclusive. With min 1 and max 100, "100" passes and "0" fails. Both
            // failure paths return the same error code, so callers cannot tell which check failed.
            if ((value < min) || (value > max))
            {
                return (new DataManagerCheckResult(new GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error.NumberCheckError(new DataManagerErrorCode(0, 0))));
            }
            return (new DataManagerCheckResult());
        }
        /// <summary>
        /// デバイスの確認
        /// </summary>
        /// <param name="device">チェック対象のデバイス文字列</param>
        /// <param name="mode">チェックモード</param>
        /// <returns>チェック結果</returns>
        public static DataManagerCheckResult CheckDevice(string device, DeviceCheckMode mode)
        {
            string errorrInfo;
            DeviceInfo deviceInfo;
            // Forwards to the full overload with 1 as its second argument and throws away the
            // error text and the device info.
            return CheckDevice(device, 1, mode, out errorrInfo, out deviceInfo);
        }

        /// <summary>
        /// 文字列修飾
        /// </summary>
        /// <param name="deviceName"></param>
        /// <param name="strIndirectAssignment"></param>
        /// <param name="strIndexQualification"></param>
        /// <param name="strIndexQualificationValue"></param>
        /// <returns></returns>
        private static string AddStringQualification(string deviceName, string strIndirectAssignment, string strIndexQualification, string strIndexQualificationValue)
        {
            // Joins the parts in a fixed order: indirect prefix, device name, index qualifier,
            // index value. For example, "@", "D100", "Z" and "0" give "@D100Z0".
            return strIndirectAssignment + deviceName + strIndexQualification + strIndexQualificationValue;
        }


        /// <summary>
        /// 基数を文字列に付与する
        /// </summary>
        /// <param name="device"></param>
        /// <param name="dev"></param>
        /// <param name="extDev"></param>
        private static void AppendDigit(DZClientlib.DZStruct.EDeviceName device, ref string dev, ref string extDev)
        {
            string strDigit = "";

            // Bit 0x2000 marks a digit count, and bits 8 to 10 hold the count minus one. For
            // example, wDevMod 0x2300 gives (0x0300 >> 8) + 1 = 4, which is "K4".
            if ((device.wDevMod & 0x2000) > 0)
            {
                strDigit = string.Format("K{0:d}", ((device.wDevMod & 0x0700) >> 8) + 1);
            }

            // The digit part is added in front of the name, which gives forms such as "K4M0".
            dev = strDigit + dev;

            strDigit = "";
            // The extension part goes through the same steps independently and uses its own flag.
            if ((device.wExtMod & 0x2000) > 0)
            {
                strDigit = string.Format("K{0:d}", ((device.wExtMod & 0x0700) >> 8) + 1);
            }

            extDev = strDigit + extDev;
        }

        /// <summary>
        /// ビット数を文字列に付与する
        /// </summary>
        /// <param name="device">デバイス構造体</param>
        /// <param name="dev">dev</param>
        /// <param name="extDev">extDev</param>
        private static void AppendBit(DZClientlib.DZStruct.EDeviceName device, ref string dev, ref string extDev)
        {
            string strBit = "";

            // Bit 0x1000 marks a bit position, held in the low byte and printed in hex. For
            // example, 0x100A gives ".A".
            if ((device.wDevMod & 0x1000) > 0)
            {
                strBit = string.Format(".{0:X}", (device.wDevMod & 0x00FF));
            }

            // The bit part is appended after the name, as in "D100.A".
            dev = dev + strBit;

            strBit = "";
            if ((device.wExtMod & 0x1000) > 0)
            {
                strBit = string.Format(".{0:X}", (device.wExtMod & 0x00FF));
            }

            extDev = extDev + strBit;
        }

        /// <summary>
        /// デバイス名称変換
        /// </summary>
        /// <param name="device">EDeviceName</param>
        /// <returns>デバイス名</returns>
        private static string ConvertToDeviceName(DZClientlib.DZStruct.EDeviceName device)
        {
            // Both tables are rebuilt on every call. Each device code maps to a name prefix and to
            // either a decimal or a hex number format.
            SortedList<byte, ConvertDeviceNameInfo> devCvtTable = new SortedList<byte, ConvertDeviceNameInfo>();
            devCvtTable.Add(0x90, new ConvertDeviceNameInfo("M", "{0:D}"));
            devCvtTable.Add(0x91, new ConvertDeviceNameInfo("SM", "{0:D}"));
            devCvtTable.Add(0x92, new ConvertDeviceNameInfo("L", "{0:D}"));
            devCvtTable.Add(0x93, new ConvertDeviceNameInfo("F", "{0:D}"));
            devCvtTable.Add(0x94, new ConvertDeviceNameInfo("V", "{0:D}"));
            devCvtTable.Add(0x98, new ConvertDeviceNameInfo("S", "{0:D}"));
            devCvtTable.Add(0x9C, new ConvertDeviceNameInfo("X", "{0:X}"));
            devCvtTable.Add(0x9D, new ConvertDeviceNameInfo("Y", "{0:X}"));
            devCvtTable.Add(0x9E, new ConvertDeviceNameInfo("FX", "{0:X}"));
            devCvtTable.Add(0x9F, new ConvertDeviceNameInfo("FY", "{0:X}"));
            devCvtTable.Add(0xA0, new ConvertDeviceNameInfo("B", "{0:X}"));
            devCvtTable.Add(0xA1, new ConvertDeviceNameInfo("SB", "{0:X}"));
            devCvtTable.Add(0xA2, new ConvertDeviceNameInfo("DX", "{0:X}"));
            devCvtTable.Add(0xA3, new ConvertDeviceNameInfo("DY", "{0:X}"));
            devCvtTable.Add(0xA8, new ConvertDeviceNameInfo("D", "{0:D}"));
            devCvtTable.Add(0xA9, new ConvertDeviceNameInfo("SD", "{0:D}"));
            devCvtTable.Add(0xAA, new ConvertDeviceNameInfo("FD", "{0:D}"));
            devCvtTable.Add(0xAB, new ConvertDeviceNameInfo("G", "{0:D}"));
            devCvtTable.Add(0xAF, new ConvertDeviceNameInfo("R", "{0:D}"));
            devCvtTable.Add(0xB0, new ConvertDeviceNameInfo("ZR", "{0:D}"));
            devCvtTable.Add(0xB4, new ConvertDeviceNameInfo("W", "{0:X}"));
            devCvtTable.Add(0xB5, new ConvertDeviceNameInfo("SW", "{0:X}"));
            devCvtTable.Add(0xC0, new ConvertDeviceNameInfo("TC", "{0:D}"));
            devCvtTable.Add(0xC1, new ConvertDeviceNameInfo("TS", "{0:D}"));
            devCvtTable.Add(0xC2, new ConvertDeviceNameInfo("T", "{0:D}"));
            devCvtTable.Add(0xC3, new ConvertDeviceNameInfo("CC", "{0:D}"));
            devCvtTable.Add(0xC4, new ConvertDeviceNameInfo("CS", "{0:D}"));
            devCvtTable.Add(0xC5, new ConvertDeviceNameInfo("C", "{0:D}"));
            devCvtTable.Add(0xC6, new ConvertDeviceNameInfo("SC", "{0:D}"));
            devCvtTable.Add(0xC7, new ConvertDeviceNameInfo("SS", "{0:D}"));
            devCvtTable.Add(0xC8, new ConvertDeviceNameInfo("ST", "{0:D}"));
            devCvtTable.Add(0xCC, new ConvertDeviceNameInfo("Z", "{0:D}"));
            devCvtTable.Add(0xD8, new ConvertDeviceNameInfo("U", "{0:X}"));
            devCvtTable.Add(0xDC, new ConvertDeviceNameInfo("BL", "{0:D}"));
            devCvtTable.Add(0xE0, new ConvertDeviceNameInfo("J", "{0:D}"));

            // The extension table covers only codes 0xF8, 0xF9 and 0xFC.
            SortedList<byte, ConvertDeviceNameInfo> extDevCvtTable = new SortedList<byte, ConvertDeviceNameInfo>();
            extDevCvtTable.Add(0xF8, new ConvertDeviceNameInfo("U", "{0:X}"));
            extDevCvtTable.Add(0xFC, new ConvertDeviceNameInfo("BL", "{0:D}"));
            extDevCvtTable.Add(0xF9, new ConvertDeviceNameInfo("J", "{0:D}"));


            string dev = "";
            string devName = "";
            string extDev = "";
            string extDevName = "";

            // The SortedList indexer throws KeyNotFoundException for a device code that is not in
            // the table.
            ConvertDeviceNameInfo dcvinfo = devCvtTable[device.cDevCode];
            devName = dcvinfo._deviceName;

            // With no extension code, the device number is wDevNo alone.
            if (device.cExtCode == 0)
            {
                dev = string.Format(dcvinfo._format, device.wDevNo);

            }
            else
            {
                if (device.cDevCode == device.cExtCode)
                {
                    // When both codes are the same, wExtNo supplies the high 16 bits of a 32-bit
                    // number. For example, wExtNo 1 with wDevNo 0x86A0 gives 0x186A0, which is
                    // "D100000" for code 0xA8.
                    dev = string.Format(dcvinfo._format, (device.wExtNo << 16) | device.wDevNo);
                }
                else if ((device.cExtCode >= 0xF8 && device.cExtCode <= 0xFE))
                {
                    // The top nibble of wExtNo becomes bits 16 to 19 of the device number, and the
                    // low 12 bits of wExtNo are the extension number. For example, wExtNo 0x1003
                    // adds 0x10000 to wDevNo and gives extension number 3.
                    dev = string.Format(dcvinfo._format, (((device.wExtNo & 0xF000) << 4) | (device.wDevNo)));
                    ConvertDeviceNameInfo ecvinfo = extDevCvtTable[device.cExtCode];
                    extDevName = ecvinfo._deviceName;
                    extDev = string.Format(ecvinfo._format, (device.wExtNo & 0x0FFF));
                }
                else
                {
                    // Any other combination of codes returns null, so callers must handle a null
                    // name.
                    return null;
                }
            }

            dev = devName + dev;
            extDev = extDevName + extDev;

            // The digit prefix is applied before the bit suffix, so a value with both comes out
            // as, for example, "K4D100.A".
            AppendDigit(device, ref dev, ref extDev);
            AppendBit(device, ref dev, ref extDev);
            string setDeviceName = "";


            // An extension is shown as "extension\device". For example, ext code 0xF8 with wExtNo
            // 3 and device code 0xAB with wDevNo 100 give "U3\G100". Otherwise only the device
            // part is returned.
            if (!string.IsNullOrEmpty(extDevName) && !string.IsNullOrEmpty(extDev))
            {
                setDeviceName = extDev + "\\" + dev;
            }
            else
            {
                setDeviceName = dev;
            }

            return setDeviceName;

        }

        #endregion
    }

}
