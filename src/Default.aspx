<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="EAFUpload._Default" %>
<!DOCTYPE html>
<html>
<head><title>EAFUpload</title></head>
<body>
    <h1>EAFUpload</h1>
    <ul>
        <li><a href="SimpleUpload.aspx">SimpleUpload</a></li>
        <li><a href="CollapsiblePanel.aspx">CollapsiblePanel</a></li>
        <li><a href="SwitchAmongView.aspx">SwitchAmongView</a></li>
        <li><a href="UploadDescription.aspx">UploadDescription</a></li>
        <li><a href="ImagesUploadWithPreview.aspx">ImagesUploadWithPreview</a></li>
        <li><a href="UploadWithCustomColumns.aspx">UploadWithCustomColumns</a></li>
        <li><a href="ImagesUpload.aspx">ImagesUpload</a></li>
        <li><a href="ResizedImagesUpload.aspx">ResizedImagesUpload</a></li>
        <li><a href="SimpleImageGallery.aspx">SimpleImageGallery</a></li>
        <li><a href="SuccessRedirectPage.aspx">SuccessRedirectPage</a></li>
        <li><a href="UploadToAmazon.aspx">UploadToAmazon</a></li>
    </ul>
</body>
</html>
