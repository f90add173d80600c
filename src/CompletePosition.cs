/*
 * Shows one client's net position per scrip in a docked grid. The user types a client code, and
 * Refresh checks it through Info.Login.returnClientCode, replaces it with the returned code and
 * sends a "~NEP|code$" request through Me.send. The reply is handled separately by Update, which
 * fills one row per record and appends a gray Total row that sums the net column. Load applies
 * login rights to the text box and the Refresh button.
 */
namespace Selvaria
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class CompletePosition : BaseClassDocking
	{
		private System.ComponentModel.IContainer components;
		private C1.Win.C1FlexGrid.C1FlexGrid grdClientList;
		private System.Windows.Forms.Panel grp1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtClient;
		private System.Windows.Forms.Button cmdRefresh;
		private System.Windows.Forms.Label lblMessage;
			
		public CompletePosition(Main me)  
			
		{
			Me = me;
			InitializeComponent();
		}

		private void NetPosition_Load(object sender, System.EventArgs e)
		{
			setLoginRights(txtClient, cmdRefresh);
		}

		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
				// Resetting to just the header row first means an empty or unlisted client leaves
				// the grid with no data rows.
				grdClientList.Rows.Count = 1;
                txtClient.Text = txtClient.Text.Trim();
                if (txtClient.Text == "")
                {
                    return;
                }
                string clientCode;
                if (!(Info.Login.returnClientCode(txtClient.Text, out clientCode)))
                {
                    lblMessage.Text = "Client Not Listed";
                    return;
                }
                else
                    txtClient.Text = clientCode;
                lblMessage.Text = "";
					// Only codes longer than one character are requested.
					if(txtClient.Text.Trim().Length > 1)
					{
					System.Threading.Thread.Sleep(50);
					Me.send("~NEP|"+txtClient.Text+"$");
					}
		}

		public void Update(string data)
		{
			Me.initStyle(grdClientList);
			lock(lockObject)
			try
			{
				// Records are separated by "|*" and fields by "|", and empty records are dropped.
				// Row 0 is the header, so record i goes to row i + 1.
				string[] records = data.Split(new string[]{"|*"},StringSplitOptions.RemoveEmptyEntries);
				grdClientList.Rows.Count = records.Length + 1;
			
				int totalnet = 0;
                for (int i = 0; i < records.Length; i++)
				{
					try
					{
						string[] fields = records[i].Split(new string[]{"|"},StringSplitOptions.None);
                        string scrip = fields[0];
						string name = fields[1];
                        int totalbuy = Convert.ToInt32(fields[2]);
                        int totalsell = Convert.ToInt32(fields[3]);
                        int openbuy = Convert.ToInt32(fields[4]);
                        int opensell = Convert.ToInt32(fields[5]);
						// Example: total buy 100, total sell 40, open buy 10 and open sell 30 give
						// 60 + (-20) = 40.
						int net =  (totalbuy - totalsell) + (openbuy - opensell);
						totalnet = totalnet + net;
						grdClientList[i + 1,0] = name;
						grdClientList[i + 1,1] = scrip;
						grdClientList[i + 1,2] = openbuy;
						grdClientList[i + 1,3] = opensell;
						grdClientList[i + 1,4] = totalbuy;
						grdClientList[i + 1,5] = totalsell;
						grdClientList[i + 1,6] = net;
					}
					catch (Exception exp)
					{
                        // A record with too few fields or a non-numeric count shows the error,
                        // keeps a blank row, adds nothing to the total, and the loop continues.
                        MessageBox.Show(exp.ToString());
					}
				}
                // The total row lands at index records.Length + 1, after every record row.
                grdClientList.Rows.Add();
			
                grdClientList.Styles.Add("sub-total").BackColor = Color.LightGray;
                // next statement adds Subtotal style to entire row of subtotal list
                C1.Win.C1FlexGrid.CellRange r = grdClientList.GetCellRange(grdClientList.Rows.Count - 1, 0, grdClientList.Rows.Count - 1, grdClientList.Cols.Count - 1);
                r.Style = grdClientList.Styles["sub-total"];       
                grdClientList[records.Length + 1, 0] = "Total";
                grdClientList[records.Length + 1, 6] = totalnet;
			}	
			finally
			{
			}
		}

		private void txtClient_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter refreshes only while the button is enabled, so the login rights set on Load
			// also govern the keyboard.
			if(e.KeyChar == (char)13 && cmdRefresh.Enabled == true)
			{
				cmdRefresh_Click(null, null);
			}
				
			// Letters, digits, backspace, '-', '\' and '/' pass through, and every other key is
			// suppressed.
			if((e.KeyChar >= 65 && e.KeyChar <=90) || (e.KeyChar >= 97 && e.KeyChar <=122) || (e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == '-' || e.KeyChar == 92 || e.KeyChar == 47)
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		private void txtClient_Enter(object sender, System.EventArgs e)
		{
			((TextBox)sender).SelectAll();
		}

		private void grp1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Main.setGradient(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePosition));
			this.grdClientList = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.grp1 = new System.Windows.Forms.Panel();
			this.lblMessage = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtClient = new System.Windows.Forms.TextBox();
			this.cmdRefresh = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.grdClientList)).BeginInit();
			this.grp1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdClientList
			// 
			this.grdClientList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.grdClientList.AllowEditing = false;
			this.grdClientList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
			this.grdClientList.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
			this.grdClientList.AutoSearchDelay = 2;
			this.grdClientList.BackColor = System.Drawing.SystemColors.HighlightText;
			this.grdClientList.ColumnInfo = resources.GetString("grdClientList.ColumnInfo");
			this.grdClientList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdClientList.ExtendLastCol = true;
			this.grdClientList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
			this.grdClientList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grdClientList.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grdClientList.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.grdClientList.Location = new System.Drawing.Point(0, 32);
			this.grdClientList.Name = "grdClientList";
			this.grdClientList.Rows.Count = 2;
			this.grdClientList.ScrollTips = true;
			this.grdClientList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
			this.grdClientList.ShowCursor = true;
			this.grdClientList.ShowSort = false;
			this.grdClientList.Size = new System.Drawing.Size(689, 241);
			this.grdClientList.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdClientList.Styles"));
			this.grdClientList.TabIndex = 17;
			// 
			// grp1
			// 
			this.grp1.Controls.Add(this.lblMessage);
			this.grp1.Controls.Add(this.label1);
			this.grp1.Controls.Add(this.txtClient);
			this.grp1.Controls.Add(this.cmdRefresh);
			this.grp1.Dock = System.Windows.Forms.DockStyle.Top;
			this.grp1.Location = new System.Drawing.Point(0, 0);
			this.grp1.Name = "grp1";
			this.grp1.Size = new System.Drawing.Size(689, 32);
			this.grp1.TabIndex = 18;
			this.grp1.Paint += new System.Windows.Forms.PaintEventHandler(this.grp1_Paint);
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblMessage.Location = new System.Drawing.Point(258, 9);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(179, 15);
			this.lblMessage.TabIndex = 202;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(11, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 13);
			this.label1.TabIndex = 201;
			this.label1.Text = "Client";
			// 
			// txtClient
			// 
			this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtClient.Location = new System.Drawing.Point(59, 7);
			this.txtClient.Name = "txtClient";
			this.txtClient.Size = new System.Drawing.Size(92, 20);
			this.txtClient.TabIndex = 18;
			this.txtClient.Enter += new System.EventHandler(this.txtClient_Enter);
			this.txtClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtClient_KeyPress);
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.BackColor = System.Drawing.Color.Transparent;
			this.cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.cmdRefresh.Location = new System.Drawing.Point(164, 5);
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.Size = new System.Drawing.Size(82, 23);
			this.cmdRefresh.TabIndex = 15;
			this.cmdRefresh.Text = "Refresh";
			this.cmdRefresh.UseVisualStyleBackColor = false;
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// CompletePosition
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(689, 273);
			this.Controls.Add(this.grdClientList);
			this.Controls.Add(this.grp1);
			this.Name = "NetPosition";
			this.Text = "Net Position";
			this.Load += new System.EventHandler(this.NetPosition_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdClientList)).EndInit();
			this.grp1.ResumeLayout(false);
			this.grp1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
