/*
 * Saves the first file of a multipart POST under UploadedFiles and replies with one key-value line
 * holding the saved file's URL. When an isFinalUploadSet query parameter is present the key is
 * thumbUrl; otherwise the key is largeImageUrl, followed by file_Description, which defaults to
 * empty and is percent-escaped so an & or = in it cannot split the line into extra pairs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace EAFUpload
{
    public class SimpleImageGallery : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.RequestType == "POST" && Request.ContentType.IndexOf("multipart/form-data") != -1)
            {
                Response.ClearContent();

                String targetFolder = Server.MapPath("") + "\\UploadedFiles\\";
                // This is the directory of the page's URL path, e.g. /demo/ for
                // /demo/SimpleImageGallery.aspx; both reply forms build the image URL from it.
                String imageThumbUrl = Request.CurrentExecutionFilePath.Replace(System.IO.Path.GetFileName(Request.CurrentExecutionFilePath), "");

                // Upload files
                if (Request.Files != null && Request.Files.Count > 0)
                {
                    var file = Request.Files[0];

                    try
                    {
                        // The base name is computed once and used for the check, the saved path
                        // and the reply, so all three agree.
                        String fileName = System.IO.Path.GetFileName(file.FileName);

                        UploadedFileType.Check(fileName);
                        // The file is saved before any reply is written, so either reply form
                        // points at a file already on disk.
                        file.SaveAs(targetFolder + fileName);

                        //THIS IS VERY IMPORTANT WE HAVE TO WRITE THIS LINE TO TELL LIBRARY THAT IS A THUMB URL
                        if (Request.QueryString["isFinalUploadSet"] != null)
                            Response.Write(String.Format("thumbUrl={0}UploadedFiles/{1}", imageThumbUrl, fileName));
                        else
                            Response.Write(String.Format("largeImageUrl={0}UploadedFiles/{1}&description={2}", imageThumbUrl, fileName, Uri.EscapeDataString(Request.Form["file_Description"] ?? "") )); 
                    }
                    catch (Exception ex)
                    {
                        // Return error message
                        Response.Write(String.Format("<eaferror>An error occured during file handling: {0}</eaferror>", ex.Message));
                    }
                }
                else
                {
                    // Nofile has been uploaded, return an error
                    Response.Write("<eaferror>The file has not been sent.</eaferror>");
                }

                Response.End();
            }
        }


    }
}
