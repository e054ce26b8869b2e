/*
 * Represents one illustration type page and eagerly loads two image lists for it: the product
 * images and the lead-line images. Each list comes from GetIllustImages, which queries the images
 * table by a single id against the document in DocNumber and wraps every returned row as
 * DocumentIllustImageEntity. The two lookups run one after the other inside the constructor, each
 * as its own query.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Entity
{
    public class DocumentIllustTypePageEntity
    {
        public DocumentIllustTypePageEntity(string docNumber, Dictionary<string, object> item)
        {
            if (!string.IsNullOrWhiteSpace(docNumber) && item != null)
            {
                Id = Convert.ToInt32(item["ILT_ID"]);
                DocNumber = docNumber;
                Type = item["ILT_TYPE"].ToString();
                Page = Convert.ToInt32(item["ILT_PAGE"]);
                ProductImageId = Convert.ToInt32(item["ILT_TYPEIID"]);
                // Each image id is assigned just before its lookup, and DocNumber earlier, because
                // GetIllustImages needs the document number to pick the database.
                ProductImages = GetIllustImages(ProductImageId);
                LeadLineImageId = Convert.ToInt32(item["ILT_LEADIID"]);
                LeadLineImages = GetIllustImages(LeadLineImageId);
            }
        }
        public int Id { get; private set; }
        public string DocNumber { get; private set; }
        public string Type { get; private set; }
        public int Page { get; private set; }
        public int ProductImageId {get; private set; }
        public List<DocumentIllustImageEntity> ProductImages { get; private set; }
        public int LeadLineImageId {get; private set; }
        public List<DocumentIllustImageEntity> LeadLineImages { get; private set; }
        
        /// <summary>
        /// The parameter defaults to 0, which is still queried; only negative ids skip the
        /// database.
        /// </summary>
        private List<DocumentIllustImageEntity> GetIllustImages(int iLLustType = 0)
        {
            string query;
            DatabaseManager dbmgr = new DatabaseManager("");
            List<Dictionary<string, object>> ret;
            var param = new Dictionary<string, object>();
            List<DocumentIllustImageEntity> illustImages = new List<DocumentIllustImageEntity>();
            if(iLLustType < 0)
            {
                return illustImages;
            }
            query = "select * from TBL_IMAGES where IMG_ID = @ID";
            param.Add("@ID", iLLustType);
            try
            {
                ret = dbmgr.DbSelect(query, param, DocNumber, DbType.TOCS, CommonConstants.DocumentDBAccessMode.Auto);
                if (ret.Count > 0)
                {
                    foreach (Dictionary<string, object> item in ret)
                    {
                        illustImages.Add(new DocumentIllustImageEntity(DocNumber, item));
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so a failed lookup leaves that list empty
                // or partly filled while construction continues.
                Console.WriteLine("DocumentIllustTypePageEntity.GetIllustImages: {0}", ex.Message);
            }
            return illustImages;
        }
    }
}
