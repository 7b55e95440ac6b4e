<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ImagesUploadWithPreview.aspx.cs" Inherits="EAFUpload.ImagesUploadWithPreview" %>
<!DOCTYPE html>
<html>
<head><title>ImagesUploadWithPreview</title></head>
<body>
    <h1>ImagesUploadWithPreview</h1>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="file" />
        <label>Description <input type="text" name="file_Description" /></label>
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
