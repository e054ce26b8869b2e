/*
 * Wraps one image row as read-only values, keeping the caller's document number beside the row's
 * id, kind, type and raw bytes.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Entity
{
    public class DocumentIllustImageEntity
    {
        public DocumentIllustImageEntity(string docNumber, Dictionary<string, object> item)
        {
            // Both a non-blank document number and a row are needed; otherwise every property
            // stays at its default.
            if (!string.IsNullOrWhiteSpace(docNumber) && item != null)
            {
                Id = Convert.ToInt32(item["IMG_ID"]);
                DocNumber = docNumber;
                Kind = Convert.ToInt32(item["IMG_KIND"]);
                Type = Convert.ToInt32(item["IMG_TYPE"]);
                // This is a direct cast, so IMG_DATA must already hold a byte array; any other
                // boxed type throws InvalidCastException.
                Data = (byte[])item["IMG_DATA"];
            }
        }
        public int Id { get; private set; }
        public string DocNumber { get; private set; }
        public int Kind { get; private set; }
        public int Type { get; private set; }
        public byte[] Data { get; private set; }
        
    }
}
