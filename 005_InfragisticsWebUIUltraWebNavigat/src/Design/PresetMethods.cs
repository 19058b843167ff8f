namespace Infragistics.WebUI.UltraWebNavigator.Design
{
	using System.Drawing;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.UltraWebNavigator;

	/// <summary>
	/// The style presets of SetStylePresets: each sets the colours, font and borders of the
	/// control's styles; the Reset methods clear those styles first.
	/// </summary>
	internal sealed class PresetMethods
	{
		/// <summary>
		/// Holds only static presets, so it is never instantiated.
		/// </summary>
		private PresetMethods() {}

		public static void ResetTreeStyles(RenderProps rp)
		{
			TreeRenderProps t = rp.TreeProps;
			t.NodeStyle.Reset(); t.RootNodeStyle.Reset(); t.ParentNodeStyle.Reset(); t.LeafNodeStyle.Reset();
			t.IslandStyle.Reset(); t.HoverNodeStyle.Reset(); t.SelectedNodeStyle.Reset(); t.DisabledStyle.Reset(); t.NodeEditStyle.Reset();
		}

		/// <summary>
		/// Only the properties listed here are set; every other style property keeps its earlier
		/// value, so a preset gives a predictable look only after ResetTreeStyles.
		/// </summary>
		private static void Tree(RenderProps rp, string font, Color island, Color selBack, Color selFore, bool hoverUnderline, Color hoverFore)
		{
			TreeRenderProps t = rp.TreeProps;
			t.NodeStyle.Font.Name = font;
			t.NodeStyle.Font.Size = FontUnit.Point(8);
			t.IslandStyle.BackColor = island;
			t.IslandStyle.BorderStyle = BorderStyle.Solid;
			t.IslandStyle.BorderWidth = Unit.Pixel(1);
			t.IslandStyle.BorderColor = Color.Gray;
			t.SelectedNodeStyle.BackColor = selBack;
			t.SelectedNodeStyle.ForeColor = selFore;
			t.HoverNodeStyle.Font.Underline = hoverUnderline;
			// Color.Empty leaves the hover fore colour as it was; of the tree presets only the
			// MSDN one passes a colour.
			if (!hoverFore.IsEmpty)
				t.HoverNodeStyle.ForeColor = hoverFore;
			t.DisabledStyle.ForeColor = Color.Gray;
		}

		public static void DoStandardTree(RenderProps rp) { Tree(rp, "Verdana", Color.White, Color.Navy, Color.White, true, Color.Empty); }
		/// <summary>
		/// Classic is the only tree preset that also changes WebTreeTarget; the others leave it
		/// untouched.
		/// </summary>
		public static void DoClassicTree(RenderProps rp) { Tree(rp, "MS Sans Serif", Color.White, Color.DarkBlue, Color.White, false, Color.Empty); rp.WebTreeTarget = WebTreeTarget.ClassicTree; }
		public static void DoMSDNTree(RenderProps rp) { Tree(rp, "Tahoma", Color.FromArgb(0xF1, 0xF1, 0xF1), Color.FromArgb(0xCC, 0xCC, 0xCC), Color.Black, true, Color.Blue); }

		public static void ResetMenuStyles(RenderProps rp)
		{
			MenuRenderProps m = rp.MenuProps;
			// MenuProps is null on a tree, so resetting menu styles there does nothing.
			if (m == null)
				return;
			m.ItemStyle.Reset(); m.HoverItemStyle.Reset(); m.IslandStyle.Reset(); m.DisabledStyle.Reset(); m.SeparatorStyle.Reset();
			m.TopSelectedStyle.Reset(); m.TopLevelParentItemStyle.Reset(); m.TopLevelLeafItemStyle.Reset(); m.ParentItemStyle.Reset(); m.LeafItemStyle.Reset();
		}

		private static void Menu(RenderProps rp, WebMenuStyle look, string font, Color back, Color fore, Color hoverBack, Color hoverFore, Color border)
		{
			MenuRenderProps m = rp.MenuProps;
			// On a tree there are no menu props, so a menu preset applied to it is silently
			// ignored.
			if (m == null)
				return;
			m.WebMenuStyle = look;
			m.ItemStyle.Font.Name = font;
			m.ItemStyle.Font.Size = FontUnit.Point(8);
			m.ItemStyle.BackColor = back;
			m.ItemStyle.ForeColor = fore;
			// The island takes the item back colour so the space between items matches the items.
			m.IslandStyle.BackColor = back;
			m.IslandStyle.BorderStyle = BorderStyle.Solid;
			m.IslandStyle.BorderWidth = Unit.Pixel(1);
			m.IslandStyle.BorderColor = border;
			m.HoverItemStyle.BackColor = hoverBack;
			m.HoverItemStyle.ForeColor = hoverFore;
			m.DisabledStyle.ForeColor = Color.Gray;
			// Separators use the island border colour, so the dividing lines match the outline.
			m.SeparatorStyle.BorderColor = border;
		}

		public static void DoWebStandardMenu(RenderProps rp) { Menu(rp, WebMenuStyle.WebStandard, "Verdana", Color.White, Color.Black, Color.DarkBlue, Color.White, Color.Gray); }
		public static void DoJetBlackMenu(RenderProps rp) { Menu(rp, WebMenuStyle.WebStandard, "Verdana", Color.Black, Color.White, Color.DimGray, Color.White, Color.DimGray); }
		public static void DoOffice2003Silver(RenderProps rp) { Menu(rp, WebMenuStyle.XP, "Tahoma", Color.FromArgb(0xE7, 0xE7, 0xEE), Color.Black, Color.FromArgb(0xFF, 0xEE, 0xC2), Color.Black, Color.FromArgb(0x7C, 0x7C, 0x94)); }
		public static void DoOffice2003Blue(RenderProps rp) { Menu(rp, WebMenuStyle.XP, "Tahoma", Color.FromArgb(0xC3, 0xDA, 0xF9), Color.Black, Color.FromArgb(0xFF, 0xEE, 0xC2), Color.Black, Color.FromArgb(0x00, 0x2D, 0x96)); }
		public static void DoOffice2003Olive(RenderProps rp) { Menu(rp, WebMenuStyle.XP, "Tahoma", Color.FromArgb(0xE4, 0xE6, 0xD1), Color.Black, Color.FromArgb(0xFF, 0xEE, 0xC2), Color.Black, Color.FromArgb(0x75, 0x8D, 0x5E)); }
		public static void DoWinClientMenu(RenderProps rp) { Menu(rp, WebMenuStyle.WinClient, "MS Sans Serif", Color.FromArgb(0xD4, 0xD0, 0xC8), Color.Black, Color.Navy, Color.White, Color.Gray); }
		public static void DoXPClientMenuSilver(RenderProps rp) { Menu(rp, WebMenuStyle.XP, "Tahoma", Color.FromArgb(0xF1, 0xF0, 0xF4), Color.Black, Color.FromArgb(0xB6, 0xBD, 0xD2), Color.Black, Color.FromArgb(0x7C, 0x7C, 0x94)); }
		public static void DoXPClientMenuBlue(RenderProps rp) { Menu(rp, WebMenuStyle.XP, "Tahoma", Color.FromArgb(0xF6, 0xF6, 0xF6), Color.Black, Color.FromArgb(0xC1, 0xD2, 0xEE), Color.Black, Color.FromArgb(0x31, 0x6A, 0xC5)); }
		public static void DoXPClientMenuOlive(RenderProps rp) { Menu(rp, WebMenuStyle.XP, "Tahoma", Color.FromArgb(0xF4, 0xF4, 0xEE), Color.Black, Color.FromArgb(0xC2, 0xCF, 0xA8), Color.Black, Color.FromArgb(0x93, 0xA0, 0x70)); }
		public static void DoMSDNMenu(RenderProps rp) { Menu(rp, WebMenuStyle.WebStandard, "Verdana", Color.FromArgb(0xF1, 0xF1, 0xF1), Color.Black, Color.FromArgb(0xCC, 0xCC, 0xCC), Color.Blue, Color.FromArgb(0x99, 0x99, 0x99)); }
	}
}
