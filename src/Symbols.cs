namespace Selvaria
{
    /// <summary>
    /// A symbol of the symbol master (~SYMBOL01).
    /// </summary>
    public class Symbols
    {
        public string Code;
        public string Title;
        public string SectorCode;
        public bool MarginAllow;
    }
}
