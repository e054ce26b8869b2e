using System.Collections.Generic;

namespace IxleRio.Module.SearchSystem.CreateSearchSql
{
    public interface ICreatorSearchSql
    {
        /// <summary>
        /// Fx2全文検索SQLを作成する。
        ///説明: E-Manual Viewerで使われている最上位文書を抽出するよう
        ///  に文書番号アドレスが0に固定する。
        /// また表示文書の文書判定区分も最上位文書しか表示できないよう
        /// に、値0の固定値とする。
        /// </summary>
        /// <returns></returns>
        string CreateSearchSqlFromFx2All();

        /// <summary>
        /// Fx2検索SQLを作成する。
        /// 
        /// 説明: E-Manual Viewerで使われている最上位文書を抽出するよう
        ///     に文書番号アドレスが0に固定する。また表示文書の文書判定
        ///     区分も最上位文書しか表示できないよう概ね値0の固定値とす
        /// る。
        /// 但し、PDF文書の場合は「/sydalix_help/pdf_index.htm」が新着文書一覧から
        /// データが送られた時「/sydalix_help/pdf_index04.htm」等
        /// アクセスしているページが未定の為「pdf_index」部分のみViewer
        /// により補填し、「/html/index.htm」(最上位)のHTML文書の判定(0)とする。
        /// </summary>
        /// <returns></returns>
        string CreateSearchSqlFromFx2(string documentNumber);

        /// <summary>
        /// Find検索SQLを作成する。
        /// 
        /// 説明: E-Manual Viewerで使われている最上位文書を抽出するよう
        ///  に文書番号アドレスが0に固定する。
        /// 9桁以上の文書番号の検索は対応していない。
        /// </summary>
        /// <returns></returns>
        string CreateSearchSqlFromFind(string documentNumber);

		/// <summary>
		/// 実体変数のディクショナリ（MAN_HASHなどの埋め込み）を返す
		/// 
		/// SQLiteCommand ではなく、SQLに埋め込むディクショナリなので注意
		/// </summary>
		/// <returns></returns>
		Dictionary<string, object> GetParameters();
    }
}
