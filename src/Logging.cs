/*
 * Writes timestamped log and error entries to a per-instance text file under a Logs folder,
 * serialising writes from several threads by locking the writer.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Selvaria
{
	public class Logging
	{
		TextWriter tw;
		readonly object obj = new object();

		public Logging(string fileName)
		{
			if (!Directory.Exists("Logs"))
			{
				Directory.CreateDirectory("Logs");
			}

			// The ticks since midnight in the name give each instance its own file.
			tw = File.AppendText("Logs\\" + DateTime.Now.ToString("yyyyMMdd-") + (DateTime.Now - DateTime.Now.Date).Ticks + "-" + fileName + ".txt");
			WriteLog("Started", "");
		}

		public void WriteError(string Title, string data)
		{
			try
			{
				lock (tw)
				{
					tw.WriteLine("Title : {0} {1}", Title, DateTime.Now.ToLongTimeString());
					tw.WriteLine("Exception : {0}", data);
					tw.WriteLine("___________________________________________________________");
					tw.Flush();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("loggin.WriteError() | " + ex.ToString());
			}
		}

		public void WriteLog(string data, params object[] args)
		{
			lock (tw)
			{
				// Each line carries local time and a clock shifted back by Main.ClockOffset; data
				// is a composite format string filled from args.
				tw.Write(" {0} | {1} |", DateTime.Now.ToString("HH:mm:ss.fff"), (DateTime.Now.Subtract(Main.ClockOffset)).ToString("hh:mm:ss tt"));
				tw.WriteLine(data, args);
				tw.Flush();
			}
		}

		public void Dispose()
		{
			tw.Close();
			tw.Dispose();
		}
	}
}
