/*
 * Copies the language, https, share and information settings from a ViewerSetting and turns them
 * into a 16-bit string: eight language bits, one bit for each of the three flags, and five zero
 * bits. GetQueryStringHex prints these as four hex digits. The bit strings are computed once in
 * the constructor, so later changes to the ViewerSetting are not reflected.
 */
using IxleRio.Module.XML.XMLStruct;
using System;

namespace IxleRio.Module.Common.ViewerUsage
{
    public class ViewerSettingInfo
    {
        public ViewerSettingInfo(ViewerSetting viewrSetting)
        {
            Language              = viewrSetting.SystemLanguage.Language;
            IsHttps               = viewrSetting.DownloadSetting.ProtocolSecure.IsSecure;
            IsShare               = viewrSetting.ShareSetting.IsShare;
            IsMessageInfomation   = viewrSetting.MessageSetting.Information.IsInformation;

            // Fills the Bin properties that GetQueryStringHex reads.
            this.ConversionToBin();
        }

        public string Language { get; private set; } //言語コード
        public bool IsHttps { get; private set; } //https
        public bool IsShare { get; private set; } //共有機能有効化
        public bool IsMessageInfomation { get; private set; } //インフォメーション欄

        public string LanguageBin { get; private set; }
        public string IsHttpsBin { get; private set; }
        public string IsShareBin { get; private set; }
        public string IsMessageInfomationBin { get; private set; }

        private void ConversionToBin()
        {
            LanguageBin = ConvertLanguageToBinString(Language);

            IsHttpsBin = "0";
            if (IsHttps)
                IsHttpsBin = "1";

            IsShareBin = "0";
            if (IsShare)
                IsShareBin = "1";

            IsMessageInfomationBin = "0";
            if (IsMessageInfomation)
                IsMessageInfomationBin = "1";
        }
        /// <summary>
        /// Accepts "1" to "5" or the matching language codes; "de" and "it" have no numeric alias,
        /// and any other value, including null, falls to all zeros.
        /// </summary>
        public static string ConvertLanguageToBinString(string language)
        {
            string result = "";
            switch (language)
            {
                case "1":
                case "ja":      //日本語
                    result = "00000001";
                    break;
                case "2":
                case "en":      //英語
                    result = "00000010";
                    break;
                case "3":
                case "zh-CN":   //中国語(簡体)
                    result = "00000011";
                    break;
                case "4":
                case "zh-TW":   //中国語(繁体)
                    result = "00000100";
                    break;
                case "5":
                case "ko":      //韓国語
                    result = "00000101";
                    break;
                case "de":      //ドイツ語
                    result = "00000110";
                    break;
                case "it":      //イタリア語
                    result = "00000111";
                    break;
                default:
                    result = "00000000";
                    break;
            }
            return result;
        }

        public string GetQueryStringHex()
        {
            string result = "";

            // Example: "en" with https on, share off and information on gives 00000010 10100000,
            // so "02A0".
            string pBin = this.LanguageBin + this.IsHttpsBin + this.IsShareBin + this.IsMessageInfomationBin + "00000";
            // At most 16 bits, so the value fits in an int and X4 always gives four digits.
            int pOct = Convert.ToInt32(pBin,2);
            result = pOct.ToString("X4");

            return result;
        }
    }
}
