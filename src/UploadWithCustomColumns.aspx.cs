/*
 * Handles a multipart POST with one file and several optional form fields, saves the file under
 * UploadedFiles, and replies with an HTML fragment: the file name and description, then one line
 * per extra field that was sent, closed by a horizontal rule. Errors and requests without a file
 * get an eaferror message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace EAFUpload
{
    public class UploadWithCustomColumns : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.RequestType == "POST" && Request.ContentType.IndexOf("multipart/form-data") != -1)
            {
                Response.ClearContent();

                String targetFolder = Server.MapPath("") + "\\UploadedFiles\\";

                // Upload files
                if (Request.Files != null && Request.Files.Count > 0)
                {
                    var file = Request.Files[0];

                    try
                    {
                        // If the type check throws, nothing is saved and none of the field lines
                        // below are written.
                        UploadedFileType.Check(file.FileName);
                        file.SaveAs(targetFolder + System.IO.Path.GetFileName(file.FileName));

                        // Return success message
                        String description = "";

                        // The description is printed even when absent, as an empty value, while
                        // the later fields are printed only when present.
                        if (Request.Form["file_Description"] != null)
                        {
                            description = Request.Form["file_Description"];
                        }

                        // Return success message
                        Response.Write(String.Format("The file \"{0}\" has been uploaded <br />Description: {1} <br />", HttpUtility.HtmlEncode(System.IO.Path.GetFileName(file.FileName)), HttpUtility.HtmlEncode(description)));

                        // Free-text values (menu, author, skin) are HTML-encoded before output,
                        // while share and cover are not echoed and are only mapped to fixed text.
                        if (Request.Form["menu"] != null)
                        {
                            Response.Write("Some menu: " + HttpUtility.HtmlEncode(Request.Form["menu"]) + "<br />");
                        }

                        if (Request.Form["author"] != null)
                        {
                            Response.Write("Author: " + HttpUtility.HtmlEncode(Request.Form["author"]) + "<br />");
                        }

                        if (Request.Form["file_Skin"] != null)
                        {
                            Response.Write("Skin: " + HttpUtility.HtmlEncode(Request.Form["file_Skin"]) + "<br />");
                        }

                        // Only the exact string true means public; any other value, including True
                        // or on, prints private.
                        if (Request.Form["file_Share"] != null)
                        {
                            Response.Write("Share: " + (Request.Form["file_Share"] == "true" ? "public" : "private") + "<br />");
                        }

                        // Only the value on, which a checked checkbox without a value attribute
                        // posts, adds the cover line; that line has no trailing br.
                        if (Request.Form["file_Cover"] != null && Request.Form["file_Cover"] == "on")
                        {
                            Response.Write("Was chosen as cover of album");
                        }

                        Response.Write("<hr />");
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

                // Ends the response here so the page's own markup is not appended after the
                // fragment.
                Response.End();
            }
        }
    }
}
