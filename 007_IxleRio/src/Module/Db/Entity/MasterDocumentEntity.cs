/*
 * Holds one master document row: an id, model and master document numbers, and a long time value,
 * read once by InitEntity when constructed.
 */
using System;
using System.Collections.Generic;

namespace IxleRio.Module.Db.Entity
{
    public class MasterDocumentEntity
	{
		private int _masterId;
		private string _documentNoModel;
		private string _documentNoMaster;
		private long _makedTimeUnix;

		public int MasterId { get { return _masterId; } }
		public string DocumentNoModel { get { return _documentNoModel; } }
		public string DocumentNoMaster { get { return _documentNoMaster; } }
		public long MakedTimeUnix { get { return _makedTimeUnix; } }

		public MasterDocumentEntity(Dictionary<string, object> item)
		{
			InitEntity(item);
		}

		private void InitEntity(Dictionary<string, object> item)
		{
			if (item != null)
			{
				try
				{
					// MAS_ID is optional and falls back to 0.
					_masterId = 0;
					if (item.ContainsKey("MAS_ID"))
					{
						_masterId = Convert.ToInt32(item["MAS_ID"]);
					}
					_documentNoModel = item["MAS_MODEL"].ToString();
					_documentNoMaster = item["MAS_MASTER"].ToString();
					// This is a direct unboxing cast, so the column must hold a boxed long
					// exactly. A boxed int or DBNull throws here and is rethrown below.
					_makedTimeUnix = (long)item["MAS_MAKED"];
				}
				catch (Exception ex)
				{
					Console.WriteLine("MasterDocumentEntity.InitEntity: {0}", ex.Message);
					throw;
				}
			}
		}
	}
}
