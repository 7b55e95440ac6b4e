<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CollapsiblePanel.aspx.cs" Inherits="EAFUpload.CollapsiblePanel" %>
<!DOCTYPE html>
<html>
<head><title>CollapsiblePanel</title></head>
<body>
    <h1>CollapsiblePanel</h1>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="file" />
        <input type="submit" value="Upload" />
    </form>
</body>
</html>
