/*
 * Tree node holding an Iid, Name and Fdr, with its child nodes in Item; every field starts empty.
 */
using System.Collections.Generic;

namespace IxleRio.Module.DataSync
{
    internal class CommonDataItem
    {
        public List<CommonDataItem> Item = new List<CommonDataItem>();

        public string Iid = "";
        public string Name = "";
        public string Fdr = "";
    }
}
