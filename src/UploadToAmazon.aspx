<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UploadToAmazon.aspx.cs" Inherits="EAFUpload.UploadToAmazon" %>
<!DOCTYPE html>
<html>
<head><title>UploadToAmazon</title></head>
<body>
    <h1>UploadToAmazon</h1>
    <form action="https://<%= bucket %>.s3.amazonaws.com/" method="post" enctype="multipart/form-data">
        <input type="hidden" name="key" value="<%= folder %>${filename}" />
        <input type="hidden" name="AWSAccessKeyId" value="<%= AwsAccessKey %>" />
        <input type="hidden" name="acl" value="<%= acl %>" />
        <input type="hidden" name="success_action_status" value="<%= successActionStatus %>" />
        <input type="hidden" name="policy" value="<%= policyDoc64 %>" />
        <input type="hidden" name="signature" value="<%= sigPolicyDoc %>" />
        <input type="hidden" name="Filename" value="" />
        <input type="file" name="file" />
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
