/*
 * Parses the -h option, whose value is a window handle written in hexadecimal. CheckCommandValue
 * rejects the value unless it is one to nine hex digits, nonzero, once every "H" is removed.
 * GetHandle turns an accepted value into an IntPtr.
 */
using System;

namespace SyriRiaStoredDocument.CommandLine
{
    /// <summary>
    /// コマンドオプション-h
    /// </summary>
    public class SydalixCommandH : AbsSydalixCommand
    {
        public SydalixCommandH(string command) : base(command)
        {
            SydalixCommandType = SydalixCommandTpye.H;
        }

        public string Handle { get; private set; }

        public bool IsHandleExists { get; private set; }

        /// <summary>
        /// Call this only when IsHandleExists is true; without a value after the colon, Handle is
        /// null.
        /// </summary>
        public IntPtr GetHandle()
        {
            string hex = Handle.Replace("H", "");
            int value = (int)Convert.ToInt64(hex, 16);
            return new IntPtr(value);
        }

        protected override void CheckCommandValue()
        {
            // Only the text between the first and second colons is used. "-h:1A2BH" gives Handle
            // "1A2BH" and hex "1A2B".
            string[] split = Command.Split(':');
            if (split.Length < 2)
            {
                // エラー処理
                SetErrorCode(-1);
                return;
            }
            Handle = split[1];

            string hex = Handle.Replace("H", "");

            // 文字数が0桁または10桁以上の場合
            if (hex == "" || hex.Length > 9)
            {
                // エラー処理
                SetErrorCode(-1);
                return;
            }

            int value;
            try
            {
                // The long is narrowed to int; in an unchecked context only its low 32 bits are
                // kept.
                value = (int)Convert.ToInt64(hex, 16);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                // エラー処理
                SetErrorCode(-1);
                return;
            }

            // 値が0の場合
            if (value == 0)
            {
                // エラー処理
                SetErrorCode(-1);
                return;
            }
            
            // This is reached only after every check above has passed; error code -1 covers all
            // the rejections.
            IsHandleExists = true;
        }
    }
}
