using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinTree;
using QuoteAdvantageEditor;
using Xunit;
using static QuoteAdvantage.Tests.Ui;

namespace QuoteAdvantage.Tests
{
	/// <summary>
	/// The editor's jobs as MainWindow joins them, on a copy of the sample category list and rule
	/// file, against the CRM stand-in. The settings file sits in the working folder.
	/// </summary>
	public class EditorTests : IDisposable
	{
		const string Pair = "22222222-0000-0000-0000-000000000003";
		readonly CrmStandIn crm = CrmStandIn.Start();
		readonly string dir = Path.Combine(Path.GetTempPath(), "qaeditor-" + Guid.NewGuid().ToString("N"));
		readonly string oldDir = Environment.CurrentDirectory;
		MainWindow main;

		public EditorTests()
		{
			try
			{
				Directory.CreateDirectory(dir);
				foreach (string name in new string[] { "CategoryList.xml", "BicycleRules.xml" })
					File.Copy(Path.Combine(CrmStandIn.RepoRoot, "Sample Data", "Bicycle", name), Path.Combine(dir, name));
				Environment.CurrentDirectory = dir;
				WriteSettings(crm.Port);
			}
			catch
			{
				// xunit calls no Dispose when the constructor fails: stop the stand-in here.
				Environment.CurrentDirectory = oldDir;
				crm.Dispose();
				throw;
			}
		}

		public void Dispose()
		{
			try
			{
				if (main != null)
					main.Dispose();
			}
			finally
			{
				Environment.CurrentDirectory = oldDir;
				crm.Dispose();
				foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
					File.SetAttributes(file, FileAttributes.Normal);
				Directory.Delete(dir, true);
			}
		}

		void WriteSettings(int port)
		{
			string server = "http://127.0.0.1:" + port;
			File.WriteAllText("QuoteAdvantageEditorSettings.xml", "<configuration><appSettings>"
				+ "<add key=\"MSCRM_WebServer\" value=\"" + server + "\" />"
				+ "<add key=\"MRU_CategoryList\" value=\"" + dir + "\" />"
				+ "<add key=\"QuoteAdvantageEditor.CrmSdk.CrmService\" value=\"" + server + "/MSCRMServices/2006/CrmService.asmx\" />"
				+ "<add key=\"MSCRM_UserID\" value=\"\" /><add key=\"MSCRM_Password\" value=\"\" />"
				+ "</appSettings></configuration>");
		}

		static int ClosedPort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		/// <summary>The start: settings read, connected, and the QuickStart dialog opens the list of its folder.</summary>
		void Open()
		{
			main = new MainWindow();
			Run(() => main.Show(), f => Click(f, "btnOK"));
		}

		UltraTree Tree { get { return (UltraTree)Field(main, "ctlCategoryList"); } }
		ListView Products { get { return (ListView)Field(main, "ctlProductList"); } }
		XmlNode Root { get { return (XmlNode)Field(main, "nodeCategoryListRoot"); } }
		bool NeedSave { get { return (bool)Field(main, "bNeedSave"); } }

		void Select(string categoryId, int product = -1)
		{
			Tree.ActiveNode = Tree.GetNodeByKey(categoryId);
			Call(main, "RefreshProductList");
			if (product >= 0)
				Products.Items[product].Selected = true;
		}

		/// <summary>Categories as "ID(child,child),ID", read from the XML and from the tree; both must agree.</summary>
		string Categories()
		{
			string xml = Outline(Root);
			StringBuilder tree = new StringBuilder();
			Outline(Tree.Nodes, tree);
			Assert.Equal(xml, tree.ToString());
			return xml;
		}

		static string Outline(XmlNode parent)
		{
			StringBuilder text = new StringBuilder();
			foreach (XmlNode node in parent.SelectNodes("Category"))
			{
				text.Append(text.Length > 0 ? "," : "").Append(node.Attributes["categoryId"].Value);
				if (node.SelectNodes("Category").Count > 0)
					text.Append("(").Append(Outline(node)).Append(")");
			}
			return text.ToString();
		}

		static void Outline(TreeNodesCollection nodes, StringBuilder text)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				text.Append(i > 0 ? "," : "").Append(nodes[i].Key);
				if (nodes[i].Nodes.Count > 0)
				{
					text.Append("(");
					Outline(nodes[i].Nodes, text);
					text.Append(")");
				}
			}
		}

		static XmlDocument Load(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			return doc;
		}

		static UltraTreeNode Find(TreeNodesCollection nodes, string textStart)
		{
			foreach (UltraTreeNode node in nodes)
			{
				if (node.Text.StartsWith(textStart))
					return node;
				UltraTreeNode found = Find(node.Nodes, textStart);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void StartConnectsAndQuickStartOpensTheList()
		{
			Open();
			Assert.True(((AuthoringEngine)Field(main, "eng")).IsConnected());
			Assert.Equal("BIKES(ROAD,MTB),ACC", Categories());
			Assert.False(NeedSave);
		}

		[Fact]
		public void StartWithoutConnectionShowsTheErrorAndTheSettings()
		{
			WriteSettings(ClosedPort());
			main = new MainWindow();
			Ui ui = Run(() => main.Show(), Answer(DialogResult.OK), f => Click(f, "btnCancel"));

			Assert.StartsWith("Unable to connect to Microsoft CRM", ui.Messages[0]);
			Assert.Contains("/MSCRMServices/2006/CrmService.asmx", ui.Messages[0]);
			AuthoringEngine eng = (AuthoringEngine)Field(main, "eng");
			Assert.False(eng.IsConnected());
			Assert.Equal(0, Tree.Nodes.Count);
			Assert.Throws<ProductConfigException>(() => eng.Connect((QuoteAdvantageEditor.Settings)Field(main, "objSettings")));
		}

		[Fact]
		public void SettingsSaveTheServerAndReconnect()
		{
			WriteSettings(ClosedPort());
			main = new MainWindow();
			((QuoteAdvantageEditor.Settings)Field(main, "objSettings")).LoadSettings();
			SetField(main, "strCategoryListFileName", dir + "\\CategoryList.xml");
			Ui ui = Run(() => Call(main, "UpdateSettings"),
				f => { Type(f, "txtWebServerUrl", "http://127.0.0.1:" + crm.Port + "/"); Click(f, "btnOK"); },
				Answer(DialogResult.OK));

			Assert.Equal("Successfully connected to Microsoft CRM", ui.Messages[0]);
			Assert.Contains("value=\"" + crm.Url2006 + "\"", File.ReadAllText("QuoteAdvantageEditorSettings.xml"));
			Assert.Equal("BIKES(ROAD,MTB),ACC", Categories());
		}

		[Fact]
		public void SettingsAskToSavePendingChangesBeforeReloadingTheList()
		{
			Open();
			Select("ACC");
			Call(main, "RemoveCategory");
			Ui ui = Run(() => Call(main, "UpdateSettings"), f => Click(f, "btnOK"), Answer(DialogResult.OK), Answer(DialogResult.Yes));
			Assert.Equal("Would you like to save your changes?", ui.Messages[1]);
			Assert.Equal("BIKES(ROAD,MTB)", Outline(Load("CategoryList.xml").SelectSingleNode("//CategoryList")));
			Assert.Equal("BIKES(ROAD,MTB)", Categories());

			Select("MTB");
			Call(main, "RemoveCategory");
			Run(() => Call(main, "UpdateSettings"),
				f => { Type(f, "txtWebServerUrl", "http://127.0.0.1:" + ClosedPort() + "/"); Click(f, "btnOK"); },
				Answer(DialogResult.OK));
			Assert.Null(Root);
			Assert.False(NeedSave);
		}

		[Fact]
		public void QuickStartRefusesToCreateOverAnExistingList()
		{
			QuickStartDlg dlg = new QuickStartDlg();
			dlg.SettingsData = new QuoteAdvantageEditor.Settings();
			dlg.SettingsData.LoadSettings();
			Ui ui = Run(() => { dlg.ShowDialog(); dlg.Dispose(); },
				f => { Check(f, "btnCreate"); Click(f, "btnOK"); Click(f, "btnCancel"); },
				Answer(DialogResult.OK));

			Assert.StartsWith("A CategoryList.xml file already exists", ui.Messages[0]);
			Assert.Equal(DialogResult.Cancel, dlg.DialogResult);
		}

		/// <summary>Picks a folder in the folder dialog that File New opens.</summary>
		static Action<Form> Browse(string folder)
		{
			return f =>
			{
				object dialog = Field(f, "owner");
				SetField(dialog, "selectedPath", folder);
				((Button)Field(dialog, "okButton")).PerformClick();
			};
		}

		[Fact]
		public void FileNewRefusesAFolderWithAListAndWritesAStarterList()
		{
			Open();
			Ui ui = Run(() => Call(main, "mnuFileNew_Click", null, EventArgs.Empty), Browse(dir), Answer(DialogResult.OK));
			Assert.StartsWith("A CategoryList.xml file already exists in that folder.", ui.Messages[0]);

			string folder = Path.Combine(dir, "new");
			Directory.CreateDirectory(folder);
			Select("ACC");
			Call(main, "RemoveCategory");
			Run(() => Call(main, "mnuFileNew_Click", null, EventArgs.Empty), Browse(folder), Answer(DialogResult.Yes));
			Assert.Equal("BIKES(ROAD,MTB)", Outline(Load("CategoryList.xml").SelectSingleNode("//CategoryList")));

			Assert.Equal("UNTITLED_1(UNTITLED_3),UNTITLED_2", Categories());
			Assert.True(File.Exists(Path.Combine(folder, "CategoryList.xml")));
			Assert.True(NeedSave);
		}

		[Fact]
		public void FileOpenLoadsTheChosenListAndRemembersItsFolder()
		{
			Open();
			string folder = Path.Combine(dir, "other");
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "CategoryList.xml"), "<ConfigurationData><CategoryList name=\"Products\"><Category name=\"Tools\" categoryId=\"TOOLS\" /></CategoryList></ConfigurationData>");
			Select("ACC");
			Call(main, "RemoveCategory");
			// The dialog starts in a folder that Mono picks from $HOME's state (its last folder, or a virtual
			// Desktop whose real folder may be missing), so go to the folder first, as typing a folder does.
			Run(() => Call(main, "mnuFileOpen_Click", null, EventArgs.Empty), f =>
			{
				object dialog = Field(f, "owner");
				Control name = (Control)Field(dialog, "fileNameComboBox");
				Button open = (Button)Field(dialog, "openSaveButton");
				((ListView)Field(dialog, "mwfFileView")).SelectedItems.Clear();
				name.Text = folder;
				open.PerformClick();
				name.Text = "CategoryList.xml";
				open.PerformClick();
			}, Answer(DialogResult.Yes));
			Assert.Equal("BIKES(ROAD,MTB)", Outline(Load(Path.Combine(dir, "CategoryList.xml")).SelectSingleNode("//CategoryList")));

			Assert.Equal("TOOLS", Categories());
			Assert.Contains("value=\"" + folder + "\"", File.ReadAllText("QuoteAdvantageEditorSettings.xml"));
		}

		[Fact]
		public void SaveWritesTheListAndRefusesAReadOnlyFile()
		{
			Open();
			Select("MTB");
			Call(main, "RemoveCategory");
			Assert.True((bool)Call(main, "SaveChanges"));
			Assert.Equal("BIKES(ROAD),ACC", Outline(Load("CategoryList.xml").SelectSingleNode("//CategoryList")));

			Select("ROAD");
			Call(main, "RemoveCategory");
			File.SetAttributes("CategoryList.xml", FileAttributes.ReadOnly);
			bool saved = true;
			Ui ui = Run(() => saved = (bool)Call(main, "SaveChanges"), Answer(DialogResult.OK));

			Assert.False(saved);
			Assert.Equal("Unable to save. CategoryList.xml file is read-only.", ui.Messages[0]);
			Assert.True(NeedSave);
			Assert.Equal("BIKES(ROAD),ACC", Outline(Load("CategoryList.xml").SelectSingleNode("//CategoryList")));
		}

		[Fact]
		public void ClosingAsksToSavePendingChanges()
		{
			Open();
			Select("ACC");
			Call(main, "RemoveCategory");
			CancelEventArgs cancel = new CancelEventArgs();
			Run(() => Call(main, "MainWindow_Closing", null, cancel), Answer(DialogResult.Cancel));
			Assert.True(cancel.Cancel);

			CancelEventArgs yes = new CancelEventArgs();
			Run(() => Call(main, "MainWindow_Closing", null, yes), Answer(DialogResult.Yes));
			Assert.False(yes.Cancel);
			Assert.Equal("BIKES(ROAD,MTB)", Outline(Load("CategoryList.xml").SelectSingleNode("//CategoryList")));
		}

		[Fact]
		public void HelpAboutOpens()
		{
			Open();
			Run(() => Call(main, "mnuHelpAbout_Click", null, EventArgs.Empty), f => Click(f, "btnOK"));
		}

		[Fact]
		public void AddCategoryInsertsAfterTheSelectedOne()
		{
			Open();
			Select("BIKES");
			Run(() => Call(main, "btnAddCategory_Click", null, EventArgs.Empty),
				f => { Type(f, "txtName", "Clothing"); Type(f, "txtCategoryId", "CLOTH"); Click(f, "btnOK"); });

			Assert.Equal("BIKES(ROAD,MTB),CLOTH,ACC", Categories());
			Assert.Equal("Clothing", Root.SelectSingleNode("Category[@categoryId='CLOTH']/@name").Value);
			Assert.Equal("CLOTH", Tree.ActiveNode.Key);
			Assert.True(NeedSave);

			Tree.SelectedNodes.Clear();
			Run(() => Call(main, "btnAddCategory_Click", null, EventArgs.Empty),
				f => { Type(f, "txtName", "Tools"); Type(f, "txtCategoryId", "TOOLS"); Click(f, "btnOK"); });
			Assert.Equal("BIKES(ROAD,MTB),CLOTH,ACC,TOOLS", Categories());
			Assert.Equal("TOOLS", Tree.ActiveNode.Key);
		}

		[Fact]
		public void DoubleClickModifiesTheCategoryAndRefusesAnIdInUse()
		{
			Open();
			Select("ROAD");
			Ui ui = Run(() => Call(main, "ctlCategoryList_DoubleClick", null, EventArgs.Empty),
				f =>
				{
					ListViewItem item = ((ListView)Field(f, "lvItems")).Items[0];
					Assert.Equal("BK-ROAD", item.Text);
					Assert.Equal("Road Bike", item.SubItems[1].Text);
					Assert.Equal("BicycleRules.xml", item.SubItems[2].Text);
					Type(f, "txtCategoryId", "MTB");
					Click(f, "btnOK");
					Type(f, "txtName", "Road Bicycles");
					Type(f, "txtCategoryId", "ROADS");
					Click(f, "btnOK");
				},
				Answer(DialogResult.OK));

			Assert.Equal("The category ID MTB is already used by another category.", ui.Messages[0]);
			Assert.Equal("BIKES(ROADS,MTB),ACC", Categories());
			Assert.Equal("Road Bicycles", Tree.GetNodeByKey("ROADS").Text);

			foreach (string category in new[] { "ACC", "BIKES" })
			{
				Select(category);
				Call(main, "RemoveCategory");
			}
			Call(main, "ctlCategoryList_DoubleClick", null, EventArgs.Empty);
		}

		[Fact]
		public void CategoriesMoveUpDownLeftRightAndAreRemoved()
		{
			Open();
			Select("MTB");
			Call(main, "MoveCategoryRight");
			Assert.Equal("BIKES(ROAD(MTB)),ACC", Categories());
			Call(main, "MoveCategoryLeft");
			Assert.Equal("BIKES(ROAD,MTB),ACC", Categories());
			Call(main, "MoveCategoryUp");
			Assert.Equal("BIKES(MTB,ROAD),ACC", Categories());
			Call(main, "MoveCategoryDown");
			Assert.Equal("BIKES(ROAD,MTB),ACC", Categories());
			Select("ACC");
			Call(main, "MoveCategoryUp");
			Assert.Equal("ACC,BIKES(ROAD,MTB)", Categories());

			Select("MTB");
			Call(main, "RemoveCategory");
			Assert.Equal("ACC,BIKES(ROAD)", Categories());
			Assert.Equal("BIKES", Tree.ActiveNode.Key);
		}

		[Fact]
		public void AddParentProductFoundBySearch()
		{
			Open();
			Select("ACC");
			Run(() => Call(main, "btnAddProduct_Click", null, EventArgs.Empty),
				f =>
				{
					Click(f, "btnSearch");
					Assert.Equal("AC-HELMET", ((Control)Field(f, "txtProductId")).Text);
					Assert.Equal("Each", ((Control)Field(f, "lblDefaultUom")).Text);
					Assert.StartsWith("$", ((Control)Field(f, "lblPrice")).Text);
					ComboBox uom = (ComboBox)Field(f, "ddlUnitOfMeasure");
					uom.SelectedIndex = uom.FindStringExact("Pair");
					ComboBox rules = (ComboBox)Field(f, "ddlRuleFileName");
					rules.SelectedIndex = rules.FindStringExact("BicycleRules.xml");
					Click(f, "btnOK");
				},
				f => { Type(f, "txtSearch", "Helm"); Click(f, "btnSearch"); Click(f, "btnOK"); });

			XmlNode item = Root.SelectSingleNode("Category[@categoryId='ACC']/Item[3]");
			Assert.Equal("AC-HELMET", item.Attributes["productId"].Value);
			Assert.Equal("BicycleRules.xml", item.Attributes["ruleFileName"].Value);
			Assert.Equal("true", item.Attributes["allowDiscounting"].Value);
			Assert.Equal(Pair, item.Attributes["uom"].Value);
			Assert.Equal(3, Products.Items.Count);
		}

		[Fact]
		public void ParentProductsModifyMoveAndRemoveAndRefuseAnUnknownProduct()
		{
			Open();
			Select("ACC", 1);
			Call(main, "MoveProductUp");
			Assert.Equal("AC-LOCK", Root.SelectSingleNode("Category[@categoryId='ACC']/Item[1]/@productId").Value);
			Assert.True(Products.Items[0].Selected);

			Ui ui = Run(() => Call(main, "ModifyProduct"),
				f =>
				{
					Type(f, "txtProductId", "NOPE-1");
					Click(f, "btnOK");
					Type(f, "txtProductId", "AC-LOCK");
					((CheckBox)Field(f, "chkAllowDiscounting")).Checked = true;
					Click(f, "btnOK");
				},
				Answer(DialogResult.OK));
			Assert.Equal("Product ID NOPE-1 not found.", ui.Messages[0]);
			Assert.Equal("true", Root.SelectSingleNode("Category[@categoryId='ACC']/Item[1]/@allowDiscounting").Value);

			Products.Items[0].Selected = true;
			Call(main, "MoveProductDown");
			Products.Items[0].Selected = true;
			Call(main, "RemoveProduct");
			Assert.Equal("AC-LOCK", Root.SelectSingleNode("Category[@categoryId='ACC']/Item/@productId").Value);
			Assert.Single(Products.Items);
		}

		[Fact]
		public void LinkedItemsAreReplacedOnOk()
		{
			Open();
			Select("ROAD", 0);
			Run(() => Call(main, "mnuLinkedItems_Click", null, EventArgs.Empty),
				f =>
				{
					ListView list = (ListView)Field(f, "lvLinkedItems");
					Assert.Equal("Assembly Service", list.Items[0].SubItems[1].Text);
					Type(f, "txtProductId", "LT-FRONT");
					ComboBox uom = (ComboBox)Field(f, "ddlUnitOfMeasure");
					uom.SelectedIndex = uom.FindStringExact("Pair");
					Click(f, "btnAdd");
					Assert.Equal("Pair", list.Items[1].SubItems[2].Text);
					list.Items[0].Selected = true;
					Click(f, "btnRemove");
					Click(f, "btnOK");
				});

			XmlNodeList linked = Root.SelectNodes("//Item[@productId='BK-ROAD']/LinkedItem");
			Assert.Single(linked);
			Assert.Equal("LT-FRONT", linked[0].InnerText);
			Assert.Equal(Pair, linked[0].Attributes["uom"].Value);
			Assert.True(NeedSave);
		}

		[Fact]
		public void ChildProductsCreateTheRuleFileAndSaveTheAddedProduct()
		{
			Open();
			Select("ACC", 0);
			((XmlElement)Products.Items[0].Tag).SetAttribute("ruleFileName", "HelmetRules.xml");
			Run(() => Call(main, "ctlProductList_DoubleClick", null, EventArgs.Empty),
				f => { Call(f, "AddItem"); Call(f, "btnOK_Click", null, EventArgs.Empty); },
				f => { Check(f, "btnChildProduct"); Click(f, "btnOK"); },
				f => { Type(f, "txtProductId", "LT-REAR"); Click(f, "btnOK"); },
				Answer(DialogResult.Yes));

			XmlNode item = Load("HelmetRules.xml").SelectSingleNode("/ConfigurationData/Category[@categoryId='UNTITLED_CATEGORY']/Item");
			Assert.Equal("LT-REAR", item.Attributes["productId"].Value);
			Assert.Equal("False", item.Attributes["autoAdd"].Value);
		}

		[Fact]
		public void RuleFileEditsAddModifyMoveRemoveAndOpenNestedItems()
		{
			Open();
			Select("ROAD", 0);
			Run(() => Call(main, "ModifyChildProducts"),
				f =>
				{
					UltraTree tree = (UltraTree)Field(f, "ctlTree");
					tree.ActiveNode = Find(tree.Nodes, "FR-AL-54");
					Call(f, "AddItem");
					Call(f, "AddItem");
					Call(f, "MoveItemUp");
					tree.ActiveNode = Find(tree.Nodes, "Frame");
					Call(f, "ModifyItem");
					tree.ActiveNode = Find(tree.Nodes, "LT-REAR");
					Call(f, "RemoveItem");
					tree.ActiveNode = Find(tree.Nodes, "FR-AL-54");
					((XmlElement)tree.ActiveNode.DataKey).SetAttribute("ruleFileName", "FrameRules.xml");
					Call(f, "ModifyChildProducts");
					Call(f, "btnOK_Click", null, EventArgs.Empty);
				},
				f => { Check(f, "btnRule"); Click(f, "btnOK"); },
				f => { Type(f, "txtRequiresCategoryId", "WHEELS"); Click(f, "btnOK"); },
				f => Click(f, "btnOK"),
				f => { Type(f, "txtName", "Saddle"); Type(f, "txtCategoryId", "SADDLE"); Click(f, "btnOK"); },
				f => { ((ComboBox)Field(f, "ddlType")).SelectedIndex = 1; Click(f, "btnOK"); },
				f => Click(f, "btnCancel"),
				Answer(DialogResult.Yes));

			XmlDocument rules = Load("BicycleRules.xml");
			Assert.Equal("FRAME,WHEELS,BRAKES,LIGHTS,SADDLE,SERVICE", Outline(rules.DocumentElement));
			Assert.Equal("MultiSelect", rules.SelectSingleNode("//Category[@categoryId='FRAME']/@type").Value);
			Assert.Equal("WHEELS", rules.SelectSingleNode("//Item[@productId='FR-AL-54']/RequiresCategory").InnerText);
			Assert.Null(rules.SelectSingleNode("//Item[@productId='LT-REAR']"));
			Assert.True(File.Exists("FrameRules.xml"));
		}

		[Fact]
		public void RuleFileEditsOnAnEmptyItemRowGoToItsCategory()
		{
			Open();
			Select("ROAD", 0);
			Ui ui = Run(() => Call(main, "ModifyChildProducts"),
				f =>
				{
					UltraTree tree = (UltraTree)Field(f, "ctlTree");
					tree.ActiveNode = Find(tree.Nodes, "Stock wheels");
					Call(f, "AddRule");
					Call(f, "AddChildProduct");
					Call(f, "btnOK_Click", null, EventArgs.Empty);
				},
				Answer(DialogResult.OK),
				f => { Type(f, "txtProductId", "LT-REAR"); Click(f, "btnOK"); },
				Answer(DialogResult.Yes));

			Assert.Equal("Please add a child product before adding rules.", ui.Messages[0]);
			XmlNode wheels = Load("BicycleRules.xml").SelectSingleNode("//Category[@categoryId='WHEELS']");
			Assert.Equal("LT-REAR", wheels.SelectSingleNode("Item[last()]/@productId").Value);
			Assert.Empty(wheels.SelectNodes("RequiresCategory"));
		}

		[Fact]
		public void UnknownProductsAreReported()
		{
			Open();
			AuthoringEngine eng = (AuthoringEngine)Field(main, "eng");
			Assert.Null(eng.LoadProductFromProductNumber("NOPE-1"));

			Select("ACC", 0);
			((XmlElement)Products.Items[0].Tag).SetAttribute("productId", "NOPE-1");
			Ui ui = Run(() => Call(main, "ModifyChildProducts"), Answer(DialogResult.OK));

			Assert.Equal("This parent product could not be loaded from the Microsoft CRM Product Catalog.", ui.Messages[0]);
		}
	}
}
