using System;
using System.Text;

namespace Selvaria
{
	public class Entitlement
	{
		public string Symbol;
		public string Decription;
		public DateTime LstTrDate;
		public DateTime ExDate;

		public void set(string[] col)
		{
			Symbol = col[0];
			// The description arrives Base64-encoded UTF-8. Malformed Base64 throws
			// FormatException.
			byte[] descriptionBytes = Convert.FromBase64String(col[1]);
			Decription = System.Text.Encoding.UTF8.GetString(descriptionBytes);
			// The feed's month abbreviations are English, so they are matched in the invariant
			// culture, whatever the current one.
			LstTrDate = DateTime.ParseExact(col[2], "dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
			ExDate = DateTime.ParseExact(col[3], "dd-MMM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
