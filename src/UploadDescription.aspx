<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UploadDescription.aspx.cs" Inherits="EAFUpload.UploadDescription" %>
<!DOCTYPE html>
<html>
<head><title>UploadDescription</title></head>
<body>
    <h1>UploadDescription</h1>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="file" />
        <label>Description <input type="text" name="file_Description" /></label>
        <label>Some menu <select name="menu"><option>1</option><option>2</option></select></label>
        <label>Author <input type="text" name="author" /></label>
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
