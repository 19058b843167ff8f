<%@ Page Language="C#" AutoEventWireup="false" Inherits="QuoteAdvantage.NoCustomization" %>
<!DOCTYPE html>
<html>
<head><title>No Customization</title></head>
<body>
<form id="frmNoCustomization" runat="server">
  <p><asp:Label id="lblProductName" runat="server" Font-Bold="true">Quote Advantage</asp:Label></p>
  <p>This item has no options to customize.</p>
  <p><asp:LinkButton id="lnkReturn" runat="server">Return to the quote</asp:LinkButton></p>
</form>
</body>
</html>
