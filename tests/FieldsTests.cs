/*
 * Posts a text file with form fields to the pages that echo those fields back, and checks that
 * each echoed value, the file name included, comes back HTML-encoded, so & reads &amp; and a
 * double quote reads &quot;.
 */
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace EAFUpload.Tests
{
    [Collection("site")]
    public class FieldsTests
    {
        private readonly Site site;
        private readonly byte[] text = Encoding.UTF8.GetBytes("text");

        public FieldsTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public async Task UploadDescriptionAnswersFieldsEncoded()
        {
            // The file name and every field carry an ampersand, so an unencoded echo would fail
            // the exact match below.
            string answer = await site.Post("UploadDescription.aspx", "a&b.txt", text,
                ("file_Description", "big & \"bold\""), ("menu", "2 & 3"), ("author", "Tom & Jerry"));

            Assert.Equal("The file \"a&amp;b.txt\" has been uploaded <br />Description: big &amp; &quot;bold&quot; <br />"
                + "Some menu: 2 &amp; 3<br />Author: Tom &amp; Jerry<hr />", answer);
        }

        [Fact]
        public async Task ImagesUploadWithPreviewAnswersDescriptionEncoded()
        {
            string answer = await site.Post("ImagesUploadWithPreview.aspx", "preview.txt", text, ("file_Description", "big & \"bold\""));

            Assert.Equal("The file \"preview.txt\" has been uploaded <br />Description: big &amp; &quot;bold&quot; <br /><hr />", answer);
        }

        /// <summary>
        /// A share value of true answers public and a cover value of on adds the album line, while
        /// false and off answer private and leave the cover line out.
        /// </summary>
        [Theory]
        [InlineData("true", "on", "Share: public<br />Was chosen as cover of album<hr />")]
        [InlineData("false", "off", "Share: private<br /><hr />")]
        public async Task UploadWithCustomColumnsAnswersColumns(string share, string cover, string end)
        {
            string answer = await site.Post("UploadWithCustomColumns.aspx", "columns.txt", text, ("file_Description", "d"),
                ("menu", "1"), ("author", "a"), ("file_Skin", "Black & White"), ("file_Share", share), ("file_Cover", cover));

            Assert.Equal("The file \"columns.txt\" has been uploaded <br />Description: d <br />Some menu: 1<br />Author: a<br />"
                + "Skin: Black &amp; White<br />" + end, answer);
        }
    }
}
