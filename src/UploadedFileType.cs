using System;

namespace EAFUpload
{
    // The pages save into UploadedFiles, a folder the site serves: a file there of a type that ASP.NET runs when it is requested
    // (a page or a handler), or reads as the folder's settings (web.config), would run whatever anyone posts.
    public static class UploadedFileType
    {
        private static readonly String[] scriptExtensions = { ".aspx", ".ashx", ".asmx", ".axd", ".svc", ".rem", ".soap", ".xoml", ".xamlx", ".asax", ".ascx", ".master", ".cshtml", ".vbhtml", ".config" };

        // Throws for a file of such a type, so that the page answers its error and saves nothing
        public static void Check(String fileName)
        {
            String extension = System.IO.Path.GetExtension(fileName.TrimEnd('.', ' ')).ToLowerInvariant();

            if (Array.IndexOf(scriptExtensions, extension) != -1)
                throw new ArgumentException(String.Format("Files of type {0} are not accepted.", extension));
        }
    }
}
