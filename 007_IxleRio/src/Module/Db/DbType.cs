
namespace IxleRio.Module.Db {
	public enum DbType {
		/// <summary>新着文書</summary>
		ENA_INDEX,
		/// <summary>検索</summary>
		FIND,
		/// <summary>TOCS</summary>
		TOCS,
		/// <summary>UserContents</summary>
		CONTENTS,
		/// <summary>履歴</summary>
		HISTORY,
		/// <summary>FindAll</summary>
		FINDALL,
		/// <summary>ニュース</summary>
		NEWS,

		/// <summary>検索(子文書用)</summary>
		FINDFX2,
		/// <summary>全文検索(子文書用)</summary>
		FINDALLFX2,
	}

}
