/*
 * Wraps one browsing-history row, passed as a column-name-to-value dictionary, in a read-only
 * object. GetEntityList turns a whole result list into these objects, one per row, in the same
 * order. SetData copies only the columns that are present, so a missing column leaves its field at
 * 0 or the empty string. ShowDate keeps the raw stored time, and GetShowDateFromDateTime converts
 * it on demand.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Entity
{
    public class BrowsHistoryEntity
    {
        public BrowsHistoryEntity(Dictionary<string, object> item)
        {
            SetData(item);
        }

        /// <summary>
        /// A null item returns at once and leaves every field at its default. There is no catch
        /// here, so a present column whose value Convert cannot handle throws out of the
        /// constructor, and out of GetEntityList as well.
        /// </summary>
        private void SetData(Dictionary<string, object> item)
        {
            if(item == null)
            {
                return;
            }

            if(item.ContainsKey("BRH_ID"))
            {
                _id = Convert.ToInt32(item["BRH_ID"]);
            }

            if(item.ContainsKey("BRH_DOCCL"))
            {
                _documentClass = item["BRH_DOCCL"].ToString();
            }

            if(item.ContainsKey("BRH_DOCMODEL"))
            {
                // The BRH_DOCMODEL column is what feeds DocumentNumber.
                _documentNumber = item["BRH_DOCMODEL"].ToString();
            }

            if(item.ContainsKey("BRH_NAVID"))
            {
                _navId = item["BRH_NAVID"].ToString();
            }
            
            if(item.ContainsKey("BRH_SHOWDATE"))
            {
                _showDate = Convert.ToInt64(item["BRH_SHOWDATE"]);
            }
        }
        
        /// <summary>
        /// A null list returns null rather than an empty list, while an empty list returns an empty
        /// list. A null entry inside the list is not skipped: it becomes an entity with all fields
        /// at their defaults.
        /// </summary>
        public static List<BrowsHistoryEntity> GetEntityList(List<Dictionary<string, object>> items)
        {
            if(items == null)
            {
                return null;
            }

            List<BrowsHistoryEntity> browsHistoryEntities = new List<BrowsHistoryEntity>();
            foreach(Dictionary<string, object> item in items)
            {
                BrowsHistoryEntity browsHistoryEntity = new BrowsHistoryEntity(item);

                browsHistoryEntities.Add(browsHistoryEntity);
            }

            return browsHistoryEntities;
        }


        public int Id { get { return _id; } }
        
        public string DocumentClass { get { return _documentClass; } }
        
        public string DocumentNumber { get { return _documentNumber; } }
        
        public string NavId { get { return _navId; } }
        
        public long ShowDate { get { return _showDate; } }
        
        public DateTime GetShowDateFromDateTime()
        {
            // The stored value is passed with TimeScale.Seconds, so ShowDate must hold whole
            // seconds, not milliseconds.
            return IxleRioUtility.LocalTimeFromUnixTime(_showDate, CommonConstants.TimeScale.Seconds);
        }
        #region Member variable

        private int _id;
        private string _documentClass = string.Empty;
        private string _documentNumber = string.Empty;
        private string _navId = string.Empty;
        private long _showDate;
        #endregion
    }
}
