/*
 * A base tool window that remembers its bounds under its form Name, as one "Left,Top,Width,Height"
 * line in a Settings folder beside the executable. load reads that line back or, if there is no
 * file, places some named windows at fractions of the size of the form in Me. isloading blocks
 * saving until load has finished. The Load, VisibleChanged, ResizeEnd and LocationChanged
 * handlers, closing and the Escape key all save, and most closes become hides. MessageData pairs a
 * type code with a string or array payload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;

namespace Selvaria
{
	public class BaseClassDocking : Form
	{
		public object lockObject = new object();
		/// <summary>
		/// Starts true, so save writes nothing until load has run to its end; if Load fires while
		/// the form is hidden, load is skipped and saving stays off.
		/// </summary>
		private bool isloading = true;
				
		public Main Me;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public BaseClassDocking()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// A close caused by the MDI parent closing is refused. While Main.running is true, any
		/// other close is turned into save-then-hide; otherwise the form really closes.
		/// </summary>
		protected void BaseClassDocking_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(e.CloseReason == CloseReason.MdiFormClosing)
			{
				e.Cancel = true;
				return;
			}
			
			if(Main.running)
			{
				e.Cancel = true;
				save();
				lock(lockObject)
				{
					this.Hide();
				}
			}
		}

		/// <summary>
		/// Raises the window above the others before activating it: under Mono, Activate alone
		/// leaves a window that is shown again behind the one that covers it.
		/// </summary>
		public new void Activate()
		{
			SendToBack();
			BringToFront();
			base.Activate();
		}

		protected void save()
		{

			// Skipped while load is running, because each Left or Top it sets raises
			// LocationChanged and would write half-applied bounds over the file being read.
			if (isloading == false) 

			{
			
			try
			{

				lock(lockObject)
				{
										
					if(!Directory.Exists(Application.StartupPath + "\\Settings"))
					{
						Directory.CreateDirectory(Application.StartupPath + "\\Settings");
					}			

					// FileMode.Create replaces the old file; a form at 10,20 sized 300 by 200
					// writes "10,20,300,200". The empty catch ignores any IO failure.
					FileStream fs = new FileStream(Application.StartupPath + "\\Settings\\" + this.Name + ".inf",
						FileMode.Create, FileAccess.Write);
					StreamWriter m_streamWriter = new StreamWriter(fs);
					m_streamWriter.WriteLine("{0},{1},{2},{3}",this.Left,this.Top,this.Width,this.Height);

					m_streamWriter.Close();  
					fs.Close();
					

				}
				
			}
			catch {}
			
		}

		}

		public void load()
		{

			isloading = true;

			lock(lockObject)
			{
				try
				{
				if(!Directory.Exists(Application.StartupPath + "\\Settings"))
				{
					Directory.CreateDirectory(Application.StartupPath + "\\Settings");
				}			

				string fileName = Application.StartupPath + "/Settings/" + this.Name + ".inf";
				if(File.Exists(fileName))
				{
					FileStream fs = new FileStream(fileName,
						FileMode.Open, FileAccess.Read);
					StreamReader m_streamReader = new StreamReader(fs);
					try 
					{
						// Then retrieve the information and write it through.

						String[] bounds = m_streamReader.ReadLine().Split(new char[] {','});
						// Fields come back in the order save wrote them; a short or non-numeric
						// line throws, and any fields set before the failure stay applied.
						this.Left = Convert.ToInt32(bounds[0]);
						this.Top = Convert.ToInt32(bounds[1]);
						this.Width = Convert.ToInt32(bounds[2]);
						this.Height = Convert.ToInt32(bounds[3]);						
						this.Location = new Point(Convert.ToInt32(bounds[0]),Convert.ToInt32(bounds[1]));
					}
					catch(Exception e)
					{
						e.ToString();
					}

					m_streamReader.Close();
					fs.Close();
				}
				else
				{

					// With no saved file, defaults come from the size of Me. If Me is 1000 by 800,
					// MarketWatch is 700 by 560 at 0,0, MessageWindows has Top 562, MBO has Left
					// 705 and MBP sits at 705,325. Other names keep their current bounds.
					if (this.Name == "MarketWatch")
					{
						
						//Marketwatch
						this.Width=(int)(Me.Width*0.7);
						this.Top=0;
						this.Left=0;
						this.Height=(int)(Me.Height*0.7);
					
					}

					if (this.Name == "MessageWindows")

					{

						//Message
						this.Width=(int)(Me.Width*0.7);
						this.Top=(int)(Me.Height*0.7)+2;
						this.Left=0;

					}

					if (this.Name == "MBO")
					
					{

						this.Top=0;
						this.Left=(int)(Me.Width*0.7)+5;
				
					}


					if (this.Name == "MBP")

					{

						this.Top=(int)(Me.Height*0.4)+5;
						this.Left=(int)(Me.Width*0.7)+5;

					}
				}
				}
				catch(Exception r)
				{
					r.ToString();
				}


			}

			// Cleared even when reading failed, so later moves and resizes are saved.
			isloading = false;

		}

		/// <summary>
		/// On Escape the form saves first. The log and holding forms then close, MarketWatch and
		/// MessageWindows pass the key to base, and any other form hides, with true marking the key
		/// as handled.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData == Keys.Escape)
			{
				save();

				if(this.Name == "TradeLog" || this.Name == "Outstanding" || this.Name == "Holding2" || this.Name == "Holding")
				{
					Close();
					return true;
				}

				if(this.Name == "MarketWatch" || this.Name == "MessageWindows")
				{
					return base.ProcessCmdKey (ref msg, keyData);
				}

				lock(lockObject)
				{
					this.Hide();
				}
				return true;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}

		protected void setLoginRights(TextBox txtClient, Button cmdButton)
		{
			if(txtClient != null)
			{
				switch(Info.Login.Type)
				{
					case "C":
					case "I":
						txtClient.Text = Info.Login.LoginID;
						txtClient.ReadOnly = true;
						break;
					case "M":
					case "D":
					case "N":
						txtClient.ReadOnly = false;
						break;
					case "V":
					default:
						txtClient.Text = "";
						txtClient.ReadOnly = true;
						break;
				}
			}
			if(cmdButton != null)
			{
				cmdButton.ForeColor = Program.oTheme.LoginBtnForeColor;
				cmdButton.BackColor = Program.oTheme.LoginBtnBackColor;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.SuspendLayout();
			//
			// BaseClassDocking
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(301, 236);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseClassDocking";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "BaseClassDocking";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseClassDocking_FormClosing);
			this.Load += new System.EventHandler(this.BaseClassDocking_Load);
			this.ResizeEnd += new System.EventHandler(this.BaseClassDocking_ResizeEnd);
			this.LocationChanged += new System.EventHandler(this.BaseClassDocking_LocationChanged);
			this.VisibleChanged += new System.EventHandler(this.BaseClassDocking_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Bounds are restored only when the form is already visible at Load.
		/// </summary>
		private void BaseClassDocking_Load(object sender, System.EventArgs e)
		{
			if (this.Visible) 

			{

				load();

			}


		}

		/// <summary>
		/// Any hide saves the bounds, whether by Escape, a refused close or a caller.
		/// </summary>
		private void BaseClassDocking_VisibleChanged(object sender, System.EventArgs e)
		{

			if (!this.Visible) 

			{

				save();

			}

		
		}

		private void BaseClassDocking_ResizeEnd(object sender, System.EventArgs e)
		{
		
			save();
		}

		private void BaseClassDocking_LocationChanged(object sender, System.EventArgs e)
		{

			save();

		}


	}

	/// <summary>
	/// Neither constructor sets MessageArray, so callers must fill it.
	/// </summary>
	public class MessageData
	{
		public int type;
		public string MessageString;
		public string[] MessageArray;

		public MessageData(int _type) 
		{
			type = _type;
		}
		public MessageData(int _type, string _MessageString)
		{
			type = _type;
			MessageString = _MessageString;
		}

	}
}
