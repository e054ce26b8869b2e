/*
 * Holds one illustration record read from a row dictionary, exposing each column through a getter
 * over a private field. The constructor hands the row to InitEntity, and SetDocumentId can later
 * replace the document id taken from the row.
 */
using System;
using System.Collections.Generic;

namespace IxleRio.Module.Db.Entity
{
    public class IllsutTocEntity
    {
        private int _ilsId;
        private int _ilsManId;
        private int _ilsLangId;
        private int _ilsAuther;
        private int _ilsDoccl;
        private int _ilsMedia;
        private string _ilsType;

        public int IlsId { get { return _ilsId; } }
        public int IlsManId { get { return _ilsManId; } }
        public int IlsLangId { get { return _ilsLangId; } }
        public int IlsAuther { get { return _ilsAuther; } }
        public int IlsDoccl { get { return _ilsDoccl; } }
        public int IlsMedia { get { return _ilsMedia; } }
        public string IlsType { get { return _ilsType; } }

        public IllsutTocEntity(Dictionary<string, object> item)
        {
            InitEntity(item);
        }

        public void SetDocumentId(int id)
        {
            // Only positive ids replace the value. Calls with zero or a negative id are ignored,
            // and ILS_MANID from the row is kept.
            if (id <= 0) return;
            _ilsManId = id;
        }

        private void InitEntity(Dictionary<string, object> item)
        {
            if (item != null)
            {
                try
                {
                    // ILS_ID is optional and falls back to 0, while every other column must be
                    // present.
                    _ilsId = 0;
                    if (item.ContainsKey("ILS_ID"))
                    {
                        _ilsId = Convert.ToInt32(item["ILS_ID"]);
                    }
                    _ilsLangId = Convert.ToInt32(item["ILS_LANGID"]);
                    _ilsManId = Convert.ToInt32(item["ILS_MANID"]);
                    _ilsAuther = Convert.ToInt32(item["ILS_AUTHER"]);
                    _ilsDoccl = Convert.ToInt32(item["ILS_DOCCL"]);
                    _ilsMedia = Convert.ToInt32(item["ILS_MEDIA"]);
                    _ilsType = item["ILS_TYPE"].ToString();
                }
                catch(Exception ex)
                {
                    Console.WriteLine("IllsutTocEntity.InitEntity: {0}", ex.Message);
                    // Conversion errors are logged and then rethrown, so a bad row makes
                    // construction fail.
                    throw;
                }
            }
        }
    }
}
