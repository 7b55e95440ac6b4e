/*
 * Holds the name, key, size and download link that describe one uploaded file.
 */
using System;

namespace EAFUpload
{
    public class UploadedFile
    {
        public String Name { get; set; }
        public String Key { get; set; }
        public int Size { get; set; }
        public String DownloadLink { get; set; }
    }
}
