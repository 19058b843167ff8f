using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using Infragistics.WebUI.UltraWebNavigator;
using Xunit;

/// <summary>
/// A tree declared outside any namespace that notes the NodeChecked calls; Bare() makes one
/// without the constructor, which checks the licence.
/// </summary>
class CheckTree : UltraWebTree
{
	internal string Seen = "";

	public override void OnNodeChecked(Node node, bool oldChecked)
	{
		this.Seen += node.Text + " was " + oldChecked + ";";
	}

	internal static CheckTree Bare()
	{
		CheckTree tree = (CheckTree)FormatterServices.GetUninitializedObject(typeof(CheckTree));
		tree.rp = new RenderProps();
		return tree;
	}
}

public class NavigatorTests
{
	[Fact]
	public void TreeAndMenuRefuseWithoutLicence()
	{
		Assert.Throws<LicenseException>(() => new UltraWebTree());
		Assert.Throws<LicenseException>(() => new UltraWebMenu());
	}

	private static Nodes Sample()
	{
		Nodes nodes = new Nodes();
		Node bikes = nodes.Add("Bikes", (object)"c1");
		bikes.Nodes.Add("Road", (object)"p1");
		bikes.Nodes.Add("Mountain", (object)"p2");
		nodes.Add("Parts", (object)"c2").Nodes.Add("road", (object)"p3");
		return nodes;
	}

	[Fact]
	public void NodesGiveIdsCopyToAnArrayAndNullOutOfRange()
	{
		Nodes nodes = Sample();
		Assert.Equal("_1_2", nodes[0].Nodes[1].GetIdString());
		Assert.Same(nodes[0], nodes[0].Nodes[0].Parent);
		Assert.Null(nodes[5]);
		Leaf[] copy = new Leaf[3];
		nodes.CopyTo(copy, 1);
		Assert.Same(nodes[1], copy[2]);
	}

	[Fact]
	public void NodeOutsideAnyCollectionExpandsAndCollapses()
	{
		Node node = new Node();
		node.Expand(false);
		Assert.True(node.Expanded);
		node.Collapse(true);
		Assert.False(node.Expanded);
	}

	[Fact]
	public void SearchWalksDepthFirstAndContinuesAfterStart()
	{
		Nodes nodes = Sample();
		Node first = nodes.Search("road", null, null, false);
		Assert.Equal("p1", first.Tag);
		Assert.Equal("p3", nodes.Search("road", null, first, false).Tag);
		Assert.Equal("p3", nodes.Search("road", null, null, true).Tag);
		Assert.Equal("Mountain", nodes.Search(null, "p2", null, false).Text);
		Assert.Null(nodes.Search("Nothing", null, null, false));
	}

	[Fact]
	public void ParserAppliesChangesAndListsTheirEvents()
	{
		Node node = Sample()[0];
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<Node_1 Expanded='true' Checked='true' Text='Cycles' Add='x' />");
		ArrayList events = new ArrayList();
		ClientStateXmlParser.ProcessXmlData(null, doc.DocumentElement, node, true, events);
		Assert.True(node.Expanded);
		Assert.True(node.Checked);
		Assert.Equal("Cycles", node.Text);
		Assert.Equal(3, events.Count);
		Assert.Equal("Bikes", ((System.Web.UI.Triplet)events[2]).Third);

		events.Clear();
		ClientStateXmlParser.ProcessXmlData(null, doc.DocumentElement, node, true, events);
		Assert.Empty(events);
	}

	[Fact]
	public void PostedChecksReportTheStateBeforeTheChange()
	{
		CheckTree tree = CheckTree.Bare();
		Nodes nodes = Sample();
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<Nodes><Node_1 Checked='true' /><Node_2 Checked='false' /></Nodes>");
		nodes[1].Checked = true;
		ArrayList events = new ArrayList();
		ClientStateXmlParser.ProcessXmlData(tree, doc.DocumentElement.ChildNodes[0], nodes[0], true, events);
		ClientStateXmlParser.ProcessXmlData(tree, doc.DocumentElement.ChildNodes[1], nodes[1], true, events);
		typeof(UltraWebTree).GetField("eventList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tree, events);
		tree.RaisePostDataChangedEvent();
		Assert.Equal("Bikes was False;Parts was True;", tree.Seen);
	}
}
