/*
 * Performs FTP work with FtpWebRequest and WebClient: downloading a file or a folder tree,
 * uploading a local file or folder with extension and path filters, creating nested remote
 * folders, renaming, and deleting files or whole remote folder trees. Each public entry point
 * first stores its target in the shared RootURL and LocalPath fields and passes its "--flag:value"
 * strings to __parse_argument, which fills the credentials, the filter lists and bDelete. The
 * private __ workers then read those fields. Start(string) and the static Start overload build a
 * fresh Manager from a command line or from arguments, then dispatch on TYPE through the instance
 * Start. On a reused instance the fields persist, so credentials, filters and RootURL carry from
 * one call into the next. Progress and errors go to Output, and most failures come back as a false
 * return.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Collections.Generic;

namespace ValtaNix.FTP
{
	/// <summary>
	/// Keeps one FTP session's settings in fields rather than passing them along, so every worker
	/// method depends on what the last public call stored.
	/// </summary>
	public class Manager
	{
        /// <summary>
        /// Sent as a NetworkCredential with every request. The parameterless constructor sets both
        /// to empty strings. The three-argument constructor leaves them null unless --id or --pw is
        /// given.
        /// </summary>
        public string UserName { get;set; }
        public string Password { get;set; }

		/// <summary>
		/// When true, uploads treat local entries with the extension ".delete" as markers: the
		/// remote entry with the same name minus that extension is deleted. Only the exact flag
		/// value "true" sets it.
		/// </summary>
		public bool bDelete = false;
        /// <summary>
        /// Passed to FileInfoList.Get when a remote folder is listed for download or patch. Both
        /// constructors set it to true, and no flag changes it.
        /// </summary>
        public bool bIncludeSubDir = true;
        /// <summary>
        /// Extensions to upload, compared case-sensitively with FileInfo.Extension, so they need
        /// the leading dot. An empty list admits every file that is not excluded.
        /// </summary>
        public List<string> lInclude = new List<string>();
        /// <summary>
        /// Extensions from --exclude. They are checked before lInclude, so an exclusion wins over
        /// an inclusion.
        /// </summary>
        public List<string> lExcludeFile = new List<string>();
        /// <summary>
        /// Directory prefixes from --excludepath. Only __UploadDir reads them, against local
        /// directory names.
        /// </summary>
        public List<string> lExcludePath = new List<string>();

        /// <summary>
        /// Remote target of the current operation, either a folder URL or a file URL depending on
        /// the caller. Most public methods overwrite it. A DeleteDir call during upload cleanup
        /// overwrites it too.
        /// </summary>
        private string RootURL;
        /// <summary>
        /// Local file or folder of the current operation. For RENAME it carries the new name
        /// instead. __DownloadFile rewrites it to the final local file path.
        /// </summary>
        private string LocalPath;

        /// <summary>
        /// Filled by Get in __DownloadDir and __PatchDir, then enumerated as key and FileInfo
        /// pairs. This FileInfo is the type with FileName and FileSizeString, not
        /// System.IO.FileInfo.
        /// </summary>
        public FileInfoList   RemoteFtpList;

        /// <summary>
        /// All paths start empty, so the instance Start returns false until RootURL is set.
        /// </summary>
        public Manager()
        {
            RemoteFtpList = new FileInfoList();
            LocalPath = string.Empty;
            RootURL = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;

            bIncludeSubDir = true;
        }

        /// <summary>
        /// Parses the commands before bIncludeSubDir is set. UserName and Password stay null unless
        /// the commands carry --id or --pw.
        /// </summary>
        public Manager(string ftpURL, string localRoot, params string[] commands )
        {
            RemoteFtpList = new FileInfoList();
            RootURL = ftpURL;
            LocalPath = localRoot;
            bDelete = false;
            __parse_argument(commands);

            bIncludeSubDir = true;
        }

        public static bool Start(string cmdLine)
        {
            string type = string.Empty;
            string url = string.Empty;
            string local = string.Empty;
            List<string> args = new List<string>();

            char[] separateChar = new char[] { ' ' };
            string[] splitArgs = cmdLine.Split(separateChar);
            type = splitArgs[0];
            url = splitArgs[1];
            local = splitArgs[2];

            // Every token from index 3 on is a flag. Empty tokens from doubled spaces are dropped
            // later by __parse_argument.
            for (int i = 0; i < splitArgs.Length; ++i)
            {
                if (3 <= i)
                {
                    args.Add(splitArgs[i]);
                }
            }

            // An unrecognised type string keeps the DOWNLOAD default. No string maps to PATCH;
            // PATCH is reachable only through the TYPE overloads.
            TYPE t = TYPE.DOWNLOAD;

            if (type == "d")
            {
                t = TYPE.DOWNLOAD;
            }

            if (type == "u")
            {
                t = TYPE.UPLOAD;
            }

            if (type == "m")
            {
                t = TYPE.MAKEDIR;
            }

            // For "r" the third token is the new name, because the instance Start passes LocalPath
            // to Rename.
            if( type == "r" ) 
            {
                t = TYPE.RENAME;
            }

            // The erase types do not use the local token, but it must still be present to keep the
            // URL in position 1.
            if (type == "ef")
            {
                t = TYPE.ERASE_FILE;
            }

            if (type == "ed")
            {
                t = TYPE.ERASE_DIR;
            }

            // Each command line gets a fresh instance, so no credentials or filters leak between
            // calls.
            Manager nftp = new Manager(url, local, args.ToArray());
            bool result = nftp.Start(t);
            nftp = null;
            return result;
        }

        /// <summary>
        /// Same as the string form, but takes a typed operation and flags that are already split.
        /// </summary>
        public static bool Start(ValtaNix.FTP.TYPE eType, string ftpURL, string localRoot, params string[] args)
        {
            Manager nftp = new Manager( ftpURL, localRoot, args);
            bool result = nftp.Start(eType);
            nftp = null;
            return result;
        }

        /// <summary>
        /// Creates an instance with empty paths only to hold the credentials from args. False means
        /// the entry is absent or the check failed; the result does not tell the two apart.
        /// </summary>
        public static bool IsExists( string ftpURL, params string[] args ) 
        {
            Manager nftp = new Manager(string.Empty, string.Empty, args);
            bool result = nftp.__Exist_or_EnableAccess(ftpURL);
            nftp = null;

            return result;
        }

        /// <summary>
        /// Wraps id and pw into --id: and --pw: flags. A password containing ':' survives intact,
        /// because __parse_argument splits only at the first colon: "--pw:a:b" sets "a:b".
        /// </summary>
        public static bool IsExists(string ftpURL, string id, string pw )
        {
            string[] args = { string.Format("--id:{0}", id), string.Format("--pw:{0}", pw) };
            Manager nftp = new Manager( string.Empty, string.Empty, args );
            bool result = nftp.__Exist_or_EnableAccess(ftpURL);
            nftp = null;

            return result;
        }

        /// <summary>
        /// Dispatches on eType and returns false at once when RootURL is unset. An empty LocalPath
        /// becomes the current directory before dispatch. Exceptions from any branch are caught
        /// below, printed with their inner message, and turned into false. A TYPE value that no
        /// branch handles returns false.
        /// </summary>
        public bool Start( ValtaNix.FTP.TYPE eType ) 
        {
            if( RootURL == null || RootURL == string.Empty )
            {
                return false;
            }

            if( LocalPath == string.Empty ) 
            {
                LocalPath = System.IO.Directory.GetCurrentDirectory();
            }

            bool result = false;

            try
            {
                if (ValtaNix.FTP.TYPE.DOWNLOAD == eType)
                {
                    if (string.Empty != Path.GetExtension(RootURL))
                    {
                        result = __DownloadFile();
                    }
                    else 
                    {
                        result = __DownloadDir();
                    }
                }
                else if (ValtaNix.FTP.TYPE.UPLOAD == eType)
                {
                    // The local side picks the upload mode. An existing folder is mirrored under
                    // RootURL; an existing file is placed inside the RootURL folder.
                    if( Directory.Exists( LocalPath ) )
                    {
                        return __UploadDir();
                    }
                    else if( File.Exists( LocalPath ))
                    {
                        return __UploadFile();
                    }
                    else 
                    {
                        // Neither a folder nor a file exists at LocalPath, so only the header and
                        // a not-found message are printed.
                        string msg = " FTP 업로드를 시작합니다 : ";
                        Output.WriteLine(msg);

                        msg = string.Format(" - FTP 주소 : {0}", RootURL);
                        Output.WriteLine(msg);

                        msg = string.Format(" - 로컬경로 : {0}", LocalPath);
                        Output.WriteLine(msg);

                        msg = string.Empty;
                        Output.WriteLine(msg);

                        msg = "존재하지 않는 로컬 경로입니다. 업로드 할 수 없습니다.";
                        Output.WriteLine(msg);

                        return false;
                    }                    
                }
                else if (ValtaNix.FTP.TYPE.PATCH == eType)
                {
                    result = __PatchDir();
                }
                else if (ValtaNix.FTP.TYPE.MAKEDIR == eType)
                {
                    result = __MKD1( RootURL );
                }
                else if (ValtaNix.FTP.TYPE.RENAME == eType)
                {
                    // LocalPath holds the new name here. Rename is given no flags, so the
                    // credentials already set are kept.
                    result = Rename(RootURL, LocalPath);
                }
                else if (ValtaNix.FTP.TYPE.ERASE_FILE == eType)
                {
                    // DeleteFile and DeleteDir reassign RootURL to the same value and parse no
                    // flags.
                    result = DeleteFile(RootURL);
                }
                else if (ValtaNix.FTP.TYPE.ERASE_DIR == eType)
                {
                    result = DeleteDir(RootURL);
                }

                return result;
            }
            catch (Exception ex)
            {
                // Prints the outer message and, when present, the inner one, which often carries
                // the underlying network cause.
                string msg = ex.Message;
                Output.WriteLine(msg);

                if (null != ex.InnerException)
                {
                    msg = ex.InnerException.Message;
                    Output.WriteLine(msg);
                }
                return false;
            }
        }

        /// <summary>
        /// Resets bDelete and all three filter lists before parsing, so filters never carry over
        /// from an earlier call. UserName and Password are not reset and persist unless the
        /// commands set them. A file path returns false without a message.
        /// </summary>
        public bool UploadDir(string strFTPDir, string strDirName, params string[] commands)
        {
            RootURL = strFTPDir;
            LocalPath = strDirName;
            bDelete = false;
            lInclude = new List<string>();
            lExcludeFile = new List<string>();
            lExcludePath = new List<string>();
            __parse_argument(commands);

            if( Directory.Exists( LocalPath ) )
            {
                return __UploadDir();
            }
            else if( File.Exists( LocalPath ) )
            {
                return false;
            }
            
            string msg = "존재하지 않은 폴더(또는 파일)입니다.";
            Output.WriteLine(msg);

            return false;
        }

        /// <summary>
        /// Resets the include list and the extension-exclude list. lExcludePath is left as is,
        /// since __UploadFile does not read it. A folder path returns false silently; a missing
        /// path prints a message first.
        /// </summary>
        public bool UploadFile( string strFTPDir, string strFileName, params string[] commands )
        {
            RootURL = strFTPDir;
            LocalPath = strFileName;
            bDelete = false;
            lInclude = new List<string>();
            lExcludeFile = new List<string>();
            __parse_argument(commands);

            if( Directory.Exists( LocalPath ) )
            {
                return false;
            }
            else if( File.Exists( LocalPath ) )
            {
                return __UploadFile();
            }
            
            string msg = "존재하지 않은 폴더(또는 파일)입니다.";
            Output.WriteLine(msg);

            return false;
        }

        /// <summary>
        /// Nothing is reset before parsing, so list flags passed here accumulate on the instance.
        /// The download workers read only the credentials and bIncludeSubDir.
        /// </summary>
        public bool DownloadDir(string strFTPDir, string strLocalDir, params string[] commands)
		{
            RootURL = strFTPDir;
            LocalPath = strLocalDir;
            __parse_argument(commands);
			return __DownloadDir();
		}

        /// <summary>
        /// strLocalDir may name an existing folder, a path to be created as a folder, or an
        /// existing file. __DownloadFile resolves which.
        /// </summary>
        public bool DownloadFile(string strFTPFileName, string strLocalDir, params string[] commands )
        {
			RootURL = strFTPFileName;
            LocalPath = strLocalDir;
            __parse_argument(commands);
            return __DownloadFile();
        }

        /// <summary>
        /// Deletes the whole remote tree under strFTPDir, using the credentials from commands or
        /// the ones already set.
        /// </summary>
        public bool DeleteDir(string strFTPDir, params string[] commands)
        {
			RootURL = strFTPDir;
			__parse_argument ( commands );
            return __DeleteDir();
        }

        public bool DeleteFile(string strFTPFileName, params string[] commands)
        {
			RootURL = strFTPFileName;
			__parse_argument ( commands );
            return __DeleteFile();
        }

        /// <summary>
        /// RootURL is updated, but __MKD1 works from its argument, which holds the same value.
        /// </summary>
        public bool MakeDir(string strFTPDir, params string[] commands)
        {
            RootURL = strFTPDir;
            __parse_argument(commands);
			return __MKD1 ( strFTPDir );
        }

        public bool Rename(string strFTPurl, string new_name, params string[] commands)
        {
            Output.WriteLine("Rename : {0} -> {1}", strFTPurl, new_name);
            Output.WriteLine(string.Empty);

            RootURL = strFTPurl;
            __parse_argument(commands);

            // 1. 변경될 file(or dir) 경로가 존재하는지 체크
            if (false == __Exist_or_EnableAccess(strFTPurl))
            {
                // A source that cannot be listed is reported the same way as one that does not
                // exist, because __Exist_or_EnableAccess returns false for both.
                string msg = "존재하지 않는 디렉토리(파일) 입니다. 변경할 수 없습니다.";
                Output.WriteLine(msg);
                return false;
            }

            // 2. 변경할 dir 명(또는 file명)이 이미 존재하는지 체크
            string newpath = __RemoveURLSpecName(strFTPurl);
            // __RemoveURLSpecName keeps a trailing '/', so new_name is appended as a plain name
            // without a separator.
            newpath += new_name;
            if (true == __Exist_or_EnableAccess(newpath))
            {
                string msg = "존재하는 디렉토리(파일) 명으로 변경할 수 없습니다.";
                Output.WriteLine(msg);
                return false;
            }

            try
            {
                // Any FTP error from here on is printed together with its inner message and
                // reported as false.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(strFTPurl);
                request.Credentials = new NetworkCredential(UserName, Password);

                request.Method = WebRequestMethods.Ftp.Rename;
                request.RenameTo = new_name;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();
            }
            catch (Exception e)
            {
                string msg = e.Message;
                Output.WriteLine(msg);

                if (null != e.InnerException)
                {
                    msg = e.InnerException.Message;
                    Output.WriteLine(msg);
                }
                return false;
            }

            return true;
        }

        // 인수들을 파싱해 온다. 
        void __parse_argument(params string[] args)
        {
            // Applies the flags in order. A later --id or --pw overrides an earlier one, while the
            // list flags append.
            foreach (string arg in args)
            {
                __parse_argument(arg);
            }
        }

        // --include:{type1}+{type2} --exclude:{type3}+{type4}
        void __parse_argument(string command)
        {
            // Empty strings, such as tokens from doubled spaces in Start(string), are ignored. A
            // null entry would throw at CompareTo.
            if (command.CompareTo(string.Empty) == 0)
            {
                return;
            }

            char[] separateChar = new char[] { ':' };
            // Only the first colon separates flag and value, so a value may itself contain ':'.
            // A flag with no colon throws at splitStr[1].
            string[] splitStr = command.Split(separateChar, 2);


            // Flag names must match exactly, so "--exclude" and "--excludepath" never clash. Any
            // other flag is ignored without a message.
            if (splitStr[0].CompareTo("--id") == 0)
            {
                UserName = splitStr[1];
            }
            else if (splitStr[0].CompareTo("--pw") == 0)
            {
                Password = splitStr[1];
            }
            else if (splitStr[0].CompareTo("--include") == 0)
            {
                // Values are joined with '+': "--include:.txt+.dll" adds ".txt" and ".dll".
                // Entries are stored as given, duplicates included.
                string[] strNames = splitStr[1].Split(new char[] { '+' });
                foreach (string name in strNames)
                {
                    lInclude.Add(name);
                }
            }
            else if (splitStr[0].CompareTo("--exclude") == 0)
            {
                string[] strNames = splitStr[1].Split(new char[] { '+' });
                foreach (string name in strNames)
                {
                    lExcludeFile.Add(name);
                }
            }
            else if (splitStr[0].CompareTo("--excludepath") == 0)
            {
                string[] strNames = splitStr[1].Split(new char[] { '+' });
                foreach (string name in strNames)
                {
                    lExcludePath.Add(name);
                }
            }
            else if (splitStr[0].CompareTo("--delete") == 0)
            {
                // Only the lowercase value "true" turns deletion on; "True" or "1" turn it off.
                if (splitStr[1] == "true")
                {
                    bDelete = true;
                }
                else
                {
                    bDelete = false;
                }
            }
        }
        protected bool __Exist_or_EnableAccess( string strURL )
        {
            try
            {
				Uri url = new Uri (strURL + "/..");
				string checkFileName = Path.GetFileName (strURL).ToLower();

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(url);
				request.Proxy = null;
                request.Credentials = new NetworkCredential(UserName, Password);
                request.Method = WebRequestMethods.Ftp.ListDirectory;

				using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
				{
					Stream responseStream = response.GetResponseStream();
					StreamReader reader = new StreamReader(responseStream, Encoding.UTF8 );
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						// Returning from inside the using block still disposes the response.
						if( line.ToLower().Equals( checkFileName ) ) 
						{
							return true;
						}
					}
					response.Close();
					return false;
				}
            }
			catch ( Exception e )
			{
				var webEx = e as WebException;

				// A 550 reply counts as plain absence and is not printed. Every other failure is
				// printed and also returns false, so callers cannot tell a missing entry from a
				// connection or login error.
				if (webEx != null && webEx.Response != null)
				{
					FtpWebResponse response = (FtpWebResponse)webEx.Response;
					if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
					{
						return false;
					}
				}
				
                string msg = string.Format("NFTP Exist or Access Check Exception: {0}, \r\n{1}", strURL, e.Message );
                Output.WriteLine(msg);

				return false;
			}
       }

       protected string __RemoveURLSpecName( string strFileURL ) 
       {
            // 제일 마지막 '/' 지우기
            if( strFileURL[strFileURL.Length - 1] == '/' ) 
            {
                strFileURL = strFileURL.Substring(0, strFileURL.Length - 1);
            }

            // 제일 마지막 파일 또는 디렉토리 명 뽑기
            string fixURL = string.Empty;

            char[] separateChar = new char[] { '/' };
            string[] convFTPAddr = strFileURL.Replace('\\', '/').Split(separateChar);
            for (int i = 0; i < convFTPAddr.Length - 1; ++i)
            {
                fixURL = fixURL + convFTPAddr[i] + "/";
            }

            return fixURL;
        }

        // mdir 이 locahost:21/root/a/b/c/d 인 경우 -> locahost:21/root/ a/b/c/d로 분리해야한다. 
        // 폴더명 생성 전에 '/' 로 바꿔줘야함
        protected bool __MKD1( string strFull_URL )
        {
            string msg = string.Format("MakeDir : {0}", strFull_URL);
            Output.WriteLine(msg);

            msg = string.Empty;
            Output.WriteLine(msg);

            // 제일 마지막 '/' 지우기
            if (strFull_URL[strFull_URL.Length - 1] == '/')
            {
                strFull_URL = strFull_URL.Substring(0, strFull_URL.Length - 1);
            }

            // 맨 처음 주어진 주소를 각 폴더 단위로 분리한다. 
            char[] separateChar = new char[] { '/' };
            // Backslashes become '/' first, so local-style separators in the URL still split
            // correctly.
            string[] convFTPAddr = strFull_URL.Replace('\\', '/').Split(separateChar);
            string ftp_url = string.Empty;
            string ftp_dir = string.Empty;

            for (int i = 0; i < 3; ++i)
            {
                ftp_url += convFTPAddr[i];

                if (i < 2)
                {
                    ftp_url += "/";
                }
            }

            for (int i = 3; i < convFTPAddr.Length; ++i)
            {
                ftp_dir += convFTPAddr[i];

                if (i < convFTPAddr.Length - 1)
                {
                    ftp_dir += "/";
                }
            }

            // True once every level exists, was created, or answered MKD with 550. False on any
            // other failure.
            bool result = __MKD2(ftp_url, ftp_dir);
            return result;
        }

        //url 주소를 하나씩 접속하여 존재하는지 체크한다. 존재하지 않는다면 폴더만들기를 수행한다. 
        protected bool __MKD2(string mdir)
        {
            try
            {
                Uri targetUri = new Uri(RootURL + "/" + mdir.Replace('\\', '/'));

                string target = string.Format("{0}://{1}/", targetUri.Scheme, targetUri.Authority);
                char[] separateChar = new char[] { '/' };
                string[] tempStr = targetUri.LocalPath.Split(separateChar);

                foreach (string testdir in tempStr)
                {
                    if (testdir == string.Empty)
                    {
                        continue;
                    }

                    target += testdir;

                    try
                    {
                        FtpWebRequest testrequest = (FtpWebRequest)WebRequest.Create(target);
                        testrequest.Credentials = new NetworkCredential(UserName, Password);
                        testrequest.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                        using (FtpWebResponse response = (FtpWebResponse)testrequest.GetResponse())
                        {
                            target += "/";
                            continue;
                        }
                    }
                    catch (Exception e)
                    {
                        bool isNotExist = false;
                        var webEx = e as WebException;
                        if (webEx.Response != null)
                        {
                            FtpWebResponse response = (FtpWebResponse)webEx.Response;
                            // Only a 550 reply counts as missing and lets MKD run. Other replies
                            // are printed and stop the walk.
                            if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                            {
                                isNotExist = true;
                            }
                            else
                            {
                                Output.WriteLine(webEx.Message);
                            }
                        }

                        if (!isNotExist)
                        {
                            return false;
                        }
                    }
                    
                    try
                    {
                        FtpWebRequest request = (FtpWebRequest)WebRequest.Create(target);
                        request.Credentials = new NetworkCredential(UserName, Password);
                        request.Method = WebRequestMethods.Ftp.MakeDirectory;
                        using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                        {
                        }
                    }                    
                    catch ( Exception e)
                    {
                        // MKD failures are judged the same way: a 550 reply is tolerated and the
                        // walk moves to the next level.
                        bool isNotExist = false;
                        var webEx = e as WebException;
                        if (webEx.Response != null)
                        {
                            FtpWebResponse response = (FtpWebResponse)webEx.Response;
                            if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                            {
                                isNotExist = true;
                            }
                            else
                            {
                                Output.WriteLine(webEx.Message);
                            }
                        }

                        if (!isNotExist)
                        {
                            return false;
                        }
                    }
                    finally
                    {
                        // The finally block adds the separator whether MKD succeeded or its 550
                        // was tolerated, so the next segment lands under this one.
                        target += "/";
                    }
                }
            }
            catch (Exception e)
            {
                Output.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        //url 주소를 하나씩 접속하여 존재하는지 체크한다. 존재하지 않는다면 폴더만들기를 수행한다. 
		protected bool __MKD2( string root_url, string mdir ) 
		{
			try
			{
				char[] separateChar = new char[] { '/' };
				string[] tempStr = mdir.Replace('\\', '/').Split(separateChar);
				string target = root_url;
                // Gives root_url exactly one separator before the first segment. An empty root_url
                // throws here, and the catch turns that into false.
                if (target[target.Length - 1] != '/')
                {
                    target += "/";
                }

				foreach( string testdir in tempStr ) 
				{				
					// Empty segments from doubled, leading or trailing slashes are skipped, so
					// "root//a/" still yields "root" and "a".
					if( testdir == string.Empty )
					{
						continue;
					}

					target += testdir;

                    // A false here also covers a failed listing. In that case MKD is still
                    // attempted, and its reply decides the outcome.
                    if (false == __Exist_or_EnableAccess(target))      // 해당 폴더가 존재 하지 않는다면..
                    {
                        try
                        {
                            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(target);
							request.Proxy = null;
                            request.Credentials = new NetworkCredential(UserName, Password);
                            request.Method = WebRequestMethods.Ftp.MakeDirectory;
                            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                            response.Close();
                        }
                        catch (Exception e)
                        {
                            bool isNotExist = false;
                            var webEx = e as WebException;
                            if (webEx.Response != null)
                            {
                                FtpWebResponse response = (FtpWebResponse)webEx.Response;
                                if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
                                {
                                    isNotExist = true;
                                }
                            }

                            if (!isNotExist)
                            {
                                return false;
                            }
                        }
                        finally
                        {
                            // The separator is added in the finally block, so it is appended
                            // whether MKD succeeded or its 550 was tolerated.
                            target += "/";
                        }
                    }
                    else
                    {
                        target += "/";
                    }
				}
			}
			catch ( Exception )
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Uploads every file that NDirList collects under LocalPath and mirrors the relative paths
        /// beneath RootURL. Each file goes through these steps in order: path exclusion, remote
        /// folder creation, .delete handling, extension exclusion, then the include filter. After
        /// all files, folders named with ".delete" trigger deletion of the matching remote tree.
        /// Upload errors from WebClient are not caught in this method.
        /// </summary>
        private bool __UploadDir()
        {
            NDirList tDirList = new NDirList();
            tDirList.Dir(LocalPath);

            string msg = "업로드를 시작합니다. : ";
            Output.WriteLine(msg);

            msg = string.Format(" -  FTP 주소 : {0}", RootURL);
            Output.WriteLine(msg);

            msg = string.Format(" - 로컬 폴더 : {0}", LocalPath);
            Output.WriteLine(msg);

            msg = string.Empty;
            Output.WriteLine(msg);

            using (WebClient request = new WebClient())
            {
                if (UserName != null && Password != null)
                {
                    request.Credentials = new NetworkCredential(UserName, Password);
                }

                // count is 1-based for the progress line. It counts files that reach the delete,
                // upload or include-skip step; files excluded by path or extension do not advance
                // it. createdFolder holds the last folder URL ensured, so a run of files in one
                // folder costs one __MKD2 call. Returning to an earlier folder checks it again.
                int count = 1;
                string createdFolder = string.Empty;
                string tempURL = RootURL + "/";

                foreach (System.IO.FileInfo fi in tDirList.FileList)
                {
                    bool isExclude = false;
                    foreach (string excludePath in lExcludePath)
                    {
                        // A directory name shorter than the exclude path plus the three skipped
                        // characters cannot match, and it would make Substring throw.
                        if (fi.DirectoryName.Length < excludePath.Length + 3)
                        {
                            continue;
                        }

                        // Compares from index 3 of the local directory name, skipping a drive
                        // prefix such as "C:\", so exclude paths are given without the drive. The
                        // length check above accounts for that prefix.
                        if (excludePath.CompareTo(fi.DirectoryName.Substring(3, excludePath.Length)) == 0)
                        {
                            // This is a case-sensitive prefix test, so "src\obj" also excludes
                            // "src\obj2". A later entry cannot undo an earlier match.
                            isExclude = true;
                        }
                    }

                    if (isExclude)
                    {
                        Output.WriteLine("Exclude!");
                        continue;
                    }

                    // The +1 skips the separator after LocalPath, so LocalPath is expected without
                    // a trailing separator. With LocalPath "C:\src" and file "C:\src\bin\a.dll",
                    // remotePath is "bin\a.dll", remoteDir is "bin", and the URL becomes RootURL +
                    // "/bin/a.dll".
                    string remotePath = fi.FullName.Substring(LocalPath.Length + 1);
                    string remoteDir = Path.GetDirectoryName(remotePath);
                    string remoteFile = remotePath.Replace('\\', '/');
                    string remoteDirectory = remoteDir.Replace('\\', '/');


                    string url = string.Format("{0}{1}", tempURL, remoteFile);
                    string url_dir = string.Format("{0}{1}", tempURL, remoteDirectory);
                    if (createdFolder != url_dir)
                    {
                        // A failed folder creation is printed, but the upload is still attempted.
                        // createdFolder is updated anyway, so the following files in that folder
                        // do not retry it.
                        bool bDirResult = __MKD2(remoteDirectory);
                        if (false == bDirResult)
                        {
                            Output.WriteLine("Error MakeDir! {0}, {1}", remoteDirectory, UserName);
                        }

                        createdFolder = url_dir;
                    }

                    Output.Write(">{0:D4}/{1:D4} : {2} ({3}) ... ", count, tDirList.FileCount, remotePath, fi.Length);

                    // With bDelete on, the marker "bin\old.dll.delete" deletes
                    // "RootURL/bin/old.dll" and is not uploaded itself. A failed delete is printed
                    // and still reported as "Delete!". Without bDelete, the marker passes through
                    // the normal filters like any other file.
                    if (true == bDelete && ".delete" == fi.Extension)
                    {
                        string deleteFile = string.Format("{0}{1}/{2}", tempURL, Path.GetDirectoryName(remotePath), Path.GetFileNameWithoutExtension(remotePath));
                        deleteFile = deleteFile.Replace('\\', '/');

                        try
                        {
                            FtpWebRequest requestD = (FtpWebRequest)WebRequest.Create(deleteFile);
                            requestD.Credentials = new NetworkCredential(UserName, Password);
                            requestD.Method = WebRequestMethods.Ftp.DeleteFile;
                            FtpWebResponse responseD = (FtpWebResponse)requestD.GetResponse();
                            responseD.Close();
                        }
                        catch (Exception e)
                        {
                            Output.WriteLine(e.Message);
                        }

                        Output.WriteLine("Delete!");
                        count++;

                        continue;
                    }
                    
                    bool isSubExclude = false;
                    // The extension must match exactly and case-sensitively: ".pdb" does not match
                    // "a.PDB".
                    foreach( string excludeFile in lExcludeFile )
                    {
                        if ( fi.Extension == excludeFile)
                        {
                            isSubExclude = true;
                        }                        
                    }

                    if (isSubExclude)
                    {
                        Output.WriteLine("Exclude!");

                        continue;
                    }


                    bool isIncludeFile = false;
                    foreach( string includeFile in lInclude )
                    {
                        if ( fi.Extension == includeFile )
                        {
                            isIncludeFile = true;
                        }

                    }
                    // An empty include list admits every file. A file that is not admitted skips
                    // the upload but is still printed as "OK!" and counted.
                    if( lInclude.Count <= 0 || isIncludeFile == true ) 
                    {
                        request.UploadFile(url, fi.FullName);
                    }

                    Output.WriteLine("OK!");

                    count++;
                }

                // 리모트 정리.... 
                foreach (DirectoryInfo di in tDirList.DirectoryList)
                {
                    // Folder cleanup runs only with bDelete. A local folder "bin\old.delete"
                    // deletes the remote tree "RootURL/bin/old" through DeleteDir. DeleteDir
                    // overwrites RootURL, so afterwards RootURL holds the last deleted folder;
                    // tempURL was built earlier and is not affected.
                    if (false == bDelete)
                    {
                        continue;
                    }

                    string remotePath = di.FullName.Substring(LocalPath.Length + 1);

                    if (".delete" == di.Extension)
                    {
                        string deleteFolder = string.Format("{0}{1}/{2}", tempURL, Path.GetDirectoryName(remotePath), Path.GetFileNameWithoutExtension(remotePath));
                        deleteFolder = deleteFolder.Replace('\\', '/');

                        // The credentials go back in as flags, because DeleteDir parses its own.
                        // The message is printed whatever DeleteDir returns.
                        DeleteDir(deleteFolder, "--id:" + UserName, "--pw:" + Password);
                        Output.WriteLine("Folder Delete! : {0}", deleteFolder);

                        continue;
                    }
                }
                // count started at 1, so count-1 is the number of files counted above.
                Output.WriteLine("총 {0} 개의 파일을 업로드 하였습니다.", count-1);
            }

            return true;
        }

        /// <summary>
        /// Uploads LocalPath into the RootURL folder under its own file name, creating that folder
        /// path first through __MKD1. The filters are the same as in __UploadDir, but an excluded
        /// file returns false here. With bDelete, a .delete marker deletes its remote counterpart
        /// and then continues to the filters, so the marker itself can still be uploaded.
        /// </summary>
        private bool __UploadFile()
        {
            string msg = "업로드를 시작합니다. : ";
            Output.WriteLine(msg);

            msg = string.Format(" -  FTP 주소 : {0}", RootURL);
            Output.WriteLine(msg);

            msg = string.Format(" - 로컬 파일 : {0}", LocalPath);
            Output.WriteLine(msg);

            msg = string.Empty;
            Output.WriteLine(msg);

            using (WebClient request = new WebClient())
            {
                if (UserName != null && Password != null)
                {
                    request.Credentials = new NetworkCredential(UserName, Password);
                }

                string remoteFileName = Path.GetFileName(LocalPath);
                string url = RootURL + "/" + remoteFileName;
                url = url.Replace('\\', '/');

                Output.Write("{0} ... ", LocalPath);
                Output.WriteLine("  -> {0} ... ", url);

                // The folder must exist before the upload. __MKD1 creates every missing level of
                // RootURL and needs the URL to have at least a scheme and a host.
                bool result = __MKD1(RootURL);

                if (false == result)
                {
                    return false;
                }

                System.IO.FileInfo fi = new System.IO.FileInfo(LocalPath);

                if (true == bDelete && ".delete" == fi.Extension)
                {
                    // The remote counterpart is the file name without its last extension:
                    // "b.txt.delete" deletes "RootURL/b.txt".
                    string deleteFile = string.Format("{0}/{1}", RootURL, Path.GetFileNameWithoutExtension(remoteFileName));
                    deleteFile = deleteFile.Replace('\\', '/');

                    try
                    {
                        FtpWebRequest requestD = (FtpWebRequest)WebRequest.Create(deleteFile);
                        requestD.Credentials = new NetworkCredential(UserName, Password);
                        requestD.Method = WebRequestMethods.Ftp.DeleteFile;
                        FtpWebResponse responseD = (FtpWebResponse)requestD.GetResponse();
                        responseD.Close();
                    }
                    catch (Exception e)
                    {
                        Output.WriteLine(e.Message);
                    }

                    Output.WriteLine("Delete!");
                }

                bool isSubExclude = false;
                foreach (string excludeFile in lExcludeFile)
                {
                    if (fi.Extension == excludeFile)
                    {
                        isSubExclude = true;
                    }
                }

                if (isSubExclude)
                {
                    Output.WriteLine("Exclude!");
                    return false;
                }


                bool isIncludeFile = false;
                foreach (string includeFile in lInclude)
                {
                    if (fi.Extension == includeFile)
                    {
                        isIncludeFile = true;
                    }

                }
                // When the include list is not empty and the file is not in it, the upload is
                // skipped and the method still returns true.
                if (lInclude.Count <= 0 || isIncludeFile == true)
                {
                    try
                    {
                        // Upload errors are logged and reported as failure.
                        request.UploadFile(url, LocalPath);
                    }
                    catch(Exception e)
                    {
                        Output.WriteLine(e.Message);
                        return false;
                    }
                }

                Output.WriteLine("OK!");
            }

            return true;
        }

        /// <summary>
        /// Fetches the remote listing for RootURL into RemoteFtpList, then downloads each entry to
        /// the same relative path under LocalPath. Missing local folders are created, and the
        /// server's modification time is copied onto each file. The first exception stops the loop
        /// and returns false; files already downloaded stay on disk.
        /// </summary>
        private bool __DownloadDir()
        {
            bool bResultList = RemoteFtpList.Get(RootURL, UserName, Password, bIncludeSubDir);

            if (false == bResultList)
            {
                return false;
            }

            using (WebClient request = new WebClient())
            {
                if (UserName != null && Password != null)
                {
                    request.Credentials = new NetworkCredential(UserName, Password);
                }

                try
                {
                    int count = 1;

                    foreach (KeyValuePair<string, FileInfo> item in RemoteFtpList)
                    {
                        // FileName is relative to RootURL: "bin/a.dll" is fetched from RootURL +
                        // "/bin/a.dll" and saved as LocalPath\bin\a.dll.
                        string tempURL = RootURL + "/";
                        string url = tempURL + item.Value.FileName;
                        string local = System.IO.Path.Combine(LocalPath, item.Value.FileName);
                        Output.Write(">{0:D4}/{1:D4} : {2} ({3}) ... ", count, RemoteFtpList.Count, item.Value.FileName, item.Value.FileSizeString);

                        // An entry whose combined local path resolves outside LocalPath, such as
                        // "../x", is skipped and not counted.
                        if (!__IsInsideDir(LocalPath, local))
                        {
                            Output.WriteLine("Skip! (outside local folder)");
                            continue;
                        }

                        string directoryName = Path.GetDirectoryName(local);
                        if (!Directory.Exists(directoryName))
                        {
                            Directory.CreateDirectory(directoryName);
                        }

                        // The timestamp comes from a separate MDTM request before the download, so
                        // a file whose timestamp cannot be read is never fetched.
                        FtpWebRequest rq_filedata = (FtpWebRequest)WebRequest.Create(url);
                        rq_filedata.Credentials = new NetworkCredential(UserName, Password);
                        rq_filedata.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                        FtpWebResponse rs_filedata = (FtpWebResponse)rq_filedata.GetResponse();
                        DateTime ftp_lastTime = rs_filedata.LastModified;
                        // Separators taken from the remote name are turned into backslashes before
                        // the file is written.
                        local = local.Replace('/', '\\');

                        request.DownloadFile(url, local);

                        // Copying LastModified onto the file makes its local write time equal the
                        // server's time.
                        File.SetLastWriteTime(local, ftp_lastTime);

                        Output.WriteLine("OK!");
                        count++;
                    }
                }

                catch (Exception e)
                {
                    Output.WriteLine(e.Message);
                    return false;
                }
            }


            return true;
        }

        /// <summary>
        /// Resolves both paths and tests whether path lies strictly below baseDir. The root gets
        /// exactly one trailing separator, so with baseDir "C:\out" the path "C:\outside\a" fails
        /// and "C:\out\a" passes. "C:\out\..\x" resolves to "C:\x" and fails, and baseDir itself
        /// does not count as inside. The ordinal test is case-sensitive, so a differently cased
        /// spelling of the same folder fails. An empty baseDir means the current directory.
        /// </summary>
        private static bool __IsInsideDir(string baseDir, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? Directory.GetCurrentDirectory() : baseDir);
            root = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.Ordinal);
        }

        private bool __DownloadFile()
        {
            using (WebClient request = new WebClient())
            {
                if (UserName != null && Password != null)
                {
                    request.Credentials = new NetworkCredential(UserName, Password);
                }

                try
                {
					FtpWebRequest rq_filedata = (FtpWebRequest)WebRequest.Create(RootURL);
					rq_filedata.Credentials = new NetworkCredential(UserName, Password);
					rq_filedata.Method = WebRequestMethods.Ftp.GetDateTimestamp;
					FtpWebResponse rs_filedata = (FtpWebResponse)rq_filedata.GetResponse();
					DateTime ftp_lastTime = rs_filedata.LastModified;

                    LocalPath = LocalPath.Replace('/', '\\');

                    bool bLocalIsFile = File.Exists (LocalPath);
                    bool bLocalIsFolder = Directory.Exists ( LocalPath );

                    if( false == bLocalIsFolder && false == bLocalIsFile ) 
                    {
                        Directory.CreateDirectory( LocalPath );
                        bLocalIsFolder = true;
                    }

                    if( bLocalIsFolder ) 
                    {
                        LocalPath = Path.Combine (LocalPath, Path.GetFileName (RootURL));
                    }
                    request.DownloadFile(RootURL, LocalPath);
					File.SetLastWriteTime(LocalPath, ftp_lastTime);

					Output.WriteLine("{0} ...Downloaded", LocalPath);
					
                }

                catch (Exception e)
                {
                    // Prints the URL, then the error message, and reports false.
                    string msg = RootURL ;
                    Output.WriteLine("{0}", msg);
                    msg = e.Message;
                    Output.WriteLine(msg);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Lists the remote folder and prints a header with the total size. For each entry it reads
        /// the server timestamp and compares it with the last write time of the matching local
        /// file. An exception stops the loop and is printed, and true is returned either way; false
        /// comes only from a failed listing.
        /// </summary>
        private bool __PatchDir()
        {
            bool bResultList = RemoteFtpList.Get(RootURL, UserName, Password, bIncludeSubDir);

            if (false == bResultList)
            {
                return false;
            }

            string msg = "다운로드를 시작합니다. : ";
            Output.WriteLine(msg);

            msg = string.Format(" -  FTP 주소 : {0}", RootURL);
            Output.WriteLine(msg);

            msg = string.Format(" - 로컬 폴더 : {0}", LocalPath);
            Output.WriteLine(msg);

            msg = string.Format(" -   총 용량 : {0}", RemoteFtpList.TotalFileSize);
            Output.WriteLine(msg);

            msg = string.Empty;
            Output.WriteLine(msg);

            using (WebClient request = new WebClient())
            {
                if (UserName != null && Password != null)
                {
                    request.Credentials = new NetworkCredential(UserName, Password);
                }

                try
                {
                    int count = 1;

                    foreach (KeyValuePair<string, FileInfo> item in RemoteFtpList)
                    {
                        string tempURL = RootURL + "/";
                        string url = tempURL + item.Value.FileName;
                        string local = System.IO.Path.Combine(LocalPath, item.Value.FileName);
                        Output.Write(">{0:D4}/{1:D4} : {2} ({3}) ... ", count, RemoteFtpList.Count, item.Value.FileName, item.Value.FileSizeString);

                        // count advances before the timestamp request, so an entry whose request
                        // throws is already counted.
                        count++;

                        FtpWebRequest rq_filedata = (FtpWebRequest)WebRequest.Create(url);
                        rq_filedata.Credentials = new NetworkCredential(UserName, Password);
                        rq_filedata.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                        FtpWebResponse rs_filedata = (FtpWebResponse)rq_filedata.GetResponse();
                        DateTime ftp_lastTime = rs_filedata.LastModified;

                        if (ftp_lastTime == File.GetLastWriteTime(local))
                        {
                            continue;
                        }
                    }
                }

                catch (Exception e)
                {
                    Output.WriteLine(e.Message);
                }
            }


            return true;
        }

        /// <summary>
        /// Empties and removes a remote folder. It lists the folder with LIST, deletes each file,
        /// recurses into each subfolder when bIncludeSubDir is set, and finally removes the folder
        /// itself. root_url_Length is 0 only on the first call, which records the length of the top
        /// URL; deeper calls receive it to rebuild their paths from that root. Any exception in a
        /// call prints and returns false. A failing subfolder is printed, and its siblings are
        /// still processed.
        /// </summary>
        private bool __RecursiveDeleteDir(string url, string id, string pw, bool bIncludeSubDir = true, int root_url_Length = 0)
        {
            try
            {
                bool bIsRoot = (root_url_Length == 0);

                if (bIsRoot == true)
                {
                    root_url_Length = url.Length;
                }

                FtpWebRequest requestDir = (FtpWebRequest)FtpWebRequest.Create(url);
                requestDir.Proxy = null;
                requestDir.Method = WebRequestMethods.Ftp.ListDirectoryDetails;

                requestDir.Credentials = new NetworkCredential(id, pw);

                WebResponse response = requestDir.GetResponse();
                Stream ftpStream = response.GetResponseStream();

                StreamReader reader = new StreamReader(ftpStream, System.Text.Encoding.UTF8);
                string directories = reader.ReadToEnd();

                response.Close();
                string[] seps = new string[] { Environment.NewLine };
                // Lines are split on Environment.NewLine, and empty lines are dropped.
                string[] directory = directories.Split(seps, StringSplitOptions.RemoveEmptyEntries);

                foreach (String dir in directory)
                {
                    bool bIsDir = false;

                    string strCurFolder = string.Empty;
                    string strRelativeFolder = string.Empty;

                    // 디렉토리는 상대경로를 파악해서 보내줘야함... 
                    if (false == bIsRoot)
                    {
                        strRelativeFolder = url.Substring(root_url_Length + 1, url.Length - (root_url_Length + 1));                 
                    }


                    string data = dir.Trim();
                    // Each listing line is read in a fixed-column layout. The first 24 characters
                    // are dropped; the text up to the next space is either a size or a token
                    // starting with '<' that marks a folder; the rest is the name. A line shorter
                    // than 24 characters throws and ends this call with false.
                    string fileline = data.Substring(24, data.Length - 24).Trim();
                    char[] seps2 = new char[] { ' ' };
                    string[] fileelement = fileline.Split(seps2, 2);

                    bIsDir = ('<' == fileelement[0][0]);

                    if (false == bIsDir)
                    {
                        strCurFolder = fileelement[1].Trim();                        
                    }


                    if (strRelativeFolder.Length != 0)
                    {
                        strRelativeFolder += "/";
                    }
                    // The entry name is appended to the relative path: in the call for "a", the
                    // entry "b" gives "a/b".
                    strRelativeFolder += fileelement[1].Trim();

                    if (false == bIsDir)
                    {
                        FtpWebRequest requestDele = (FtpWebRequest)FtpWebRequest.Create(url + "/" + strCurFolder);
                        requestDele.Credentials = new NetworkCredential(id, pw);
                        requestDele.Method = WebRequestMethods.Ftp.DeleteFile;
                        response = requestDele.GetResponse();
                        response.Close();
                    }
                    else
                    {
                        if (bIncludeSubDir)
                        {
                            string dirFull = url.Substring(0, root_url_Length) + "/" + strRelativeFolder.Trim();
                            bool bResultRec = __RecursiveDeleteDir(dirFull, id, pw, bIncludeSubDir, root_url_Length);

                            if (false == bResultRec)
                            {
                                Output.WriteLine("접속실패!!!{0}", dirFull);
                            }
                        }
                    }
                }

                // 빈 폴더 삭제  
                requestDir = (FtpWebRequest)FtpWebRequest.Create(url);
                // RMD is sent only after every entry has been handled. With bIncludeSubDir false,
                // subfolders are not entered before it.
                requestDir.Credentials = new NetworkCredential(id, pw);
                requestDir.Method = WebRequestMethods.Ftp.RemoveDirectory;
                response = requestDir.GetResponse();
                response.Close();

            }
            catch (Exception e)
            {
                Output.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prints the target, then deletes the RootURL tree with subfolders included.
        /// </summary>
        private bool __DeleteDir()
        {
            string message = "FTP 다음 폴더 삭제 : ";
            Output.WriteLine(message);

            message = string.Format(" -  {0}", RootURL);
            Output.WriteLine(message);

            message = string.Empty;
            Output.WriteLine(message);

            // Reports the result of the recursive deletion.
            return __RecursiveDeleteDir(RootURL, UserName, Password);
        }

        /// <summary>
        /// Sends a single DELE for RootURL. Any error is printed and reported as false.
        /// </summary>
        private bool __DeleteFile()
        {
            string message = "FTP 다음 파일 삭제 : ";
            Output.WriteLine(message);

            message = string.Format(" -  {0}", RootURL);
            Output.WriteLine(message);

            message = string.Empty;
            Output.WriteLine(message);

            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(RootURL);
                request.Credentials = new NetworkCredential(UserName, Password);
                request.Method = WebRequestMethods.Ftp.DeleteFile;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                response.Close();
            }
            catch (Exception e)
            {
                Output.WriteLine(e.Message);
                return false;
            }

            return true;
        }
    }
}
