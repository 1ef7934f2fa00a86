/*
 * Walks a directory tree, collecting its files and subdirectories into lists while summing file
 * lengths, and skips folders named .svn. Dir clears earlier results and starts the recursion. The
 * properties then expose the lists, counts and total, and the size text steps through units of
 * 1024. Folders that cannot be read are passed over silently.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace ValtaNix
{
    /// <summary>
    /// 디렉토리의 파일 커맨드 정보를 가져오는 헬퍼 클래스 
    /// </summary>
    public class NDirList
    {
        /// <summary>
        /// 전체 파일 사이즈 
        /// </summary>
        private long m_lTotalFileSize = 0;
        protected List<FileInfo> m_kFileInfo = new List<FileInfo>();
        public long TotalFileSize
        { 
            get { return m_lTotalFileSize; }
        }

        /// <summary>
        /// 전체 파일 사이즈를 단위를 계산해 문자열로 리턴 
        /// </summary>
        public string TotalSizeString 
        {
            get 
            { 
                // Divides by 1024 while the value is above 1024 and counts the steps to pick a
                // unit. For example, 1,536 bytes becomes 1.5 after one step and prints as 1.50KB
                // in an English culture; exactly 1,024 stays in bytes.
                int nCount = 0;
                double dwTotal = m_lTotalFileSize;
                while ((double)dwTotal > 1024f)
                {
                    dwTotal = (double)dwTotal / 1024f;
                    ++nCount;
                }

                // The unit index is the number of divisions. A long total reaches at most index 6
                // (EB), since long.MaxValue is just under 8 EB.
                string[] a_strType = {"byte", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB", "(Error)"};
                return string.Format("{0:N2}{1}", dwTotal, a_strType[nCount]);
            }
        }

        /// <summary>
        /// 파일 정보 리스트 
        /// </summary>
        public List<FileInfo> FileList
        {
            get { return m_kFileInfo; }
        }

        public int FileCount
        {
            get { return m_kFileInfo.Count; }
        }


        /// <summary>
        /// 디렉토리 정보 리스트 
        /// </summary>
        protected List<DirectoryInfo> m_kDirectoryInfo = new List<DirectoryInfo>();
        public List<DirectoryInfo> DirectoryList
        {
            get { return m_kDirectoryInfo; }
        }
        public int DirectoryCount
        {
            get { return m_kDirectoryInfo.Count; }
        }

        /// <summary>
        /// 디렉토리안에 하위 파일을 가져온다.
        /// </summary>
        /// <param name="strDir">디렉토리 경로</param>
        public void Dir(string strDir)
        {
            // Reset runs first, so results from an earlier call never mix with this one. Errors
            // are swallowed, leaving the lists empty or partly filled.
            try
            {
                Reset();
                DirectoryInfo kDir = new DirectoryInfo(strDir);
                Recursive(ref kDir, strDir);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 초기화 
        /// </summary>
        private void Reset()
        {
            m_kFileInfo.Clear();
            m_kDirectoryInfo.Clear();
            m_lTotalFileSize = 0L;
        }

        /// <summary>
        /// 플더속에 파일을 가져오기 위해 재귀호출
        /// </summary>
        /// <param name="dir">현재 디렉토리 정보</param>
        /// <param name="root">현재 directory 경로</param>
        /// <returns>성공했으면 true </returns>
        private bool Recursive(ref DirectoryInfo dir, string root)
        {
            // This folder's files are added before any subfolder is visited, so the lists are in
            // depth-first order. An exception ends this folder only: files already added stay, and
            // the parent goes on with its next subfolder because it ignores the false result.
            try
            {
                foreach (FileInfo kFileInfo in dir.GetFiles())
                {
                    m_kFileInfo.Add(kFileInfo);
                    m_lTotalFileSize += kFileInfo.Length;
                }

                foreach (DirectoryInfo kDirectoryInfo in dir.GetDirectories())
                {
                    // The match is exact and case-sensitive. A skipped .svn folder is neither
                    // listed nor entered.
                    if (kDirectoryInfo.Name.ToString() == ".svn")
                        continue;

                    DirectoryInfo kDir = kDirectoryInfo;
                    m_kDirectoryInfo.Add(kDirectoryInfo);
                    this.Recursive(ref kDir, root + "/" + kDir.Name);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 파일사이즈를 문자열로 리턴 
        /// </summary>
        /// <param name="size">원보파일 사이즈</param>
        /// <returns>단위계산 문자열</returns>
        public static string SizeToString(double size)
        {
            // Uses the same unit stepping as TotalSizeString but for any size passed in. Negative
            // sizes are never divided and print in bytes, e.g. -2048 prints as -2,048.00byte in an
            // English culture.
            int nCount = 0;
            double dwTotal = size;
            while ((double)dwTotal > 1024f)
            {
                dwTotal = (double)dwTotal / 1024f;
                ++nCount;
            }

            string[] a_strType = {"byte", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB", "(Error)"};
            return string.Format("{0:N2}{1}", dwTotal, a_strType[nCount]);
        }
    }
}
