<%@ Page Language="C#" AutoEventWireup="true" Inherits="Institute1.TmRegister" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Team member registration</title></head>
<body>
<form id="form1" runat="server">
<asp:Image ID="Image1" runat="server" ImageUrl="~/blank.png" AlternateText="Institute" />
<h2>Team member registration</h2>
<table>
<tr><td>First name</td><td><asp:TextBox ID="txtfname" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtfname" ErrorMessage="Enter the first name" /></td></tr>
<tr><td>Last name</td><td><asp:TextBox ID="txtlname" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtlname" ErrorMessage="Enter the last name" /></td></tr>
<tr><td>City</td><td><asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem>Select</asp:ListItem><asp:ListItem>Pune</asp:ListItem><asp:ListItem>Mumbai</asp:ListItem><asp:ListItem>Delhi</asp:ListItem></asp:DropDownList><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="DropDownList2" InitialValue="Select" ErrorMessage="Select the city" /></td></tr>
<tr><td>Mobile no</td><td><asp:TextBox ID="txtmobileno" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtmobileno" ErrorMessage="Enter the mobile no" /></td></tr>
<tr><td>Address 1</td><td><asp:TextBox ID="txtaddress1" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtaddress1" ErrorMessage="Enter the address" /></td></tr>
<tr><td>Address 2</td><td><asp:TextBox ID="txtaddress2" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtaddress2" ErrorMessage="Enter the second address line" /></td></tr>
<tr><td>Country</td><td><asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>Select</asp:ListItem><asp:ListItem>India</asp:ListItem><asp:ListItem>Nepal</asp:ListItem><asp:ListItem>Sri Lanka</asp:ListItem></asp:DropDownList><asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="DropDownList1" InitialValue="Select" ErrorMessage="Select the country" /></td></tr>
<tr><td>Qualification</td><td><asp:TextBox ID="txtqualification" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtqualification" ErrorMessage="Enter the qualification" /></td></tr>
<tr><td>Date of birth</td><td><asp:TextBox ID="txtdate" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtdate" ErrorMessage="Enter the date of birth" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="txtemail" runat="server" /><asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtemail" ErrorMessage="Enter the email" /></td></tr>
</table>
<asp:Button ID="Button2" runat="server" Text="Register" OnClick="Button2_Click" />
<asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
