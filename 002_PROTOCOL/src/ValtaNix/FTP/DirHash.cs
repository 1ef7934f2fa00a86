/*
 * Builds an index from file name to the places on an FTP server where that name occurs, walking
 * folders through repeated LIST requests. Keys are lower-cased file names, and each value lists
 * the relative path of every file with that name, so same-named files in different folders share
 * one entry. Listing lines are parsed only in the fixed-width Windows/IIS format.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ValtaNix.FTP
{
	public class DirHash : Dictionary<string, DirHash.FolderList>
	{
		
		public class FolderList : List<string>
		{
			public string strFolderUrl;
			public FolderList()
			{
				strFolderUrl = string.Empty;
			}
		}

		public DirHash()
		{
			
		}

		/// <summary>
		/// Clears earlier results first, so each call builds a fresh index.
		/// </summary>
		public bool GetFTPFileLists(string ftpURL, string id, string pw, bool bIncludeSubDir = true)
		{
			try
			{
				Clear();
				return RecursiveFTPFileLists(ftpURL, id, pw, bIncludeSubDir);
				}
			catch( Exception )
			{
				// Listing errors are caught and reported inside the recursion, and the result of
				// the root listing is returned.
				return false;
			}
			return true;
		}
		private bool RecursiveFTPFileLists(string url, string id, string pw, bool bIncludeSubDir = true, int root_url_Length = 0)
		{
			try
			{
				// A root_url_Length of 0 marks the first call. It then holds the root URL's
				// length, so nested calls can cut the root part off their own URL.
				bool bRoot = root_url_Length == 0;
				if( bRoot == true )
				{
					root_url_Length = url.Length;
				}
				
				FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
                request.Proxy = null;

                request.Method = "LIST";
				request.Credentials = new NetworkCredential(id, pw);

				WebResponse response = request.GetResponse();

				Stream ftpStream = response.GetResponseStream();
				StreamReader streamReader = new StreamReader(ftpStream, Encoding.UTF8);

				string Strings = streamReader.ReadToEnd();
				response.Close();

				string[] splitSeparator = { Environment.NewLine };
				string[] splitFiles = Strings.Split(splitSeparator, StringSplitOptions.RemoveEmptyEntries);
				
				foreach( var a in splitFiles )
				{
					bool bIsDir = false;
					string strDirName = string.Empty;
					string strSubFolder = string.Empty;
					if( bRoot == false )
					{
						strSubFolder = url.Substring(root_url_Length+1, url.Length - (root_url_Length+1));
					}
					string scanning = a.Trim();
					// The first 24 characters hold the date and time; the rest starts with <DIR>
					// or a size, then the name. Example: "11-03-12  02:19PM       <DIR>
					// Win7" leaves "<DIR>          Win7", a folder named Win7.
					string temp = scanning.Substring(24, scanning.Length - 24).Trim();
					string[] itme = temp.Split(new[] {' '}, 2);
					bIsDir = itme[0][0] == '<';
					if( bIsDir == false )
					{
						// it is file.
						strDirName = itme[1].Trim();
					}
					if( strSubFolder.Length != 0 )
					{
						strSubFolder += "/";
					}
					strSubFolder += itme[1].Trim();
					if( bIsDir == false)
					{
						// it is file......
						FolderList itme2 = new FolderList();
						if( TryGetValue(strDirName.ToLower(), out itme2) )
						{
							itme2.Add(strSubFolder);
						}
						else
						{
							FolderList lst = new FolderList();
							lst.Add(strSubFolder);
							this.Add(strDirName.ToLower(), lst);
						}
					}
					else
					{
						// if ftp directory.
						if( bIncludeSubDir )
						{
							// The subfolder URL is built from the root URL and the relative path,
							// not from the current URL. A failed subfolder is reported and the
							// walk continues.
							string ftpSubUrl = url.Substring(0,root_url_Length) + "/" + strSubFolder.Trim();
							if( RecursiveFTPFileLists(ftpSubUrl, id, pw, bIncludeSubDir, root_url_Length) == false )
							{
								Output.WriteLine("접속실패!!!{0}", ftpSubUrl);
							}
						}
					}
				}
			}
			catch( Exception e )
			{
				Output.WriteLine("ftp id or pw 확인요망.");
				Output.WriteLine(e.Message);
				return false;
			}
			return true;
		}
	}
}
