<%@ Page Language="C#" AutoEventWireup="false" Inherits="QuoteAdvantage.CustomizeQuote" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator.v6.1" %>
<%@ Register TagPrefix="igtbl" Namespace="Infragistics.WebUI.UltraWebGrid" Assembly="Infragistics.WebUI.UltraWebGrid.v6.1" %>
<%-- The quote page: CustomizeQuote.cs joins the build with the grid (004) and tree (005) parts. --%>
<!DOCTYPE html>
<html>
<head>
<title>Customize Quote</title>
<script type="text/javascript">
function customizeItem(strUrl) { window.location.href = strUrl; }
function addItem(strProductId)
{
  document.getElementById("txtProductId").value = strProductId;
  document.getElementById("btnAddItem").click();
}
function removeItem(strQuoteDetailId)
{
  document.getElementById("txtProductId").value = strQuoteDetailId;
  document.getElementById("btnRemoveItem").click();
}
function onPrintClicked()
{
  var strQuoteId = "<%= m_strQuoteId %>".replace("{", "").replace("}", "");
  window.open("PrintQuote.aspx?QuoteId=" + strQuoteId, "PrintQuote");
  return false;
}
</script>
</head>
<body>
<form id="frmCustomizeQuote" runat="server">
  <asp:TextBox id="txtProductId" runat="server" style="display:none" />
  <asp:Button id="btnAddItem" runat="server" style="display:none" />
  <asp:Button id="btnRemoveItem" runat="server" style="display:none" />
  <table width="100%">
    <tr>
      <td valign="top" width="25%">
        <asp:Label id="lblProductCategories" runat="server" Font-Bold="true" />
        <ignav:UltraWebTree id="ctlTree" runat="server" />
      </td>
      <td valign="top">
        <asp:Label id="lblAvailableItemsInCategory" runat="server" Font-Bold="true" />
        <igtbl:UltraWebGrid id="gridAvailableProducts2" runat="server">
          <Bands><igtbl:UltraGridBand><Columns>
            <igtbl:UltraGridColumn Key="Add" />
            <igtbl:UltraGridColumn Key="Name" BaseColumnName="Name" />
            <igtbl:UltraGridColumn Key="ProductNumber" BaseColumnName="ProductNumber" />
            <igtbl:UltraGridColumn Key="StandardCost" BaseColumnName="StandardCost" />
            <igtbl:UltraGridColumn Key="ListPrice" BaseColumnName="ListPrice" />
            <igtbl:UltraGridColumn Key="Price" BaseColumnName="Price" />
          </Columns></igtbl:UltraGridBand></Bands>
        </igtbl:UltraWebGrid>
        <asp:Label id="lblCustomizableProducts" runat="server" Font-Bold="true" />
        <asp:ImageButton id="btnPrint" runat="server" ImageUrl="Help.gif" AlternateText="Print" />
        <asp:ImageButton id="btnDiscount" runat="server" ImageUrl="Help.gif" AlternateText="Discount" />
        <igtbl:UltraWebGrid id="gridQuoteItems2" runat="server">
          <Bands><igtbl:UltraGridBand><Columns>
            <igtbl:UltraGridColumn Key="Name" BaseColumnName="Name" />
            <igtbl:UltraGridColumn Key="ProductCustomField1" BaseColumnName="ProductCustomField1" Hidden="true" />
            <igtbl:UltraGridColumn Key="PricePerUnit" BaseColumnName="PricePerUnit" />
            <igtbl:UltraGridColumn Key="Quantity" BaseColumnName="Quantity" AllowUpdate="Yes" />
            <igtbl:UltraGridColumn Key="Multiplier" AllowUpdate="Yes" />
            <igtbl:UltraGridColumn Key="PercentDiscount" BaseColumnName="PercentDiscount" AllowUpdate="Yes" />
            <igtbl:UltraGridColumn Key="PercentMarkup" BaseColumnName="PercentMarkup" AllowUpdate="Yes" />
            <igtbl:UltraGridColumn Key="ProductCustomField2" BaseColumnName="ProductCustomField2" Hidden="true" />
            <igtbl:UltraGridColumn Key="CustomizedPrice" />
            <igtbl:UltraGridColumn Key="Remove" />
          </Columns></igtbl:UltraGridBand></Bands>
        </igtbl:UltraWebGrid>
      </td>
    </tr>
  </table>
</form>
</body>
</html>
