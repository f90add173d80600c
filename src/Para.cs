namespace Selvaria
{
    /// <summary>
    /// Selections shared by the windows.
    /// </summary>
    public static class Para
    {
        public static string SelectedClient = "";
    }
}
