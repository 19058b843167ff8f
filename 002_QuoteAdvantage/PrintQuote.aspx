<%@ Page Language="C#" AutoEventWireup="false" Inherits="QuoteAdvantage.PrintQuote" %>
<!DOCTYPE html>
<html>
<head>
<title><%= strTitleBar %></title>
<style type="text/css">
  .Proposal { font-family: Tahoma, Arial, sans-serif; font-size: 10pt; }
  .ProposalBold { font-family: Tahoma, Arial, sans-serif; font-size: 10pt; font-weight: bold; }
  @media print { .NoPrint { display: none; } }
</style>
<script type="text/javascript">
function onPrintClicked() { window.print(); return false; }
function onCloseClicked() { window.close(); return false; }
</script>
</head>
<body>
<form id="frmPrintQuote" runat="server">
  <div class="NoPrint">
    <asp:LinkButton id="lnkPrint" runat="server">Print</asp:LinkButton>
    &nbsp;&nbsp;<asp:LinkButton id="lnkClose" runat="server">Close</asp:LinkButton>
    &nbsp;&nbsp;<asp:CheckBox id="chkShowPrices" runat="server" Text="Show item prices" AutoPostBack="true" />
  </div>
  <asp:Literal id="litPrintOutput" runat="server" />
</form>
</body>
</html>
