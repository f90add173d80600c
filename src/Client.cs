namespace Selvaria
{
    /// <summary>
    /// A client from the server's client list (~CCLST / ~TRADERLIST).
    /// </summary>
    public class Client
    {
        public string Dealer;
        public string Code;
        public string Kats;
        public string Title;
    }
}
