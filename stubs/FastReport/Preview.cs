// Stand-in for FastReport .NET (FastReport.dll), which no package registry here serves: the preview
// control and window, and the plain designer window. Only what the program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FastReport.Data;

namespace FastReport.Utils
{
    public enum UIStyle
    {
        VisualStudio2005, Office2003, Office2007Blue, Office2007Silver, Office2007Black, VistaGlass,
        VisualStudio2010, Office2010Blue, Office2010Silver, Office2010Black, Office2013
    }
}

namespace FastReport.Preview
{
    /// <summary>Shows the prepared pages one under the other, with print, zoom, page and close buttons.</summary>
    public class PreviewControl : UserControl
    {
        private const int Gap = 10;
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly ToolStripButton printButton = new ToolStripButton("Print");
        private readonly ToolStripButton zoomInButton = new ToolStripButton("Zoom +");
        private readonly ToolStripButton zoomOutButton = new ToolStripButton("Zoom -");
        private readonly ToolStripButton previousButton = new ToolStripButton("<");
        private readonly ToolStripLabel pageLabel = new ToolStripLabel();
        private readonly ToolStripButton nextButton = new ToolStripButton(">");
        private readonly ToolStripButton closeButton = new ToolStripButton("Close");
        private readonly PageCanvas canvas = new PageCanvas();
        private PreviewButtons buttons = PreviewButtons.All;
        private Report report;
        private List<PreparedPage> pages = new List<PreparedPage>();
        private float zoom = 1f;
        private int pageNo;

        public PreviewControl()
        {
            toolStrip.Items.AddRange(new ToolStripItem[] { printButton, zoomInButton, zoomOutButton, previousButton, pageLabel, nextButton, closeButton });
            printButton.Click += (s, e) => PrintReport();
            zoomInButton.Click += (s, e) => SetZoom(zoom * 1.25f);
            zoomOutButton.Click += (s, e) => SetZoom(zoom / 1.25f);
            previousButton.Click += (s, e) => ShowPage(pageNo - 1);
            nextButton.Click += (s, e) => ShowPage(pageNo + 1);
            closeButton.Click += (s, e) => FindForm()?.Close();
            canvas.Dock = DockStyle.Fill;
            canvas.BackColor = SystemColors.AppWorkspace;
            canvas.Paint += Canvas_Paint;
            canvas.Resize += (s, e) => canvas.Invalidate();
            Controls.Add(canvas);
            Controls.Add(toolStrip);
            UpdateButtons();
        }

        /// <summary>
        /// Only the Print, Zoom, Navigator and Close flags change anything here: UpdateButtons
        /// shows or hides just those toolbar items. Flags such as Open, Save, Email, Find, Outline,
        /// PageSetup, Edit or Watermark are stored but have no effect in this stub, unlike
        /// FastReport, where each flag governs its own preview toolbar button.
        /// </summary>
        public PreviewButtons Buttons
        {
            get { return buttons; }
            set
            {
                buttons = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// The style is only stored and read back in this stub and is never applied to the toolbar
        /// or the page canvas, whereas FastReport's preview control changes its look to the chosen
        /// style.
        /// </summary>
        public FastReport.Utils.UIStyle UIStyle { get; set; }

        internal void SetReport(Report value)
        {
            report = value;
        }

        /// <summary>Takes the report's prepared pages again and redraws.</summary>
        public void RefreshReport()
        {
            pages = report != null ? report.PreparedPages : new List<PreparedPage>();
            pageNo = 0;
            UpdateLayout();
        }

        private void UpdateButtons()
        {
            printButton.Visible = (buttons & PreviewButtons.Print) != 0;
            zoomInButton.Visible = zoomOutButton.Visible = (buttons & PreviewButtons.Zoom) != 0;
            previousButton.Visible = pageLabel.Visible = nextButton.Visible = (buttons & PreviewButtons.Navigator) != 0;
            closeButton.Visible = (buttons & PreviewButtons.Close) != 0;
        }

        private void PrintReport()
        {
            if (report == null || pages.Count == 0)
                return;
            try
            {
                report.PrintSettings.ShowDialog = true;
                report.PrintPrepared();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Print");
            }
        }

        private float DisplayScale
        {
            get
            {
                using (Graphics g = CreateGraphics())
                    return zoom * g.DpiX / 96f;
            }
        }

        private void SetZoom(float value)
        {
            zoom = Math.Max(0.25f, Math.Min(4f, value));
            UpdateLayout();
        }

        private void UpdateLayout()
        {
            float scale = DisplayScale;
            int width = 0;
            int height = Gap;
            foreach (PreparedPage page in pages)
            {
                width = Math.Max(width, (int)(page.WidthMm * Units.Millimeters * scale));
                height += (int)(page.HeightMm * Units.Millimeters * scale) + Gap;
            }
            canvas.AutoScrollMinSize = new Size(width + 2 * Gap, height);
            pageLabel.Text = pages.Count == 0 ? "0 / 0" : (pageNo + 1) + " / " + pages.Count;
            canvas.Invalidate();
        }

        private void ShowPage(int index)
        {
            if (index < 0 || index >= pages.Count)
                return;
            pageNo = index;
            float scale = DisplayScale;
            int top = Gap;
            for (int i = 0; i < index; i++)
                top += (int)(pages[i].HeightMm * Units.Millimeters * scale) + Gap;
            canvas.AutoScrollPosition = new Point(-canvas.AutoScrollPosition.X, top - Gap);
            UpdateLayout();
        }

        private void Canvas_Paint(object sender, PaintEventArgs e)
        {
            float scale = DisplayScale;
            float top = Gap + canvas.AutoScrollPosition.Y;
            foreach (PreparedPage page in pages)
            {
                float width = page.WidthMm * Units.Millimeters * scale;
                float height = page.HeightMm * Units.Millimeters * scale;
                float left = Math.Max(Gap, (canvas.ClientSize.Width - width) / 2) + canvas.AutoScrollPosition.X;
                if (top + height >= 0 && top <= canvas.ClientSize.Height)
                {
                    e.Graphics.ResetTransform();
                    e.Graphics.TranslateTransform(left, top);
                    e.Graphics.ScaleTransform(scale, scale);
                    PageRenderer.Draw(e.Graphics, page, true, true);
                }
                top += height + Gap;
            }
            e.Graphics.ResetTransform();
        }

        private sealed class PageCanvas : Panel
        {
            public PageCanvas()
            {
                DoubleBuffered = true;
                AutoScroll = true;
                ResizeRedraw = true;
            }
        }
    }
}

namespace FastReport
{
    internal sealed class PreviewForm : Form
    {
        public PreviewForm(Report report)
        {
            Text = "Preview - " + System.IO.Path.GetFileName(report.FileName);
            Size = new Size(900, 700);
            StartPosition = FormStartPosition.CenterScreen;
            var preview = new FastReport.Preview.PreviewControl { Dock = DockStyle.Fill };
            preview.SetReport(report);
            Controls.Add(preview);
            preview.RefreshReport();
        }
    }

    /// <summary>The plain designer: the report's pages, bands, objects, parameters and totals in a
    /// tree, and the selected one's properties beside it.</summary>
    internal sealed class DesignerForm : Form
    {
        private readonly TreeView tree = new TreeView();
        private readonly PropertyGrid grid = new PropertyGrid();

        public DesignerForm(Report report)
        {
            Text = "Report designer - " + System.IO.Path.GetFileName(report.FileName);
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;

            TreeNode root = tree.Nodes.Add(System.IO.Path.GetFileName(report.FileName));
            TreeNode dictionary = root.Nodes.Add("Dictionary");
            foreach (Parameter parameter in report.Dictionary.Parameters)
                dictionary.Nodes.Add(new TreeNode(parameter.ToString()) { Tag = parameter });
            foreach (Total total in report.Dictionary.Totals)
                dictionary.Nodes.Add(new TreeNode(total.ToString()) { Tag = total });
            foreach (ReportPage page in report.Pages)
            {
                var pageNode = new TreeNode(page.ToString()) { Tag = page };
                root.Nodes.Add(pageNode);
                foreach (BandBase band in page.Bands)
                    AddBand(pageNode, band);
            }
            root.ExpandAll();
            tree.AfterSelect += (s, e) => grid.SelectedObject = e.Node.Tag;
            grid.PropertyValueChanged += (s, e) => Modified = true;

            var split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 350 };
            tree.Dock = DockStyle.Fill;
            grid.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(tree);
            split.Panel2.Controls.Add(grid);

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            var save = new Button { Text = "Save", DialogResult = DialogResult.OK };
            buttons.Controls.Add(close);
            buttons.Controls.Add(save);
            Controls.Add(split);
            Controls.Add(buttons);
            AcceptButton = save;
            CancelButton = close;
        }

        public bool Modified { get; private set; }

        private static void AddBand(TreeNode parent, BandBase band)
        {
            if (band == null)
                return;
            var node = new TreeNode(band.ToString()) { Tag = band };
            parent.Nodes.Add(node);
            foreach (ReportComponentBase obj in band.Objects)
                node.Nodes.Add(new TreeNode(obj.ToString()) { Tag = obj });
            var group = band as GroupHeaderBand;
            if (group != null)
            {
                AddBand(node, group.Data);
                AddBand(node, group.GroupFooter);
            }
        }
    }
}
