// Stand-in for the exchange's negotiated deal verification web page, which the terminal's
// Negotiated Deal Summary reads: the day's accepted deals and the pending ones, as its two tables.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace TradeServer
{
    public partial class Http
    {
        /// <summary>
        /// /nd-verification: the accepted table, then the one in the "pending" tab; each row is
        /// no|buyer(+)(-)seller|symbol|ticket|status|time|settlement|volume|rate, the parties as their
        /// TREC codes.
        /// </summary>
        private byte[] Pagend_verification(string url, ref string contentType)
        {
            Exchange x = server.Exchange;
            return Encoding.UTF8.GetBytes("<html><body><div class=\"tabs__panel\" data-name=\"accepted\">"
                + Table(x.Trades.Where(t => t.Market == "NDM").Select(t => Row(t.BuyOrder, Broker(t.BuyOrder), Broker(t.SellOrder), t.Ticket, "Accepted", t.Time)))
                + "</div><div class=\"tabs__panel\" data-name=\"pending\">"
                + Table(x.Deals.Select(d => Row(d, d.Buy ? Broker(d) : d.Counterparty, d.Buy ? d.Counterparty : Broker(d), d.Id, "Pending", d.Time)))
                + "</div></body></html>");
        }

        private string Broker(Order o)
        {
            return server.Users[o.User].Broker;
        }

        private static string[] Row(Order o, string buyer, string seller, long ticket, string status, DateTime utc)
        {
            return new[]
            {
                buyer + "(+)(-)" + seller, o.Symbol, ticket.ToString(), status, utc.AddHours(5).ToString("HH:mm:ss"),
                o.Settlement.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture), Num.S(o.Qty, "0"), Num.S(o.Price)
            };
        }

        private static string Table(IEnumerable<string[]> rows)
        {
            return "<table><tbody class=\"tbl__body\">" + string.Join("", rows.Select((r, i) => "<tr><td>" + (i + 1)
                + "</td><td>" + r[0] + "</td><td class=\"center\">" + string.Join("</td><td class=\"center\">", r.Skip(1).Take(5))
                + "</td><td class=\"right\">" + r[6] + "</td><td class=\"right\">" + r[7] + "</td></tr>")) + "</tbody></table>";
        }
    }
}
