/*
 * Writes .eres files named with a two-letter prefix plus the window handle in hex. The body is an
 * optional header line, the lines collected through Add, and an optional footer, written in code
 * page 932. FactoryClass.EresFileClass chooses a subclass by error code: the contents-reported
 * code gets the "RP" type with no header or footer, while the other-format, not-supported and
 * version-mismatch codes each get a "CR" type with its own header tag and an "<EOF>" footer.
 * Callers collect lines with Add and then call Save; GetLParam packs the prefix characters into
 * one integer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using IxleRio.Module.Common;
using System.Reflection;
using System.Windows;

namespace IxleRio.Module.CommandLine.Eres
{
    /// <summary>
    /// errorCodeのエラーファイルを除く
    /// </summary>
    internal class EresFileCode6 : BaseEresFile
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="windowHandle">ウィンドウハンドル</param>
        /// <param name="saveDirPath">保存場所</param>
        public EresFileCode6(IntPtr windowHandle, string saveDirPath) : base(windowHandle, saveDirPath)
        {
            // Header and footer stay empty, so Save writes only the added lines.
            fileNamePrifix = "RP";
        }
    }

    /// <summary>
    /// errorCodeのエラーファイル
    /// </summary>
    internal class EresFileCode3 : BaseEresFile
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="windowHandle">ウィンドウハンドル</param>
        /// <param name="saveDirPath">保存場所</param>
        public EresFileCode3(IntPtr windowHandle, string saveDirPath) : base(windowHandle, saveDirPath)
        {
            fileNamePrifix = "CR";
            // The header tag is what tells the error kinds apart, since all three "CR" types share
            // the same prefix and footer.
            headder = "<ERRORFILES>";
            futter = "<EOF>";
        }
    }

    /// <summary>
    /// errorCodeのエラーファイル
    /// </summary>
    internal class EresFileCode4 : BaseEresFile
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="windowHandle">ウィンドウハンドル</param>
        /// <param name="saveDirPath">保存場所</param>
        public EresFileCode4(IntPtr windowHandle, string saveDirPath) : base(windowHandle, saveDirPath)
        {
            fileNamePrifix = "CR";
            headder = "<NOSUPPORTS>";
            futter = "<EOF>";
        }
    }

    /// <summary>
    /// errorCodeのエラーファイル
    /// </summary>
    internal class EresFileCode9 : BaseEresFile
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="windowHandle">ウィンドウハンドル</param>
        /// <param name="saveDirPath">保存場所</param>
        public EresFileCode9(IntPtr windowHandle, string saveDirPath) : base(windowHandle, saveDirPath)
        {
            fileNamePrifix = "CR";
            headder = "<OLDVERSION>";
            futter = "<EOF>";
        }
    }

    /// <summary>
    /// エラーファイルの基礎クラス
    /// </summary>
    internal class BaseEresFile : IEresFile
    {
        /// <summary>
        /// ウィンドウハンドル
        /// </summary>
        protected IntPtr _windowHandle;

        /// <summary>
        /// 保存場所
        /// </summary>
        protected string _saveDirPath;

        /// <summary>
        /// ERESファイルのため作成
        /// </summary>
        protected List<string> valueList;

        #region エラーコードから生成する。
        /// <summary>
        /// ファイル名の接頭辞 CR || RP
        /// </summary>
        protected string fileNamePrifix = "";

        /// <summary>
        /// ファイル名をまとめるため
        /// </summary>
        protected string fileName = "";

        /// <summary>
        /// ヘッダ（エラーファイルの場合）
        /// </summary>
        protected string headder = "";

        /// <summary>
        /// フッタ（エラーファイルの場合）
        /// </summary>
        protected string futter = "";
        #endregion //エラーコードから生成する。

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="windowHandle">ウィンドウハンドル</param>
        /// <param name="saveDirPath">保存場所</param>
        public BaseEresFile(IntPtr windowHandle, string saveDirPath)
        {
            _windowHandle = windowHandle;
            _saveDirPath = saveDirPath;
            // Starts empty, so a Save with no Add writes only the header and footer, or an empty
            // file for the "RP" type.
            valueList = new List<string>();
        }

        /// <summary>
        /// 保存ファイルの記録
        /// </summary>
        /// <param name="value">保存情報</param>
        public void Add(string value)
        {
            // Lines are kept in the order they are added and nothing reaches disk until Save.
            valueList.Add(value);
        }

        /// <summary>
        /// 保存ファイル処理
        /// </summary>
        /// <returns>結果</returns>
        public bool Save()
        {
            // Stays false unless the write finishes.
            bool result = false;

            // The handle is widened to long and X8 pads it to at least eight digits; prefix "CR"
            // and handle 0x1F4 give CR000001F4.eres, and larger handles give more digits.
            fileName = fileNamePrifix + ((long)_windowHandle).ToString("X8") + ".eres";
            try
            {
                List<string> lines = new List<string>();
                // An empty header or footer is skipped rather than written as a blank line.
                if (headder != "")
                {
                    lines.Add(headder);
                }
                lines.AddRange(valueList);
                if (futter != "")
                {
                    lines.Add(futter);
                }
                // Creates any missing folders in the path and does nothing if they already exist.
                Directory.CreateDirectory(_saveDirPath);
                // WriteAllLines replaces an existing file of the same name, so saving again for
                // the same handle and prefix overwrites the earlier content.
                File.WriteAllLines(Path.Combine(_saveDirPath, fileName), lines, Encoding.GetEncoding(932));
                result = true;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the file name, exception type and message, and the
                // method returns false instead of throwing.
                IxleRioUtility.WriteApplicationErrorLog("ERESファイル({0})の保存に失敗しました。 {1} : {2}", fileName, ex.GetType().Name, ex.Message);
            }

            return result;
        }

        #region getter
        /// <summary>
        /// CR || RP のxml名
        /// </summary>
        /// <returns></returns>
        public int GetLParam()
        {
            // Needs at least two prefix characters, which every subclass sets. Each character
            // becomes four hex digits and the two are read back as one base-16 number: "CR" gives
            // "0043" and "0052", so 0x00430052, which is 4390994.
            int v1 = (char)fileNamePrifix[0];
            int v2 = (char)fileNamePrifix[1];
            string hex1 = v1.ToString("X4");
            string hex2 = v2.ToString("X4");

            return Convert.ToInt32("0x" + hex1 + hex2, 16);
        }
        #endregion getter
    }

    /// <summary>
    /// ファクトリクラス
    /// </summary>
    public class FactoryClass
    {
        /// <summary>
        /// エラーコード別
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <param name="windowHandel">ウィンドウハンドル</param>
        /// <param name="saveDirPath">保存場所</param>
        /// <returns></returns>
        public static IEresFile EresFileClass(int errorCode, IntPtr windowHandel, string saveDirPath)
        {
            BaseEresFile eresFile = null;

            // Each check is separate, and an error code that matches none leaves the result null.
            if (errorCode == CommandOptionReadValues.ERROR_CODE_CONTENTS_REPOTED)
            {
                eresFile = new EresFileCode6(windowHandel, saveDirPath);
            }

            if (errorCode == CommandOptionReadValues.ERROR_CODE_OTHER_FORMAT)
            {
                eresFile = new EresFileCode3(windowHandel, saveDirPath);
            }

            if (errorCode == CommandOptionReadValues.ERROR_CODE_NOT_SUPPORT)
            {
                eresFile = new EresFileCode4(windowHandel, saveDirPath);
            }

            if (errorCode == CommandOptionReadValues.ERROR_CODE_INI_VERSION_MISSMATCH)
            {
                eresFile = new EresFileCode9(windowHandel, saveDirPath);
            }

            // Callers must handle null for any error code outside the four handled ones.
            return eresFile;
        }
    }
}
