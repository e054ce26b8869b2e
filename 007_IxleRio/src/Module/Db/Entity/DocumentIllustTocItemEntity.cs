/*
 * Represents one illustration table-of-contents item and loads its leader lines when constructed.
 * The constructor reads the row, then GetLeadLines queries the leader table by LeaderId for the
 * document in DocNumber and builds a DocumentIllustLeaderEntity for each row. Each of those loads
 * its type pages and their images, so one item can set off a chain of queries.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Entity
{
    public class DocumentIllustTocItemEntity
    {
        public DocumentIllustTocItemEntity(string docNumber, Dictionary<string, object> item)
        {
            if (!string.IsNullOrWhiteSpace(docNumber) && item != null)
            {
                Id = Convert.ToInt32(item["IMG_ID"]);
                DocNumber = docNumber;
                LeaderId = Convert.ToInt32(item["IMG_KIND"]);
                // LeaderId and DocNumber must be assigned before this call. NaviId is read
                // afterwards and is not used by the query.
                Leaders = GetLeadLines();
                NaviId = item["IMG_TYPE"].ToString();
            }
        }
        public int Id { get; private set; }
        public string DocNumber { get; private set; }
        public int LeaderId { get; private set; }
        public List<DocumentIllustLeaderEntity> Leaders { get; private set; }
        public string NaviId { get; private set; }
        
        private List<DocumentIllustLeaderEntity> GetLeadLines()
        {
            string query;
            DatabaseManager dbmgr = new DatabaseManager("");
            List<Dictionary<string, object>> ret;
            var param = new Dictionary<string, object>();
            List<DocumentIllustLeaderEntity> illustLeaders = new List<DocumentIllustLeaderEntity>();
            // A negative LeaderId means no lookup, and an empty list is returned.
            if (LeaderId < 0)
            {
                return illustLeaders;
            }
            query = "select * from TBL_ILLLEAD where ILD_ID = @ID";
            param.Add("@ID", LeaderId);
            try
            {
                ret = dbmgr.DbSelect(query, param, DocNumber, DbType.TOCS, CommonConstants.DocumentDBAccessMode.Auto);
                if (ret.Count > 0)
                {
                    foreach (Dictionary<string, object> item in ret)
                    {
                        illustLeaders.Add(new DocumentIllustLeaderEntity(DocNumber, item));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller receives whatever leaders were
                // built before the failure, possibly none.
                Console.WriteLine("DocumentIllustTocItemEntity.GetLeadLines: {0}", ex.Message);
            }
            return illustLeaders;
        }
    }
}
