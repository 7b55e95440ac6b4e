<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SimpleUpload.aspx.cs" Inherits="EAFUpload.SimpleUpload" %>
<!DOCTYPE html>
<html>
<head><title>SimpleUpload</title></head>
<body>
    <h1>SimpleUpload</h1>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="file" />
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
