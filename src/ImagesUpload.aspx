<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ImagesUpload.aspx.cs" Inherits="EAFUpload.ImagesUpload" %>
<!DOCTYPE html>
<html>
<head><title>ImagesUpload</title></head>
<body>
    <h1>ImagesUpload</h1>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="file" />
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
