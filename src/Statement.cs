/*
 * Shows a client's ledger as a grid with a running balance, and lets the user save it as
 * comma-separated text or print it. Refresh resolves the typed client code, draws any ledger text
 * already held in the static ht_Lgr cache through Update, and sends a "~CLGR|" request through Me.
 * Update parses the ledger text into rows and stores it in the cache and on disk through
 * HashTableFile when it has changed. Activating the form runs Refresh without a sender.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Printing;


namespace Selvaria
{
	public class Statement : Selvaria.BaseClassDocking
	{
		private System.Windows.Forms.TextBox txtClient;
		private System.Windows.Forms.Button cmdRefresh;
		private C1.Win.C1FlexGrid.C1FlexGrid grdClientList;
		private System.Windows.Forms.Panel groupBox1;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Label lblClient;
		private System.Windows.Forms.Button cmdPrint;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Windows.Forms.Label lblMessage;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shared by every Statement and loaded once; keys are client codes and values are the
		/// whole unparsed ledger text.
		/// </summary>
		public static System.Collections.Hashtable ht_Lgr =Selvaria.HashTableFile.Load("Lgr");
	
		public Statement(Main me)
		{
			InitializeComponent();

			Me=me;
		}		
		
		private void cmdRefresh_Click(object sender, System.EventArgs e)
		{
			txtClient.Text=txtClient.Text.Trim();
			if(txtClient.Text!="")
			{
				string Client;
				// On success Client holds the resolved code, which replaces the typed text; an
				// unknown client shows a message and returns before the Refresh button state is
				// set.
				if(Info.Login.returnClientCode(txtClient.Text,out Client))
				{
					txtClient.Text=Client;
					lblMessage.Text="";
					if (ht_Lgr.Contains(txtClient.Text)==true)
					{
						// The cached ledger shows at once; a Refresh or Enter by the user (an
						// activation passes no sender) also asks the server for the entries since.
						Update(ht_Lgr[txtClient.Text].ToString()); 
						if (sender!=null)
							Me.send("~CLGR|"+ txtClient.Text +"$");
					}
					else
					{
						Me.send("~CLGR|"+ txtClient.Text +"$");
					}
				}
				else
				{
					lblMessage.Text="Client Not Listed";
					return;
				}
			}
			cmdRefresh.Enabled=!txtClient.ReadOnly;
		}
		public void setClient(string client)
		{
			txtClient.Text = client;
		}
		public  void Update(string data) 
		{
			Me.initStyle(grdClientList);
			lock(lockObject)
			{
				// Records end with "|*", so the last split piece is empty and the loop stops
				// before it; "a|*b|*" gives three pieces and three rows, with rows 1 and 2 holding
				// the entries and row 0 left alone.
				string[] records = data.Split(new string[]{"|*"},StringSplitOptions.None);
				
				grdClientList.Rows.Count = records.Length;

				Decimal bal = new Decimal(); //bal is just a place holder which keeps track of the balance....

				for(int i=0;i<records.Length-1;i++)
				{
					try
					{
						string[] fields = records[i].Split(new string[]{"|"},StringSplitOptions.None);
						string code = fields[0];				
						// Keeps only the text before the first space, dropping any time part.
						string date = fields[2].Split(' ')[0];				
						string narration = fields[3];
						// Field 5 is the debit and field 4 the credit.
						Decimal debit = Convert.ToDecimal(fields[5]);							
						Decimal credit = Convert.ToDecimal(fields[4]);

						// The whole ledger text is cached under the record's code and written to
						// disk only when it differs from the cached text.
						if (!data.Equals(ht_Lgr[code]))
						{
							ht_Lgr[code]=data;
							HashTableFile.Save(ht_Lgr, "Lgr");
						}
						
						string dr_cr="";
						// Credit adds and debit subtracts; credit 100 then debit 150 gives 100 CR
						// then -50 DR, and a balance of exactly zero shows DR.
						bal = bal + credit-debit;
						if (bal > 0)
						{
							dr_cr = "CR";
						} 
						else
						{
							dr_cr = "DR";
						}

						// Opening balance rows blank the date, debit and credit but still show the
						// narration and the balance they start.
						if (narration.Equals("OPENING BALANCE"))
						{

							grdClientList[i+1,0] = " ";
							grdClientList[i+1,2] = " ";
							grdClientList[i+1,3] = " ";								
						}
						else
						{
							grdClientList[i+1,0] = date;
							if (debit != 0.0m)
								grdClientList[i+1,2] = debit;
							else
								grdClientList[i+1,2] = 0;
							if (credit != 0.0m)
								grdClientList[i+1,3] = credit;
							else
								grdClientList[i+1,3] = 0;

						}

						grdClientList[i+1,1] = narration;															
						grdClientList[i+1,4] = bal;
						grdClientList[i+1,5] = dr_cr;
					}
					catch(Exception ex)
					{
						// A record with too few fields or a non-numeric amount shows the
						// exception, and the loop goes on to the next record.
						MessageBox.Show(ex.ToString());
					}
				}
			}
		}

		private void Statement_Load(object sender, System.EventArgs e)
		{
			setLoginRights(txtClient,cmdRefresh);
			cmdSave.BackColor =cmdRefresh.BackColor;
			cmdSave.ForeColor =cmdRefresh.ForeColor;
			cmdPrint.BackColor =cmdRefresh.BackColor;
			cmdPrint.ForeColor =cmdRefresh.ForeColor;
		
		}

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog save=new SaveFileDialog();
			
			save.ShowDialog();
			// A cancelled dialog leaves FileName empty, so nothing is written.
			if (save.FileName!="")
				//Saving The file to the specified location is done with the line given below
                grdClientList.SaveGrid(save.FileName,C1.Win.C1FlexGrid.FileFormatEnum.TextComma,true);
		}

		private void txtClient_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar=='\r')
			{
				// Passing the text box as sender makes Refresh ask the server even when the ledger
				// is cached.
				cmdRefresh_Click(sender, null);
			}
			// Only letters, digits, backspace, '-', '\\' and '/' reach the box; Enter is swallowed
			// after it triggers Refresh.
			if((e.KeyChar>='A'&&e.KeyChar<='Z')|| (e.KeyChar>='a'&&e.KeyChar<='z') || 
				(e.KeyChar>='0'&&e.KeyChar<='9') || e.KeyChar==8 || e.KeyChar=='-' || e.KeyChar=='\\' || e.KeyChar=='/')
				e.Handled=false;			
			else
				e.Handled=true;
		}

		private void Statement_Activated(object sender, System.EventArgs e)
		{
			txtClient.SelectAll();
			txtClient.Focus();
			// With a null sender a cached ledger is shown without a new request, while an uncached
			// client is still requested.
			cmdRefresh_Click(null,null);
		}

		private void txtClient_Enter(object sender, System.EventArgs e)
		{
			((TextBox)sender).SelectAll();
		}

		private void cmdPrint_Click(object sender, System.EventArgs e)
		{
			grdClientList.PrintGrid("Statement",C1.Win.C1FlexGrid.PrintGridFlags.None);
		
		}


		private void grdClientList_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// A real print asks for printer and page range and copies them onto the grid's print
			// document; a cancelled dialog cancels printing.
			if (!grdClientList.PrintParameters.PrintDocument.PrintController.IsPreview)
			{
				PrintDialog dlg = new PrintDialog();
				grdClientList.PrintParameters.PrintDocument.DocumentName = "Statement";
				dlg.Document = grdClientList.PrintParameters.PrintDocument;
				dlg.AllowSelection = false;
				dlg.AllowSomePages = true;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    grdClientList.PrintParameters.PrintDocument.PrinterSettings.PrinterName = dlg.PrinterSettings.PrinterName;
                    grdClientList.PrintParameters.PrintDocument.PrinterSettings.PrintRange = dlg.PrinterSettings.PrintRange;
                }
                else e.Cancel = true;
			}
		}

		private void groupBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Selvaria.Main.setOrderGradient(sender, e);
		}

	
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Statement));
			this.txtClient = new System.Windows.Forms.TextBox();
			this.cmdRefresh = new System.Windows.Forms.Button();
			this.grdClientList = new C1.Win.C1FlexGrid.C1FlexGrid();
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.lblMessage = new System.Windows.Forms.Label();
			this.cmdPrint = new System.Windows.Forms.Button();
			this.lblClient = new System.Windows.Forms.Label();
			this.cmdSave = new System.Windows.Forms.Button();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			((System.ComponentModel.ISupportInitialize)(this.grdClientList)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtClient
			// 
			this.txtClient.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtClient.Location = new System.Drawing.Point(71, 4);
			this.txtClient.Name = "txtClient";
			this.txtClient.Size = new System.Drawing.Size(71, 20);
			this.txtClient.TabIndex = 16;
			this.txtClient.Enter += new System.EventHandler(this.txtClient_Enter);
			this.txtClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtClient_KeyPress);
			// 
			// cmdRefresh
			// 
			this.cmdRefresh.BackColor = System.Drawing.Color.Transparent;
			this.cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.cmdRefresh.Location = new System.Drawing.Point(162, 4);
			this.cmdRefresh.Name = "cmdRefresh";
			this.cmdRefresh.Size = new System.Drawing.Size(75, 21);
			this.cmdRefresh.TabIndex = 17;
			this.cmdRefresh.Text = "&Refresh";
			this.cmdRefresh.UseVisualStyleBackColor = false;
			this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
			// 
			// grdClientList
			// 
			this.grdClientList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.grdClientList.AllowEditing = false;
			this.grdClientList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
			this.grdClientList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.grdClientList.BackColor = System.Drawing.SystemColors.HighlightText;
			this.grdClientList.ColumnInfo = resources.GetString("grdClientList.ColumnInfo");
			this.grdClientList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdClientList.ExtendLastCol = true;
			this.grdClientList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
			this.grdClientList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grdClientList.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grdClientList.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
			this.grdClientList.Location = new System.Drawing.Point(0, 29);
			this.grdClientList.Name = "grdClientList";
			this.grdClientList.Rows.Count = 2;
			this.grdClientList.ScrollTips = true;
			this.grdClientList.ShowCursor = true;
			this.grdClientList.ShowSort = false;
			this.grdClientList.Size = new System.Drawing.Size(842, 261);
			this.grdClientList.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdClientList.Styles"));
			this.grdClientList.TabIndex = 15;
			this.grdClientList.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.grdClientList_BeginPrint);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblMessage);
			this.groupBox1.Controls.Add(this.cmdPrint);
			this.groupBox1.Controls.Add(this.lblClient);
			this.groupBox1.Controls.Add(this.cmdSave);
			this.groupBox1.Controls.Add(this.txtClient);
			this.groupBox1.Controls.Add(this.cmdRefresh);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(842, 29);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblMessage.Location = new System.Drawing.Point(441, 7);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(133, 15);
			this.lblMessage.TabIndex = 24;
			// 
			// cmdPrint
			// 
			this.cmdPrint.BackColor = System.Drawing.Color.Transparent;
			this.cmdPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.cmdPrint.Location = new System.Drawing.Point(352, 4);
			this.cmdPrint.Name = "cmdPrint";
			this.cmdPrint.Size = new System.Drawing.Size(75, 21);
			this.cmdPrint.TabIndex = 23;
			this.cmdPrint.Text = "Print";
			this.cmdPrint.UseVisualStyleBackColor = false;
			this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
			// 
			// lblClient
			// 
			this.lblClient.AutoSize = true;
			this.lblClient.BackColor = System.Drawing.Color.Transparent;
			this.lblClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblClient.Location = new System.Drawing.Point(12, 8);
			this.lblClient.Name = "lblClient";
			this.lblClient.Size = new System.Drawing.Size(39, 13);
			this.lblClient.TabIndex = 22;
			this.lblClient.Text = "Client";
			// 
			// cmdSave
			// 
			this.cmdSave.BackColor = System.Drawing.Color.Transparent;
			this.cmdSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.cmdSave.Location = new System.Drawing.Point(257, 4);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(75, 21);
			this.cmdSave.TabIndex = 18;
			this.cmdSave.Text = "Save";
			this.cmdSave.UseVisualStyleBackColor = false;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Document = this.printDocument1;
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.Visible = false;
			// 
			// Statement
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(842, 290);
			this.Controls.Add(this.grdClientList);
			this.Controls.Add(this.groupBox1);
			this.Name = "Statement";
			this.Text = "Statement";
			this.Activated += new System.EventHandler(this.Statement_Activated);
			this.Load += new System.EventHandler(this.Statement_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdClientList)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
