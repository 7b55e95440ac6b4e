/*
 * Takes one image from a multipart POST, saves it under UploadedFiles, writes a JPEG thumbnail
 * beside it via CreateThumbnail and replies with a thumbUrl line naming that thumbnail; failures
 * reply with an eaferror message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
namespace EAFUpload
{
    public class ImagesUpload : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.RequestType == "POST" && Request.ContentType.IndexOf("multipart/form-data") != -1)
            {
                Response.ClearContent();

                // Both folders resolve to the same UploadedFiles directory, so the thumbnail lands
                // beside the original.
                String targetFolder = Server.MapPath("UploadedFiles") + System.IO.Path.DirectorySeparatorChar;
                String targetThumbFolder = Server.MapPath("UploadedFiles") + System.IO.Path.DirectorySeparatorChar;
                // Takes the page's URL path and removes its file name, e.g.
                // /demo/ImagesUpload.aspx gives /demo/; this is the base of the returned thumbUrl.
                String imageThumbUrl = Request.CurrentExecutionFilePath.Replace(System.IO.Path.GetFileName(Request.CurrentExecutionFilePath), "");
                String source = "";
                String sourceThumb = "";

                // Upload files
                if (Request.Files != null && Request.Files.Count > 0)
                {
                    try
                    {
                        //getting the image
                        var file = Request.Files[0];

                        //saving the image
                        source = targetFolder + System.IO.Path.GetFileName(file.FileName);
                        UploadedFileType.Check(source);
                        file.SaveAs(source);

                        //resizing the image
                        using (System.Drawing.Image image = System.Drawing.Image.FromFile(source))
                        using (System.Drawing.Image thumb = CreateThumbnail(image))
                        {
                            //saving the image
                            sourceThumb = targetThumbFolder + "thumb_" + System.IO.Path.GetFileNameWithoutExtension(source) + ".jpg";
                            // The thumbnail is named thumb_ plus the original base name with a
                            // .jpg extension, e.g. photo.png gives thumb_photo.jpg, and is encoded
                            // as JPEG whatever the source format.
                            thumb.Save(sourceThumb, ImageFormat.Jpeg);
                        }

                        //THIS IS VERY IMPORTANT WE HAVE TO WRITE THIS LINE TO TELL LIBRARY THAT IS A THUMB URL
                        Response.Write(String.Format("thumbUrl={0}UploadedFiles/{1}", imageThumbUrl, System.IO.Path.GetFileName(sourceThumb)));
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
                    Response.Write("<eaferror>The image has not been sent.</eaferror>");
                }

                Response.End();
            }
        }

        /// <summary>
        /// Keeps the aspect ratio by fixing the longer side at 120 and scaling the other side,
        /// truncating toward zero; an image under 120 in both dimensions is returned as the same
        /// object.
        /// </summary>
        private System.Drawing.Image CreateThumbnail(System.Drawing.Image origImage)
        {
            int height = 120;
            int width = 120;

            int originalWidth = origImage.Width;
            int originalHeight = origImage.Height;

            if (originalWidth < width && originalHeight < height)
                return origImage;

            // Example: 800x600 gives scale 0.15 and a 120x90 result, while 600x800 takes the else
            // branch and gives 90x120; a square image also takes the else branch.
            if (originalWidth > originalHeight)
            {
                // Decimal division keeps the fractional scale that integer division of 120 by a
                // larger width would turn into zero.
                decimal scale = Decimal.Divide(width, originalWidth);
                height = (int)(originalHeight * scale);
            }
            else
            {
                decimal scale = Decimal.Divide(height, originalHeight);
                width = (int)(originalWidth * scale);
            }

            return origImage.GetThumbnailImage(width, height, new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback), System.IntPtr.Zero);
        }

        /// <summary>
        /// Supplied only because GetThumbnailImage requires an abort delegate.
        /// </summary>
        public bool ThumbnailCallback()
        {
            return true;
        }


    }
}
