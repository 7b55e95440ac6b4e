/*
 * Checks behaviour shared by the upload pages: the home page links each page, plain files are
 * saved under their posted name, page files are refused with the message UploadedFileType.Check
 * throws and are left unsaved, and a post without a file answers each page's own error.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace EAFUpload.Tests
{
    [Collection("site")]
    public class UploadTests
    {
        private readonly Site site;

        public UploadTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public async Task HomePageLinksEveryPage()
        {
            string home = await site.Http.GetStringAsync("");
            // Each code-behind name less its .cs gives the page, so SimpleUpload.aspx.cs must be
            // linked as href="SimpleUpload.aspx"; Default.aspx is skipped because it is the home
            // page itself.
            foreach (string codeBehind in Directory.GetFiles(Path.Combine(site.Root, "src"), "*.aspx.cs"))
            {
                string page = Path.GetFileNameWithoutExtension(codeBehind);
                if (page != "Default.aspx")
                    Assert.Contains($"href=\"{page}\"", home);
            }
        }

        [Theory]
        [InlineData("SimpleUpload.aspx")]
        [InlineData("CollapsiblePanel.aspx")]
        [InlineData("SwitchAmongView.aspx")]
        public async Task UploadedFileIsSaved(string page)
        {
            string name = Guid.NewGuid() + ".txt";
            byte[] bytes = Encoding.UTF8.GetBytes("posted to " + page);

            Assert.Equal("The file has been saved.", await site.Post(page, name, bytes));
            // The saved copy must match the posted bytes, read straight from the UploadedFiles
            // folder.
            Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(site.UploadedFiles, name)));
        }

        [Theory]
        [InlineData("SimpleUpload.aspx")]
        [InlineData("CollapsiblePanel.aspx")]
        [InlineData("SwitchAmongView.aspx")]
        [InlineData("UploadDescription.aspx")]
        [InlineData("ImagesUploadWithPreview.aspx")]
        [InlineData("UploadWithCustomColumns.aspx")]
        [InlineData("ImagesUpload.aspx")]
        [InlineData("ResizedImagesUpload.aspx")]
        [InlineData("SimpleImageGallery.aspx")]
        public async Task PageFileIsNotSaved(string page)
        {
            // .aspx is one of the refused types, so the answer carries Check's message inside the
            // page's error tag.
            string name = Guid.NewGuid() + ".aspx";

            Assert.Equal("<eaferror>An error occured during file handling: Files of type .aspx are not accepted.</eaferror>",
                await site.Post(page, name, Encoding.UTF8.GetBytes("notes")));
            // The check must throw before the save, or the file would remain in the served folder.
            Assert.False(File.Exists(Path.Combine(site.UploadedFiles, name)));
        }

        [Theory]
        [InlineData("SimpleUpload.aspx", "The file has not been sent.")]
        [InlineData("CollapsiblePanel.aspx", "The file has not been sent.")]
        [InlineData("SwitchAmongView.aspx", "The file has not been sent.")]
        [InlineData("UploadDescription.aspx", "The file has not been sent.")]
        [InlineData("ImagesUploadWithPreview.aspx", "The file has not been sent.")]
        [InlineData("UploadWithCustomColumns.aspx", "The file has not been sent.")]
        [InlineData("ImagesUpload.aspx", "The image has not been sent.")]
        [InlineData("ResizedImagesUpload.aspx", "The images have not been sent.")]
        [InlineData("SimpleImageGallery.aspx", "The file has not been sent.")]
        public async Task PostWithoutFileIsAnError(string page, string message)
        {
            // Only a text field is posted, with no file part, and each page reports the missing
            // file in its own words.
            Assert.Equal($"<eaferror>{message}</eaferror>", await site.Post(page, null, null, ("menu", "1")));
        }
    }
}
