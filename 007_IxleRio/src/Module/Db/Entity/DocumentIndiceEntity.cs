/*
 * Holds one index row as read-only values. The constructor copies the id, level and filter as
 * integers, and the text, finds, navigation id, title, show and doc columns as strings.
 */
using System;
using System.Collections.Generic;

namespace IxleRio.Module.Db.Entity
{
    public class DocumentIndiceEntity
    {
        public DocumentIndiceEntity(Dictionary<string, object> item)
        {
            // A null row leaves all properties at their defaults. A missing key, or a null value
            // in any text column, makes the constructor throw.
            if (item != null)
            {
                Id = Convert.ToInt32(item["IND_ID"]);
                Level = Convert.ToInt32(item["IND_LEVEL"]);
                Filter = Convert.ToInt32(item["IND_FILTER"]);
                Text = item["IND_TEXT"].ToString();
                Finds = item["IND_FINDS"].ToString();
                NaviId = item["IND_NAVID"].ToString();
                Title = item["IND_TITLE"].ToString();
                Show = item["IND_SHOW"].ToString();
                Doc = item["IND_DOC"].ToString();
            }
        }
        public int Id { get; private set; }
        public int Level { get; private set; }
        public int Filter { get; private set; }
        public string Text { get; private set; }
        public string Finds { get; private set; }
        public string NaviId { get; private set; }
        public string Title { get; private set; }
        public string Show { get; private set; }
        public string Doc { get; private set; }
    }
}
