<%@ Page Language="C#" AutoEventWireup="true" Inherits="Institute1.Register" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Employee registration</title></head>
<body>
<form id="form1" runat="server">
<asp:Image ID="Image1" runat="server" ImageUrl="~/blank.png" AlternateText="Institute" />
<h2>Employee registration</h2>
<table>
<tr><td>User name</td><td><asp:TextBox ID="txtusername" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtusername" ErrorMessage="Enter the user name" /></td></tr>
<tr><td>Name</td><td><asp:TextBox ID="txtname" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtname" ErrorMessage="Enter the name" /></td></tr>
<tr><td>Mobile no</td><td><asp:TextBox ID="txtmobileno" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtmobileno" ErrorMessage="Enter the mobile no" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" /><asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid email" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtEmail" ErrorMessage="Enter the email" /></td></tr>
<tr><td>Password</td><td><asp:TextBox ID="txtpassword" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtpassword" ErrorMessage="Enter the password" /></td></tr>
<tr><td>Confirm password</td><td><asp:TextBox ID="txtconpass" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtconpass" ErrorMessage="Confirm the password" /><asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtconpass" ControlToCompare="txtpassword" ErrorMessage="The passwords do not match" /></td></tr>
</table>
<asp:Button ID="Button1" runat="server" Text="Register" OnClick="Button1_Click" />
<asp:Label ID="Label2" runat="server" />
</form>
</body>
</html>
