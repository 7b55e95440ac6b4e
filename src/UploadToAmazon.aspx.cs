/*
 * Prepares the fields a browser form needs for a signed direct upload to a storage bucket.
 * Page_Load sets the expiry, builds a JSON policy from the public fields, Base64-encodes it into
 * policyDoc64 and signs that text with HMAC-SHA1 into sigPolicyDoc. The order matters because each
 * step reads the previous step's result.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace EAFUpload
{
    public class UploadToAmazon : System.Web.UI.Page
    {
        public string AWS_SECRET_KEY = "";
        public string AwsAccessKey = "";
        private string uploadExpiration;
        public string bucket = "";
        public string folder = "";
        public string acl = "public-read";
        public string successActionStatus = "201";
        public string sigPolicyDoc = "";
        public string policyDoc64 = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // This is tomorrow's local date followed by a fixed midnight time and a Z suffix, in
            // the form yyyy-MM-ddT00:00:00Z.
            uploadExpiration = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "T00:00:00Z";
            policyDoc64 = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(createPolicy()));
            sigPolicyDoc = createSignature();
        }

        private String createPolicy()
        {
            //policy
            StringBuilder policy = new StringBuilder("{\"expiration\": \"$uploadExpiration\",\"conditions\": [{\"bucket\": \"$bucketName\"},[\"starts-with\", \"$key\", \"$folder\"],[\"starts-with\", \"$Filename\", \"\"],{\"success_action_status\": \"$successActionStatus\"},{\"acl\": \"$acl\"}]}");

            // Each $ placeholder is replaced by the matching field, while $key and $Filename have
            // no replacement and stay literal as field references in the conditions.
            policy.Replace("$uploadExpiration", uploadExpiration);
            policy.Replace("$bucketName", bucket);
            policy.Replace("$folder", folder);
            policy.Replace("$successActionStatus", successActionStatus);
            policy.Replace("$acl", acl);

            return policy.ToString();
        }

        private String createSignature()
        {

            HMACSHA1 hmacSha1 = new HMACSHA1(Encoding.UTF8.GetBytes(AWS_SECRET_KEY));

            CryptoStream cs = new CryptoStream(Stream.Null, hmacSha1, CryptoStreamMode.Write);
            // Base64 text is ASCII, so its character count equals its UTF-8 byte count and the
            // whole encoded policy is hashed.
            cs.Write(Encoding.UTF8.GetBytes(policyDoc64), 0, policyDoc64.Length);
            // Closing the stream finishes the HMAC computation, which must happen before Hash is
            // read.
            cs.Close();

            return Convert.ToBase64String(hmacSha1.Hash);
        }


    }
}
