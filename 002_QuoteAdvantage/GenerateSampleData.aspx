<%@ Page Language="C#" AutoEventWireup="false" Inherits="QuoteAdvantage.GenerateSampleData" %>
<!DOCTYPE html>
<html>
<head><title>Generate Sample Data</title></head>
<body>
<form id="frmGenerateSampleData" runat="server">
  <p>Creates the sample products in the CRM product catalog. Enter the ids of your organization.</p>
  <table>
    <tr><td><asp:Label id="Label1" runat="server">Organization ID:</asp:Label></td>
        <td><asp:TextBox id="txtOrganizationId" runat="server" Columns="40" /></td></tr>
    <tr><td><asp:Label id="Label2" runat="server">Default Unit Group ID:</asp:Label></td>
        <td><asp:TextBox id="txtDefaultUomScheduleId" runat="server" Columns="40" /></td></tr>
    <tr><td><asp:Label id="Label3" runat="server">Default Unit ID:</asp:Label></td>
        <td><asp:TextBox id="txtDefaultUomId" runat="server" Columns="40" /></td></tr>
  </table>
  <asp:Button id="btnGenerate" runat="server" Text="Generate" />
</form>
</body>
</html>
