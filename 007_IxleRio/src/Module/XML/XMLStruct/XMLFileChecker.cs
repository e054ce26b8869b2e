/*
 * Decides whether an XML file on disk is usable and reports the first problem found as an
 * XmlFileCorruptedResult. The checks run in order: existence, exclusive open, a scan for zero
 * bytes, then a full XDocument parse. The parse runs only when the earlier checks passed. On any
 * corrupted result the file can optionally be copied to a timestamped backup and then deleted; the
 * backup comes first so the copy exists before the original is removed.
 */
using System;
using System.IO;
using System.Xml.Linq;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;

namespace IxleRio.Module.XML.XMLStruct
{
	public class XMLFileChecker
    {

		// XMLファイルが破損しているかをチェックするメソッド
		public CommonConstants.XmlFileCorruptedResult CheckXMLFileCorrupted(string xmlFilePath, bool isCorruptedFileDelete = false, bool isCorruptedFileBackup = false)
		{
			IxleRioUtility.WriteApplicationLog($"★XMLファイル破損チェックの実行 : ファイル[{xmlFilePath}]");

			CommonConstants.XmlFileCorruptedResult functionResult = CommonConstants.XmlFileCorruptedResult.NotCorruptedFile;

			try
			{
				// 対象のXMLファイルが存在するかチェック
				if (!File.Exists(xmlFilePath))
				{
					functionResult = CommonConstants.XmlFileCorruptedResult.FileNotExist;
					IxleRioUtility.WriteApplicationLog("　→ 対象のXMLファイルが存在しないためチェック処理を終了します。");
					return functionResult;
				}

				// ファイルロック（他プロセスが開いている）検知
				IxleRioUtility.WriteApplicationLog("　XMLファイルロックチェック");
				try
				{
					// Opening for read-write with FileShare.None fails if any other handle is open
					// on the file. Permission and read-only errors also land in the catch and are
					// reported as FileLocked.
					using (File.Open(xmlFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
					{
						IxleRioUtility.WriteApplicationLog("　　→ XMLファイルが正常に開くことを確認しました");
					}
				}
				catch (Exception ex)
				{
					functionResult = CommonConstants.XmlFileCorruptedResult.FileLocked;
					IxleRioUtility.WriteApplicationLog("　　→ XMLファイルは現在ロックされています（排他オープン不可）。処理を中断します: " + ex.Message);
					return functionResult;
				}

				// user.config のヌルバイト（0x00）チェック
				IxleRioUtility.WriteApplicationLog("　user.config のヌルバイト（0x00）チェック");
				// Starts empty so the variable is assigned even if ReadAllBytes throws. The bytes
				// read here are reused for the parse, so the file is read only once.
				byte[] xmlContentBytes = new byte[] { };
				try
				{
					xmlContentBytes = File.ReadAllBytes(xmlFilePath);
					if (Array.IndexOf(xmlContentBytes, (byte)0) >= 0)
					{
						functionResult = CommonConstants.XmlFileCorruptedResult.CorruptedFile_NullByteError;
						IxleRioUtility.WriteApplicationLog("　　→ 対象のXMLファイルにヌルバイト（0x00）が検出されました。破損の可能性があります。");
					}
					else
					{
						IxleRioUtility.WriteApplicationLog("　　→ 対象のXMLファイルにヌルバイト（0x00）は検出されませんでした。");
					}
				}
				catch (Exception ex)
				{
					functionResult = CommonConstants.XmlFileCorruptedResult.CorruptedFile_LoadingError;
					IxleRioUtility.WriteApplicationLog("　　→ 対象のXMLファイルの読み込みに失敗したため、ヌルバイト（0x00）チェックが実行できませんでした。: " + ex.ToString());
				}

				// A zero byte or a read failure skips the parse, so the result names the earlier
				// problem instead of a parse error.
				if (functionResult == CommonConstants.XmlFileCorruptedResult.NotCorruptedFile)
				{
					// XMLとして読めるかのチェック（XDocument のパースで検証）
					IxleRioUtility.WriteApplicationLog("　XMLファイルの構造検証");
					try
					{
						// 読み込めれば OK（破損があればここで例外）
						using (var ms = new MemoryStream(xmlContentBytes))
						{
							// XDocument.Load detects the encoding from the byte order mark or the
							// XML declaration; the parsed document itself is discarded.
							XDocument xdoc = XDocument.Load(ms);
						}

						IxleRioUtility.WriteApplicationLog("　　→ XMLファイルの構造検証に成功しました");
					}
					catch (Exception ex)
					{
						functionResult = CommonConstants.XmlFileCorruptedResult.CorruptedFile_StructError;
						IxleRioUtility.WriteApplicationLog("　　→ XMLファイルの構造検証に失敗しました: " + ex.Message);
					}
				}

				if (functionResult != CommonConstants.XmlFileCorruptedResult.NotCorruptedFile)
				{

					IxleRioUtility.WriteApplicationLog("　XMLのファイル破損チェックの実行 → 問題あり");
					
					// 問題ありの時
					if (isCorruptedFileBackup)
					{
						// 破損したXMLのバックアップを作成
						IxleRioUtility.WriteApplicationLog("　　→ 破損したXMLファイルのバックアップを作成");
						// The backup sits beside the original, with .corrupt.<yyyyMMddHHmmss>.bak
						// appended using local time.
						string backupPath = xmlFilePath + string.Format(".corrupt.{0:yyyyMMddHHmmss}.bak", DateTime.Now);
						try
						{
							// バックアップ実行
							OperateFolder.CopyFile(xmlFilePath, backupPath, true, true, true);
							IxleRioUtility.WriteApplicationLog("　　　→ 破損したXMLファイルのバックアップを作成しました: " + backupPath);
						}
						catch (Exception ex)
						{
							// Backup and delete failures are only logged; the returned result
							// still reports the corruption.
							IxleRioUtility.WriteApplicationLog($"　　　→ 破損したXMLファイルのバックアップの作成に失敗しました: {ex}");
						}
					}

					if (isCorruptedFileDelete)
					{
						// 破損したXMLファイルを削除
						IxleRioUtility.WriteApplicationLog("　　→ 破損したXMLファイルを削除");
						try
						{
							OperateFolder.DeleteFile(xmlFilePath, true);
							IxleRioUtility.WriteApplicationLog("　　　→ 破損したXMLファイルを削除しました。");
						}
						catch (Exception ex)
						{
							
							IxleRioUtility.WriteApplicationLog($"　　　→ 破損したXMLファイルの削除に失敗しました: {ex}");
						}
					}
				}
				else
				{
					// 正常な時
					IxleRioUtility.WriteApplicationLog("　XMLファイル破損チェックの実行 → 問題なし（NULなし、かつ XML の読み込みに成功）");
				}

				return functionResult;
			}
			catch (Exception)
			{
				// Exceptions outside the inner handlers, such as from the logger, reach the caller
				// unchanged.
				throw;
			}
		}
	}
}
