using System;
using System.IO;
using System.Net;
using System.Text;

namespace ValtaNix.FTP
{
	public class FileInfo
	{

		#region Property
		public string FileName
		{
			get;
			set;
		}

		public string DateTime
		{
			get;
			set;
		}

		public ulong FileSize
		{
			get;
			set;
		}

		public bool IsDirectory
		{
			get;
			set;
		}

		public string FileSizeString
		{
			get
			{
				int index = 0;
				double fileSize = FileSize;
				// Example: 1536 bytes becomes 1.5KB. Exactly 1024 stays at 1,024.0byte because the
				// comparison is strict.
				while (fileSize > 1024)
				{
					fileSize /= 1024;
					index++;
				}
				string[] fileSizeUnit = { "byte", "KB", "MB", "GB", "TB" };
				return string.Format("{0:N1}{1}", fileSize, fileSizeUnit[index]);
			}
		}
		#endregion //Property

		#region method

		public FileInfo()
		{
			IsDirectory = false;
			FileName = string.Empty;
			DateTime = string.Empty;
			FileSize = 0;
		}

		public delegate bool ListParser(string line, ref FileInfo fileInfo);

		public static bool ScanFtpDirectory(ScanHandler handler, string url, string id, string pw, bool bIncludeSubDir = true, int root_url_Length = 0)
		{
			try
			{
				// A root_url_Length of 0 marks the top call. Callers must pass 0 to start a scan.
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

				string[] splitSeparator = {Environment.NewLine};

				// An empty directory listing counts as success.
				if( 0 >= Strings.Length )
				{
					return true;
				}

				string[] splitFiles = Strings.Split(splitSeparator, StringSplitOptions.RemoveEmptyEntries);

				ListParser __parser = null;
				// Unix-style listings begin with a "total" line or a permission field. Lines that
				// begin with a digit are treated as the Windows/IIS fixed-width format.
				if( 0 < splitFiles[0].Length && (splitFiles[0].StartsWith("total") || !char.IsDigit(splitFiles[0][0])))
				{
					__parser = __parse_ws_B;
				}
				else
				{
					__parser = __parse_ws_A;
				}

				foreach( String temp in splitFiles )
				{
					FileInfo item = new FileInfo();

					if( bRoot == false )
					{
						// The item name is seeded with its parent's relative path, and the parser
						// appends the entry name to it.
						item.FileName = url.Substring(root_url_Length + 1, url.Length -(root_url_Length + 1));
					}

					if( __parser(temp, ref item) == false )
						continue;
					// The handler sees directories too, and sees each one before its contents.
					handler(item);

					if( item.IsDirectory && bIncludeSubDir )
					{
						string ftpSubUrl = url.Substring(0, root_url_Length) + "/" + item.FileName.Trim();
						if( ScanFtpDirectory(handler, ftpSubUrl, id, pw, bIncludeSubDir, root_url_Length) == false )
						{
							Output.WriteLine("접속실패!!!{0}", ftpSubUrl);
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

		/// <summary>
		/// 윈도우 ftp 의 기본결과 출력 파서.
		/// </summary>
		private static bool __parse_ws_A(String temp, ref FileInfo item)
		{
			// 11-03-12  02:19PM       <DIR>          Win7 native speed test
			// 11-01-12  09:51AM              3678123 smartssd_500GB_4-8-16GB_Block_Vendor_download_Uncompress.7z
			string scanning = temp.Trim();
			// Fixed-width Windows format: the first 17 characters are date and time, and from
			// column 24 comes either "<DIR>" or the size, then the name.
			string temp2 = scanning.Substring(24, scanning.Length - 24).Trim();
			string[] itme = temp2.Split(new[] {' '}, 2);

			item.DateTime = scanning.Substring(0, 17);
			item.IsDirectory = itme[0][0] == '<';
			if( item.IsDirectory == false )
			{
				item.FileSize = UInt64.Parse(itme[0]);
			}
			if( item.FileName.Length != 0 )
			{
				item.FileName += "/";
			}
			item.FileName += itme[1].Trim();
			return true;
		}

		/// <summary>
		/// unix 형식의 리스팅 파서 
		/// </summary>
		private static bool __parse_ws_B(String temp, ref FileInfo item)
		{
			// total 4
			// drwxr-xr-x 1 IXVITEC 434       0 Mar 12 14:19 Win7 native speed test
			// -rwxr-xr-x 1 IXVITEC 434     558 Mar  1 14:59 ReadMe.txt
			if( temp.StartsWith("total") )
				return false;
			string scanning = temp.Trim();

			// The line is split into whitespace-separated fields; the name is the ninth field
			// and keeps any spaces it contains.
			string[] fields = scanning.Split(new[] {' '}, 9, StringSplitOptions.RemoveEmptyEntries);
			string filenameUnix = fields[8].Trim();

			if( string.Compare(".", filenameUnix) == 0 ||
				string.Compare("..", filenameUnix) == 0 )
				return false;

			item.IsDirectory = scanning.StartsWith("d");

            if (item.FileName.Length != 0)
            {
                item.FileName += "/";
            }
            item.FileName += filenameUnix.Trim();

            // The size is read from the fifth field, and it is also read
            // for directories.
            item.FileSize = UInt64.Parse(fields[4].Trim());
			return true;
		}
		#endregion // method
	}
}
