<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ResizedImagesUpload.aspx.cs" Inherits="EAFUpload.ResizedImagesUpload" %>
<!DOCTYPE html>
<html>
<head><title>ResizedImagesUpload</title></head>
<body>
    <h1>ResizedImagesUpload</h1>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="file" />
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
