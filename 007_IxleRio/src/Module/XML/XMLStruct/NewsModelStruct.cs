/*
 * Keeps a list of models, each with its own list of series, with every model and series tagged by
 * a language id, and stores it as one XML file. NewsModelListStruct.AddItem finds or creates a
 * model by name and language, then passes the series to NewsModel.AddItem, which adds it only if
 * it is not already there. Sort orders both levels. NewsModelListStructEditor loads the file at
 * construction and keeps it in memory until Save writes it.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("NewsModelData")]

    public class NewsModelListStruct : XmlBase
    {

        // 機種情報のリスト
        [XmlElement("Model")]
        public List<NewsModel> ModelList
        {
            get => _modellist;
            set => _modellist = value;
        }

        private List<NewsModel> _modellist = new List<NewsModel>();

        public List<NewsModel> GetModelList(string langId)
        {
            // FindAll returns a new list of the models whose language id matches exactly, and the
            // list is empty when none match.
            List<NewsModel> rtnModelList = _modellist.FindAll(a => a.LaguageId == langId);
            if (rtnModelList == null)
            {
                return new List<NewsModel>();
            }
            return rtnModelList;
        }
        // 項目追加
        public void AddItem(string modelName, string seriesName, string langId)
        {
            // Models are keyed by name plus language id. Calling AddItem("A","S1","ja") twice
            // leaves one model "A" with one series "S1", while the same name with "en" creates a
            // second model.
            NewsModel model = _modellist.Find(a => a.Name == modelName && a.LaguageId == langId);
            if (model == null)
            {
                model = new NewsModel();
                model.Name = modelName;
                model.LaguageId = langId;
                _modellist.Add(model);
            }
            model.AddItem(seriesName, langId);
        }
        public void Sort()
        {
            // Ordinal comparison orders by character code, so "B" sorts before "a". Each model's
            // series are then sorted the same way.
            _modellist.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
            foreach (NewsModel modelStruct in _modellist)
            {
                modelStruct.Sort();
            }
        }
    }

    // 機種構造体
    public class NewsModel
    {
        // 機種名
        [XmlAttribute("Name")]
        public string Name { get; set; } = "";
        [XmlAttribute("LangId")]
        public string LaguageId { get; set; }
        [XmlElement("Serise")]
        public List<NewsSeries> SeriesList
        {
            get => _seriesList;
            set => _seriesList = value;
        }
        private List<NewsSeries> _seriesList = new List<NewsSeries>();

        // 項目追加
        public void AddItem(string seriesName, string langId)
        {
            NewsSeries series = _seriesList.Find(a => a.Name == seriesName && a.LaguageId == langId);
            if (series == null)
            {
                series = new NewsSeries();
                series.Name = seriesName;
                series.LaguageId = langId;
                _seriesList.Add(series);
            }
        }
        public void Sort()
        {
            _seriesList.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
        }
    }

    //シリーズ
    public class NewsSeries
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("LangId")]
        public string LaguageId { get; set; }
    }

    //機種一覧クラス
    public class NewsModelListStructEditor
    {
        private NewsModelListStruct _info;
        private string _xmlFilePath = "";

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        public NewsModelListStructEditor()
        {
            // The file path is fixed at construction. If no file exists there, an empty struct is
            // written to that path as a template.
            _xmlFilePath = IxleRioUtility.GetSydalixNewsModelListFilePath(); ;
            _info = new NewsModelListStruct();

            //ファイルが存在しない場合は雛形を作成
            if (!System.IO.File.Exists(_xmlFilePath))
            {
                Save();
            }
            else
            {
                try
                {
                    _info = (NewsModelListStruct)_info.DeserializeFromFile(_xmlFilePath);
                }
                catch (Exception ex)
                {
                    // A file that cannot be deserialized is logged and replaced in memory by an
                    // empty struct. The file on disk stays as it is until the next Save.
                    string msg = "XmlBase.DeserializeFromFileでトライ失敗。" + "filePath: " + _xmlFilePath + " | e.Message: " + ex.Message;
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", msg, "", null);
                    _info = new NewsModelListStruct();
                }
            }
        }

        /// <summary>
        /// 機種一覧情報(Struct)を取得します。
        /// </summary>
        /// <returns>機種一覧情報(Struct)</returns>
        public NewsModelListStruct GetNewsModelListStruct()
        {
            return _info;
        }

        public NewsModelListStruct GetNewtStruct()
        {
            return new NewsModelListStruct();
        }
        /// <summary>
        /// 機種一覧情報構造体を保存します。
        /// </summary>
        public void Save(NewsModelListStruct xmlStruct = null, string xmlFilePath = "")
        {
            NewsModelListStruct strTmp = _info;

            // A passed struct is written instead of the held one but does not replace it. An empty
            // xmlFilePath means the path set in the constructor.
            if (xmlStruct != null)
            {
                strTmp = xmlStruct;
            }

            strTmp.SerializeToFile(string.IsNullOrEmpty(xmlFilePath) ? _xmlFilePath : xmlFilePath);
        }
    }
}
