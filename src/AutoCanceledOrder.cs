namespace Selvaria
{
    /// <summary>
    /// The orders the exchange cancelled by itself, for instance at the end of the trading day:
    /// their reports come with ~CPSX_CANCEL, asked for each time the window shows.
    /// </summary>
    public class AutoCanceledOrder : Outstanding
    {
        public AutoCanceledOrder(Main me) : base(me, "AutoCanceledOrder", "Auto Canceled Order", "~CPSX_CANCEL|$")
        {
        }
    }
}
