<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UploadWithCustomColumns.aspx.cs" Inherits="EAFUpload.UploadWithCustomColumns" %>
<!DOCTYPE html>
<html>
<head><title>UploadWithCustomColumns</title></head>
<body>
    <h1>UploadWithCustomColumns</h1>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="file" />
        <label>Description <input type="text" name="file_Description" /></label>
        <label>Some menu <select name="menu"><option>1</option><option>2</option></select></label>
        <label>Author <input type="text" name="author" /></label>
        <label>Skin <input type="text" name="file_Skin" /></label>
        <label>Share <select name="file_Share"><option>true</option><option>false</option></select></label>
        <label>Cover <input type="checkbox" name="file_Cover" /></label>
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
