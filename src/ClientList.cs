/*
 * Shows the clients held in Main.ht_ListedClient in a grid, one row per client under a header row,
 * filled when the form loads. Typing in the search box restarts a 300 ms timer, and when it ticks
 * the grid is rebuilt with only the clients whose Code, Kats or Title (whichever radio button is
 * checked) contains the search text. The update method takes a pipe-separated list of codes and
 * marks the matching rows "Online". Double-clicking a data row passes its CODE cell to
 * Me.SetSelectedClient, and the two buttons send fixed request strings through Me.send.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Selvaria
{
	public class ClientList : BaseClassDocking
	{
		private System.ComponentModel.IContainer components;

        private C1.Win.C1FlexGrid.C1FlexGrid grdClientList;
        private System.Windows.Forms.Panel grp1;
        private System.Windows.Forms.RadioButton rdoTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdoKats;
        private System.Windows.Forms.RadioButton rdoCode;
        private System.Windows.Forms.TextBox txtClientSearch;
        private System.Windows.Forms.Button cmdOnline;
        private System.Windows.Forms.Button cmdUpdate;
        private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Me is set before InitializeComponent because the Load handler and the button handlers
		/// call methods on it.
		/// </summary>
		public ClientList(Main me)
		{
            Me = me;    
			InitializeComponent();
		}

        private void ClientList_Load(object sender, System.EventArgs e)
        {
            setLoginRights(null, cmdUpdate);
            // The Online button copies its colours from Update after setLoginRights has run, so
            // both buttons look the same.
            cmdOnline.BackColor = cmdUpdate.BackColor;
            cmdOnline.ForeColor = cmdUpdate.ForeColor;

            // Row 0 is the header, so i starts at 2 and row i-1 is written after the grid has
            // grown to i rows; for 3 clients Rows.Count becomes 2, 3 and 4 and rows 1 to 3 are
            // filled.
            int i = 2;
            if (Main.ht_ListedClient.Count != 0)
            {
                foreach (KeyValuePair<string, Client> kvp in Main.ht_ListedClient)
                {
                    grdClientList.Rows.Count = i;
                    Client cl = kvp.Value;
                    grdClientList[i - 1, 0] = cl.Code;
                    grdClientList[i - 1, 1] = cl.Kats;
                    grdClientList[i - 1, 2] = cl.Title;
                    grdClientList[i - 1, 3] = "";
                    i = i + 1;

                }
            }
            Me.initStyle(grdClientList);
        }

        private void txtClientSearch_TextChanged(object sender, EventArgs e)
        {
            // Restarting the timer on each keystroke means the filter runs only once typing has
            // paused for the full interval.
            timer1.Stop();
            timer1.Start();
        }

        /// <summary>
        /// Codes are compared exactly against column 0; for "A1|B2" the rows with codes A1 and B2
        /// are marked and codes that are not in the grid are ignored.
        /// </summary>
        public void update(string data)
        {
            lock (lockObject)
            {
                string[] dataArr = data.Split('|');
                // Each list is the whole set online now, so earlier marks are cleared first.
                for (int i = 1; i < grdClientList.Rows.Count; i++)
                    grdClientList[i, "status"] = "";
                for (int x = 0; x < dataArr.Length; x++)
                {
                    for (int i = 1; i < grdClientList.Rows.Count; i++)
                    {
                        if (dataArr[x] == grdClientList[i, 0].ToString())
                        {
                            grdClientList[i, "status"] = "Online";
                            // Only the first row with a matching code is marked.
                            break;
                        }
                    }
                }
            }
        }

        private void cmdOnline_Click(object sender, EventArgs e)
		{
            Me.send("~ONLINELIST$");
		}

        private void cmdUpdate_Click(object sender, EventArgs e)
        {
            Me.send("~TRADERLIST|$");            
        }

        private void grdClientList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                C1.Win.C1FlexGrid.HitTestInfo ht;
                ht = grdClientList.HitTest(e.X, e.Y);
                // Row 0 is the header and is ignored; any exception raised while reading the cell
                // is swallowed, so the double-click does nothing.
                if (ht.Row != 0)
                {
                    string clientCode = grdClientList[ht.Row, "CODE"].ToString();
                    Me.SetSelectedClient(clientCode);
                }
            }
            catch { }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so each pause in typing causes one rebuild.
            timer1.Stop();
            lock (timer1)
            {
                if (Main.ht_ListedClient.Count != 0)
                {
                    // The grid is cut back to the header row and refilled, which also clears any
                    // Online marks until update runs again.
                    grdClientList.Rows.Count = 1;
                    string strEval = "";
                    int i = 1;
                    foreach (KeyValuePair<string, Client> kvp in Main.ht_ListedClient)
                    {
                        Client cl = kvp.Value;
                        if (rdoCode.Checked == true)
                            strEval = cl.Code;
                        if (rdoKats.Checked == true)
                            strEval = cl.Kats;
                        if (rdoTitle.Checked == true)
                            strEval = cl.Title;
                        // Contains is case-sensitive and the box forces upper case, so "ab" is
                        // searched as "AB" and does not match "xab1"; empty text matches every
                        // client.
                        if (strEval.Contains(txtClientSearch.Text) == true)
                        {
                            i = i + 1;
                            grdClientList.Rows.Count = i;
                            grdClientList[i - 1, 0] = cl.Code;
                            grdClientList[i - 1, 1] = cl.Kats;
                            grdClientList[i - 1, 2] = cl.Title;
                            grdClientList[i - 1, 3] = "";
                        }
                    }
                }
            }
        }

        private void grp1_Paint(object sender, PaintEventArgs e)
        {
            Main.setGradient(sender, e);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// timer1 was created inside components, so disposing components also disposes the
			// timer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientList));
            this.grdClientList = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.grp1 = new System.Windows.Forms.Panel();
            this.cmdUpdate = new System.Windows.Forms.Button();
            this.cmdOnline = new System.Windows.Forms.Button();
            this.rdoTitle = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.rdoKats = new System.Windows.Forms.RadioButton();
            this.rdoCode = new System.Windows.Forms.RadioButton();
            this.txtClientSearch = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).BeginInit();
            this.grp1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdClientList
            // 
            this.grdClientList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdClientList.AllowEditing = false;
            this.grdClientList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.All;
            this.grdClientList.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.grdClientList.BackColor = System.Drawing.SystemColors.HighlightText;
            this.grdClientList.ColumnInfo = resources.GetString("grdClientList.ColumnInfo");
            this.grdClientList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdClientList.ExtendLastCol = true;
            this.grdClientList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.grdClientList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdClientList.ForeColor = System.Drawing.SystemColors.WindowText;
            this.grdClientList.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.grdClientList.Location = new System.Drawing.Point(0, 33);
            this.grdClientList.Name = "grdClientList";
            this.grdClientList.Rows.Count = 2;
            this.grdClientList.ScrollTips = true;
            this.grdClientList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
            this.grdClientList.ShowCursor = true;
            this.grdClientList.ShowSort = false;
            this.grdClientList.Size = new System.Drawing.Size(720, 240);
            this.grdClientList.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdClientList.Styles"));
            this.grdClientList.TabIndex = 9;
            this.grdClientList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdClientList_MouseDoubleClick);
            // 
            // grp1
            // 
            this.grp1.Controls.Add(this.cmdUpdate);
            this.grp1.Controls.Add(this.cmdOnline);
            this.grp1.Controls.Add(this.rdoTitle);
            this.grp1.Controls.Add(this.label1);
            this.grp1.Controls.Add(this.rdoKats);
            this.grp1.Controls.Add(this.rdoCode);
            this.grp1.Controls.Add(this.txtClientSearch);
            this.grp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grp1.Location = new System.Drawing.Point(0, 0);
            this.grp1.Name = "grp1";
            this.grp1.Size = new System.Drawing.Size(720, 33);
            this.grp1.TabIndex = 14;
            this.grp1.Paint += new System.Windows.Forms.PaintEventHandler(this.grp1_Paint);
            // 
            // cmdUpdate
            // 
            this.cmdUpdate.BackColor = System.Drawing.Color.Transparent;
            this.cmdUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cmdUpdate.Location = new System.Drawing.Point(427, 4);
            this.cmdUpdate.Name = "cmdUpdate";
            this.cmdUpdate.Size = new System.Drawing.Size(96, 23);
            this.cmdUpdate.TabIndex = 17;
            this.cmdUpdate.Text = "Update";
            this.cmdUpdate.UseVisualStyleBackColor = false;
            this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
            // 
            // cmdOnline
            // 
            this.cmdOnline.BackColor = System.Drawing.Color.Transparent;
            this.cmdOnline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cmdOnline.Location = new System.Drawing.Point(531, 4);
            this.cmdOnline.Name = "cmdOnline";
            this.cmdOnline.Size = new System.Drawing.Size(96, 23);
            this.cmdOnline.TabIndex = 15;
            this.cmdOnline.Text = "Online";
            this.cmdOnline.UseVisualStyleBackColor = false;
            this.cmdOnline.Visible = false;
            this.cmdOnline.Click += new System.EventHandler(this.cmdOnline_Click);
            // 
            // rdoTitle
            // 
            this.rdoTitle.AutoSize = true;
            this.rdoTitle.BackColor = System.Drawing.Color.Transparent;
            this.rdoTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.rdoTitle.Location = new System.Drawing.Point(201, 7);
            this.rdoTitle.Name = "rdoTitle";
            this.rdoTitle.Size = new System.Drawing.Size(50, 17);
            this.rdoTitle.TabIndex = 16;
            this.rdoTitle.Text = "Title";
            this.rdoTitle.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Search by";
            // 
            // rdoKats
            // 
            this.rdoKats.AutoSize = true;
            this.rdoKats.BackColor = System.Drawing.Color.Transparent;
            this.rdoKats.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.rdoKats.Location = new System.Drawing.Point(143, 7);
            this.rdoKats.Name = "rdoKats";
            this.rdoKats.Size = new System.Drawing.Size(50, 17);
            this.rdoKats.TabIndex = 14;
            this.rdoKats.Text = "Kats";
            this.rdoKats.UseVisualStyleBackColor = false;
            // 
            // rdoCode
            // 
            this.rdoCode.AutoSize = true;
            this.rdoCode.BackColor = System.Drawing.Color.Transparent;
            this.rdoCode.Checked = true;
            this.rdoCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.rdoCode.Location = new System.Drawing.Point(81, 7);
            this.rdoCode.Name = "rdoCode";
            this.rdoCode.Size = new System.Drawing.Size(54, 17);
            this.rdoCode.TabIndex = 13;
            this.rdoCode.TabStop = true;
            this.rdoCode.Text = "Code";
            this.rdoCode.UseVisualStyleBackColor = false;
            // 
            // txtClientSearch
            // 
            this.txtClientSearch.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClientSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClientSearch.Location = new System.Drawing.Point(259, 6);
            this.txtClientSearch.Name = "txtClientSearch";
            this.txtClientSearch.Size = new System.Drawing.Size(160, 20);
            this.txtClientSearch.TabIndex = 12;
            this.txtClientSearch.TextChanged += new System.EventHandler(this.txtClientSearch_TextChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 300;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ClientList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 273);
            this.Controls.Add(this.grdClientList);
            this.Controls.Add(this.grp1);
            this.Name = "ClientList";
            this.Text = "Client Search";
            this.Load += new System.EventHandler(this.ClientList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).EndInit();
            this.grp1.ResumeLayout(false);
            this.grp1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
