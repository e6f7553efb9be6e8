// Stand-in: a plain theme for DockPanelSuite 3.1.1, which shows no content without a theme and
// ships none in public; no theme package is served. Captions and tabs draw their text, a tab or
// caption's "x" closes the active window, auto-hide strips have no height, and dragging shows no
// outline. The docking logic itself is the library's own.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace EmbedUIResEditor
{
    public class PlainDockTheme : ThemeBase
    {
        public PlainDockTheme()
        {
            Factory factory = new Factory();
            Extender.DockPaneCaptionFactory = factory;
            Extender.DockPaneStripFactory = factory;
            Extender.AutoHideStripFactory = factory;
            Extender.AutoHideWindowFactory = factory;
            Extender.WindowSplitterControlFactory = factory;
            Extender.DockWindowFactory = factory;
            Extender.DockPaneSplitterControlFactory = factory;
            Extender.DockIndicatorFactory = factory;
            Extender.DockOutlineFactory = factory;
            Extender.PaneIndicatorFactory = factory;
            Extender.PanelIndicatorFactory = factory;
        }

        private class Factory : DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IDockIndicatorFactory,
            DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new DockPanel.AutoHideWindowControl(panel); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new SplitterBase(); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new PlainDockWindow(dockPanel, dockState); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) { return new DockPanel.DockDragHandler.DockIndicator(handler); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator(); }
        }

        private class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane) { }

            private Rectangle CloseBox { get { return new Rectangle(Width - Height, 0, Height, Height); } }

            protected override int MeasureHeight() { return Font.Height + 6; }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, ClientRectangle);
                string text = DockPane.ActiveContent == null ? "" : DockPane.ActiveContent.DockHandler.TabText;
                TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter);
                TextRenderer.DrawText(e.Graphics, "x", Font, CloseBox, SystemColors.ActiveCaptionText);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && CloseBox.Contains(e.Location))
                    DockPane.CloseActiveContent();
                else
                    base.OnMouseUp(e);
            }
        }

        private class Strip : DockPaneStripBase
        {
            /// <summary>
            /// Every tab is a fixed 120 pixels wide whatever its text, unlike the library's own
            /// themes, which measure tabs from their text.
            /// </summary>
            private const int TabWidth = 120;

            public Strip(DockPane pane) : base(pane) { }

            private Rectangle TabBounds(int index) { return new Rectangle(index * TabWidth, 0, TabWidth, Height - 1); }

            private Rectangle CloseBox { get { return new Rectangle(Width - Height, 0, Height, Height); } }

            protected override int MeasureHeight() { return Font.Height + 8; }

            /// <summary>
            /// Does nothing, so a tab beyond the strip's width is never scrolled into view; the
            /// library's own themes scroll the document strip to show the tab.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) { }

            protected override Rectangle GetTabBounds(Tab tab) { return TabBounds(Tabs.IndexOf(tab)); }

            public override GraphicsPath GetOutline(int index)
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(TabBounds(index)));
                return path;
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (TabBounds(i).Contains(point))
                        return i;
                return -1;
            }

            protected override void OnRefreshChanges() { Invalidate(); }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                for (int i = 0; i < Tabs.Count; i++)
                {
                    Rectangle r = TabBounds(i);
                    e.Graphics.FillRectangle(Tabs[i].Content == DockPane.ActiveContent ? SystemBrushes.Window : SystemBrushes.Control, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                    TextRenderer.DrawText(e.Graphics, Tabs[i].Content.DockHandler.TabText, Font, r, SystemColors.ControlText);
                }
                TextRenderer.DrawText(e.Graphics, "x", Font, CloseBox, SystemColors.ControlText);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && CloseBox.Contains(e.Location))
                    DockPane.CloseActiveContent();
                else
                    base.OnMouseUp(e);
            }
        }

        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel) { }
            protected override Rectangle GetTabBounds(Tab tab) { return Rectangle.Empty; }
            protected override IDockContent HitTest(Point point) { return null; }
            protected override int MeasureHeight() { return 0; }

            // The strip would cover the whole panel (Mono ignores the region that the library
            // limits it with), so it takes no room at all.
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, 0, 0, specified);
            }
        }

        private class Outline : DockOutlineBase
        {
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        private class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public GraphicsPath DisplayingGraphicsPath { get { return new GraphicsPath(); } }
            public DockStyle Status { get; set; }
            /// <summary>
            /// Reports no docking area for any point, unlike the library's themes, whose indicators
            /// return the side under the mouse. DisplayingGraphicsPath here is always an empty
            /// path.
            /// </summary>
            public DockStyle HitTest(Point pt) { return DockStyle.None; }
        }
    }
}
