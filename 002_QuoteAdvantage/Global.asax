<%@ Application Inherits="QuoteAdvantage.Global" Language="C#" %>
