/*
 * Represents one leader row of an illustration and, while being built, loads the illustration type
 * pages it points to. The constructor copies the row, then calls GetIllustTypePages. That method
 * queries the illustration table by TypeId against the document named by DocNumber and wraps each
 * returned row in DocumentIllustTypePageEntity, whose own constructor loads images in turn.
 * Building one of these therefore issues several database reads.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Entity
{
    public class DocumentIllustLeaderEntity
    {
        public DocumentIllustLeaderEntity(string docNumber, Dictionary<string, object> item)
        {
            if (!string.IsNullOrWhiteSpace(docNumber) && item != null)
            {
                Id = Convert.ToInt32(item["ILD_ID"]);
                DocNumber = docNumber;
                TypeId = Convert.ToInt32(item["ILD_ILLID"]);
                // This runs only after DocNumber and TypeId are set, because the query uses TypeId
                // and the document number selects the database.
                Types = GetIllustTypePages();
                Rect = item["ILD_RECT"].ToString();
                Text = item["ILD_TEXT"].ToString();
            }
        }
        public int Id { get; private set; }
        public string DocNumber { get; private set; }
        public int TypeId { get; private set; }
        public List<DocumentIllustTypePageEntity> Types { get; private set; }
        public string Rect { get; private set; }
        public string Text { get; private set; }
        

        private List<DocumentIllustTypePageEntity> GetIllustTypePages()
        {
            string query;
            DatabaseManager dbmgr = new DatabaseManager("");
            List<Dictionary<string, object>> ret;
            var param = new Dictionary<string, object>();
            List<DocumentIllustTypePageEntity> illustTypes = new List<DocumentIllustTypePageEntity>();
            // A negative TypeId skips the query and yields an empty list.
            if (TypeId < 0)
            {
                return illustTypes;
            }
            query = "select * from TBL_ILLUST where ILT_ID = @ID";
            param.Add("@ID", TypeId);
            try
            {
                ret = dbmgr.DbSelect(query, param, DocNumber, DbType.TOCS, CommonConstants.DocumentDBAccessMode.Auto);
                if (ret.Count > 0)
                {
                    foreach (Dictionary<string, object> item in ret)
                    {
                        illustTypes.Add(new DocumentIllustTypePageEntity(DocNumber, item));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentIllustImageEntity.GetIllustTypePages: {0}", ex.Message);
                // Unlike the other loaders in these entities, a failed query is logged and
                // rethrown, so the constructor fails too.
                throw;
            }
            return illustTypes;
        }
    }
}
