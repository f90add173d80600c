using System;

namespace Selvaria
{
    /// <summary>
    /// A client's trade and margin equation (~MARGINEQ): cash and the margin-allowed holdings at
    /// the last price make its equity; the margin on its open buy orders is taken out and the rest,
    /// grossed up by the margin percentage, is its buying power.
    /// </summary>
    public class TradeMarginEq : ClientWindow
    {
        private const string Columns = "2,0,0,0,0,100,Columns:0{Width:300;Name:\"Item\";Caption:\"Trade / Margin Equation\";}\t"
            + "1{Width:130;Name:\"Amount\";Caption:\"Amount\";TextAlign:RightCenter;}\t";

        public TradeMarginEq(Main me) : base(me, "TradeMarginEq", "Trade/Margin Equation", Columns)
        {
        }

        protected override void Request(string client)
        {
            Me.send("~MARGINEQ|" + client + "$");
        }

        /// <summary>
        /// client|cash|margin value|equity|open buy orders|margin %|required margin|buying
        /// power|symbol,quantity,last price*... of the margin-allowed holdings.
        /// </summary>
        public void update(string data)
        {
            string[] f = data.Split('|');
            Outstanding.Run(this, () =>
            {
                grd.Rows.Count = 1;
                AddRow("Cash Balance", Amount(f[1]));
                foreach (string record in f[8].Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] h = record.Split(',');
                    AddRow(string.Format("   {0} {1} @ {2}", h[0], Amount(h[1], "#,##0"), Amount(h[2])), (Number(h[1]) * Number(h[2])).ToString("#,##0.00"));
                }
                AddRow("(+) Margin Value of Holdings", Amount(f[2]));
                AddRow("(=) Equity", Amount(f[3]));
                AddRow("Open Buy Orders", Amount(f[4]));
                AddRow(string.Format("(-) Margin on Open Orders @ {0}%", f[5]), Amount(f[6]));
                AddRow(string.Format("Buying Power ((Equity - Margin) / {0}%)", f[5]), Amount(f[7]));
            });
        }
    }
}
