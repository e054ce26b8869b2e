/*
 * Maps one content row to an object whose properties are set only in the constructor. A DBNull
 * value leaves its property at the default: 0 for numbers, null for strings and Data.
 */
using System;
using System.Collections.Generic;


namespace IxleRio.Module.Db.Entity
{
    public class DocumentContentEntity
    {
        /// <summary>
        /// A null item leaves every property at its default. Otherwise all nine CNT_ keys must be
        /// present, because the indexer throws KeyNotFoundException for a missing one and nothing
        /// here catches it.
        /// </summary>
        public DocumentContentEntity(Dictionary<string, object> item)
        {
            if (item != null)
            {
                if(!(item["CNT_ID"] is DBNull))
                {
                    Id = Convert.ToInt32(item["CNT_ID"]);
                }

                if(!(item["CNT_SPINE"] is DBNull))
                {
                    Spine = Convert.ToInt32(item["CNT_SPINE"]);
                }

                if(!(item["CNT_LINEAR"] is DBNull))
                {
                    Linear = Convert.ToInt32(item["CNT_LINEAR"]);
                }

                if(!(item["CNT_PAGE"] is DBNull))
                {
                    Page = Convert.ToInt32(item["CNT_PAGE"]);
                }

                if(!(item["CNT_URL"] is DBNull))
                {
                    Url = item["CNT_URL"].ToString();
                }

                if(!(item["CNT_TYPE"] is DBNull))
                {
                    Type = item["CNT_TYPE"].ToString();
                }

                if(!(item["CNT_STAT"] is DBNull))
                {
                    Stat = Convert.ToInt32(item["CNT_STAT"]);
                }

                if(!(item["CNT_TEXT"] is DBNull))
                {
                    Text = item["CNT_TEXT"].ToString();
                }

                if(!(item["CNT_DATA"] is DBNull))
                {
                    // The value must already be a byte array, since the cast converts nothing. The
                    // same array reference is stored, so changes made through it show through
                    // Data.
                    Data = (byte[])item["CNT_DATA"];
                }
            }
        }

            

        public int Id { get; private set; }

        public int Spine { get; private set; }

        public int Linear { get; private set; }

        public int Page { get; private set; }
        
        public string Url { get; private set; }
        
        public string Type { get; private set; }
        
        public int Stat { get; private set; }
        
        public string Text { get; private set; }

        public byte[] Data { get; private set; }
    }
}
