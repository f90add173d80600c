// Stand-in trading server for Selvaria: the files the terminal downloads (DownLoader) from the
// address of its DownloadUrl setting, http://localhost:5080/download/<file>.
using System;
using System.IO;
using System.Text;

namespace TradeServer
{
    public partial class Http
    {
        /// <summary>
        /// The user manual, of which the stand-in has no material: a blank placeholder with the
        /// compiled-help signature; and the Notification.exe stand-in built beside this server. Any
        /// other file is not there (the connection closes unanswered).
        /// </summary>
        private byte[] Pagedownload(string url, ref string contentType)
        {
            string file = Path.GetFileName(url.Split('?')[0]);
            contentType = "application/octet-stream";
            if (file == "UserManual.chm")
            {
                byte[] manual = new byte[16384];
                Encoding.ASCII.GetBytes("ITSF").CopyTo(manual, 0);
                return manual;
            }
            if (file != "Notification.exe")
            {
                throw new FileNotFoundException(file);
            }
            return File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
        }
    }
}
