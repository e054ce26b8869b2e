/*
 * Works as a read-side helper over the news database. It loads the model list structure once when
 * constructed and otherwise forwards each search to a fresh DbNewsManager. The three search
 * methods differ only in how models are chosen: one named model with an optional series, every
 * model, or a given model list. Each search is also narrowed by document type, year, month and
 * language. Nothing is cached between calls, so each search reflects the database at the time of
 * the call.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.News
{
    public class NewsSearchManager
    {

        private NewsModelListStruct _newsModelListStruct;
        /// <summary>
        /// Year and month are taken as unpadded strings when the instance is created, so a
        /// long-lived instance keeps the date of its creation.
        /// </summary>
        private string _nowYear = DateTime.Now.Year.ToString();
        private string _nowMonth = DateTime.Now.Month.ToString();

        /// <summary>
        /// Read from the viewer settings during construction, before the constructor body runs.
        /// </summary>
        private CommonConst.EnumLanguageId _nowLangId = ViewerSettingEditor.GetInstance().LoadSetting("", false)
                .SystemLanguage.GetEnumLanguageId();

        public NewsSearchManager()
        {
            var editor = new NewsModelListStructEditor();
            // This result may be null; GetModelList checks for that case.
            _newsModelListStruct = editor.GetNewsModelListStruct();

        }

        /// <summary>
        /// ニュースDB内の全ての言語、全てのモデルのリストを取得する
        /// </summary>
        /// <returns></returns>
        public List<NewsEntity> GetNewsAllList()
        {
            var manager = new DbNewsManager();
            return manager.SelectAllEntityList();
        }

        /// <summary>
        /// ニュースDBに登録されているモデルのリスト(NewsModelList.xmlから取得)
        /// </summary>
        /// <param name="langId"></param>
        /// <returns></returns>
        public List<NewsModel> GetModelList(CommonConst.EnumLanguageId langId)
        {
            // With no model list structure loaded, the caller gets an empty list rather than null.
            if (_newsModelListStruct == null)
            {
                return new List<NewsModel>();
            }
            // The structure is queried with the language's integer value as text, the same form
            // XmlDiffCheck uses when it adds models.
            return _newsModelListStruct.GetModelList(((int)langId).ToString());
        }

        /// <summary>
        /// 言語IDと年と月、モデルで検索したニュースリストを取得
        /// </summary>
        /// <param name="langId"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="modelName"></param>
        /// <param name="seriesName"></param>
        /// <returns></returns>
        public List<NewsEntity> SearchNewsFromModel(CommonConst.EnumDocType documentType, string year, string month, CommonConst.EnumLanguageId langId, string modelName, string seriesName = "")
        {
            var manager = new DbNewsManager();
            // seriesName defaults to empty; how an empty series is matched is decided inside
            // DbNewsManager.
            return manager.SearchNewsEntityList(langId, documentType, year, month, modelName, seriesName);
        }

        /// <summary>
        /// 全てのモデルのニュースの件数を取得
        /// </summary>
        /// <returns></returns>
        public List<NewsEntity> SearchNewsFromAllModels(CommonConst.EnumDocType documentType, string year, string month, CommonConst.EnumLanguageId langId)
        {
            var manager = new DbNewsManager();
            // Same query as SearchNewsFromModel, but without any model or series filter.
            return manager.SearchNewsEntityList(langId, documentType, year, month);
        }

        /// <summary>
        /// ダウンロードを行ったモデルのニュースの件数を取得
        /// </summary>
        /// <param name="langId">検索言語ID</param>
        /// <param name="modelList">検索対象のモデルのリスト</param>
        /// <returns></returns>
        public List<NewsEntity> SearchNewsFromDownloadModels(CommonConst.EnumDocType documentType, string year, string month, CommonConst.EnumLanguageId langId, List<NewsModel> modelList)
        {
            var manager = new DbNewsManager();
            // Uses the DbNewsManager overload that takes the whole model list in one query.
            return manager.SearchNewsEntityList(langId, modelList, documentType, year, month);

        }
    }
}
