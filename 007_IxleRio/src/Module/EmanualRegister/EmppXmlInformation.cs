/*
 * Reads an EMPP format version and a media number from an XML file and offers them as a dictionary
 * of values for the index database. The constructor loads the file and takes the version attribute
 * from pelmetor child elements and the media attribute from manual child elements, both through
 * GetPelmetorAttrValue. It then stores both values under EMPP_FORMAT_VERSION and EMPP_MEDIA. A
 * missing file, a missing attribute, an unparsable value or a load error leaves the defaults of
 * 4.0 and 0 in place.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Xml.Linq;

namespace IxleRio.Module.EmanualRegister
{
    public class EmppXmlInformation
    {
        #region クラス定数

        #endregion

        #region フィールド変数

        /// <summary>
        /// EMPPのバージョン(.mcp)
        /// </summary>
        private double _formatVersion = 4.0;

        /// <summary>
        /// EMPPのメディア(.emp)
        /// </summary>
        private int _media;

        /// <summary>
        /// 作業データベースのインデックスに登録すべき値を入れる辞書
        /// </summary>
        private Dictionary<string, object> _emppInfoDic = new Dictionary<string, object>();

        #endregion

        #region プロパティ変数

        #endregion

        #region 定数

        #endregion

        #region メソッド変数

        #endregion

        #region イベント
        #endregion

        #region プロパティ
        /// <summary>
        /// EMPPのバージョン(.mcp)
        /// </summary>
        public double FormatVersion
        {
            get { return _formatVersion; }
            set
            {
                _formatVersion = value;
                // Every assignment writes a log line, including the assignments made while the
                // constructor parses the file.
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "_formatVersionが更新。_formatVersion:" + _formatVersion.ToString());
            }
        }

        /// <summary>
        /// EMPPのメディア(.emp)
        /// </summary>
        public int Media
        {
            get { return _media; }
            set
            {
                _media = value;
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "_mediaが更新。_media:" + _media.ToString());
            }
        }

        /// <summary>
        /// 作業データベースのインデックスに登録すべき値を入れる辞書に読み取り専用でアクセス
        /// </summary>
        public Dictionary<string, object> EmppInfoDic
        {
            // Only the reference is read-only. The returned dictionary is the internal instance,
            // so callers can still add, change or remove its entries.
            get { return _emppInfoDic; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Xmlファイルからが .mcp / .emp ファイルからEMPPのバージョン(.mcp)と
        /// EMPPのメディア(.emp)を読み取る
        /// </summary>
        public EmppXmlInformation(string xmlPath)
        {
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "コンストラクタを実行。");

            try
            {
                //ファイルが存在しなければトライ関係なくスキップ
                if (File.Exists(xmlPath))
                {
                    XElement xml = XElement.Load(xmlPath);

                    // Only direct children of the root are searched. When several matching
                    // elements exist, each one passes the current value as its default, so the
                    // last one with a parsable attribute wins.
                    foreach (XElement pelmetorElement in xml.Elements("pelmetor"))
                    {
                        FormatVersion = GetPelmetorAttrValue("version", pelmetorElement, _formatVersion);
                    }
                    foreach (XElement manualElement in xml.Elements("manual"))
                    {
                        Media = GetPelmetorAttrValue("media", manualElement, _media);
                    }
                    
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "トライ完了。");
                }
                else
                {
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "xmlファイルが存在しない。xmlPath:"+xmlPath);
                }                
            }
            catch(Exception e)
            {
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "コンストラクタでトライ失敗。" + e.Message);
            }
            finally
            {
                // The finally block runs on every path, so both keys are always present after
                // construction, holding either the parsed values or the defaults 4.0 and 0.
                _emppInfoDic.Add("EMPP_FORMAT_VERSION", _formatVersion);
                _emppInfoDic.Add("EMPP_MEDIA", _media);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "finally。値のセット完了。");
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 渡された属性名と初期値から，属性の値を返す
        /// </summary>
        /// <param name="name">属性名</param>
        /// <param name="element">XElement</param>
        /// <param name="defaultValue">デフォルトの値</param>
        private T GetPelmetorAttrValue<T>(string name, XElement element, T defaultValue)
        {
            int intBuffer = 0;
            long longBuffer = 0;
            double doubleBuffer = 0;
            T value = defaultValue;
            // 引数として渡されたXMLエレメントが存在し、属性名が空白でない場合に限り、属性取得処理を行う
            if (element != null && !string.IsNullOrWhiteSpace(name) && element.Attribute(name) != null)
            {
                // コンパイラは、実行時に T の値が string 型であるかどうかを検証できないため、キャストが必要。
                if (value.GetType() == typeof(string))
                {
                    // The parse is chosen from the runtime type of defaultValue, so the default
                    // must be non-null. Types other than string, int, long and double return the
                    // default unchanged.
                    value = (T)(object)element.Attribute(name).Value;
                }
                else if (value.GetType() == typeof(int))
                {
                    // int and long parsing use the current culture, while double uses the
                    // invariant culture below. A failed parse keeps the default.
                    if (int.TryParse(element.Attribute(name).Value, out intBuffer))
                    {
                        value = (T)(object)intBuffer;
                    }
                }
                else if (value.GetType() == typeof(long))
                {
                    if (long.TryParse(element.Attribute(name).Value, out longBuffer))
                    {
                        value = (T)(object)longBuffer;
                    }
                }
                else if (value.GetType() == typeof(double))
                {
                    // NumberStyles.Float with the invariant culture accepts a dot as the decimal
                    // point and accepts exponents, but not thousands separators. So "4.5" gives
                    // 4.5, while "4,5" fails and leaves the default of 4.0.
                    if (double.TryParse(element.Attribute(name).Value, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleBuffer))
                    {
                        value = (T)(object)doubleBuffer;
                    }
                }
            }
            return value;
        }

        #endregion
    }
}
