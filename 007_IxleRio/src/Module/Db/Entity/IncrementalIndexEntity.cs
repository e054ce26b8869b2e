/*
 * Turns index rows into entities whose fields each have a fallback: 0 for id and priority, an
 * empty string for navigation id and keyword, and -1 for the search filter id. GetEntityList maps
 * a whole result set, and GetSearchFileterType turns the stored filter id into the
 * CommonConstants.SearchFilter enum.
 */
using System;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Db.Entity
{
	public class IncrementalIndexEntity
	{
		private int    _id             = 0;
		private int    _priority       = 0;
		private string _navId          = String.Empty;
		private int    _searchFilterId = -1;
		private string _keyword        = String.Empty;

		public IncrementalIndexEntity(Dictionary<string, object> item)
		{
			SetData(item);
		}

		private void SetData(Dictionary<string, object> item)
		{
			if (item != null)
			{
				// Every column is optional, and a missing key keeps the field's initializer value.
				// The keyword is read from the IDN_KEY column.
				if (item.ContainsKey("IND_ID"))
				{
					_id = Convert.ToInt32(item["IND_ID"]);
				}
				if (item.ContainsKey("IND_NAVID"))
				{
					_navId = item["IND_NAVID"].ToString();
				}
				if (item.ContainsKey("IND_TYPE"))
				{
					_searchFilterId = Convert.ToInt32(item["IND_TYPE"]);
				}
				if (item.ContainsKey("IDN_KEY"))
				{
					_keyword = item["IDN_KEY"].ToString();
				}
				if (item.ContainsKey("IND_PRIORITY"))
				{
					_priority = Convert.ToInt32(item["IND_PRIORITY"]);
				}
			}
		}

		public static List<IncrementalIndexEntity> GetEntityList(List<Dictionary<string, object>> items)
		{
			// A null input gives null rather than an empty list. An empty input gives an empty
			// list, and rows keep their order.
			if (items == null)
			{
				return null;
			}

			List<IncrementalIndexEntity> entities = new List<IncrementalIndexEntity>();

			foreach (Dictionary<string, object> item in items)
			{
				IncrementalIndexEntity entity = new IncrementalIndexEntity(item);
				entities.Add(entity);
			}
			return entities;
		}


		public int Id { get { return _id; } }

		public string NavId { get { return _navId; } }
		
		public int SearchFilterId { get { return _searchFilterId; } }

		public string Keyword { get { return _keyword; } }

		public int Priority { get { return _priority; } }

		public CommonConstants.SearchFilter GetSearchFileterType()
		{
			// -1, the default when IND_TYPE is absent, maps to SearchFilter.NULL. Any other value
			// is cast without checking that the enum defines it.
			if (_searchFilterId == -1)
			{
				return CommonConstants.SearchFilter.NULL;
			}

			return (CommonConstants.SearchFilter)Enum.ToObject(typeof(CommonConstants.SearchFilter), _searchFilterId);
		}
	}
}
