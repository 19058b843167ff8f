<%@ Page Language="C#" AutoEventWireup="false" Inherits="QuoteAdvantage.Support" %>
<!DOCTYPE html>
<html>
<head><title>Quote Advantage Support</title></head>
<body>
<form id="frmSupport" runat="server">
  <p><asp:Label id="lblProductName" runat="server" Font-Bold="true">Quote Advantage</asp:Label>
     <asp:Label id="lblSupportPage" runat="server">Support Information</asp:Label></p>
  <table>
    <tr><td><asp:Label id="lblQuoteAdvantage" runat="server">QuoteAdvantage</asp:Label></td>
        <td><asp:Label id="lblQuoteAdvantageVersion" runat="server" /></td></tr>
    <tr><td><asp:Label id="lblInfragisticsShared" runat="server">Infragistics.WebUI.Shared.v6.1</asp:Label></td>
        <td><asp:Label id="lblInfragistics1" runat="server" /></td></tr>
    <tr><td><asp:Label id="Label5" runat="server">Infragistics.WebUI.UltraWebNavigator.v6.1</asp:Label></td>
        <td><asp:Label id="lblInfragistics2" runat="server" /></td></tr>
  </table>
</form>
</body>
</html>
