/*
 * Base class that gives XML-mapped types string and file serialization through an XmlSerializer
 * built for the runtime type. Serialization uses an empty namespace mapping, and every serializer
 * gets do-nothing handlers for unknown elements, nodes and attributes. SerializeToString logs
 * failures and returns null, while SerializeToFile logs and rethrows. Both deserialize methods
 * return a new object instead of filling this one, and they let exceptions reach the caller.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace IxleRio.Module.XML
{
    public abstract class XmlBase
    {
        /// <summary>
        /// xmlファイルの名前空間
        /// </summary>
        private XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();

        /// <summary>
        /// Mapping the empty prefix to an empty namespace makes XmlSerializer omit the xmlns:xsi
        /// and xmlns:xsd declarations it would otherwise add to the root.
        /// </summary>
        public XmlBase()
        {
            // デフォルト名前空間を設定（プレフィックス、名前空間なし）
            namespaces.Add(string.Empty, string.Empty);
        }

        /// <summary>
        /// 基底クラスのSerializeToStringメソッド
        /// </summary>
        /// <returns></returns>
        public string SerializeToString()
        {
            string xmlString = null;

            // The serializer is built for the runtime type, so a derived class such as
            // AttachStruct is written with its own XmlRoot and members.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            serializer.UnknownElement += new XmlElementEventHandler(this.Serializer_UnknownElement);
            serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            serializer.UnknownAttribute += new XmlAttributeEventHandler(this.Serializer_UnknownAttribute);

            try
            {
                // Utf8StringWriter reports UTF-8, so the XML declaration in the string says utf-8
                // instead of the utf-16 a plain StringWriter would give.
                using (var stringWriter = new Utf8StringWriter())
                {
                    // 名前空間を指定してシリアライズ
                    serializer.Serialize(stringWriter, this, namespaces);
                    xmlString = stringWriter.ToString();
                }
            }
            catch (Exception e)
            {
                // The failure is logged and null is returned, so callers must check for null.
                string logMessage = "XmlBase.SerializeToStringメソッドでトライ失敗。e.Message: " + e.Message;
                Module.Common.InstanceCommonModule.Logger.Application(Module.Common.CommonConstants.EnumLogType.ERROR, "", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", logMessage, "");
            }

            return xmlString;
        }

        /// <summary>
        /// 基底クラスのSerializeToFileメソッド
        /// </summary>
        /// <param name="filePath"></param>
        public void SerializeToFile(string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(GetType());
            serializer.UnknownElement += new XmlElementEventHandler(Serializer_UnknownElement);
            serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            serializer.UnknownAttribute += new XmlAttributeEventHandler(Serializer_UnknownAttribute);

            try
            {
                // The target folder is created first, so writing into a folder that does not exist
                // yet does not fail.
                FilesAndDirectories.OperateFolder.CreateFolder(System.IO.Path.GetDirectoryName(filePath));

                var settings = new System.Xml.XmlWriterSettings();
                settings.Indent = true; // インデントを有効化
                
                // XmlWriter.Create with a path writes UTF-8 by default and replaces any existing
                // file.
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(filePath, settings))
                {
                    // 名前空間を指定してシリアライズ
                    serializer.Serialize(writer, this, namespaces);
                }
            }
            catch (Exception e)
            {
                string logMessage = "XmlBase.SerializeToFileメソッドでトライ失敗。filePath: " + filePath + " | e.Message: " + e.Message;
                Module.Common.InstanceCommonModule.Logger.Application(Module.Common.CommonConstants.EnumLogType.ERROR, "", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", logMessage, "");
                // Unlike SerializeToString, this method logs the error and then rethrows it to the
                // caller.
                throw;
            }
        }

        /// <summary>
        /// 基底クラスのDeserializeFromStringメソッド
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public object DeserializeFromString(string xmlString)
        {
            object xml = null;
            Type xmlType = GetType();
            XmlSerializer serializer = new XmlSerializer(xmlType);
            serializer.UnknownElement += new XmlElementEventHandler(Serializer_UnknownElement);
            serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            serializer.UnknownAttribute += new XmlAttributeEventHandler(Serializer_UnknownAttribute);
            // This placeholder is replaced by the deserialized object and this instance is left
            // unchanged, so callers must use and cast the return value.
            xml = Activator.CreateInstance(xmlType);

            try
            {
                using (var stringReader = new System.IO.StringReader(xmlString))
                {
                    xml = serializer.Deserialize(stringReader) as object;
                }
            }
            catch (Exception e)
            {
                // Any parse or mapping error goes on to the caller.
                throw e;
            }

            return xml;
        }

        /// <summary>
        /// 基底クラスのDeserializeFromFileメソッド
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public object DeserializeFromFile(string filePath)
        {
            object xml = null;
            Type xmlType = GetType();
            XmlSerializer serializer = new XmlSerializer(xmlType);
            serializer.UnknownElement += new XmlElementEventHandler(Serializer_UnknownElement);
            serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            serializer.UnknownAttribute += new XmlAttributeEventHandler(Serializer_UnknownAttribute);
            xml = Activator.CreateInstance(xmlType);

            try
            {
                // Whitespace-only text is kept while loading, and the serializer then reads from
                // the root element through an XmlNodeReader instead of from the file stream.
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument { PreserveWhitespace = true };
                xdoc.Load(filePath);

                using (System.Xml.XmlNodeReader reader = new System.Xml.XmlNodeReader(xdoc.DocumentElement))
                {
                    xml = serializer.Deserialize(reader) as object;
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return xml;
        }

        /// <summary>
        /// The three handlers only receive the unknown-content events and do nothing, so such
        /// content is skipped without an error.
        /// </summary>
        private void Serializer_UnknownElement(object sender, XmlElementEventArgs e)
        {

        }

        private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {

        }

        private void Serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {

        }

        /// <summary>
        /// Utf8でテキスト処理を行うクラス
        /// XMLにエンコードの記載を加えることで使用する。
        /// </summary>
        private class Utf8StringWriter : System.IO.StringWriter
        {
            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }
    }
}
