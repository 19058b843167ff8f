using System;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Web.UI.WebControls;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using Xunit;
using Style = Infragistics.WebUI.Shared.Style;

public class SharedTests
{
	[Fact]
	public void MergeKeepsOwnValuesAndFillsTheRest()
	{
		Style own = new Style();
		own.ForeColor = Color.Red;
		Style other = new Style();
		other.ForeColor = Color.Blue;
		other.BackColor = Color.White;
		other.Cursor = Cursors.Pointer;
		other.Padding.Left = Unit.Pixel(3);
		own.MergeWith(other);
		Assert.Equal(Color.Red, own.ForeColor);
		Assert.Equal(Color.White, own.BackColor);
		Assert.Equal(Cursors.Pointer, own.Cursor);
		Assert.Equal(Unit.Pixel(3), own.Padding.Left);
	}

	[Fact]
	public void FilteredMergeTakesOnlyNamedGroups()
	{
		Style own = new Style();
		Style other = new Style();
		other.BackColor = Color.White;
		other.ForeColor = Color.Blue;
		own.MergeWith(other, "background;cursor");
		Assert.Equal(Color.White, own.BackColor);
		Assert.True(own.ForeColor.IsEmpty);
	}

	[Fact]
	public void ClassNameAloneCountsAsEmptyOnlyWhenAsked()
	{
		Style s = new Style();
		s.CssClass = "x";
		Assert.False(s.IsEmpty());
		Assert.True(s.IsEmpty(false));
		Assert.False(Style.IsDataPossible(s, false));
	}

	[Fact]
	public void ClientScriptPathsWithoutRequest()
	{
		Assert.Equal("./scripts/a.js", ClientScript.ResolveUrl("~/scripts/a.js", null));
		Assert.Equal("/img/a.gif", ClientScript.ResolveUrl("/img/a.gif", null));
		Assert.Equal("ig_x.gif", ClientScript.ResolveImageDirectory("ig_x.gif", null));
		Assert.False(ClientScript.IsScriptDirectoryDefinedInConfig());
		Assert.Equal("/ig_common/20061/scripts/ig_shared.js", ClientScript.JS_Common_Path);
		string s = ClientScript.RegisterScriptBlock(new System.Web.UI.Control(), typeof(SharedTests), "k", new StringBuilder("f();"), true, 0);
		Assert.Equal("<script type='text/javascript'>f();</script>", s);
	}

	[Fact]
	public void InfragisticsBaseTypeIsFoundForATypeOutsideAnyNamespace()
	{
		MethodInfo find = typeof(ClientScript).GetMethod("GetInfragisticsBaseControlType", BindingFlags.NonPublic | BindingFlags.Static);
		Assert.Same(typeof(Infragistics.WebUI.UltraWebNavigator.UltraWebTree), find.Invoke(null, new object[] { CheckTree.Bare() }));
	}

	[Fact]
	public void CalcErrorValuesShowTheirCodes()
	{
		Assert.Equal("#DIV/0!", new UltraCalcErrorValue(UltraCalcErrorCode.Div).ToString());
		Assert.Equal("#ERROR!", new UltraCalcErrorValue((UltraCalcErrorCode)99).ToString());
		UltraCalcErrorValue v = new UltraCalcErrorValue(UltraCalcErrorCode.NA);
		Assert.Equal("A value is not available.", v.Message);
		UltraCalcErrorException e = Assert.Throws<UltraCalcErrorException>(() => v.RaiseException());
		Assert.Same(v, e.Value);
		UltraCalcNumberException inner = new UltraCalcNumberException("n");
		Assert.Same(inner, Assert.Throws<UltraCalcNumberException>(() => new UltraCalcErrorValue(UltraCalcErrorCode.Num, "m", inner).RaiseException()));
	}
}
