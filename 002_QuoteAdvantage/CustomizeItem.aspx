<%@ Page Language="C#" AutoEventWireup="false" Inherits="QuoteAdvantage.CustomizeItem" %>
<!DOCTYPE html>
<html>
<head>
<title>Customize Item</title>
<style type="text/css">
  body { font-family: Tahoma, Arial, sans-serif; font-size: 9pt; }
  .LabelCategory { font-weight: bold; background-color: #dde4ee; }
  .LabelError { color: red; }
  .Label { font-size: 9pt; }
</style>
<script type="text/javascript">
// "Customize" link of an item that has its own rule file: select the item, then post
// "categoryId,productNumber" through the hidden button so the page saves and opens it.
function onCustomizeItem(strCategoryId, strProductNumber, nIndex)
{
  var item = document.getElementById("categoryList" + strCategoryId + "_" + nIndex);
  if (item != null)
    item.checked = true;
  document.getElementById("txtCustomizeData").value = strCategoryId + "," + strProductNumber;
  document.getElementById("btnCustomize").click();
  return false;
}
</script>
</head>
<body>
<form id="frmCustomizeItem" runat="server">
  <div>
    <asp:Label id="lblProductName" runat="server" CssClass="LabelCategory" />
    &nbsp;&nbsp;<%= strDiscountPriceLabel %> <asp:Label id="lblPrice" runat="server" Font-Bold="true" />
    &nbsp;&nbsp;<asp:LinkButton id="lnkUpdatePrice" runat="server" />
    &nbsp;&nbsp;<asp:LinkButton id="lnkClose" runat="server" />
  </div>
  <div><asp:Label id="lblConfigWarning" runat="server" CssClass="LabelError" /></div>
  <asp:TextBox id="txtCustomizeData" runat="server" style="display:none" />
  <asp:Button id="btnCustomize" runat="server" Text="Customize" style="display:none" />
  <asp:Panel id="pnlControlList" runat="server" style="position:relative" />
<% if (m_bShowValidationWarning == "true") { %>
  <script type="text/javascript">
    if (confirm("<%= strValidationProblems %>"))
      window.location.href = "<%= m_strCloseUrl %>";
  </script>
<% } %>
</form>
</body>
</html>
