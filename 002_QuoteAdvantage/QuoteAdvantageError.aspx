<%@ Page Language="C#" AutoEventWireup="false" Inherits="QuoteAdvantage.QuoteAdvantageError" %>
<!DOCTYPE html>
<html>
<head><title>Quote Advantage Error</title></head>
<body>
<form id="frmQuoteAdvantageError" runat="server">
  <p><asp:Label id="lblProductName" runat="server" Font-Bold="true">Quote Advantage</asp:Label></p>
  <p><asp:Label id="Label1" runat="server" ForeColor="Red">An error occurred while processing the quote. Please try again or contact your administrator.</asp:Label></p>
  <p><asp:LinkButton id="lnkReturn" runat="server">Return to the quote</asp:LinkButton></p>
</form>
</body>
</html>
