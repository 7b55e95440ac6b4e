/*
 * Posts PNG images from tests/images, named by their width x height, to the image pages and checks
 * the answer: a JPEG thumbnail, the posted bytes served unchanged, a gallery URL, or an error for
 * a file that is no image.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace EAFUpload.Tests
{
    [Collection("site")]
    public class ImageTests
    {
        private readonly Site site;

        public ImageTests(Site site)
        {
            this.site = site;
        }

        private byte[] Image(string size) => File.ReadAllBytes(Path.Combine(site.Root, "tests", "images", size + ".png"));

        /// <summary>
        /// The expected sizes fit each image within 120 pixels on its longer side, keeping its
        /// ratio, so 400x300 gives 120x90 and 300x400 gives 90x120, while 100x50, already smaller,
        /// keeps its size.
        /// </summary>
        [Theory]
        [InlineData("400x300", 120, 90)]
        [InlineData("300x400", 90, 120)]
        [InlineData("100x50", 100, 50)]
        public async Task ImagesUploadServesJpegThumbnail(string size, int width, int height)
        {
            // A new GUID keeps the name, and so the thumbnail URL, apart from earlier uploads.
            string name = Guid.NewGuid().ToString();

            string answer = await site.Post("ImagesUpload.aspx", name + ".png", Image(size));

            Assert.Equal($"thumbUrl=/UploadedFiles/thumb_{name}.jpg", answer);
            byte[] jpeg = await site.Http.GetByteArrayAsync(answer.Substring("thumbUrl=".Length));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg[..2]);
            // Walks the JPEG segments from just after the FF D8 start marker, each time skipping
            // the two marker bytes plus the segment's big-endian length; in the C0 frame header
            // the height sits at offsets 5-6 and the width at offsets 7-8.
            for (int i = 2; ; i += 2 + (jpeg[i + 2] << 8 | jpeg[i + 3]))
            {
                if (jpeg[i + 1] == 0xC0)
                {
                    Assert.Equal((width, height), (jpeg[i + 7] << 8 | jpeg[i + 8], jpeg[i + 5] << 8 | jpeg[i + 6]));
                    break;
                }
            }
        }

        [Fact]
        public async Task ImagesUploadRefusesFileThatIsNoImage()
        {
            string answer = await site.Post("ImagesUpload.aspx", Guid.NewGuid() + ".png", Encoding.UTF8.GetBytes("no image"));

            Assert.StartsWith("<eaferror>An error occured during file handling: ", answer);
        }

        [Fact]
        public async Task ResizedImagesUploadServesPostedImage()
        {
            string name = Guid.NewGuid() + ".png";
            byte[] image = Image("400x300");

            string answer = await site.Post("ResizedImagesUpload.aspx", name, image);

            Assert.Equal($"thumbUrl=/UploadedFiles/{name}", answer);
            Assert.Equal(image, await site.Http.GetByteArrayAsync(answer.Substring("thumbUrl=".Length)));
        }

        [Theory]
        [InlineData("SimpleImageGallery.aspx", "largeImageUrl=/UploadedFiles/{0}&description=red%20%26%20blue")]
        [InlineData("SimpleImageGallery.aspx?isFinalUploadSet=true", "thumbUrl=/UploadedFiles/{0}")]
        public async Task SimpleImageGalleryAnswersImageUrl(string page, string expected)
        {
            string name = Guid.NewGuid() + ".png";

            Assert.Equal(string.Format(expected, name), await site.Post(page, name, Image("100x50"), ("file_Description", "red & blue")));
        }
    }
}
