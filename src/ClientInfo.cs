/*
 * Shows one client's details as item/value rows. ClientWindow calls Request on Refresh, and update
 * rebuilds the grid from the ~CLIENTINFO reply.
 */
namespace Selvaria
{
    /// <summary>A client's details as the broker keeps them (~CLIENTINFO).</summary>
    public class ClientInfo : ClientWindow
    {
        private const string Columns = "2,0,0,0,0,100,Columns:0{Width:120;Name:\"Item\";Caption:\"Detail\";}\t1{Width:330;Name:\"Value\";Caption:\"Value\";}\t";
        /// <summary>
        /// The order must match the reply fields: Items[i] takes field i + 1, because field 0 is
        /// the "~CLIENTINFO" tag.
        /// </summary>
        private static readonly string[] Items = { "Client Code", "KATS Code", "Title", "Dealer", "CNIC", "E-mail", "Mobile", "Address" };

        public ClientInfo(Main me) : base(me, "ClientInfo", "Client Information", Columns)
        {
        }

        protected override void Request(string client)
        {
            Me.send("~CLIENTINFO|" + client + "$");
        }

        /// <summary>The whole frame: ~CLIENTINFO|code|kats|title|dealer|CNIC|e-mail|mobile|address</summary>
        public void update(string msg)
        {
            string[] f = msg.Split('|');
            Outstanding.Run(this, () =>
            {
                grd.Rows.Count = 1;
                for (int i = 0; i < Items.Length; i++)
                {
                    // For i = 0 this reads f[1], the client code. A reply with fewer than nine
                    // fields throws here.
                    AddRow(Items[i], f[i + 1]);
                }
            });
        }
    }
}
