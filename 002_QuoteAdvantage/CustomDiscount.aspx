<%@ Page Language="C#" AutoEventWireup="false" Inherits="QuoteAdvantage.CustomDiscount" %>
<!DOCTYPE html>
<html>
<head><title>Custom Discount</title></head>
<body>
<form id="frmCustomDiscount" runat="server">
  <p><asp:Label id="Label1" runat="server" Font-Bold="true">Discount the whole quote by a percentage or to a target price.</asp:Label></p>
  <table>
    <tr><td><asp:Label id="lblQuoteTotal" runat="server">Quote total (before discounts):</asp:Label></td>
        <td><asp:Label id="lblQuoteTotalValue" runat="server" /></td></tr>
    <tr><td><asp:Label id="Label2" runat="server">Percentage discount:</asp:Label></td>
        <td><asp:TextBox id="txtPercentageDiscount" runat="server" /> %</td></tr>
    <tr><td><asp:Label id="Label3" runat="server">Target price:</asp:Label></td>
        <td><asp:TextBox id="txtTargetPrice" runat="server" /></td></tr>
  </table>
  <input type="hidden" id="txtInitialDiscount" runat="server" />
  <input type="hidden" id="txtInitialTargetPrice" runat="server" />
  <p><asp:Button id="btnUpdateValues" runat="server" Text="Update Values" />
     &nbsp;&nbsp;<asp:LinkButton id="lnkSave" runat="server" />
     &nbsp;&nbsp;<asp:LinkButton id="lnkCancel" runat="server" /></p>
</form>
</body>
</html>
