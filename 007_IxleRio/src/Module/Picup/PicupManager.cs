/*
 * Loads the list of pickup entries for one language. Each language has its own folder under the
 * pickup root, and every subfolder in it becomes a PicupItem. The three constructors differ only
 * in how they turn their input (the saved viewer setting, a language id or a language string) into
 * the folder's language code. All of them then call Initialize, which fills the list once, and
 * GetList hands that list out.
 */
using IxleRio.Module.Common;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace IxleRio.Module.Picup
{
    /// <summary>
    /// ピックアップ管理オブジェクト
    /// </summary>
    public class PicupManager
    {
        private string _rootDirPath;
        private List<PicupItem> _list;

        public PicupManager()
        {
            //設定ファイルから生成を行う場合は，設定ファイルの読み込みを行っておく
            var language = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).SystemLanguage.Language;
            language = IxleRioUtility.ConvertToLanguageCodeFromCountryCode(language);
            Initialize(language);
        }

        public PicupManager(CommonConst.EnumLanguageId languageId)
        {
            var language = IxleRioUtility.ConvertLanguageCode(languageId);
            Initialize(language);
        }

        public PicupManager(string language)
        {
            // The string is converted to a language id and back to a code, so it ends up in the
            // same form the id-based constructor uses.
            var languageCode = IxleRioUtility.ConvertLanguageCode(IxleRioUtility.ConvertLanguageId(language));
            Initialize(languageCode);
        }

        private void Initialize(string languageId)
        {
            string rootPath = IxleRioUtility.GetPicupDirPath();
            // The language code is used directly as the subfolder name under the pickup root.
            _rootDirPath = Path.Combine(rootPath, languageId);
            _list = new List<PicupItem>();

            var rootDirInfo = new DirectoryInfo(_rootDirPath);
            // A missing language folder is logged as a warning and leaves the list empty, not
            // null, so GetList still returns a usable list.
            if (!rootDirInfo.Exists)
            {
                InstanceCommonModule.Logger.Operation(CommonConstants.EnumLogType.WAARNING, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "言語ID：" + languageId + "のピックアップデータ（フォルダ・ファイル）が存在していません。", null);
                return;
            }

            foreach (var dirInfo in rootDirInfo.GetDirectories())
            {
                // Each subfolder is added even if it lacks the information XML; such items simply
                // have an empty title and message.
                var item = new PicupItem(dirInfo.FullName);
                _list.Add(item);
            }
        }

        /// <summary>
        /// ピックアップ一覧の取得
        /// </summary>
        /// <returns></returns>
        public List<PicupItem> GetList()
        {
            // Returns the manager's own list instance, so changes a caller makes are visible to
            // later GetList calls.
            return _list;
        }
    }
}
