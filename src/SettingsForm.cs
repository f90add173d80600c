/*
 * Edits two separate stores in one dialog. The option controls are bound by name to the shared
 * settings object, and the grid colour scheme is a separate object loaded from and saved to its
 * own file. The constructor copies every setting into its control and loads the scheme. Edits
 * change only the controls and the form's scheme copy until Save, which writes both, hands the
 * scheme to the main window and restyles the open child windows. Cancel drops every edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selvaria.Properties;

namespace Selvaria
{
    /// <summary>
    /// The preferences: the message, order and market-depth options, font sizes and buy and sell
    /// colours of Properties.Settings, and the grid colour scheme (Settings\ColorScheme.inf). Each
    /// option control is named after its setting with a prefix (chk, num, cmd). Save writes both and
    /// the open windows take them on.
    /// </summary>
    public class SettingsForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Main Me;
        /// <summary>The scheme being edited; it becomes Main's on Save.</summary>
        private ColorScheme scheme = new ColorScheme();
        /// <summary>
        /// InitializeComponent builds these three arrays from name tables, so the constructor and
        /// Save can loop over them instead of naming each setting.
        /// </summary>
        private CheckBox[] checks;
        private NumericUpDown[] sizes;
        private Button[] colors;
        private ComboBox cmbColorType;
        private Label lblSample;
        private Label lblFont;
        private Button cmdBack;
        private Button cmdFore;
        private Button cmdFont;
        private Button cmdScheme0;
        private Button cmdScheme1;
        private Button cmdSave;
        private Button cmdCancel;
        private ColorDialog colorDialog1;
        private FontDialog fontDialog1;

        public SettingsForm(Main me)
        {
            Me = me;
            InitializeComponent();
            Settings s = Settings.Default;
            // Substring(3) strips chk, num or cmd: the box named "chkMessageScrollup" reads the
            // MessageScrollup setting, and a name with no matching setting makes the indexer
            // throw.
            foreach (CheckBox c in checks) c.Checked = (bool)s[c.Name.Substring(3)];
            // The setting is stored as a float, so it is unboxed as a float before the decimal
            // conversion; a value outside the box's 6 to 24 range makes setting Value throw.
            foreach (NumericUpDown n in sizes) n.Value = (decimal)(float)s[n.Name.Substring(3)];
            foreach (Button b in colors) b.BackColor = (Color)s[b.Name.Substring(3)];
            scheme.load();
            // Changing the selection from none to the first item fires SelectedIndexChanged, which
            // draws the sample for the loaded scheme.
            cmbColorType.SelectedIndex = 0;
        }

        /// <summary>Shows the colours of the chosen part of the scheme and the scheme's font.</summary>
        private void ShowScheme()
        {
            colorType c = scheme.getColorTypebyName(cmbColorType.Text);
            lblSample.BackColor = c.Back;
            lblSample.ForeColor = c.Fore;
            lblSample.Font = scheme.oFont;
            lblFont.Text = scheme.returnFontStyle(scheme.oFont);
        }

        private void cmbColorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowScheme();
        }

        private void cmdBackFore_Click(object sender, EventArgs e)
        {
            // Back and Fore share this handler, and sender picks which colour the dialog starts
            // from and which one it replaces.
            colorType c = scheme.getColorTypebyName(cmbColorType.Text);
            colorDialog1.Color = sender == cmdBack ? c.Back : c.Fore;
            // Cancelling the dialog leaves the colour as it was.
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                if (sender == cmdBack) c.Back = colorDialog1.Color;
                else c.Fore = colorDialog1.Color;
                ShowScheme();
            }
        }

        private void cmdFont_Click(object sender, EventArgs e)
        {
            fontDialog1.Font = scheme.oFont;
            if (fontDialog1.ShowDialog(this) == DialogResult.OK)
            {
                scheme.oFont = fontDialog1.Font;
                ShowScheme();
            }
        }

        /// <summary>The two preset schemes, ColorScheme(0) and ColorScheme(1).</summary>
        private void cmdScheme_Click(object sender, EventArgs e)
        {
            // Replaces the whole edited scheme with a preset, so any scheme edits made in this
            // dialog are lost; nothing is written until Save.
            scheme = new ColorScheme(sender == cmdScheme0 ? 0 : 1);
            ShowScheme();
        }

        /// <summary>
        /// Buy and sell share this handler, and the button's own BackColor is the value that Save
        /// stores.
        /// </summary>
        private void cmdColor_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            colorDialog1.Color = b.BackColor;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                b.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Saves the settings and the scheme. The grids of the colour scheme take it on at their next
        /// update; the Market Watch and the windows with font-size settings are styled again now.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            Settings s = Settings.Default;
            // Uses the same name mapping as the constructor, and each value is boxed in its
            // setting's type (bool, float, Color) so the typed getters can cast it back.
            foreach (CheckBox c in checks) s[c.Name.Substring(3)] = c.Checked;
            foreach (NumericUpDown n in sizes) s[n.Name.Substring(3)] = (float)n.Value;
            foreach (Button b in colors) s[b.Name.Substring(3)] = b.BackColor;
            // Both stores are written before the loop below, so the restyled windows read the new
            // values.
            s.Save();
            scheme.save();
            Me.colorScheme = scheme;
            foreach (Form f in Me.MdiChildren)
            {
                // Windows whose handle has not been created yet are skipped.
                if (!f.IsHandleCreated) continue;
                if (f is MessageWindows) ((MessageWindows)f).initStyle(s.MessageFontSize);
                if (f is RectificationOrder) ((RectificationOrder)f).initStyle(s.OutstandingFontSize);
                if (f is TradingSummary) ((TradingSummary)f).initStyle(s.TradelogFontSize);
                if (f is MarketWatch) ((MarketWatch)f).initStyle();
            }
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the option controls from tables of setting name and caption, so adding a row adds
        /// a control that the constructor and Save handle with no further code, as long as a
        /// setting of that name and type exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.colorDialog1 = new ColorDialog();
            this.fontDialog1 = new FontDialog();
            this.SuspendLayout();

            string[,] checkItems = {
                { "MessageScrollup", "Newest message on top" },
                { "MessageShowCaps", "Show cap and floor alerts" },
                { "mnuBeepOnExecution_Checked", "Beep on execution" },
                { "mnuBeepOnCancel_Checked", "Beep on cancel" },
                { "MessagesSave", "Save messages" },
                { "MessageThemeClassic", "Classic message colours" },
                { "OrderClientClear", "Clear the client after an order" },
                { "MBOBackGround", "Market by order background" },
                { "MBPBackGround", "Market by price background" } };
            checks = new CheckBox[checkItems.GetLength(0)];
            for (int i = 0; i < checks.Length; i++)
            {
                checks[i] = new CheckBox();
                checks[i].Name = "chk" + checkItems[i, 0];
                checks[i].Text = checkItems[i, 1];
                checks[i].Location = new Point(12, 12 + i * 25);
                checks[i].Size = new Size(250, 22);
                this.Controls.Add(checks[i]);
            }

            string[,] sizeItems = {
                { "MessageFontSize", "Message font size" },
                { "OutstandingFontSize", "Outstanding font size" },
                { "TradelogFontSize", "Trade log font size" } };
            sizes = new NumericUpDown[sizeItems.GetLength(0)];
            for (int i = 0; i < sizes.Length; i++)
            {
                sizes[i] = new NumericUpDown();
                sizes[i].Name = "num" + sizeItems[i, 0];
                sizes[i].Minimum = 6;
                sizes[i].Maximum = 24;
                sizes[i].DecimalPlaces = 1;
                sizes[i].Increment = 0.5M;
                sizes[i].Location = new Point(430, 12 + i * 28);
                sizes[i].Size = new Size(70, 20);
                AddCaption(sizeItems[i, 1], 280, 14 + i * 28);
                this.Controls.Add(sizes[i]);
            }

            string[,] colorItems = { { "BuyColor", "Buy colour" }, { "SellColor", "Sell colour" } };
            colors = new Button[colorItems.GetLength(0)];
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = new Button();
                colors[i].Name = "cmd" + colorItems[i, 0];
                colors[i].Location = new Point(430, 96 + i * 28);
                colors[i].Size = new Size(70, 23);
                colors[i].Click += new EventHandler(this.cmdColor_Click);
                AddCaption(colorItems[i, 1], 280, 100 + i * 28);
                this.Controls.Add(colors[i]);
            }

            this.cmbColorType = new ComboBox();
            this.cmbColorType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbColorType.Items.AddRange(new object[] { "Normal", "Alternate", "BlinkBuy", "BlinkSell", "FontBuy", "FontSell",
                "ChangePositive", "ChangeNegative", "ChangeZero", "Selected", "Outline" });
            this.cmbColorType.Location = new Point(380, 157);
            this.cmbColorType.Name = "cmbColorType";
            this.cmbColorType.Size = new Size(120, 21);
            this.cmbColorType.SelectedIndexChanged += new EventHandler(this.cmbColorType_SelectedIndexChanged);
            this.Controls.Add(this.cmbColorType);
            AddCaption("Colour scheme", 280, 160);

            this.lblSample = new Label();
            this.lblSample.BorderStyle = BorderStyle.FixedSingle;
            this.lblSample.Location = new Point(280, 185);
            this.lblSample.Name = "lblSample";
            this.lblSample.Size = new Size(220, 24);
            this.lblSample.Text = "123.45";
            this.lblSample.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(this.lblSample);

            this.lblFont = new Label();
            this.lblFont.Location = new Point(280, 243);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new Size(220, 20);
            this.Controls.Add(this.lblFont);

            this.cmdBack = AddButton("cmdBack", "Back", 280, 214, 70, this.cmdBackFore_Click);
            this.cmdFore = AddButton("cmdFore", "Fore", 355, 214, 70, this.cmdBackFore_Click);
            this.cmdFont = AddButton("cmdFont", "Font", 430, 214, 70, this.cmdFont_Click);
            this.cmdScheme0 = AddButton("cmdScheme0", "Scheme 1", 280, 266, 105, this.cmdScheme_Click);
            this.cmdScheme1 = AddButton("cmdScheme1", "Scheme 2", 395, 266, 105, this.cmdScheme_Click);
            this.cmdSave = AddButton("cmdSave", "Save", 320, 310, 85, this.cmdSave_Click);
            this.cmdCancel = AddButton("cmdCancel", "Cancel", 415, 310, 85, this.cmdCancel_Click);

            this.AcceptButton = this.cmdSave;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(515, 347);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.Text = "Settings";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each caption is 145 wide and is placed at the given point, left of the control it names.
        /// </summary>
        private void AddCaption(string text, int x, int y)
        {
            Label caption = new Label();
            caption.Text = text;
            caption.Location = new Point(x, y);
            caption.Size = new Size(145, 20);
            this.Controls.Add(caption);
        }

        /// <summary>
        /// Each button is 23 high, and its Click handler is attached here, so callers pass the
        /// handler in.
        /// </summary>
        private Button AddButton(string name, string text, int x, int y, int width, EventHandler click)
        {
            Button b = new Button();
            b.Name = name;
            b.Text = text;
            b.Location = new Point(x, y);
            b.Size = new Size(width, 23);
            b.Click += click;
            this.Controls.Add(b);
            return b;
        }
    }
}
