/*
 * Collects every file under an FTP folder into a dictionary keyed by relative path, keeping
 * running totals of size and count, by passing FileAdd as the callback to
 * FileInfo.ScanFtpDirectory. Get keeps names as listed, while GetLower lower-cases them.
 * DeleteFTPFile removes a single file by URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace ValtaNix.FTP
{
	public class FileInfoList : Dictionary<string, FileInfo>
	{
		#region Method

		public ulong TotalFileSize = 0;
		public int TotalFileCount = 0;
		private bool m_bToLower = false;


		public bool Get(string ftpURL, string id, string pw, bool bIncludeSubDir = true)
		{
			TotalFileSize = 0;
			TotalFileCount = 0;
			Clear();
			m_bToLower = false;
			return FileInfo.ScanFtpDirectory(FileAdd, ftpURL, id, pw, bIncludeSubDir, 0);
		}

		/// <summary>
		/// Directories are skipped. Add throws when the key is already present, and with
		/// lower-casing, names that differ only in case collide; ScanFtpDirectory catches the
		/// exception, and that folder's scan returns false.
		/// </summary>
		public void FileAdd(FileInfo fileInfo)
		{
			if( fileInfo.IsDirectory == false )
			{
				if( m_bToLower)
				{
					// file name should be lower case.
					fileInfo.FileName = fileInfo.FileName.ToLower();
				}
				Add(fileInfo.FileName, fileInfo);
				TotalFileSize += fileInfo.FileSize;
				TotalFileCount++;
			}
		}

		public bool GetLower(string ftpURL, string id, string pw, bool bIncludeSubDir = true)
		{
			TotalFileSize = 0;
			TotalFileCount = 0;
			Clear();
			m_bToLower = true;
			return FileInfo.ScanFtpDirectory(FileAdd, ftpURL, id, pw, bIncludeSubDir, 0);
		}

		/// <summary>
		/// ftp file delete
		/// </summary>
		public bool DeleteFTPFile(string url, string id, string pw)
		{
			try
			{
				// Get the object used to communicate with the server.
				FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
                request.Proxy = null;

                // DELE removes one file; the result only tells whether the request finished
                // without an exception.
                request.Method = "DELE";
				request.Credentials = new NetworkCredential(id, pw);

				WebResponse response = request.GetResponse();

				response.Close();
				Output.WriteLine("{0} ...Deleted", url);
			}
			catch( Exception e )
			{
				Output.WriteLine("{0}", url);
				Output.WriteLine(e.Message);
				return false;
			}
			return true;
		}

		#endregion // method
	}
}
