/*
 * Reads five numbers from text boxes and shows the ex-entitlement price, with two decimals, in a
 * label. This happens when Calculate is clicked, or on Enter, since Calculate is the form's accept
 * button. The form is built in code: each box sits beside its caption in a column spaced 30 pixels
 * apart, and each starts at "0".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Selvaria
{
    /// <summary>
    /// X Price Calculator: the ex-entitlement price of a share from its cum price and the
    /// entitlement. A share of price P that pays a cash dividend D, gives a bonus of B% and a right
    /// of R% at the right price S is worth, once the entitlement is off,
    /// X = (P - D + S * R / 100) / (1 + B / 100 + R / 100).
    /// </summary>
    public class XPriceCalc : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox txtCumPrice;
        private TextBox txtDividend;
        private TextBox txtBonus;
        private TextBox txtRight;
        private TextBox txtRightPrice;
        private Button cmdCalculate;
        private Label lblXPrice;

        public XPriceCalc()
        {
            InitializeComponent();
        }

        /// <summary>Every box must hold a number; the first one that does not is refused.</summary>
        private void cmdCalculate_Click(object sender, EventArgs e)
        {
            TextBox[] boxes = { txtCumPrice, txtDividend, txtBonus, txtRight, txtRightPrice };
            double[] v = new double[boxes.Length];
            for (int i = 0; i < boxes.Length; i++)
            {
                if (!double.TryParse(boxes[i].Text.Trim(), out v[i]))
                {
                    // Clears any earlier result, so that an old price is not shown beside input
                    // that was refused.
                    lblXPrice.Text = "";
                    MessageBox.Show("Please enter a number", this.Text);
                    boxes[i].Focus();
                    return;
                }
            }
            // v holds cum price, dividend, bonus, right and right price, in that order. For P=100,
            // D=5, B=10, R=20, S=50: (100-5+10)/(1+0.1+0.2) = 105/1.3 = 80.769…, shown as "80.77".
            double xPrice = (v[0] - v[1] + v[4] * v[3] / 100) / (1 + v[2] / 100 + v[3] / 100);
            lblXPrice.Text = xPrice.ToString("0.00");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtCumPrice = new TextBox();
            this.txtDividend = new TextBox();
            this.txtBonus = new TextBox();
            this.txtRight = new TextBox();
            this.txtRightPrice = new TextBox();
            this.cmdCalculate = new Button();
            this.lblXPrice = new Label();
            this.SuspendLayout();

            string[] captions = { "Cum Price", "Cash Dividend (Rs.)", "Bonus %", "Right %", "Right Price", "X Price" };
            Control[] inputs = { txtCumPrice, txtDividend, txtBonus, txtRight, txtRightPrice, lblXPrice };
            string[] names = { "txtCumPrice", "txtDividend", "txtBonus", "txtRight", "txtRightPrice", "lblXPrice" };
            for (int i = 0; i < inputs.Length; i++)
            {
                Label caption = new Label();
                caption.Location = new Point(12, 15 + i * 30);
                caption.Size = new Size(130, 20);
                caption.Text = captions[i];
                this.Controls.Add(caption);

                inputs[i].Location = new Point(150, 12 + i * 30);
                inputs[i].Size = new Size(120, 20);
                inputs[i].Name = names[i];
                inputs[i].Text = "0";
                inputs[i].TabIndex = i;
                this.Controls.Add(inputs[i]);
            }
            this.lblXPrice.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
            this.lblXPrice.Text = "";

            this.cmdCalculate.Location = new Point(150, 195);
            this.cmdCalculate.Name = "cmdCalculate";
            this.cmdCalculate.Size = new Size(120, 25);
            this.cmdCalculate.TabIndex = 5;
            this.cmdCalculate.Text = "Calculate";
            this.cmdCalculate.Click += new EventHandler(this.cmdCalculate_Click);
            this.Controls.Add(this.cmdCalculate);

            this.AcceptButton = this.cmdCalculate;
            this.ClientSize = new Size(290, 232);
            this.Name = "XPriceCalc";
            this.Text = "X Price Calculator";
            this.ResumeLayout(false);
        }
    }
}
