<%@ Page Language="C#" AutoEventWireup="true" Inherits="Institute1.TMmahendraaprroved" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Mahendra: leave approval</title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="Button1" runat="server" Text="Leave applications" />
<asp:GridView ID="GridView1" runat="server"><Columns><asp:TemplateField HeaderText="Approve"><ItemTemplate><asp:CheckBox ID="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateField></Columns></asp:GridView>
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:myschool %>" SelectCommand="SELECT * FROM [mahendraapprove]" />
<asp:Button ID="Button2" runat="server" Text="Submit" OnClick="Button2_Click" />
<asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
