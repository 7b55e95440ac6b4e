<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SimpleImageGallery.aspx.cs" Inherits="EAFUpload.SimpleImageGallery" %>
<!DOCTYPE html>
<html>
<head><title>SimpleImageGallery</title></head>
<body>
    <h1>SimpleImageGallery</h1>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="file" />
        <label>Description <input type="text" name="file_Description" /></label>
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
