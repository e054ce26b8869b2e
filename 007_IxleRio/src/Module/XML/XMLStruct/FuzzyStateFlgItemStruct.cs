/*
 * Keeps the per-user on/off flag for fuzzy search in an XML file and reads or writes it. Both
 * editor methods build the same path: LocalDataFolderPath, then UsersFolderName, then the
 * registry's user path code, then FuzzyStateFlgFileName. Neither method throws. Loading returns
 * null when the file is missing or unreadable, and saving reports any failure as false.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Registry;
using System;
using System.IO;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// Serialized as a fuzzyStateFlg element whose isOn attribute carries IsOn; if the attribute is
    /// absent, IsOn keeps the bool default of false.
    /// </summary>
    [XmlRoot("fuzzyStateFlg")]
    public class FuzzyStateFlgItemStruct : XmlBase
    {
        /// <summary>
        /// あいまい検索.
        /// </summary>
        [XmlAttribute("isOn")]
        public bool IsOn { get; set; }

        public FuzzyStateFlgItemStruct() : base()
        {
        }
    }

    /// <summary>
    /// あいまい検索状態フラグ機能の編集クラス.
    /// </summary>
    public class FuzzyStateFlgItemStructEditor
    {
        /// <summary>
        /// XMLを読み込む.
        /// </summary>
        public FuzzyStateFlgItemStruct LoadStruct()
        {
            FuzzyStateFlgItemStruct fuzzyStateFlgItemStruct = new FuzzyStateFlgItemStruct();
            try
            {
                string localAppDataPath = CommonConstants.LocalDataFolderPath;
                string usersFolderPath = Path.Combine(localAppDataPath, CommonConstants.UsersFolderName);
                string myUserFolderPath = Path.Combine(usersFolderPath, RegistryManager.GetUserPathCode());
                string fuzzyStateFlgFilePath = Path.Combine(myUserFolderPath, CommonConstants.FuzzyStateFlgFileName);

                if (File.Exists(fuzzyStateFlgFilePath))
                {
                    // Null means either that no file exists or that reading failed. The exception
                    // message goes only to the console, so callers cannot tell the two cases
                    // apart.
                    fuzzyStateFlgItemStruct = (FuzzyStateFlgItemStruct)fuzzyStateFlgItemStruct.DeserializeFromFile(fuzzyStateFlgFilePath);
                }
                else
                {
                    fuzzyStateFlgItemStruct = null;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);

                fuzzyStateFlgItemStruct = null;
            }
            return fuzzyStateFlgItemStruct;
        }

        public bool Save(FuzzyStateFlgItemStruct saveData)
        {
            bool result = false;

            try
            {
                // A null argument returns false without touching the disk. True is returned only
                // after SerializeToFile completes without throwing.
                if (saveData != null)
                {
                    string localAppDataPath = CommonConstants.LocalDataFolderPath;
                    string usersFolderPath = Path.Combine(localAppDataPath, CommonConstants.UsersFolderName);
                    string myUserFolderPath = Path.Combine(usersFolderPath, RegistryManager.GetUserPathCode());
                    string fuzzyStateFlgFilePath = Path.Combine(myUserFolderPath, CommonConstants.FuzzyStateFlgFileName);

                    saveData.SerializeToFile(fuzzyStateFlgFilePath);

                    result = true;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);

                result = false;
            }


            return result;
        }
    }
}
