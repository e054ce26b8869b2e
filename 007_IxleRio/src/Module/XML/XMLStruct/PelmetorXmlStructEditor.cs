/*
 * Reads a PelmetorXmlStruct from a file. A missing file yields an empty new instance, and any
 * deserialization exception yields null.
 */
using System;
using System.IO;

namespace IxleRio.Module.XML.XMLStruct {
    public class PelmetorXmlStructEditor {
        public PelmetorXmlStruct Load(string pelmetorXmlFilePath) {
            var xmlObject = new PelmetorXmlStruct();

            try {
                if (File.Exists(pelmetorXmlFilePath)) {
                    xmlObject = (PelmetorXmlStruct)xmlObject.DeserializeFromFile(pelmetorXmlFilePath);
                }
            } catch (Exception) {
                xmlObject = null;
            }

            return xmlObject;
        }
    }
}
