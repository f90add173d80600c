namespace Selvaria
{
    /// <summary>
    /// A sector of the symbol master (~SECTOR01); Book is the market its symbols trade in.
    /// </summary>
    public class Sector
    {
        public string Code;
        public string Title;
        public string Book;
    }
}
