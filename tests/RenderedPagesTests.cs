/*
 * Checks the pages that render HTML: the success page, which lists files described by posted form
 * fields, and the Amazon upload page, whose form carries a policy signed with settings from its
 * code-behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace EAFUpload.Tests
{
    [Collection("site")]
    public class RenderedPagesTests
    {
        private readonly Site site;

        public RenderedPagesTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public async Task SuccessRedirectPageListsPostedFiles()
        {
            // The page is expected to read as many fileN_ groups as UploadedFilesCount gives, here
            // file0 and file1.
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["UploadedFilesCount"] = "2",
                ["file0_name"] = "a.txt", ["file0_key"] = "docs/a.txt", ["file0_size"] = "12", ["file0_downloadLink"] = "http://files.test/a.txt",
                ["file1_name"] = "b.png", ["file1_key"] = "docs/b.png", ["file1_size"] = "345", ["file1_downloadLink"] = "http://files.test/b.png",
            });

            string page = await (await site.Http.PostAsync("SuccessRedirectPage.aspx", form)).Content.ReadAsStringAsync();

            Assert.Contains("<li><a href=\"http://files.test/a.txt\">a.txt</a>, 12 bytes, key docs/a.txt</li>", page);
            Assert.Contains("<li><a href=\"http://files.test/b.png\">b.png</a>, 345 bytes, key docs/b.png</li>", page);
        }

        [Fact]
        public async Task SuccessRedirectPageWithoutCountListsNoFile()
        {
            string page = await site.Http.GetStringAsync("SuccessRedirectPage.aspx");

            Assert.Contains("id=\"form1\"", page);
            Assert.DoesNotContain("<li>", page);
        }

        [Fact]
        public async Task UploadToAmazonSignsPolicy()
        {
            string codeBehind = File.ReadAllText(Path.Combine(site.Root, "src", "UploadToAmazon.aspx.cs"));
            // Takes every public string field with a literal initializer from the code-behind, so
            // the expected policy follows those settings without repeating them here.
            var settings = Regex.Matches(codeBehind, "public string (\\w+) = \"(.*)\";").ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            string page = await site.Http.GetStringAsync("UploadToAmazon.aspx");
            string Field(string name) => Regex.Match(page, $"name=\"{name}\" value=\"(.*?)\"").Groups[1].Value;

            string policy = Encoding.UTF8.GetString(Convert.FromBase64String(Field("policy")));
            // The policy must expire at midnight UTC at the start of tomorrow by the local clock,
            // and must limit the upload to the bucket, keys under the folder, any Filename, the
            // success status and the acl.
            Assert.Equal($"{{\"expiration\": \"{DateTime.Now.AddDays(1):yyyy-MM-dd}T00:00:00Z\",\"conditions\": [{{\"bucket\": \"{settings["bucket"]}\"}},"
                + $"[\"starts-with\", \"$key\", \"{settings["folder"]}\"],[\"starts-with\", \"$Filename\", \"\"],"
                + $"{{\"success_action_status\": \"{settings["successActionStatus"]}\"}},{{\"acl\": \"{settings["acl"]}\"}}]}}", policy);
            // The signature is an HMAC-SHA1 over the base64 policy text as it stands in the form,
            // not over the decoded JSON, keyed with the code-behind's secret key setting.
            byte[] signature = HMACSHA1.HashData(Encoding.UTF8.GetBytes(settings["AWS_SECRET_KEY"]), Encoding.UTF8.GetBytes(Field("policy")));
            Assert.Equal(Convert.ToBase64String(signature), Field("signature"));
            Assert.Contains($"action=\"https://{settings["bucket"]}.s3.amazonaws.com/\"", page);
            Assert.Equal(settings["folder"] + "${filename}", Field("key"));
        }
    }
}
