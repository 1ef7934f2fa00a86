/*
 * Declares an FTP operation enum with codes 0–6, and ScanHandler, a delegate taking a
 * System.IO.FileInfo.
 */
using System.IO;

namespace ValtaNix.FTP
{
    public delegate void ScanHandler(FileInfo fileInfo);

    public enum TYPE : int
    {
        DOWNLOAD = 0,
        UPLOAD = 1,
        ERASE_FILE = 2,
        ERASE_DIR = 3,
        PATCH = 4,
        MAKEDIR = 5,
        RENAME = 6,
    };
}
