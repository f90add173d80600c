namespace Selvaria
{
    /// <summary>The open orders, the same rows as Outstanding in a window of its own (Ctrl+F3).</summary>
    public class OpenOrder : Outstanding
    {
        public OpenOrder(Main me) : base(me, "OpenOrder", "Open Orders", "~COUTSTANDING|$")
        {
        }
    }
}
