/*
 * Holds one series row as read-only values behind private fields, loaded by InitEntity in the
 * constructor. SetDocumentId lets a caller override the SER_MANID value afterwards.
 */
using System;
using System.Collections.Generic;

namespace IxleRio.Module.Db.Entity
{
    public class ProjectSeriesEntity
    {
        private int _seriesId;
        private int _seriesManId;
        private int _seriesLangId;
        private int _seriesAuther;
        private int _seriesDoccl;
        private int _seriesMedia;
        private int _seriesType;
        private string _seriesNames;

        public int SeriesId { get { return _seriesId; } }
        public int SeriesManId { get { return _seriesManId; } }
        public int SeriesLangId { get { return _seriesLangId; } }
        public int SeriesAuther { get { return _seriesAuther; } }
        public int SeriesDoccl { get { return _seriesDoccl; } }
        public int SeriesMedia { get { return _seriesMedia; } }
        public int SeriesType { get { return _seriesType; } }
        public string SeriesNames { get { return _seriesNames; } }

        public ProjectSeriesEntity(Dictionary<string, object> item)
        {
            InitEntity(item);
        }

        public void SetDocumentId(int id)
        {
            // Non-positive ids leave the row's value in place.
            if (id <= 0) return;
            _seriesManId = id;
        }

        private void InitEntity(Dictionary<string, object> item)
        {
            if (item != null)
            {
                try
                {
                    // SER_ID alone is optional and defaults to 0; the other columns are read
                    // unconditionally.
                    _seriesId = 0;
                    if (item.ContainsKey("SER_ID"))
                    {
                        _seriesId = Convert.ToInt32(item["SER_ID"]);
                    }
                    // Columns are copied in this order, which matters on failure: fields assigned
                    // before a bad column keep their values, and the rest stay 0 or null.
                    _seriesLangId = Convert.ToInt32(item["SER_LANGID"]);
                    _seriesManId = Convert.ToInt32(item["SER_MANID"]);
                    _seriesAuther = Convert.ToInt32(item["SER_AUTHER"]);
                    _seriesDoccl = Convert.ToInt32(item["SER_DOCCL"]);
                    _seriesMedia = Convert.ToInt32(item["SER_MEDIA"]);
                    _seriesType = Convert.ToInt32(item["SER_TYPE"]);
                    _seriesNames = item["SER_NAMES"].ToString();
                }
                catch (Exception ex)
                {
                    // The exception is logged but not rethrown. A bad row therefore still produces
                    // a partly filled entity, and the caller gets no signal.
                    Console.WriteLine("ProjectSeriesEntity.InitEntity: {0}", ex.Message);
                }
            }
        }
    }
}
