/*
 * Reads, writes and deletes Windows registry values under CurrentUser and LocalMachine that hold
 * application paths, the install language, a per-user path code, consent state, web server
 * settings and the last sync time. The private helpers open the hive with a 64- or 32-bit view
 * picked from the operating system's bitness, then open or create the subkey, and dispose what
 * they opened in finally. They turn exceptions into a default value, -1, false or silence. The
 * public accessors build on them: several getters try one key path, then another, and some of
 * them, when every lookup comes back empty, derive a value and write it back through the matching
 * setter so the next read finds it. GetAppMain feeds the derived SydalixTask, PrisaVel and help
 * paths, so its fallback also decides theirs.
 */
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.XML.XMLStruct;
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.Registry
{
    /// <summary>
    /// レジストリ、アクセス用クラス
    /// </summary>
    public class RegistryManager
    {
        #region レジストリ共通処理
        #region レジストリ情報取得（文字列型）
        /// <summary>
        /// レジストリ内、文字列変数を取得する。
        /// </summary>
        /// <param name="hive">[IN]RegistryHive.CurrentUser or RegistryHive.LocalMachine</param>
        /// <param name="keyName">[IN]</param>
        /// <param name="variableName">[IN]</param>
        /// <param name="defaultValue">[IN]</param>
        /// <returns></returns>
        static private string GetRegistryStringValue(RegistryHive hive, string keyName, string variableName, string defaultValue = "")
        {
            string value = "";
            RegistryKey regKey;
            // The view follows the operating system, not the process, so a 32-bit process on
            // 64-bit Windows still sees the native 64-bit layout without WOW64 redirection;
            // callers such as GetAppMain therefore probe two separately named key paths
            // themselves.
            if (Environment.Is64BitOperatingSystem)
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
            }
            else
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry32);
            }

            try
            {
                // HasRegistryKey opens the hive again and confirms that both the subkey and the
                // value exist, so child below is non-null; with an empty name it only checks the
                // subkey, and GetValue then reads the key's unnamed default value, which
                // GetServerPath and GetAdobeSoftwareExePath use by passing an empty name.
                if (HasRegistryKey(hive, keyName, variableName))
                {
                    using (RegistryKey child = regKey.OpenSubKey(keyName))
                    {
                        // The cast throws InvalidCastException when the stored value isn't a
                        // string, such as a REG_DWORD; the catch below turns that into
                        // defaultValue, as it does for access errors.
                        value = (string)child.GetValue(variableName, defaultValue);
                    }
                }
                else
                {
                    value = defaultValue;
                }
            }
            catch
            {
                value = defaultValue;
            }
            finally
            {
                // Only the base key is released here; the subkey is released by the using block
                // above.
                regKey.Dispose();
            }

            return value;
        }
        #endregion

        #region レジストリ内、整数変数情報取得
        /// <summary>
        /// レジストリ内、整数変数情報取得
        /// </summary>
        /// <param name="hive">[IN]RegistryHive.CurrentUser or RegistryHive.LocalMachine</param>
        /// <param name="keyDirectory">[IN]</param>
        /// <param name="variableName">[IN]</param>
        /// <param name="defaultValue">[IN]</param>
        /// <returns></returns>
        static private int GetRegistryIntValue(RegistryHive hive, string keyDirectory, string variableName, int defaultValue = 0)
        {
            int value = 0;
            RegistryKey regKey;
            if (Environment.Is64BitOperatingSystem)
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
            }
            else
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry32);
            }

            try
            {
                if (HasRegistryKey(hive, keyDirectory, variableName))
                {
                    using (RegistryKey child = regKey.OpenSubKey(keyDirectory))
                    {
                        // Unboxing to int succeeds only for a REG_DWORD; a REG_SZ holding the text
                        // of a number throws and the catch returns defaultValue, so integer
                        // settings must be written as int, as SetServerPort does.
                        value = (int)child.GetValue(variableName, defaultValue);
                    }
                }
                else
                {
                    value = defaultValue;
                }
            }
            catch
            {
                value = defaultValue;
            }
            finally
            {
                regKey.Dispose();
            }

            return value;
        }
        #endregion

        #region レジストリ内、Unix時間保持の時刻を取得する。
        /// <summary>
        /// レジストリ内、Unix時間保持の時刻を取得する。
        /// </summary>
        /// <param name="hive">[IN]RegistryHive.CurrentUser or RegistryHive.LocalMachine</param>
        /// <param name="keyDirectory">[IN]</param>
        /// <param name="variableName">[IN]</param>
        /// <returns></returns>
        static private long GetRegistryLongValue(RegistryHive hive, string keyDirectory, string variableName)
        {
            // -1 is the sentinel for a missing or unreadable value, which GetAutoSyncTime tests to
            // decide whether to seed the value.
            long value = -1;
            RegistryKey regKey;
            if (Environment.Is64BitOperatingSystem)
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
            }
            else
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry32);
            }

            try
            {
                if (HasRegistryKey(hive, keyDirectory, variableName))
                {
                    using (RegistryKey child = regKey.OpenSubKey(keyDirectory))
                    {
                        // Convert.ToInt64 accepts a REG_DWORD, a REG_QWORD or a numeric string, so
                        // a long written by SetRegistryValue in its text form reads back; a
                        // non-numeric string throws FormatException and yields -1. The GetValue
                        // fallback, the epoch in Unix seconds, applies only if the value vanishes
                        // between the existence check and this read.
                        value = Convert.ToInt64(child.GetValue(variableName, IxleRioUtility.ToUnixTime(IxleRioUtility.UNIX_EPOCH, CommonConstants.TimeScale.Seconds)));
                    }
                }
                else
                {
                    value = -1;
                }
            }
            catch
            {
                value = -1;
            }
            finally
            {
                regKey.Dispose();
            }

            return value;
        }
        #endregion

        #region レジストリ内、変数を設定する。
        /// <summary>
        /// レジストリ内、変数を設定する
        /// </summary>
        /// <param name="hive">[IN]RegistryHive.CurrentUser or RegistryHive.LocalMachine</param>
        /// <param name="keyDirectory">[IN]</param>
        /// <param name="variableName">[IN]</param>
        /// <param name="value">[IN]</param>
        static private void SetRegistryValue(RegistryHive hive, string keyDirectory, string variableName, object value)
        {
            RegistryKey regKey;
            if (Environment.Is64BitOperatingSystem)
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
            }
            else
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry32);
            }

            try
            {
                // CreateSubKey opens the key for writing and creates any missing part of the path,
                // so a setter works on a fresh install; if the write is refused, for example under
                // LocalMachine without elevation, the empty catch swallows it and the caller gets
                // no signal.
                using (RegistryKey child = regKey.CreateSubKey(keyDirectory))
                {
                    // Without an explicit RegistryValueKind the stored kind follows the object: an
                    // int becomes REG_DWORD and a string REG_SZ, while a 64-bit integer such as
                    // the one from SetAutoSyncTime is stored as its string form.
                    child.SetValue(variableName, value);
                }
            }
            catch
            {
            }
            finally
            {
                regKey.Dispose();
            }
        }
        #endregion

        #region レジストリキー情報を確認する。
        /// <summary>
        /// レジストリキー情報を確認する。
        /// </summary>
        /// <param name="hive">[IN]RegistryHive.CurrentUser or RegistryHive.LocalMachine</param>
        /// <param name="keyDirectory">[IN]</param>
        /// <param name="variableName">[IN]</param>
        static public bool HasRegistryKey(RegistryHive hive, string keyDirectory, string variableName = null)
        {
            // False covers a missing key, a missing value and any exception alike, so callers
            // can't tell absence from an access failure.
            bool result = false;
            RegistryKey regKey;
            if (Environment.Is64BitOperatingSystem)
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
            }
            else
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry32);
            }

            RegistryKey child = null;
            try
            {
                // OpenSubKey opens read-only and returns null rather than throwing when the subkey
                // doesn't exist.
                child = regKey.OpenSubKey(keyDirectory);

                if (child != null)
                {
                    if (!string.IsNullOrWhiteSpace(variableName))
                    {
                        // GetValue returns null only when the value is absent; a value that exists
                        // but holds an empty string still counts as present.
                        if (child.GetValue(variableName) != null)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
            }
            finally
            {
                // child stays null when the subkey was missing or OpenSubKey threw, so it is
                // disposed with the null-conditional operator.
                child?.Dispose();
                regKey.Dispose();
            }

            return result;
        }
        #endregion

        #region 指定したレジストリキーから変数情報を削除する
        /// <summary>
        /// 指定したレジストリキーから変数情報を削除する
        /// </summary>
        /// <param name="hive">[IN]RegistryHive.CurrentUser or RegistryHive.LocalMachine</param>
        /// <param name="keyDirectory">[IN]</param>
        /// <param name="variableName">[IN]</param>
        static private bool DeleteRegistryVariable(RegistryHive hive, string keyDirectory, string variableName)
        {
            //変数内容
            bool result = false;
            RegistryKey regKey;
            string logMessage = "";

            if (Environment.Is64BitOperatingSystem)
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
            }
            else
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry32);
            }

            RegistryKey child = null;
            try
            {
                // The subkey is opened writable because DeleteValue needs write access; a refused
                // open throws and lands in the catch, which logs the failure.
                child = regKey.OpenSubKey(keyDirectory, true);

                if (child != null)
                {
                    if (!string.IsNullOrWhiteSpace(variableName))
                    {
                        // Checking GetValue first keeps DeleteValue from throwing on a missing
                        // value and gives that case its own log message.
                        if (child.GetValue(variableName) != null)
                        {
                            child.DeleteValue(variableName);
                            child.Close();

                            // result becomes true only on this path; every other outcome,
                            // including an empty or whitespace variableName, returns false.
                            result = true;

                            logMessage = string.Format("指定したレジストリキー（{0}）内の変数（{1}）を削除しました。"
                                    , keyDirectory, variableName);
                        }
                        else
                        {
                            logMessage = string.Format("指定したレジストリキー（{0}）内の変数（{1}）が存在しなかったため変数削除をキャンセルしました。"
                                   , keyDirectory, variableName);
                        }
                    }
                    else
                    {
                        logMessage = string.Format("指定された変数が空文字もしくは指定されていないため指定したレジストリキー（{0}）内の変数削除をキャンセルしました。"
                            , keyDirectory);
                        result = false;
                    }
                }
                else
                {
                    logMessage = string.Format("削除対象の変数（{0}）が属しているキー（{1}）が存在しなかったため変数の削除に失敗しました。"
                           , variableName, keyDirectory);

                }
            }
            catch (Exception)
            {
                logMessage = string.Format("指定したレジストリキー内の変数の削除に失敗しました。keyDirectory:{0} variableName：{1}"
                        , keyDirectory, variableName);
            }
            finally
            {
                child?.Dispose();
                regKey.Dispose();

                // Each branch of the try and the catch sets a message, so a call that gets past
                // OpenBaseKey writes exactly one application log entry, after both keys are
                // released.
                if (!string.IsNullOrWhiteSpace(logMessage))
                {
                    //GDRアプリケーションログ書き込み
                    IxleRioUtility.WriteApplicationLog(logMessage);
                }
            }

            return result;
        }
        #endregion

        #region 指定したレジストリキーから子キーを削除する

        /// <summary>
        /// 指定したレジストリキーから子キーを削除する
        /// </summary>
        /// <param name="hive">[IN]RegistryHive.CurrentUser or RegistryHive.LocalMachine</param>
        /// <param name="keyDirectory">[IN]</param>
        /// <param name="keyName">[IN]</param>
        /// <returns></returns>
        static private bool DeleteRegistryKey(RegistryHive hive, string keyDirectory, string keyName)
        {
            // Unlike DeleteRegistryVariable, this writes no log; the caller only sees the returned
            // bool.
            bool result = false;
            RegistryKey regKey;
            if (Environment.Is64BitOperatingSystem)
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
            }
            else
            {
                regKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry32);
            }

            try
            {
                // The parent is opened writable so its subtree can be removed; a missing parent
                // returns false.
                RegistryKey parentKey = regKey.OpenSubKey(keyDirectory, true);
                if (parentKey != null)
                {
                    // DeleteSubKeyTree removes keyName together with all its subkeys and values;
                    // it throws ArgumentException when keyName doesn't exist, which the catch
                    // reports as false.
                    parentKey.DeleteSubKeyTree(keyName);
                    parentKey.Close();

                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                regKey.Dispose();
            }

            return result;
        }
        #endregion
        #endregion
        #region APP共通情報ルートキー情報取得
        #region SyriRiaのファイルパス
        /// <summary>
        /// SyriRiaのファイルパス
        /// </summary>
        static public string GetAppMain()
        {
            // Reads the LocalMachineViewerRegistry32 path first and the
            // LocalMachineViewerRegistry64 path second; a missing, unreadable, non-string or empty
            // value moves on to the next step.
            string value = "";

            //App情報取得（LocalMachine）;
            value = RegistryManager.GetRegistryStringValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineViewerRegistry32
                                                            , CommonConstants.AppMainKeyName, "");
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            // 見つからない時はWOW6432を見る
            value = RegistryManager.GetRegistryStringValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineViewerRegistry64
                                                            , CommonConstants.AppMainKeyName, "");
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            // 取得失敗であれば現在のexeのパスを取得する
            value = Assembly.GetExecutingAssembly().Location;
            SetAppMain(value);
            return value;
        }

        static public void SetAppMain(string value)
        {
            // The value goes to the 64-named path on a 64-bit OS and to the 32-named path
            // otherwise; GetAppMain reads both, so a stored value is found on the next call
            // whichever branch ran.
            if (Environment.Is64BitOperatingSystem)
            {
                SetRegistryValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineViewerRegistry64
                    , CommonConstants.AppMainKeyName, value);
            }
            else
            {
                SetRegistryValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineViewerRegistry32
                    , CommonConstants.AppMainKeyName, value);
            }
        }
        #endregion

        #region 言語
        /// <summary>
        /// 言語
        /// </summary>
        static public string GetInstallLang()
        {
            string value = "";

            //App情報取得（LocalMachine）;
            value = RegistryManager.GetRegistryStringValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineViewerRegistry32
                                                            , CommonConstants.InstallLangKeyName, "");
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            // 見つからない時はWOW6432を見る
            value = RegistryManager.GetRegistryStringValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineViewerRegistry64
                                                            , CommonConstants.InstallLangKeyName, "");
            // When both lookups are empty this returns an empty string and writes nothing back,
            // unlike GetAppMain.
            return value;
        }

        static public void SetInstallLang(string value)
        {
            if (Environment.Is64BitOperatingSystem)
            {
                SetRegistryValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineViewerRegistry64
                    , CommonConstants.InstallLangKeyName, value);
            }
            else
            {
                SetRegistryValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineViewerRegistry32
                    , CommonConstants.InstallLangKeyName, value);
            }
        }

        #endregion

        #region SydalixTask.exeのファイルパス
        /// <summary>
        /// SydalixTask.exeのファイルパス
        /// </summary>
        static public string GetSydalixTaskPath()
        {
            // The data-share lookups here try the 64-named path before the 32-named one, the
            // reverse of GetAppMain and GetInstallLang.
            string value = "";

            //Registry取得（LocalMachine, データ共有);
            value = RegistryManager.GetRegistryStringValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineDataShareRegistry64
                                                            , CommonConstants.SydalixTaskPathKeyName);
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            // 見つからない時はWOW6432を見る
            value = RegistryManager.GetRegistryStringValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineDataShareRegistry32
                                                            , CommonConstants.SydalixTaskPathKeyName);
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Falls back to a sibling of the main executable: for a main path of C:\App\Main.exe
            // this yields C:\App\SydalixTask.exe, which is then stored; GetAppMain may itself
            // write its own value along the way.
            value = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(GetAppMain()), "SydalixTask.exe");
            SetSydalixTaskPath(value);
            return value;
        }

        /// <summary>
        /// SydalixTask.exeのファイルパス
        /// </summary>
        static public void SetSydalixTaskPath(string value)
        {
            if (Environment.Is64BitOperatingSystem)
            {
                SetRegistryValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineDataShareRegistry64
                    , CommonConstants.SydalixTaskPathKeyName, value);
            }
            else
            {
                SetRegistryValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineDataShareRegistry32
                    , CommonConstants.SydalixTaskPathKeyName, value);
            }
        }
        #endregion

        #region PrisaVel.exeのファイルパス
        /// <summary>
        /// PrisaVel.exeのファイルパス
        /// </summary>
        static public string GetPrisaVelPath()
        {
            string value = "";

            //Registry取得（LocalMachine, データ共有);
            value = RegistryManager.GetRegistryStringValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineDataShareRegistry64
                                                            , CommonConstants.PrisaVelPathKeyName);
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            // 見つからない時はWOW6432を見る
            value = RegistryManager.GetRegistryStringValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineDataShareRegistry32
                                                            , CommonConstants.PrisaVelPathKeyName);
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Same derivation as the SydalixTask path, with PrisaVel.exe as the file name.
            value = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(GetAppMain()), "PrisaVel.exe");
            SetPrisaVelPath(value);
            return value;
        }

        static public void SetPrisaVelPath(string value)
        {
            if (Environment.Is64BitOperatingSystem)
            {
                SetRegistryValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineDataShareRegistry64
                    , CommonConstants.PrisaVelPathKeyName, value);
            }
            else
            {
                SetRegistryValue(RegistryHive.LocalMachine, CommonConstants.LocalMachineDataShareRegistry32
                    , CommonConstants.PrisaVelPathKeyName, value);
            }
        }
        #endregion

        #region helpフォルダパス
        /// <summary>
        /// helpフォルダパス
        /// </summary>
        static public string GetHelpDirectoryPath()
        {
            // Derived on each call and never stored; it follows whatever GetAppMain returns,
            // including its assembly-location fallback and the write-back that comes with it.
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(GetAppMain()), "help");
        }
        #endregion
        #endregion

        #region ユーザ情報ルートキー情報
        #region 同時に起動した場合の重複対策用ユーザパスコード
        /// <summary>
        /// 同時に起動した場合の重複対策用ユーザパスコード
        /// </summary>
        static public string GetUserPathCode()
        {
            // The code is created at most once per user under CurrentUser: later calls return the
            // stored value even if a folder with that name has appeared since.
            string userPathCode;
            //App情報取得（CurrentUser）;
            string wkCode = RegistryManager.GetRegistryStringValue(RegistryHive.CurrentUser
                , CommonConstants.AppRegistry, CommonConstants.UserPathCodekey);
            //レジストリの中身が空の場合
            if (string.IsNullOrEmpty(wkCode))
            {
                //レジストリに保存するuserの値を作成する
                string temp_userPathCode = CreateUserPathCode();

                //保存場所と日付＋独自数字を結合したものを保存
                SetUserPathCode(temp_userPathCode);
                // The new code is stored before it is returned, so the next call reads it instead
                // of scanning folders; if the write fails silently, the next call scans again and
                // may produce a different code.
                userPathCode = temp_userPathCode;
            }
            //登録されていた場合
            else
            {
                //結果としてこれが返る
                userPathCode = wkCode;
            }
            return userPathCode;
        }

        /// <summary>
        /// レジストリに保存するuserの値を作成する日付　＋　独自数字
        /// </summary>
        private static string CreateUserPathCode()
        {
            // With D as today's local date in yyyyMMdd form, the loop tries D0, D1, D2 and so on
            // under the Users folder of the configured local database path and returns the first
            // name that isn't an existing directory. The counter is appended without padding, so
            // D9 is followed by D10. Only directories are checked; a plain file with that name
            // doesn't count as taken.
            string result = "";

            //データベースの保存ディレクトリの場所
            ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting();
            //今日の日時を取得
            string today = DateTime.Now.ToString("yyyyMMdd");
            //数値は初期"０"
            int num = 0;
            //データベースが保存されているディレクトリの場所
            string userNameDirPath = Path.Combine(viewerSetting.DatabaseSetting.LocalDataBasePath, CommonConstants.RootDatabaseFolderName
               , CommonConstants.UsersFolderName);
            //resultの値があるかどうかを判定する
            //userフォルダの中に「本日の日付＋独自数字」のフォルダがなかったらresul結果として日付＋独自数字を返す
            while (string.IsNullOrEmpty(result))
            {
                //日付＋独自数字
                string temp = today + num.ToString();
                //viewerSetting.xmlで設定さているUserフォルダの中に本日の日付＋独自数字がなかったら
                if (!Directory.Exists(Path.Combine(userNameDirPath, temp)))
                {
                    //結果内容にこの文字列を返す
                    result = temp;
                }

                //存在しているディレクトリだった場合
                else
                {
                    // An existing folder means that code is taken; the loop ends at the first free
                    // number.
                    num++;
                }
            }
            return result;
        }

        /// <summary>
        /// 同時に起動した場合の重複対策用ユーザパスコード
        /// </summary>
        static public void SetUserPathCode(string value)
        {
            SetRegistryValue(RegistryHive.CurrentUser, CommonConstants.AppRegistry
                , CommonConstants.UserPathCodekey, value);
        }
        #endregion

        #region HTTPからSSLに通信方式を変更した場合にレジストリに残っているHTTPのPort情報を削除するのに使われる
        /// <summary>
        /// HTTPからSSLに通信方式を変更した場合にレジストリに残っているHTTPのPort情報を削除するのに使われる
        /// </summary>
        static public int GetNoUsedHttpSSL()
        {
            // A missing value and a value that isn't a REG_DWORD both come back as 0.
            return RegistryManager.GetRegistryIntValue(RegistryHive.CurrentUser
               , CommonConstants.AppRegistry, CommonConstants.NoUsedHttpSSLKeyVariableName);
        }
        /// <summary>
        /// HTTPからSSLに通信方式を変更した場合にレジストリに残っているHTTPのPort情報を削除
        /// </summary>
        static public void DeleteNoUsedHttpSSL()
        {
            // The bool result is dropped; the outcome is visible only in the application log that
            // DeleteRegistryVariable writes.
            DeleteRegistryVariable(RegistryHive.CurrentUser
                , CommonConstants.AppRegistry, CommonConstants.NoUsedHttpSSLKeyVariableName);
        }
        #endregion

        #region 不明なレジストリキーを削除する
        /// <summary>
        /// 不明なレジストリキーを削除する
        /// </summary>
        static public void DeleteAcrobatkeyALLDelete()
        {
            // Removes the AcrobatKeyName subkey of AppRegistry with its whole subtree; a missing
            // key or a failure is ignored and, unlike the variable deletes, nothing is logged.
            DeleteRegistryKey(RegistryHive.CurrentUser
                , CommonConstants.AppRegistry, CommonConstants.AcrobatKeyName);
        }
        #endregion

        #region 通知センターの「このメッセージをもう一度表示しない」というチェック項目の情報を永続化
        /// <summary>
        /// 通知センターのチェック項目情報を取得
        /// </summary>
        /// <returns>int</returns>
        static public int GetHideMsg()
        {
            // Reads from EManualAcrobatKeyDirectory rather than AppRegistry; 0 means the value is
            // missing or not stored as a REG_DWORD.
            return RegistryManager.GetRegistryIntValue(RegistryHive.CurrentUser
               , CommonConstants.EManualAcrobatKeyDirectory, CommonConstants.HideMsgKeyVariableName);
        }
        /// <summary>
        /// 通知センターのチェック項目情報を削除
        /// </summary>
        static public void DeleteHideMsg()
        {
            // The delete result is ignored; DeleteRegistryVariable logs what happened.
            DeleteRegistryVariable(RegistryHive.CurrentUser
                , CommonConstants.EManualAcrobatKeyDirectory, CommonConstants.HideMsgKeyVariableName);
        }
        #endregion

        #region データ削除時のGDPR認可情報取得
        /// <summary>
        /// データ削除時のGDPR認可情報を取得
        /// </summary>
        /// <returns>int</returns>
        static public int GetGdprAgree()
        {
            // The default is the numeric value of AgreeStatus.NotAnswer as text, so a missing
            // value, or one stored as a non-string kind, parses back to NotAnswer.
            string UserPathCodeValue = Convert.ToString((int)CommonConstants.AgreeStatus.NotAnswer);
            // SetGdprAgree stores the status as a string, so it is read as a string and parsed; a
            // stored string that isn't an integer makes Convert.ToInt32 throw FormatException out
            // of this method, since nothing here catches it.
            return Convert.ToInt32
                (RegistryManager.GetRegistryStringValue(RegistryHive.CurrentUser, AppRegistry, CommonConstants.GdprAgreeCodeKey, UserPathCodeValue));
        }
        #endregion

        #region データ削除時のGDPR認可情報を保存
        /// <summary>
        /// データ削除時のGDPR認可情報を保存
        /// </summary>
        /// <param name="agreeStatus">認可情報が格納されている列挙型AgreeStatus</param>
        static public void SetGdprAgree(CommonConstants.AgreeStatus agreeStatus)
        {
            int enumValue = (int)agreeStatus;
            // The enum is stored as the text of its integer, so a member whose value is 1 is
            // written as the string 1, which GetGdprAgree parses back.
            SetRegistryValue(RegistryHive.CurrentUser, AppRegistry, CommonConstants.GdprAgreeCodeKey, Convert.ToString(enumValue));
        }
        #endregion

        #region データ削除時のGDPR認可日時を取得する
        /// <summary>
        /// データ削除時のGDPR認可日時を取得する
        /// </summary>
        /// <returns>string</returns>
        static public string GetGdprAgreeDate()
        {
            string retVal;
            string registerdInfo = RegistryManager.GetRegistryStringValue(RegistryHive.CurrentUser, AppRegistry, CommonConstants.GdprAgreeDateCodekey);
            // Empty or whitespace-only values are reported as null, so callers test for null to
            // learn that no date was recorded.
            if (!string.IsNullOrWhiteSpace(registerdInfo))
            {
                retVal = registerdInfo;
            }
            else
            {
                retVal = null;
            }
            return retVal;
        }
        #endregion

        #region データ削除時のGDPR認可日時を保存する
        /// <summary>
        /// データ削除時のGDPR認可日時を保存する
        /// </summary>
        static public void SetGdprAgreeDateNow()
        {
            // Stores the local date only, as yyyyMMdd text with no time of day; a second call on
            // the same day writes the same value.
            string today = DateTime.Now.ToString("yyyyMMdd");
            SetRegistryValue(RegistryHive.CurrentUser, AppRegistry, CommonConstants.GdprAgreeDateCodekey, today);
        }
        #endregion

        #region Webサーバに接続に必要な情報をレジストリから取得する
        /// <summary>
        /// Webサーバの実行ファイルパスの取得
        /// </summary>
        /// <remarks>
        /// Registoryにあり、そのファイルが存在すればそれを利用する。
        /// なければリリース時のファイルパスを使用し、Registoryに保存する。
        /// </remarks>
        /// <returns></returns>
        static public string GetServerPath()
        {
            string result;

            // The release path is computed, and logged, on every call, even when the registry
            // value ends up being used.
            string releasePath = GetWebServiceServerPathForRelease();
            //もしレジストリを取得できた場合
            string regString = RegistryManager.GetRegistryStringValue(RegistryHive.CurrentUser, WebServerRegistry, "", "");
            // The value name is empty, so this reads the key's unnamed default value written by
            // SetServerPath. The first else binds to the inner if: a stored path whose file is
            // missing is replaced by the release path, just as an empty value is.
            if (!string.IsNullOrWhiteSpace(regString))
                if (OperateFolder.ExistsFile(regString))
                    result = regString;     //Registoryから取得
                else
                {
                    SetServerPath(releasePath);
                    result = releasePath;   //リリースと同じファイルパスとする。
                }
            else
            {
                SetServerPath(releasePath);
                result = releasePath;       //リリースと同じファイルパスとする。
            }

            return result;
        }
        static public void SetServerPath(string value)
        {
            // An empty name writes the key's unnamed default value, the one GetServerPath reads.
            SetRegistryValue(RegistryHive.CurrentUser, WebServerRegistry, string.Empty, value);
        }
        static private string GetWebServiceServerPathForDebug()
        {
            string result;
            //現在のアプリケーションのドメインのベース ディレクトリ
            string targetPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SyriRia.exe");

            string wkPath;
            if (Directory.GetParent(Path.GetDirectoryName(targetPath)).Name == "bin")
                wkPath = Directory.GetParent(Path.GetDirectoryName(targetPath)).Name; //Templaete管理デバッグからのコールは、\bin\x64の下をベース
            else
                wkPath = Directory.GetParent(Directory.GetParent(Path.GetDirectoryName(targetPath)).FullName).FullName; //Visual Studio Debugからのコールは、\bin\x64\Debugの下をベース
            // For a base directory of X\Client\bin\x64\Debug, the parent x64 isn't named bin, so
            // wkPath is X\Client\bin and this resolves to X\SyriRiaServiceServer\bin.
            string wkPath2 = Path.Combine(Directory.GetParent(Directory.GetParent(wkPath).FullName).FullName, "SyriRiaServiceServer\\bin");

            //プロジェクトはClientServerで構成されたソリューションなので、ここでディレクトリの存在確認する。
            string debugPathX64 = Path.Combine(wkPath2, "x64", "Debug");

            string debugPathX86 = Path.Combine(wkPath2, "x86", "Debug");

            string debugPathReleaseX64 = Path.Combine(wkPath2, "Debug");

            // Candidates are tried in the order x64\Debug, x86\Debug, then Debug; the first
            // existing folder supplies mvserver.exe, and an empty string means none was found.
            if (OperateFolder.ExistsFolder(debugPathX64) == true)
                result = Path.Combine(debugPathX64, "mvserver.exe");
            else if (OperateFolder.ExistsFolder(debugPathX86) == true)
                result = Path.Combine(debugPathX86, "mvserver.exe");
            else if (OperateFolder.ExistsFolder(debugPathReleaseX64) == true)
                result = Path.Combine(debugPathReleaseX64, "mvserver.exe");
            else
                result = string.Empty;

            string debugMessage = string.Format("[DEBUG]Webサーバの実行ファイルのファイルパスの取得結果：{0}", result);

            // The result, even an empty one, goes to the application log at INFO level.
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, "", "App.xaml.cs",
                    "GetWebServiceServerPathForDebug", "", debugMessage, "");
            return result;
        }
        static private string GetWebServiceServerPathForRelease()
        {
            // The release location is fixed as mvserver.exe directly in LocalDataFolderPath and
            // isn't checked for existence here; GetServerPath stores it when the registry has no
            // usable path.
            string result = Path.Combine(CommonConstants.LocalDataFolderPath, "mvserver.exe");

            string debugMessage = string.Format("[RELEASE]Webサーバの実行ファイルのファイルパスの取得結果：{0}", result);

            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.INFO, "", "App.xaml.cs",
                    "GetWebServiceServerPathForRelease", "", debugMessage, "");

            return result;
        }


        /// <summary>
        /// Webサーバに接続するPortをレジストリから取得する。
        /// </summary>
        /// <returns></returns>
        static public int GetServerPort(int defaultValue = 0)
        {
            // Returns defaultValue when the port is missing or not stored as a REG_DWORD.
            return RegistryManager.GetRegistryIntValue(RegistryHive.CurrentUser
                , WebServerRegistry, WebServerPortCodekey, defaultValue);
        }
        static public void SetServerPort(int value)
        {
            // The int is stored as REG_DWORD, the only kind that GetServerPort's integer cast
            // reads back.
            SetRegistryValue(RegistryHive.CurrentUser, WebServerRegistry, WebServerPortCodekey, value);
        }

        static public string GetServerHostUri(string defaultValue = "")
        {
            string result;
            // A missing or blank value is replaced by defaultValue, which is also stored; with the
            // default empty defaultValue this stores an empty string, and later calls repeat the
            // write.
            string regString = RegistryManager.GetRegistryStringValue(RegistryHive.CurrentUser, WebServerRegistry, WebServerHostUriCodekey, "");
            if (!string.IsNullOrWhiteSpace(regString))
            {
                result = regString;
            }
            else
            {
                SetServerHost(defaultValue);
                result = defaultValue;

            }
            return result;
        }

        static public string GetServerHost(string defaultValue)
        {
            string result;
            // Reads the same value as GetServerHostUri but returns only the host part of an
            // absolute URI, dropping scheme, port and path; a relative or malformed string makes
            // the Uri constructor throw and defaultValue is returned. Nothing is written back
            // here.
            string regString = RegistryManager.GetRegistryStringValue(RegistryHive.CurrentUser, WebServerRegistry, WebServerHostUriCodekey, "");
            if (!string.IsNullOrWhiteSpace(regString))
            {
                try
                {
                    Uri wkUri = new Uri(regString);
                    result = wkUri.Host;
                }
                catch (Exception)
                {
                    result = defaultValue;
                }
            }
            else
            {
                result = defaultValue;
            }
            return result;
        }
        static public void SetServerHost(string value)
        {
            // Writes under WebServerHostUriCodekey, the name that GetServerHostUri and
            // GetServerHost read; GetServerHost can extract a host only if the stored text is an
            // absolute URI.
            SetRegistryValue(RegistryHive.CurrentUser, WebServerRegistry, WebServerHostUriCodekey, value);
        }

        #endregion
        #region 最終同期時間
        /// <summary>
        /// 最終同期時間
        /// </summary>
        static public long GetAutoSyncTime()
        {
            long value = GetRegistryLongValue(RegistryHive.CurrentUser, EManualDataShareRegistry, AutoSyncTimeCodeKeyName);
            // -1 means the value was missing or unreadable, and it is then seeded with the epoch
            // in Unix seconds and written back; a value that was actually stored as -1 is reset
            // the same way.
            if (value == -1)
            {
                value = IxleRioUtility.ToUnixTime(IxleRioUtility.UNIX_EPOCH, CommonConstants.TimeScale.Seconds);
                SetAutoSyncTime(value);
            }

            return value;
        }

        /// <summary>
        /// 最終同期時間
        /// </summary>
        static public void SetAutoSyncTime(long value)
        {
            // The long is stored in its string form, because SetValue without a kind maps only int
            // to REG_DWORD; GetRegistryLongValue parses it back with Convert.ToInt64.
            SetRegistryValue(RegistryHive.CurrentUser, EManualDataShareRegistry, AutoSyncTimeCodeKeyName, value);
        }
        #endregion
        #endregion

        #region Software情報ルートキー情報

        /// <summary>
        /// Probes four App Paths entries in order: AcrobatRegistryKey under the 64 path and then
        /// the 32 path, then AdobeReaderRegistryKey under the same two. Each probe reads the key's
        /// unnamed default value, and the first non-empty result wins. AcrobatRegistryKey is
        /// therefore preferred whichever path it sits under, and an empty string means none was
        /// found.
        /// </summary>
        static public string GetAdobeSoftwareExePath()
        {
            string regPath;
            string pathString;

            //64bit環境の64bitアプリのキーに存在しているレジストリファイルパス情報探し
            regPath = CommonConstants.SoftwareAppPaths64 + @"\" + AcrobatRegistryKey;
            pathString = GetRegistryStringValue(RegistryHive.LocalMachine, regPath, "", "");
            if (!string.IsNullOrEmpty(pathString))
            {
                return pathString;
            }

            //64bit環境の32bitアプリのキーに存在しているレジストリファイルパス情報探し
            regPath = CommonConstants.SoftwareAppPaths32 + @"\" + AcrobatRegistryKey;
            pathString = GetRegistryStringValue(RegistryHive.LocalMachine, regPath, "", "");
            if (!string.IsNullOrEmpty(pathString))
            {
                return pathString;
            }

            //64bit環境の64bitアプリのキーに存在しているレジストリファイルパス情報探し
            regPath = CommonConstants.SoftwareAppPaths64 + @"\" + AdobeReaderRegistryKey;
            pathString = GetRegistryStringValue(RegistryHive.LocalMachine, regPath, "", "");
            if (!string.IsNullOrEmpty(pathString))
            {
                return pathString;
            }

            //64bit環境の32bitアプリのキーに存在しているレジストリファイルパス情報探し
            regPath = CommonConstants.SoftwareAppPaths32 + @"\" + AdobeReaderRegistryKey;
            pathString = GetRegistryStringValue(RegistryHive.LocalMachine, regPath, "", "");
            if (!string.IsNullOrEmpty(pathString))
            {
                return pathString;
            }

            return string.Empty;

        }


        #endregion
    }
}
