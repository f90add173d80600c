namespace Selvaria
{
    /// <summary>
    /// Indicative NAV of an ETF, as the market feed sends it.
    /// </summary>
    public class INAV
    {
        public string Symbol;
        public string NAV;
        public string Time;
    }
}
