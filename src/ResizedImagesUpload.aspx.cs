/*
 * Saves the first file of a multipart POST under UploadedFiles and replies with a thumbUrl line
 * pointing back at that same saved file, so no separate thumbnail is generated here. Errors and
 * requests without files get an eaferror message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace EAFUpload
{
    public class ResizedImagesUpload : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.RequestType == "POST" && Request.ContentType.IndexOf("multipart/form-data") != -1)
            {
                Response.ClearContent();

                String targetFolder = Server.MapPath("") + "\\UploadedFiles\\";
                // This is the directory part of the page's URL path, e.g. /demo/ for
                // /demo/ResizedImagesUpload.aspx, and it is prefixed to UploadedFiles/ in the
                // reply.
                String imageThumbUrl = Request.CurrentExecutionFilePath.Replace(System.IO.Path.GetFileName(Request.CurrentExecutionFilePath), "");

                // Upload files
                if (Request.Files != null && Request.Files.Count > 0)
                {
                    try
                    {
                        var file = Request.Files[0];

                        // A file part with an empty name is skipped without any output, so the
                        // response body stays empty rather than reporting an error.
                        if (file != null && file.FileName != "")
                        {
                            UploadedFileType.Check(file.FileName);
                            // The file is stored under its base name, and that same name is then
                            // used in the thumbUrl.
                            file.SaveAs(targetFolder + System.IO.Path.GetFileName(file.FileName));

                            //THIS IS VERY IMPORTANT WE HAVE TO WRITE THIS LINE TO TELL LIBRARY THAT IS A THUMB URL
                            Response.Write(String.Format("thumbUrl={0}UploadedFiles/{1}", imageThumbUrl, System.IO.Path.GetFileName(file.FileName)));
                        }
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
                    Response.Write("<eaferror>The images have not been sent.</eaferror>");
                }

                Response.End();
            }
        }
    }
}
