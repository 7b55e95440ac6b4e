<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SwitchAmongView.aspx.cs" Inherits="EAFUpload.SwitchAmongView" %>
<!DOCTYPE html>
<html>
<head><title>SwitchAmongView</title></head>
<body>
    <h1>SwitchAmongView</h1>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="file" />
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
