/*
 * Wraps one CDZClientlib2 client used to talk to the unit. The constructor initializes the client
 * for the given model and drops it if that fails, and each other method checks for the dropped
 * client first, answering with SystemError, false or a default instead of calling it. M2GConnect
 * checks the PLC type before opening the link, ReadFile turns the client's numeric codes into
 * CommResult values with IsCommError separating communication errors from read errors, and Dispose
 * terminates the client.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.MotionLabelInputAssist.Common;

namespace GalleRex.Elvivia.MotionLabelInputAssist.LabelOperation
{
    /// <summary>
    /// MixUnitを管理するクラス
    /// </summary>
    internal class M2GUnitManager : IDisposable
    {
        /// <summary>
        /// 自身のインスタンス
        /// </summary>
        private static M2GUnitManager m_instance = null;

        /// <summary>
        /// CDZClientlib2
        /// </summary>
        private readonly CDZClientlib2 dz;

        /// <summary>
        /// 最後のエラー番号
        /// </summary>
        protected uint lastError = 0;

        /// <summary>
        /// キャンセルフラグ
        /// </summary>
        /// <remarks>
        /// キャンセルが中断になったときに読込時と書込時の後処理が違うのでそれを分けるためのフラグ
        /// true:キャンセルされた、false:キャンセルされていない
        /// </remarks>
        protected bool CancelFlag = false;

        /// <summary>
        /// インスタンスを取得する
        /// </summary>
        /// <param name="M2GModel">M2GModel名</param>
        /// <returns></returns>
        public static M2GUnitManager GetInstance(string M2GModel)
        {
            // まだ未作成ならインスタンスをつくる
            if (m_instance == null)
            {
                // Only the first call creates the object; later calls return it and ignore their
                // model name, so a different model cannot be chosen once the instance exists.
                m_instance = new M2GUnitManager(M2GModel);
            }
            return m_instance;
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        /// <param name="M2GModel">M2Gのモデル名</param>
        private M2GUnitManager(string M2GModel)
        {
            // DZClientlib2を初期化
            dz = new CDZClientlib2();
            // When client initialization fails, the client is disposed and set to null, which the
            // readonly field allows inside the constructor; the other methods test for this null.
            if (!Initialize(M2GModel))
            {
                dz.Dispose();
                dz = null;
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="M2GModel">M2Gのモデル名</param>
        /// <returns>初期化の成否（初期化OK:TRUE）</returns>
        private bool Initialize(string M2GModel)
        {
            bool OK = true;
            // The client is initialized with a zero handle, a zero value, a null argument, the
            // fixed "M2GCPU" string and the model name; any result other than DZCLILIB_SUCCESS
            // counts as failure.
            if (dz == null)
            {
                OK = false;
            }
            else if (dz.Initialize(System.IntPtr.Zero, 0, null,
                                            "M2GCPU", M2GModel)
                                            != CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                OK = false;
            }
            return OK;
        }

        /// <summary>
        /// DZCLIlib接続開始処理
        /// </summary>
        /// <returns>通信成否</returns>
        public InputAssistEnums.CommResult Open()
        {
            InputAssistEnums.CommResult retResult = InputAssistEnums.CommResult.Success;

            if (dz == null)
            {
                retResult = InputAssistEnums.CommResult.SystemError;
            }
            else if (!dz.M2GOpen())
            {
                retResult = InputAssistEnums.CommResult.CommFailed;
            }
            return retResult;
        }

        /// <summary>
        /// DZCLIlib接続終了処理
        /// </summary>
        /// <returns>成否（成功:TRUE）</returns>
        public bool Close()
        {
            bool OK = false;
            if (dz != null)
            {
                // The client's own close result is returned; without a client the result is false.
                OK = dz.M2GClose();
            }
            return OK;
        }

        /// <summary>
        /// ドライブ設定処理
        /// </summary>
        /// <param name="drive">ドライブ番号</param>
        /// <returns>通信成否</returns>
        public InputAssistEnums.CommResult SetDriveNo(InputAssistEnums.PLCDriveNo drive)
        {

            int OK = 0;

            if (dz != null)
            {
                // DZCLIのドライブ情報を設定する
                dz.SetDriveData((ushort)drive);
            }

            // OK is never changed, so the return value is the CommResult whose numeric value is 0,
            // whether or not a client exists; the drive is applied only when one does.
            return (InputAssistEnums.CommResult)OK;
        }

        /// <summary>
        /// ファイルを読出す処理(Bynaryファイル用)
        /// </summary>
        /// <param name="drive">ドライブ番号</param>
        /// <param name="fileName">PLCファイル名</param>
        /// <param name="datas">ファイル内容</param>
        /// <returns>M2Gとの通信結果</returns>
        public InputAssistEnums.CommResult ReadFile(InputAssistEnums.PLCDriveNo drive, string fileName, out byte[] datas)
        {
            // 出力データを初期化する
            datas = null;
            InputAssistEnums.CommResult comRslt = InputAssistEnums.CommResult.Success;

            // lmemRslt starts as success so that the argument and no-client branches keep their
            // own result: the error mapping below runs only when a client call actually failed.
            long lmemRslt = CDZClientlibErr.DZCLILIB_SUCCESS;

            if (String.IsNullOrEmpty(fileName))
            {
                comRslt = InputAssistEnums.CommResult.ArgsError;
            }
            else if (dz == null)
            {
                comRslt = InputAssistEnums.CommResult.SystemError;
            }
            else
            {
                // CDZClintlibのドライブ設定処理
                comRslt = this.SetDriveNo(drive);

                // The drive is set on the client before the binary read starts, and the result of
                // SetDriveNo becomes the return value when every later client call succeeds.
                ushort command = (ushort)CREOType.CREO_BINARY;	// バイナリかを示す
                // PLCファイル名をセットする
                lmemRslt = dz.M2GReadFile(fileName, command);

                // ファイル読込み
                if (lmemRslt == CDZClientlibErr.DZCLILIB_SUCCESS)
                {
                    // After the read starts, the size is fetched and that many bytes are copied
                    // into a new buffer from start address 0; datas stays null unless all three
                    // client calls succeed.
                    int size = 0;
                    // サイズ取得
                    lmemRslt = dz.M2GGetSize(ref size);
                    if (lmemRslt == CDZClientlibErr.DZCLILIB_SUCCESS)
                    {
                        // メモリをallocation
                        byte[] tmpData = new byte[size];
                        int startAddress = 0;
                        lmemRslt = dz.M2GGetDataFile(ref startAddress, ref size, ref tmpData);

                        if (lmemRslt == CDZClientlibErr.DZCLILIB_SUCCESS)
                        {
                            datas = tmpData;
                        }
                    }
                }
            }

            // Any failed client call replaces the earlier result here: codes that pass IsCommError
            // become CommFailed and every other code becomes ReadError.
            if (lmemRslt != CDZClientlibErr.DZCLILIB_SUCCESS)
            {
                if (IsCommError(lmemRslt))
                {
                    comRslt = InputAssistEnums.CommResult.CommFailed;
                }
                else
                {
                    // 通信エラーでない場合は読込みエラー
                    comRslt = InputAssistEnums.CommResult.ReadError;
                }
            }
            return comRslt;

        }

        /// <summary>
        /// エラー値が通信エラーかを判定する
        /// 
        /// 25165824:(HEX)1800000番台の通信エラーかどうか
        /// </summary>
        /// <param name="errCode"></param>
        /// <returns></returns>
        private bool IsCommError(long errCode)
        {
            bool isCommError = false;

            // Both mask bits must be set: a code that contains 0x1800000 in full counts as a
            // communication error, while one with only 0x1000000 or only 0x800000 set does not.
            if (25165824 == ((long)errCode & 25165824))
            {
                isCommError = true;
            }
            return isCommError;
        }

        /// <summary>
        /// 入力支援通信設定処理
        /// </summary>
        /// <param name="lUnitType">ユニットタイプ</param>
        /// <param name="lProtocolType">プロトコルタイプ</param>
        /// <param name="lpszHostAddress">ホストアドレス</param>
        /// <param name="lIONumber">I/O番号</param>
        /// <param name="lTimeOut">タイムアウト時間</param>
        /// <param name="wRetryCnt">リトライ回数</param>
        /// <param name="multiSetting">局番値</param>
        /// <param name="portNumber">データ送信先ポート番号</param>
        /// <param name="baudRate">L26CPU-BT、RD75となるRS232Cの通信速度</param>
        /// <param name="destinationPortNumber">送信先ポート番号</param>
        /// <returns>設定成否</returns>
        public InputAssistEnums.CommResult InputAssistSetCnctInfo(
                     int lUnitType,
                     int lProtocolType,
                     string lpszHostAddress,
                     int lIONumber,
                     int lTimeOut,
                     ushort wRetryCnt,
                     int multiSetting,
                     int portNumber,
                     int baudRate,
                     int destinationPortNumber)
        {
            InputAssistEnums.CommResult ret = InputAssistEnums.CommResult.Success;

            if (dz == null)
            {
                ret = InputAssistEnums.CommResult.SystemError;
            }
            else
            {
                uint retmentcd = dz.InputAssistSetCnctInfo(lUnitType,
                     lProtocolType,
                     lpszHostAddress,
                     lIONumber,
                     lTimeOut,
                     wRetryCnt,
                     multiSetting,
                     portNumber,
                     baudRate,
                     destinationPortNumber);

                // Any nonzero return from the client is reported as SystemError, and its specific
                // value is not kept.
                if (retmentcd != 0)
                {
                    ret = InputAssistEnums.CommResult.SystemError;
                }

            }
            return ret;
        }

        #region IDisposerメンバ
        public void Dispose()
        {
            if (dz != null)
            {
                // Terminate is called on the client before it is disposed.
                dz.Terminate();
                dz.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// M2Gに対しての通信の初期化を行う
        /// </summary>
        /// <returns>Falseを返す場合:エラーによる通信開始中止</returns>
        public bool M2GConnect()
        {
            if (dz == null)
            {
                return false;
            }
            bool enableMixunitProcess = false;
            // lastError is reset at each connect attempt, and no other method of this class writes
            // it.
            lastError = 0;

            uint retmentcd = dz.CheckPLCType();
            // Only a CheckPLCType result of 0 leads to opening; DNaviZERO_NO_SUPPORT_CPU returns
            // false at once, and any other nonzero code also ends in false below.
            if (retmentcd == 0)
            {                
                enableMixunitProcess = true;
            }
            else if (retmentcd == CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU)
            {
                return false;
            }

            if (enableMixunitProcess)
            {
                // M2GOpen turns Open's CommResult into a bool, so SystemError and CommFailed both
                // come out as false.
                enableMixunitProcess = M2GOpen();
            }

            if (!enableMixunitProcess)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 入力支援通信初期化
        /// </summary>
        /// <returns></returns>
        private bool M2GOpen()
        {
            InputAssistEnums.CommResult retmentcd = Open();
            bool ret = true;
            // Success is recognised by the numeric value 0, the same value SetDriveNo returns.
            if ((int)retmentcd == 0)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// DZCLIlib接続終了処理
        /// </summary>
        /// <returns>成否（成功:TRUE）</returns>
        public bool M2GClose()
        {
            return Close();
        }       

        /// <summary>
        ///  CPU種類コードを取得する
        /// </summary>
        /// <param name="lunitcode">ユニット形名コード</param>
        /// <returns></returns>
        public bool GetUnitCode(out uint lunitcode)
        {
            uint unitcode = 0;
            bool okret = false;
            if (null != dz)
            {                
                // unitcode stays 0 when there is no client, giving an out value of 0 and a false
                // result; otherwise both come from GetCpuTypeCode.
                okret = dz.GetCpuTypeCode(ref unitcode);
            }
            lunitcode = unitcode;
            return okret;
        }
    }
}
