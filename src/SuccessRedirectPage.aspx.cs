/*
 * Rebuilds a list of uploaded-file records from numbered form fields and binds it to Repeater1 for
 * display.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace EAFUpload
{
    public class SuccessRedirectPage : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Repeater Repeater1;

        List<UploadedFile> ufList = new List<UploadedFile>();
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing UploadedFilesCount converts to 0, so no rows are read and an empty list is
            // bound; row i reads file{i}_name, file{i}_key, file{i}_size and file{i}_downloadLink.
            for (int i = 0; i < Convert.ToInt32(Request.Form["UploadedFilesCount"]); i++)
            {
                UploadedFile uf = new UploadedFile();
                uf.Name = Request.Form["file" + i + "_name"];
                uf.Key = Request.Form["file" + i + "_key"];
                uf.Size = Convert.ToInt32(Request.Form["file" + i + "_size"]);
                uf.DownloadLink = Request.Form["file" + i + "_downloadLink"];
                ufList.Add(uf);
            }
            Repeater1.DataSource = ufList;
            Repeater1.DataBind();
        }
    }
}
