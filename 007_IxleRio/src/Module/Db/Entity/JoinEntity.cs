/*
 * Holds one join record: ten integer ids, a group string, a 64-bit order value and a types string,
 * read from a row dictionary by InitEntity when constructed. SetDocumentId may replace the
 * JIN_MANID value afterwards; the getters only read the private fields.
 */
using System;
using System.Collections.Generic;

namespace IxleRio.Module.Db.Entity
{
    public class JoinEntity
    {
        private int _jinId;
        private int _jinLangId;
        private int _jinManId;
        private int _jinAuther;
        private int _jinDoccl;
        private int _jinMedia;
        private int _jinPrdId;
        private int _jinSerId;
        private int _jinUntId;
        private int _jinMdlId;
        private string _jinGroup;
        /// <summary>
        /// The order field is the only one held as a long, so order values beyond the Int32 range
        /// are kept.
        /// </summary>
        private long _jinOrder;
        private string _jinTypes;

        public int JinId { get { return _jinId; } }
        public int JinLangId { get { return _jinLangId; } }
        public int JinManId { get { return _jinManId; } }
        public int JinAuther { get { return _jinAuther; } }
        public int JinDoccl { get { return _jinDoccl; } }
        public int JinMedia { get { return _jinMedia; } }
        public int JinPrdId { get { return _jinPrdId; } }
        public int JinSerId { get { return _jinSerId; } }
        public int JinUntId { get { return _jinUntId; } }
        public int JinMdlId { get { return _jinMdlId; } }
        public string JinGroup { get { return _jinGroup; } }
        public long JinOrder { get { return _jinOrder; } }
        public string JinTypes { get { return _jinTypes; } }

        public JoinEntity(Dictionary<string, object> item)
        {
            InitEntity(item);
        }

        public void SetDocumentId(int id)
        {
            if (id <= 0) return;
            // Ids of zero or below are ignored, so the value from the row stays.
            _jinManId = id;
        }

        private void InitEntity(Dictionary<string, object> item)
        {
            if (item != null)
            {
                try
                {
                    // JIN_ID may be absent and defaults to 0. Every other column is required, and
                    // a missing one throws KeyNotFoundException.
                    _jinId = 0;
                    if (item.ContainsKey("JIN_ID"))
                    {
                        _jinId = Convert.ToInt32(item["JIN_ID"]);
                    }
                    _jinLangId = Convert.ToInt32(item["JIN_LANGID"]);
                    _jinManId = Convert.ToInt32(item["JIN_MANID"]);
                    _jinAuther = Convert.ToInt32(item["JIN_AUTHER"]);
                    _jinDoccl = Convert.ToInt32(item["JIN_DOCCL"]);
                    _jinMedia = Convert.ToInt32(item["JIN_MEDIA"]);
                    _jinPrdId = Convert.ToInt32(item["JIN_PRDID"]);
                    _jinSerId = Convert.ToInt32(item["JIN_SERID"]);
                    _jinUntId = Convert.ToInt32(item["JIN_UNTID"]);
                    _jinMdlId = Convert.ToInt32(item["JIN_MDLID"]);
                    _jinGroup = item["JIN_GROUP"].ToString();
                    // Convert.ToInt64 accepts any convertible number or numeric string, unlike the
                    // direct unboxing cast used for the long column in MasterDocumentEntity.
                    _jinOrder = Convert.ToInt64(item["JIN_ORDER"]);
                    _jinTypes = item["JIN_TYPES"].ToString();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("JoinEntity.InitEntity: {0}", ex.Message);
                    // The error is logged, then rethrown, so a row that fails conversion never
                    // hands a partly filled entity to the caller.
                    throw;
                }
            }
        }
    }
}
