<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SuccessRedirectPage.aspx.cs" Inherits="EAFUpload.SuccessRedirectPage" %>
<!DOCTYPE html>
<html>
<head><title>SuccessRedirectPage</title></head>
<body>
    <h1>Uploaded files</h1>
    <form id="form1" runat="server">
        <ul>
            <asp:Repeater ID="Repeater1" runat="server">
                <ItemTemplate>
                    <li><a href="<%# Eval("DownloadLink") %>"><%# Eval("Name") %></a>, <%# Eval("Size") %> bytes, key <%# Eval("Key") %></li>
                </ItemTemplate>
            </asp:Repeater>
        </ul>
    </form>
</body>
</html>
