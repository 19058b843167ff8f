// The grid assembly uses the shared base's internal members (Style.UpdateDesigner and others).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Infragistics.WebUI.UltraWebGrid.v6.1")]
