/*
 * A docked window that shows a client's open positions in a grid with a two-row header. The user
 * enters a client code, then presses Refresh or Enter. The grid is cleared, the code is resolved
 * through Info.Login.returnClientCode, and a request is sent through Me.send. Update takes a
 * delimited string, parses it under lockObject, and fills one grid row per record below the fixed
 * headers. Load builds the merged headers and passes the text box and button to setLoginRights.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Web.Services;
using System.Threading;

namespace Selvaria
{
  public class OpenPosition : BaseClassDocking
  {
    private System.ComponentModel.IContainer components;
    private C1.Win.C1FlexGrid.C1FlexGrid grdClientList;
    private Panel grp1;
    private Label lblMessage;
    private Label label1;
    private TextBox txtClient;
    private Button cmdRefresh;


    public OpenPosition(Main me)
    {
      Me = me;
      InitializeComponent();
    }

    private void OpenPosition_Load(object sender, EventArgs e)
    {
      // Merging is enabled on header row 0 and columns 0 and 1, so equal header texts merge:
      // "Symbol" spans rows 0 and 1, and "Buy" spans columns 2 and 3.
      this.grdClientList.Rows[0].AllowMerging = true;
      this.grdClientList.Cols[0].AllowMerging = true;
      this.grdClientList.Cols[1].AllowMerging = true;

      this.grdClientList[0, 0] = "Symbol";
      this.grdClientList[1, 0] = "Symbol";
      this.grdClientList[0, 1] = "Client";
      this.grdClientList[1, 1] = "Client";
      this.grdClientList[0, 2] = "Buy";
      this.grdClientList[1, 2] = "Qty";
      this.grdClientList[0, 3] = "Buy";
      this.grdClientList[1, 3] = "Rate";
      this.grdClientList[0, 4] = "Sell";
      this.grdClientList[1, 4] = "Qty";
      this.grdClientList[0, 5] = "Sell";
      this.grdClientList[1, 5] = "Rate";

      this.grdClientList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
      this.setLoginRights(this.txtClient, this.cmdRefresh);
    }

    public void Update(string data)
    {
      Me.initStyle(this.grdClientList);
      lock(lockObject)
      {
        // Records end in "|*" and fields are split on "|". For example, "C1|ABC|10|5.5|0|0|*"
        // fills grid row 2 with ABC, C1, 10, 5.5, 0, 0, with symbol and client swapped relative to
        // the input.
        string[] records = data.Split(new string[] { "|*" }, StringSplitOptions.RemoveEmptyEntries);
        this.grdClientList.Rows.Count = records.Length + 2;
        for (int i = 0; i < records.Length; i++)
        {
          // A record with fewer than six fields or a non-numeric number throws here. The message
          // box reports it, that row stays empty, and the loop goes on.
          try
          {
            string[] rowData = records[i].Split(new string[] { "|" }, StringSplitOptions.None);
            string client = rowData[0];
            string symbol = rowData[1];
            int BuyQty = Convert.ToInt32(rowData[2]);
            double BuyRate = Convert.ToDouble(rowData[3]);
            int SellQty = Convert.ToInt32(rowData[4]);
            double SellRate = Convert.ToDouble(rowData[5]);
            int gridRow = i + 2;
            this.grdClientList[gridRow, 0] = symbol;
            this.grdClientList[gridRow, 1] = client;
            this.grdClientList[gridRow, 2] = BuyQty;
            this.grdClientList[gridRow, 3] = BuyRate;
            this.grdClientList[gridRow, 4] = SellQty;
            this.grdClientList[gridRow, 5] = SellRate;
          }
          catch (Exception ex)
          {
            MessageBox.Show(ex.ToString());
          }
        }
      }
    }

    private void txtClient_KeyPress(object sender, KeyPressEventArgs e)
    {
      if (e.KeyChar == 13)
      {
        if (this.cmdRefresh.Enabled)
          this.cmdRefresh_Click(null, null);
      }

      // Only letters, digits, backspace, '-', '\\' and '/' reach the box. Enter falls into the
      // else branch, so it is swallowed after triggering the refresh.
      if ((e.KeyChar >= 65 && e.KeyChar <= 90) || (e.KeyChar >= 97 && e.KeyChar <= 122) ||
          (e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == 45 || 
          e.KeyChar == 92 || e.KeyChar == 47)
      {
        e.Handled = false;
      }
      else
      {
        e.Handled = true;
      }
    }

    private void txtClient_Enter(object sender, EventArgs e)
    {
      ((TextBox)sender).SelectAll();
    }

    private void cmdRefresh_Click(object sender, EventArgs e)
    {
      // The old rows are cleared before validation, so a blank or unlisted client leaves only the
      // headers.
      this.grdClientList.Rows.Count = 2;
      this.txtClient.Text = this.txtClient.Text.Trim();
      if (this.txtClient.Text == "")
          return;
     
      string clientCode;
      if (!Info.Login.returnClientCode(this.txtClient.Text, out clientCode))
      {
        this.lblMessage.Text = "Client Not Listed";
        return;
      }
      // The resolved code replaces the typed text, and that is what gets sent.
      this.txtClient.Text = clientCode;
      this.lblMessage.Text = "";

      if (this.txtClient.Text.Trim().Length > 1)
      {
        System.Threading.Thread.Sleep(50);
        // For client ABC this sends "~OEP|ABC$". Codes of one character are never sent.
        Me.send(String.Format("~OEP|{0}$", txtClient.Text));
      }
    }

    private void grp1_Paint(object sender, PaintEventArgs e)
    {
      Selvaria.Main.setGradient(sender, e);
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenPosition));
      this.grdClientList = new C1.Win.C1FlexGrid.C1FlexGrid();
      this.grp1 = new Panel();
      this.lblMessage = new Label();
      this.label1 = new Label();
      this.txtClient = new TextBox();
      this.cmdRefresh = new Button();
      ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).BeginInit();
      this.grp1.SuspendLayout();
      this.SuspendLayout();

      // 
      // grdClientList
      // 
      this.grdClientList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
      this.grdClientList.AllowEditing = false;
      this.grdClientList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
      this.grdClientList.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
      this.grdClientList.AutoSearchDelay = 2;
      this.grdClientList.BackColor = System.Drawing.SystemColors.HighlightText;
      this.grdClientList.ColumnInfo = resources.GetString("grdClientList.ColumnInfo");
      this.grdClientList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grdClientList.ExtendLastCol = true;
      this.grdClientList.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
      this.grdClientList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.grdClientList.ForeColor = System.Drawing.SystemColors.WindowText;
      this.grdClientList.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
      this.grdClientList.Location = new System.Drawing.Point(0, 31);
      this.grdClientList.Name = "grdClientList";
      this.grdClientList.Rows.Count = 2;
      this.grdClientList.Rows.Fixed = 2;
      this.grdClientList.ScrollTips = true;
      this.grdClientList.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Row;
      this.grdClientList.ShowCursor = true;
      this.grdClientList.ShowSort = false;
      this.grdClientList.Size = new System.Drawing.Size(575, 448);
      this.grdClientList.Styles = new C1.Win.C1FlexGrid.CellStyleCollection(resources.GetString("grdClientList.Styles"));
      this.grdClientList.TabIndex = 19;
      // 
      // grp1
      // 
      this.grp1.Controls.Add(this.lblMessage);
      this.grp1.Controls.Add(this.label1);
      this.grp1.Controls.Add(this.txtClient);
      this.grp1.Controls.Add(this.cmdRefresh);
      this.grp1.Dock = DockStyle.Top;
      this.grp1.Location = new Point(0, 0);
      this.grp1.Name = "grp1";
      this.grp1.Size = new System.Drawing.Size(575, 31);
      this.grp1.TabIndex = 20;
      this.grp1.Paint += new PaintEventHandler(grp1_Paint);
      this.lblMessage.BackColor = System.Drawing.Color.Transparent;
      this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.lblMessage.Location = new System.Drawing.Point(261, 8);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(179, 15);
      this.lblMessage.TabIndex = 202;

      label1.AutoSize = true;
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      label1.Location = new System.Drawing.Point(10, 9);
      label1.Name = "label1";
      label1.Size = new System.Drawing.Size(39, 13);
      label1.TabIndex = 201;
      label1.Text = "Client";
      // 
      // txtClient
      // 
      this.txtClient.CharacterCasing = CharacterCasing.Upper;
      this.txtClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.txtClient.Location = new System.Drawing.Point(66, 6);
      this.txtClient.Name = "txtClient";
      this.txtClient.Size = new System.Drawing.Size(92, 20);
      this.txtClient.TabIndex = 18;
      this.txtClient.KeyPress += new KeyPressEventHandler(this.txtClient_KeyPress);
      this.txtClient.Enter += new EventHandler(this.txtClient_Enter);
      // 
      // cmdRefresh
      // 
      this.cmdRefresh.BackColor = System.Drawing.Color.Transparent;
      this.cmdRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.cmdRefresh.Location = new System.Drawing.Point(168, 4);
      this.cmdRefresh.Name = "cmdRefresh";
      this.cmdRefresh.Size = new System.Drawing.Size(82, 23);
      this.cmdRefresh.TabIndex = 15;
      this.cmdRefresh.Text = "Refresh";
      this.cmdRefresh.UseVisualStyleBackColor = false;
      this.cmdRefresh.Click += new System.EventHandler(this.cmdRefresh_Click);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(575, 479);

      this.Controls.Add(this.grdClientList);
      this.Controls.Add(this.grp1);
      this.Name = "OpenPosition";
      this.Text = "Open Position";
      this.Load += new EventHandler(OpenPosition_Load);
      ((System.ComponentModel.ISupportInitialize)(this.grdClientList)).EndInit();
      this.grp1.ResumeLayout(false);
      this.grp1.PerformLayout();
      this.ResumeLayout(false);
    }
  }
}
