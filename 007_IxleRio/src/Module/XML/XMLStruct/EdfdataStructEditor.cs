/*
 * Reads and writes one XML-backed EdfdataStruct file placed directly under a folder the caller
 * gives, named by CommonConstants.EdfdataFileName. GetInstance hands out a single editor that is
 * created on first use. Loading swallows every failure and returns null, while saving lets
 * exceptions reach the caller.
 */
using IxleRio.Module.Common;
using System.IO;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    public class EdfdataStructEditor
    {
        static EdfdataStructEditor s_EdfdataStructEditor;

        EdfdataStructEditor()
        {

        }

        public static EdfdataStructEditor GetInstance()
        {
            if (s_EdfdataStructEditor == null)
            {
                s_EdfdataStructEditor = new EdfdataStructEditor();
            }

            return s_EdfdataStructEditor;
        }
        public EdfdataStruct LoadEdfdataStruct(string RootFolderPath)
        {
            EdfdataStruct structREadEdfdata = new EdfdataStruct();
            try
            {
                string WorkAppDbDataPath;
                WorkAppDbDataPath = Path.Combine(RootFolderPath, CommonConstants.EdfdataFileName);

                structREadEdfdata = (EdfdataStruct)structREadEdfdata.DeserializeFromFile(WorkAppDbDataPath);
            }
            catch
            {
                // Any throw here gives null instead of an exception, including Path.Combine
                // rejecting a null folder.
                structREadEdfdata = null;
            }

            // A loaded Ver of 0 is raised to 1.0. This is skipped when loading failed.
            if (structREadEdfdata != null && structREadEdfdata.Ver == 0)
            {
                structREadEdfdata.Ver = 1.0f;
            }

            return structREadEdfdata;
        }

        public void SaveEdfdataStruct(EdfdataStruct saveEdfdataStruct, string saveFolderPath)
        {
            string WorkAppDbDataPath;
            WorkAppDbDataPath = Path.Combine(saveFolderPath, CommonConstants.EdfdataFileName);

            // Not guarded: a null struct or a serialization error propagates to the caller.
            saveEdfdataStruct.SerializeToFile(WorkAppDbDataPath);
        }
    }
}
