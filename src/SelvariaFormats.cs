namespace Selvaria
{
    public static class SelvariaFormats
    {
        /// <summary>
        /// Shows a price or rate with two decimals and thousands separators: "1234.5" gives
        /// "1,234.50". Text that is not a number is returned as it is.
        /// </summary>
        public static string toChange(string value)
        {
            double d;
            if (!double.TryParse(value, out d))
            {
                return value;
            }
            return d.ToString("#,##0.00");
        }
    }
}
