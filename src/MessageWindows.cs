/*
 * Shows a borderless window with three tabs: a message log of order and market reports, an
 * announcement list, and board meetings grouped by week. Producers call MessageQueue_Enqueue with
 * a MessageData. One background thread, started by the constructor, takes items off the queue in
 * order and passes each by type to Update, UpdateCaps or PrintToMessage, and each of these uses
 * Invoke to reach the UI thread before touching grdMessage. Order report rows keep their display
 * text in column 1 and the raw '|'-separated report in hidden column 2; the click handlers split
 * that report again to open change or cancel windows through Me.oOrder. updateAnnou decodes
 * announcement payloads into blocks of rows on grdAnnou, and the board meeting tab rebuilds its
 * tree from BoardMeetingContainer each time it is opened.
 */
namespace Selvaria
{
    using C1.Win.C1FlexGrid;
    using C1.Win.C1FlexGrid.Util.BaseControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public class MessageWindows : BaseClassDocking
    {
        /// <summary>
        /// Windows message and hit-test value that pnlTop_MouseDown sends together, so a press on
        /// the top bar acts like a press on a title bar.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xa1;
        public const int HT_CAPTION = 2;
        private IContainer components = null;
        public C1FlexGrid grdAnnou;
        public C1FlexGrid grdBoardMeeting;
        public C1FlexGrid grdMessage;
        public Label lblAnnou;
        public Label lblBoardMeetings;
        private Label lblMessage;
        /// <summary>
        /// Set by panel1_MouseDown and cleared by panel1_MouseUp. panel1_MouseMove resizes or moves
        /// the form only while this is true and the left button is still held.
        /// </summary>
        private bool LeftMousedown;
        private Button cmdLock;
        private Panel panelDown;
        private Panel panelLeft;
        private Panel panelRight;
        private Panel panelTop;
        /// <summary>
        /// Toggled by label1_Click. While it is true, GetRow adds rows without moving the grid's
        /// current row, so the view stays where the user left it.
        /// </summary>
        private bool Pin;
        private Panel pnlAnnou;
        private Panel pnlBoardMeetings;
        private Panel pnlMessages;
        /// <summary>
        /// Static scratch range and style, reused by Update and initStyle. Because they are static,
        /// every instance of this window shares them.
        /// </summary>
        private static CellRange rg;
        private static CellStyle cs;
        /// <summary>
        /// Static log writer opened by the constructor and written by Update when MessagesSave is
        /// on. A second instance would replace it for all instances.
        /// </summary>
        private static TextWriter tw;
        private static CellRange rgA;
        private static CellStyle csA;
        /// <summary>
        /// Index plus one of the row GetRow added last. It is 1 when new rows go on top and the row
        /// count when they go at the bottom, so rowCount - 1 addresses that row in both cases.
        /// </summary>
        private int rowCount;
        private TreeView oTreeView;
        /// <summary>
        /// Mouse position relative to the pressed panel. panel1_MouseDown saves it as the base for
        /// the deltas in panel1_MouseMove.
        /// </summary>
        private int x;
        private int y;
        private Label label1;

        /// <summary>
        /// Hand-off point between producers and the consumer thread. The mouse handlers also lock
        /// on it, so an enqueue waits while a click is being handled.
        /// </summary>
        private Queue<MessageData> oMessageQueue = new Queue<MessageData>();

        /// <summary>
        /// Used only by pnlTop_MouseDown to start a native window move.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        /// <summary>
        /// The order of steps matters. InitializeComponent builds the grids that initStyle styles,
        /// and the consumer thread starts last, so no queued message reaches a grid before its
        /// styles exist. The log file is created in a Messages folder relative to the working
        /// directory and named from the current time. File.CreateText throws if that folder is
        /// missing, and that stops construction.
        /// </summary>
        public MessageWindows(Main main)
        {
            Me = main;
            InitializeComponent();
            initStyle(Selvaria.Properties.Settings.Default.MessageFontSize);
            tw = File.CreateText(string.Format("Messages\\{0}.txt",
                DateTime.Now.ToString("yyyyMMdd-mmss-ffff")));

            // As a background thread it does not keep the process alive. Its loop never exits, so
            // it runs for as long as the process does.
            Thread MsgThread = new Thread(ThreadFunc);
            MsgThread.IsBackground = true;
            MsgThread.Start();
        }

        /// <summary>
        /// Producer side, callable from any thread. Calling Pulse under the lock wakes the consumer
        /// if it is waiting in ThreadFunc. If nothing is waiting, the pulse is lost; this does no
        /// harm because the consumer checks Count before it waits.
        /// </summary>
        public void MessageQueue_Enqueue(MessageData oMessageData)
        {
            lock (oMessageQueue)
            {
                oMessageQueue.Enqueue(oMessageData);
                Monitor.Pulse(oMessageQueue);
            }
        }

        /// <summary>
        /// Single consumer loop. It waits while the queue is empty, then takes one item and
        /// dispatches it by type: 1 goes to Update, 2 to UpdateCaps and 3 to PrintToMessage. An
        /// item of any other type is dequeued and dropped.
        /// </summary>
        private void ThreadFunc()
        {
            while (true)
            {
                // The count is checked inside the lock, so a Pulse cannot come between the check
                // and the Wait.
                lock (oMessageQueue)
                {
                    if (oMessageQueue.Count == 0)
                    {
                        Monitor.Wait(oMessageQueue);
                    }
                }

                // Count is read outside the lock here. Only this thread removes items, so a
                // nonzero count cannot fall to zero before the Dequeue below.
                if (oMessageQueue.Count > 0)
                {
                    try
                    {
                        MessageData oMessageData;

                        lock (oMessageQueue)
                        {
                            oMessageData = oMessageQueue.Dequeue();
                        }

                        if (oMessageData.type == 1)
                        {
                            Update(oMessageData.MessageArray, oMessageData.MessageString);
                        }

                        if (oMessageData.type == 2)
                        {
                            UpdateCaps(oMessageData.MessageArray, oMessageData.MessageString);
                        }

                        if (oMessageData.type == 3)
                        {
                            PrintToMessage(oMessageData.MessageString);
                        }
                    }
                    catch (Exception e1)
                    {
                        // An error from a handler is logged and the loop goes on to the next item,
                        // so one bad message does not stop the thread.
                        Main.ErrorLog.WriteError("Message.ThreadFunc", e1.ToString());
                    }

                    // Short pause after each item. Each handler blocks on Invoke until the UI
                    // thread has run it, so messages reach the grid one at a time and in queue
                    // order.
                    Thread.Sleep(2);
                }
            }
        }

        /// <summary>
        /// Adds a blank row at the top or the bottom, depending on the MessageScrollup setting, and
        /// records its position in rowCount. It must run on the UI thread, and every caller reaches
        /// it inside Invoke. Unless Pin is set, the current row moves to the new one. For example,
        /// with three rows and scroll-up off, the new row gets index 3, rowCount becomes 4 and the
        /// current row becomes 3.
        /// </summary>
        private Row GetRow()
        {
            Row r;

            if (Selvaria.Properties.Settings.Default.MessageScrollup)
            {
                r = grdMessage.Rows.Insert(0);
                rowCount = 1;
                if (!Pin) grdMessage.Row = 0;
            }
            else
            {
                r = grdMessage.Rows.Add();
                rowCount = grdMessage.Rows.Count;
                if (!Pin) grdMessage.Row = grdMessage.Rows.Count - 1;
            }
            return r;
        }

        /// <summary>
        /// Writes one plain text line in the MKTSTATUS style with an empty time cell. Column 2 is
        /// left empty, so clicking these rows opens no order window. Any exception is swallowed,
        /// including Invoke throwing when the window handle does not exist.
        /// </summary>
        private void PrintToMessage(string Data)
        {
            try
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    Row r = GetRow();
                    r.Style = grdMessage.Styles["MKTSTATUS"];
                    r[0] = "";
                    r[1] = Data;
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a cap or floor alert from col. col[0] is the style key and picks the wording:
        /// "~ULA" gives the cap text and any other code the floor text. The first '|' field of
        /// col[1] is the symbol, and col[2] is the price. Nothing is shown while MessageShowCaps is
        /// off, and any exception is swallowed.
        /// </summary>
        private void UpdateCaps(string[] col, string row)
        {
            try
            {
                if (Selvaria.Properties.Settings.Default.MessageShowCaps)
                {
                    string msg;
                    if (col[0]=="~ULA")
                        msg = "{0} - {1};  Cap Activated @ {2:0.00}";
                    else
                        msg = "{0} - {1};  Floor Activated @ {2:0.00}";

                    string[] CapData = col[1].Split('|');
                    CapData[0] = CapData[0].Trim();

                    string symbolNameShort;
                    string companyName;
                    // The symbol lookup runs on the consumer thread, before the Invoke. Only
                    // companyName is used in the message text.
                    Me.ReturnSymbolDetail(CapData[0], out symbolNameShort,
                    out companyName);


                    this.Invoke((MethodInvoker)(() =>
                    {
                        Row r = GetRow();
                        r[0] = DateTime.Now.ToString("HH:mm:ss");

                        decimal Capval;
                        // A numeric price is formatted with two decimals, so 12.5 becomes 12.50.
                        // Otherwise the raw text is inserted, and the 0.00 format has no effect on
                        // a string.
                        if (decimal.TryParse(col[2], out Capval))
                        {
                            r[1] = string.Format(msg, CapData[0], companyName, Capval);
                        }
                        else
                        {
                            r[1] = string.Format(msg, CapData[0], companyName, col[2]);
                        }
                        // Column 2 holds only the symbol, with no '|'. grdMessage_MouseDoubleClick
                        // takes this as a request to open a buy order for that symbol.
                        r[2] = CapData[0];
                        // The style key is the alert code itself. initStyle defines ~ULA and ~LLA,
                        // among others.
                        r.Style = grdMessage.Styles[col[0]];
                    }));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Turns one split order or status report into a grid row, entirely on the UI thread. It
        /// first adds the row with GetRow, then picks a layout: short status messages, rejections
        /// marked in col[0], reports with fewer than 18 fields, and full reports chosen by the kind
        /// code in col[2]. The row parameter is the raw report. It is stored in column 2 only for
        /// full order reports that produce a message, and the click handlers read it back from
        /// there.
        /// </summary>
        private void Update(string[] col, string row)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                try
                {
                    Row r = GetRow();

                    string Date;
                    DateTime dt = DateTime.Now;
                    string msg = "";

                    // Short status message, with its text in col[5]. When col[3] is "REG", the
                    // next-to-last word becomes the main window's market status; for example,
                    // "Session is OPEN now" sets it to OPEN.
                    if (col[2] == "S" && col.Length < 10)
                    {
                        if (col[3] == "REG")
                        {
                            string[] words = col[5].Split(' ');
                            Me.lblMktStatus.Text = words[words.Length - 2];
                        }

                        r[0] = "";
                        r[1] = col[5];
                        // rowCount - 1 is the row GetRow just added, whether it went on top or at
                        // the bottom. The range spans every column, so the whole row takes the
                        // style.
                        rg = grdMessage.GetCellRange(rowCount - 1, 0, rowCount - 1, grdMessage.Cols.Count - 1);
                        rg.Style = grdMessage.Styles["MKTSTATUS"];
                        return;
                    }

                    // Rejection flagged in col[0]. The time shown is the local clock, not a time
                    // from the report. The format slots take columns 6, 9, 8, 10, 11 and 2, in
                    // that order. Like the branches on either side, this one returns before the
                    // message log file is written.
                    if (col[0] == "REJ")
                    {
                        dt = DateTime.Now;

                        rg = grdMessage.GetCellRange(rowCount - 1, 0, rowCount - 1, grdMessage.Cols.Count - 1);
                        rg.Style = grdMessage.Styles["REJ"];

                        msg = string.Format("{0} Order of {1} {2} Rejected @ {3}  for account # {4}  Due to ({5})",
                            col[6], col[9], col[8], col[10], col[11], col[2]);
                        row = " ";

                        r[0] = dt.ToString("HH:mm:ss");
                        r[1] = msg;

                        return;
                    }

                    Date = "";

                    // A report with fewer than 18 fields carries its timestamp in col[7], its
                    // order number in col[6] and its reason in col[8]. If the timestamp does not
                    // match the format, ParseExact throws and the outer catch ends the method; the
                    // new row keeps only what was already set.
                    if (col.Length < 18)
                    {
                        Date = col[7];
                        // The format needs eight date digits, a dash, then hours, minutes, seconds
                        // and milliseconds. Five hours are added before display, and every
                        // timestamp Update parses gets the same shift.
                        dt = DateTime.ParseExact(Date, "yyyyMMdd-HH:mm:ss.fff", null);
                        dt = dt.AddHours(5);

                        r[0] = dt.ToString("HH:mm:ss");

                        rg = grdMessage.GetCellRange(rowCount - 1, 0, rowCount - 1, grdMessage.Cols.Count - 1);
                        rg.Style = grdMessage.Styles["REJ"];

                        msg = string.Format(" Order # {0} Rejected Due to ({1})",
                       col[6], col[8]);

                        r[1] = msg;
                        return;
                    }

                    // From here on the report has at least 18 fields. A numeric price in col[6] is
                    // rewritten with two decimals, so 101.5 becomes 101.50, and every message
                    // below shows it that way.
                    double priceValue = 0;
                    if (double.TryParse(col[6], out priceValue))
                    {
                        col[6] = priceValue.ToString("0.00");
                    }

                    // col[15] is the side code. It also serves as the style-name prefix (BUY,
                    // LBUY, SELL, SHORT) that initStyle pairs with QUE, CANCEL and CHANGE. It is
                    // then mapped to a readable action word, and an unknown code is shown
                    // unchanged.
                    string stylePrefix = col[15];

                    string action = col[15];
                    switch (col[15])
                    {
                        case "BUY": action = "Buy"; break;
                        case "LBUY": action = "Leverage Buy"; break;
                        case "SELL": action = "Sell"; break;
                        case "SHORT": action = "Short Sell"; break;
                    }

                    Date = col[13];
                    dt = new DateTime();


                    // If the timestamp fails to parse, dt stays at DateTime's default and is shown
                    // as 00:00:00. Main.ClockOffset is updated only on success, as local clock minus
                    // message time. For example, local 10:00:05 against 05:00:00 plus five hours
                    // gives five seconds.
                    try
                    {
                        dt = DateTime.ParseExact(Date, "yyyyMMdd-HH:mm:ss.fff", null);
                        dt = dt.AddHours(5);
                        Main.ClockOffset = DateTime.Now.Subtract(dt);
                    }
                    catch
                    { }

                    // The time is written through rowCount rather than r, but both refer to the
                    // same new row.
                    grdMessage[rowCount - 1, 0] = dt.ToString("HH:mm:ss");

                    string msg2 = "";
                    string inits = "";
                    // An order number of exactly ten characters carries an initiator in characters
                    // 1 to 3, so "0ABC123456" yields "ABC". "SLF" is replaced by the account in
                    // col[1]. Any other length leaves inits empty.
                    if (col[11].Length == 10)
                    {
                        string initiator = col[11].Substring(1, 3);
                        if (initiator == "SLF")
                        {
                            initiator = col[1];
                        }

                        inits = string.Format(" Initiated by {0}", initiator);
                    }

                    // Every kind in the first group shares one path, which tests the status text
                    // in col[14] for known phrases. The tests are separate ifs, so when several
                    // phrases appear, the last matching test sets the style and the text.
                    switch (col[2])
                    {
                        case "I": //cxlmsg
                        case "E": //execrpt
                        case "P": //execrpt
                        case "S": //statusmsg
                        case "C": //statusmsg
                        case "D": //neworder
                        case "M": //Logon message
                            msg = "";

                            // Fill: col[8] is the filled amount, col[9] the fill price (formatted
                            // like col[6]) and col[7] the amount remaining. ".00" is removed from
                            // the amounts, so "500.00" shows as 500.
                            if (col[14].Contains("filled"))
                            {
                                double pxVal;
                                if (double.TryParse(col[9], out pxVal))
                                {
                                    col[9] = pxVal.ToString("0.00");
                                }

                                // The TRM market gets its own style, named as the prefix plus
                                // -MOD. initStyle defines BUY-MOD and SELL-MOD.
                                if (col[17] == "TRM")
                                {
                                    r.Style = grdMessage.Styles[stylePrefix + "-MOD"];
                                }
                                else
                                {
                                    r.Style = grdMessage.Styles[stylePrefix];
                                }

                                msg = string.Format("{0} Order # {1} of {2} {3} Filled @ {4} - Remaining {5} for account # {6}{7}{8} in {9} Market",
                                        action, col[11], col[8].Replace(".00", ""), col[12], col[9], col[7].Replace(".00", ""), col[1], msg2, inits, col[17]);

                                r[1] = msg;

                                // Console.Beep is synchronous, so the UI thread pauses for the 50
                                // ms tone.
                                if (Selvaria.Properties.Settings.Default.mnuBeepOnExecution_Checked)
                                    Console.Beep(810, 50);
                            }

                            // Queued: the message shows the order quantity from col[5] with ".00"
                            // removed and the price from col[6]. The style is the side prefix plus
                            // QUE.
                            if (col[14].Contains("queued"))
                            {
                                string inst = col[12];

                                // For a FUT order on an instrument found in Main.ht_Dividend, an
                                // extra notice row is added when the last trading date is less
                                // than 24 hours ahead. A date already past gives a negative span,
                                // so it also adds the notice. The notice comes from GetRow, so it
                                // lands above the order row when new rows go on top and below it
                                // otherwise. r still points at the order row.
                                if (Main.ht_Dividend.ContainsKey(inst) && col[17] == "FUT")
                                {
                                    Entitlement oEntitlement = Main.ht_Dividend[inst];
                                    if ((oEntitlement.LstTrDate - DateTime.Now).TotalHours < 24)
                                    {
                                        Row r1 = GetRow();
                                        string message = string.Format(
                                        "Last trading day of {0} is {1}",
                                        inst, oEntitlement.LstTrDate.ToString("dd-MMM-yyyy"));
                                        r1[0] = " ";
                                        r1[1] = message;
                                    }

                                }

                                
                                r.Style = grdMessage.Styles[stylePrefix + "QUE"];

                                msg = string.Format("{0} Order # {1} of {2} {3} Queued @ {4} for account # {5}{6}{7} in {8} Market",
                                        action, col[11], col[5].Replace(".00", ""), col[12], col[6], col[1], msg2, inits, col[17]);
                            }

                            if (col[14].Contains("Accepted"))
                            {
                                r.Style = grdMessage.Styles[stylePrefix + "QUE"];

                                // Order-type code J gives the -MIT suffix and any other code gives
                                // -SL; for example, a BUY with code J reads "Buy-MIT".
                                var SL = col[16] == "J" ? "-MIT" : "-SL";

                                msg = string.Format("{0} Order # {1} of {2} {3} Accepted @ {4} for account # {5}{6}{7}",
                                        action +SL, col[11], col[5].Replace(".00", ""), col[12], col[6], col[1], msg2, inits);
                            }

                            if (col[14].Contains("declined") || col[14].Contains("Declined"))
                            {
                                r.Style = grdMessage.Styles["REJ"];

                                msg = string.Format("{0} Order # {1} of {2} {3} Declined @ {4} for account # {5}{6}{7} in {8} Market",
                                        action, col[11], col[5].Replace(".00", ""), col[12], col[6], col[1], msg2, inits, col[17]);
                            }

                            if (col[14].Contains("activated") || col[14].Contains("Activated"))
                            {
                                r.Style = grdMessage.Styles[stylePrefix + "QUE"];
                                var SL = col[16] == "J" ? "-MIT" : "-SL";

                                msg = string.Format("{0} Order # {1} of {2} {3} Activated @ {4} for account # {5}{6}{7}",
                                        action + SL, col[11], col[5].Replace(".00", ""), col[12], col[6], col[1], msg2, inits);
                            }

                            // For a change, the initiator wording becomes " Changed by" when the
                            // order number has ten characters.
                            if (col[14].Contains("changed"))
                            {
                                r.Style = grdMessage.Styles[stylePrefix + "CHANGE"];

                                if (col[11].Length == 10)
                                {
                                    string initiator = col[11].Substring(1, 3);
                                    if (initiator == "SLF")
                                    {
                                        initiator = col[1];
                                    }

                                    inits = string.Format(" Changed by {0}", initiator);
                                }

                                msg = string.Format("{0} Order # {1} of {2} {3} changed @ {4} for account # {5}{6}{7} in {8} Market",
                                        action, col[11], col[5].Replace(".00", ""), col[12], col[6], col[1], msg2, inits, col[17]);
                            }

                            if (col[14].Contains("Suspended"))
                            {
                                r.Style = grdMessage.Styles[stylePrefix + "CHANGE"];

                                msg = string.Format("{0} Order # {1} has been Suspended {2} {3} @ {4} for account # {5}{6}{7}",
                                        action, col[11], col[5].Replace(".00", ""), col[12], col[6], col[1], msg2, inits);
                            }
                            if (col[14].Contains("resumed"))
                            {
                                r.Style = grdMessage.Styles[stylePrefix + "CHANGE"];

                                msg = string.Format("{0} Order # {1} has been Resumed {2} {3} @ {4} for account # {5}{6}{7}",
                                        action, col[11], col[5].Replace(".00", ""), col[12], col[6], col[1], msg2, inits);
                            }
                            if (col[14].Contains("rectified"))
                            {
                                r.Style = grdMessage.Styles[stylePrefix + "CHANGE"];
                                msg = string.Format("{0} Order # {1} has been Rectified/Modified {2} {3} @ {4} for account # {5}{6}{7}",
                                        action, col[11], col[5].Replace(".00", ""), col[12], col[6], col[1], msg2, inits);
                            }

                            // The remaining amount in col[7] is shown here without removing ".00".
                            if (col[14].Contains("Remaining Cancelled"))
                            {
                                r.Style = grdMessage.Styles[stylePrefix + "CANCEL"];

                                msg = string.Format("{0} Order # {1} of {2} {3} Remaining Cancelled @ {4} for account # {5}{6}{7} in {8} Market",
                                        action, col[11], col[7], col[12], col[6], col[1], msg2, inits, col[17]);
                            }

                            // This test matches lowercase "canceled" with one l. "Remaining
                            // Cancelled" does not contain it, so the two tests never both match.
                            // If col[18] equals the order number, the cancel is credited to "Other
                            // Source". Otherwise, when the order number has ten characters, the
                            // initiator is taken from characters 1 to 3 of col[18].
                            if (col[14].Contains("canceled"))
                            {
                                r.Style = grdMessage.Styles[stylePrefix + "CANCEL"];

                                if (col[18] == col[11])
                                {
                                    inits = string.Format(" by {0}", "Other Source");
                                }
                                else
                                    if (col[11].Length == 10)
                                    {
                                        string initiator = col[18].Substring(1, 3);
                                        if (initiator == "SLF")
                                        {
                                            initiator = col[1];
                                        }

                                        inits = string.Format(" by {0}", initiator);
                                    }

                                msg = string.Format("{0} Order # {1} of {2} {3} Cancelled @ {4} for account # {5}{6}{7} in {8} Market",
                                        action, col[11], col[7].Replace(".00", ""), col[12], col[6], col[1], msg2, inits, col[17]);
                                if (Selvaria.Properties.Settings.Default.mnuBeepOnCancel_Checked)
                                {
                                    Console.Beep(250, 55);
                                }
                            }

                            // Text and raw report are written only when the message is longer than
                            // five characters. An unmatched status leaves msg empty, and the row
                            // shows only its time.
                            if (msg.Length > 5)
                            {
                                r[1] = msg;
                                r[2] = row;
                            }

                            row = " ";

                            break;

                        // Rejection kinds. When the reason in col[14] is longer than 55
                        // characters, everything from either known phrase onward is replaced by
                        // its error code, keeping the text before the phrase. The message is then
                        // split onto two lines. Column 2 is not filled, so clicking these rows
                        // opens no order window.
                        case "R": 
                        case "RCX":
                        case "RCH":
                            r.Style = grdMessage.Styles["REJ"];
                            row = " ";

                            if (col[14].Length > 55)
                            {
                                
                                if (col[14].Contains("Calculated Limit"))
                                {
                                    int index = col[14].IndexOf("Calculated Limit");
                                    col[14] = col[14].Substring(0, index) + "Error Code EMS0909";
                                }

                                if (col[14].Contains("The Calculated Symbol"))
                                {
                                    int index = col[14].IndexOf("The Calculated Symbol");
                                    col[14] = col[14].Substring(0,index) + "Error Code EMS9999";
                                }

                                msg = string.Format("{0} Order # {1} of {2} {3} Rejected @ {4} for account # {5}  \n\rDue to ({6}) in {7} Market",
                                        action, col[11], col[5], col[12], col[6], col[1], col[14], col[17]);

                                r[1] = msg;

                                // A height of 40 leaves room for the two lines created by the line
                                // break in the format above.
                                r.Height = 40;
                            }
                            else
                            {
                                msg = string.Format("{0} Order # {1} of {2} {3} Rejected  @ {4} for account # {5} Due to ({6}) in {7} Market",
                                action, col[11], col[5], col[12], col[6], col[1], col[14], col[17]);

                                r[1] = msg;
                            }

                            break;

                        // Any other kind: the time is parsed again from col[13], this time without
                        // milliseconds, and shows 00:00:00 if parsing fails. The message column is
                        // left empty.
                        default:

                            Date = col[13];
                            dt = new DateTime();


                            try
                            {
                                dt = DateTime.ParseExact(Date, "yyyyMMdd-HH:mm:ss", null);
                                dt = dt.AddHours(5);
                                
                            }
                            catch
                            { }
                            r[0] = dt.ToString("HH:mm:ss");
                            r[1] = msg;

                            break;
                    }

                    // Every full report that reaches this point is appended to the log as its time
                    // and text, including an empty text. Each line is flushed at once, and write
                    // errors are ignored.
                    if (Selvaria.Properties.Settings.Default.MessagesSave)
                    {
                        try
                        {
                            tw.WriteLine("{0} {1}", dt.ToString("HH:mm:ss"), msg);
                            tw.Flush();
                        }
                        catch { }
                    }

                    return;
                }
                catch (Exception e1)
                {
                    // Any exception ends the method, for example an index past the end of col. The
                    // row GetRow added stays in the grid with whatever cells were already set.
                    return;
                }
            }));
        }

        /// <summary>
        /// Decodes one announcement and inserts it as a block at the top of grdAnnou: a header row,
        /// a title row, one row per remaining detail, and a separator. Field 1 of the '|'-separated
        /// input is Base64 of UTF-8 text, and field 2 is the announcement number. Any failure ends
        /// the method. SymbolCode, AnnouncementTitle, PostingDate and PostingTime must be present;
        /// a missing one stops it partway, before or after some rows are already inserted.
        /// </summary>
        public void updateAnnou(string row)
        {
            SortedList<String, String> RowParts = new SortedList<string, string>();

            // Locks on the grid object so that concurrent callers insert their blocks one at a
            // time.
            lock (grdAnnou)
            {

                // Clears subtotal rows from the grid before the new block is inserted.
                grdAnnou.Subtotal(AggregateEnum.Clear);
                    
                try
                {
                    string[] NewRow = row.Split('|');

                    string plainText = Encoding.UTF8.GetString(Convert.FromBase64String(NewRow[1]));

                    plainText = plainText.Substring(1, plainText.Length - 2);
                    int NewAnn;

                    // NewAnn stays 0 when field 2 is not a number.
                    int.TryParse(NewRow[2], out NewAnn);

                    // The decoded text loses its first and last characters, so
                    // {"SymbolCode":"ABC","AnnouncementTitle":"Results"} is split on "," between
                    // quotes into "SymbolCode":"ABC and AnnouncementTitle":"Results". Each part is
                    // then split on ":" and stripped of quotes. A part without ":" makes
                    // KeyAndValue[1] throw, and a value that itself contains "," is cut at that
                    // point.
                    string[] Parts = plainText.Replace(@"\/", "/").Split(new string[] { "\",\"" }, StringSplitOptions.None);

                    string[,] KeyValueParts = new string[Parts.Length, 2];
                    bool IsBoardMeeting = false;
                    for (int k = 0; k < Parts.Length; k++)
                    {

                        string[] KeyAndValue = Parts[k].Split(new string[] { "\":\"" }, StringSplitOptions.None);
                        KeyAndValue[0] = KeyAndValue[0].Replace("\"", "");
                        KeyAndValue[1] = KeyAndValue[1].Replace("\"", "");
                        KeyValueParts[k, 0] = KeyAndValue[0]; KeyValueParts[k, 1] = KeyAndValue[1];
                        // A later duplicate key overwrites an earlier one. The SortedList sets the
                        // order of the detail rows below, while KeyValueParts keeps the original
                        // order for the board meeting.
                        RowParts[KeyAndValue[0]] = KeyAndValue[1];

                        if (KeyAndValue[0] == "AnnouncementType")
                        {
                            // Only this exact type marks a board meeting, and the last
                            // AnnouncementType pair seen decides.
                            IsBoardMeeting = KeyAndValue[1] == "BMV1001";
                        }
                    }


                    String Symbol = RowParts["SymbolCode"];
                    string EventDescription = " " + RowParts["AnnouncementTitle"].Trim();

                    if (IsBoardMeeting)
                    {
                        // The board meeting object is given the pairs in the order they were
                        // received.
                        BoardMeeting oBoardMeeting = new BoardMeeting();
                        oBoardMeeting.set(KeyValueParts);
                    }

                    // Every type starting with BM, not only the board meeting code, gets a
                    // combined Held entry. It needs Held-Date, Held-Time and Held-Place, and it
                    // adds the closing range only when both ClosedForm and ClosedTo exist. Held
                    // then appears among the details, while its three source keys are skipped
                    // below.
                    if (RowParts["AnnouncementType"].StartsWith("BM"))
                    {
                        string Held = string.Format("Held-Date:{0} Held-Time:{1} Held-Place:{2}",
                            RowParts["Held-Date"],
                            RowParts["Held-Time"],
                            RowParts["Held-Place"]);
                        if (RowParts.ContainsKey("ClosedForm") && RowParts.ContainsKey("ClosedTo"))
                        {
                            Held = string.Format("{0} - ClosedForm {1} To {2}", Held, RowParts["ClosedForm"], RowParts["ClosedTo"]);
                        }
                        RowParts["Held"] = Held;
                    }

                    // Free merging lets the title and detail rows, which repeat one text in all
                    // four cells, show as a single wide cell.
                    grdAnnou.AllowMerging = AllowMergingEnum.Free;
                    string Book, CompanyName;
                    Me.ReturnSymbolDetail(Symbol, out Book, out CompanyName);

                    // The header goes to index 0, so the newest announcement is on top and older
                    // blocks move down.
                    Row headerRow = grdAnnou.Rows.Insert(0);

                    headerRow[0] = string.Format(" {0} : {1}", RowParts["SymbolCode"], CompanyName);
                    headerRow[1] = string.Format("{0} {1}", RowParts["PostingDate"], RowParts["PostingTime"]);
                    string[] Attachment = new string[2] { "", "" };
                    // With two attachment names, the first goes in column 2 with an image icon and
                    // the second in column 3 with a PDF icon. With any other count, only the first
                    // name is shown, in column 2. When there is no Attachment key, the header gets
                    // no UserData and the other rows get two empty strings.
                    if (RowParts.ContainsKey("Attachment"))
                    {
                        Attachment = RowParts["Attachment"].Split('|');

                        if (Attachment.Length == 2)
                        {
                            headerRow[2] = Attachment[0];
                            headerRow[3] = Attachment[1];

                            grdAnnou.SetCellImage(headerRow.Index, 3, Selvaria.Properties.Resources.file_pdf_pucaar);
                            grdAnnou.SetCellImage(headerRow.Index, 2, Selvaria.Properties.Resources.file_img_pucaar);


                        }
                        else
                        {
                            grdAnnou.SetCellImage(headerRow.Index, 2, Selvaria.Properties.Resources.file_img_pucaar);
                            headerRow[2] = Attachment[0];
                            headerRow[3] = " ";

                        }

                        headerRow.UserData = Attachment;
                    }

                    Row titleRow = grdAnnou.Rows.Insert(1);
                    titleRow[0] = EventDescription;
                    titleRow[1] = EventDescription;
                    titleRow[2] = EventDescription;
                    titleRow[3] = EventDescription;

                    titleRow.AllowMerging = true;
                    titleRow.UserData = Attachment;

                    int detailRowIndex = 2;
                    string symbolDescription = "";

                    // Details are visited in the SortedList's key order, not in the order
                    // received. Keys listed in the cases are shown elsewhere or skipped. Any other
                    // key whose trimmed value is longer than one character gets its own merged
                    // row, inserted just above the separator.
                    foreach (KeyValuePair<string, string> Detail in RowParts)
                    {
                        switch (Detail.Key)
                        {
                            case "AnnouncementTitle":
                                break;
                            case "SymbolCode":
                                break;
                            case "PostingDate":
                                break;
                            case "PostingTime":
                                break;
                            case "Attachment":
                                break;
                            case "AnnouncementType":
                                break;
                            case "AnnouncementId":
                                break;
                            case "ActionTimestamp":
                                break;
                            case "Enclosure":
                                break;
                            case "Revised":
                                break;
                            case "OriginalAnnouncementId":
                                break;
                            case "AnnouncementAction":
                                break;
                            case "Subject":
                                break;
                            case "Held-Date":
                            case "Held-Time":
                            case "Held-Place":

                            case "ClosedForm":
                            case "ClosedTo":
                                break;

                            default:
                                if (Detail.Value.Trim().Length > 1)
                                {
                                    Row detailRow = grdAnnou.Rows.Insert(detailRowIndex);
                                    symbolDescription = string.Format(" {0} : {1}", Detail.Key, Detail.Value);
                                    detailRow[0] = symbolDescription;
                                    detailRow[1] = symbolDescription;
                                    detailRow[2] = symbolDescription;
                                    detailRow[3] = symbolDescription;
                                    detailRow.UserData = Attachment;
                                    detailRow.AllowMerging = true;
                                    detailRowIndex++;                                    
                                }
                                break;
                        }
                    }

                    Row separatorRow = grdAnnou.Rows.Insert(detailRowIndex);
                    separatorRow[0] = separatorRow[1] = separatorRow[2] = separatorRow[3] = " ";                   

                    separatorRow.AllowMerging = true;
                    separatorRow.Style = grdAnnou.Styles["SEPARATOR"];

                    // A notification is queued only when the number in field 2 is greater than
                    // Main.Announcement_ReadCount.
                    if (NewAnn > Main.Announcement_ReadCount)
                    {
                        string[] vals = new string[] { Symbol, EventDescription };
                        Main.oNotifyAnnouncement.enqueue(vals);
                    }
                }
                catch(Exception e1)
                {
                    return;
                }

                
            }
        }

        /// <summary>
        /// Sets row height and time-column width from the font size; size 10 gives rows at least 20
        /// high and a time column 70 wide. It hides column 2, where Update keeps raw reports, and
        /// adds the named styles the update methods look up. Styles.Add(name, cs) bases a new style
        /// on the one just built, so LBUY matches BUY and SHORT matches SELL. The
        /// MessageThemeClassic setting picks one of two palettes for the side styles; the remaining
        /// styles are the same in both.
        /// </summary>
        public void initStyle(float FontSize)
        {
            grdMessage.Rows.MinSize = Convert.ToInt16(FontSize) + 10;
            grdMessage.Cols[0].Width = ((int)FontSize) * 7;
            grdMessage.Cols[2].Visible = false;
            // Announcement styles; updateAnnou uses SEPARATOR for the row that closes each block.
            csA = grdAnnou.Styles.Add("NEW");
            csA.BackColor = Color.AliceBlue;
            csA.ForeColor = Color.Red;

            csA = grdAnnou.Styles.Add("OLD");
            csA.BackColor = Color.White;
            csA.ForeColor = Color.Black;

            csA = grdAnnou.Styles.Add("SEPARATOR");
            csA.BackColor = Color.LightGray ;
            csA.ForeColor =  Color.Black;
            

            cs = grdMessage.Styles.Add("BUY-MOD");
            cs.BackColor = Color.FromArgb(167, 220, 246);
            cs.ForeColor = Color.FromArgb(0, 0, 255);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);


            cs = grdMessage.Styles.Add("SELL-MOD");
            cs.BackColor = Color.FromArgb(227, 211, 162);
            cs.ForeColor = Color.FromArgb(207, 64, 56);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

            cs = grdMessage.Styles.Add("BUYCHANGE");
            cs.BackColor = Color.FromArgb(192, 192, 192);
            cs.ForeColor = Color.FromArgb(13, 81, 115);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

            cs = grdMessage.Styles.Add("LBUYCHANGE",cs);

            cs = grdMessage.Styles.Add("SELLCHANGE");
            cs.BackColor = Color.FromArgb(192, 192,192);
            cs.ForeColor = Color.FromArgb(89, 75, 29);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

            cs = grdMessage.Styles.Add("SHORTCHANGE", cs);


            if (Selvaria.Properties.Settings.Default.MessageThemeClassic)
            {
                cs = grdMessage.Styles.Add("BUYQUE");
                cs.ForeColor = Color.FromArgb(63, 202, 210);
                cs.BackColor = Color.FromArgb(255, 255, 255);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("LBUYQUE", cs);


                cs = grdMessage.Styles.Add("BUYCANCEL");
                cs.ForeColor = Color.FromArgb(124, 115, 22);
                cs.BackColor = Color.FromArgb(255, 255, 255); 
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("LBUYCANCEL", cs);


                cs = grdMessage.Styles.Add("BUY");
                cs.ForeColor = Color.FromArgb(0, 7, 145);
                cs.BackColor = Color.FromArgb(0, 199, 206);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("LBUY", cs);


                cs = grdMessage.Styles.Add("SELLQUE");
                cs.ForeColor = Color.FromArgb(205, 97, 164);
                cs.BackColor = Color.FromArgb(255, 255, 255);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);


                cs = grdMessage.Styles.Add("SHORTQUE", cs);


                cs = grdMessage.Styles.Add("SELLCANCEL");
                cs.ForeColor = Color.FromArgb(205, 88, 98);
                cs.BackColor = Color.FromArgb(255, 255, 255);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("SHORTCANCEL", cs);


                cs = grdMessage.Styles.Add("SELL");
                cs.BackColor = Color.FromArgb(230, 191, 203);
                cs.ForeColor = Color.FromArgb(222, 25, 184);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("SHORT", cs);
            }
            else
            {
                cs = grdMessage.Styles.Add("BUYQUE");
                cs.ForeColor = Color.FromArgb(10, 81, 115);
                cs.BackColor = Color.FromArgb(245,245,245);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("LBUYQUE", cs);


                cs = grdMessage.Styles.Add("BUYCANCEL");
                cs.ForeColor = Color.FromArgb(13, 81, 115);
                cs.BackColor = Color.FromArgb(253, 208, 224);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("LBUYCANCEL", cs);


                cs = grdMessage.Styles.Add("BUY");
                cs.BackColor = Color.FromArgb(167, 220, 246);
                cs.ForeColor = Color.FromArgb(13, 81, 115);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("LBUY", cs);


                cs = grdMessage.Styles.Add("SELLQUE");
                cs.ForeColor = Color.FromArgb(165, 130, 14);
                cs.BackColor = Color.FromArgb(245, 245, 245);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);


                cs = grdMessage.Styles.Add("SHORTQUE", cs);


                cs = grdMessage.Styles.Add("SELLCANCEL");
                cs.ForeColor = Color.FromArgb(89, 75, 29);
                cs.BackColor = Color.FromArgb(253, 208, 224);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("SHORTCANCEL", cs);


                cs = grdMessage.Styles.Add("SELL");
                cs.BackColor = Color.FromArgb(227, 211, 162);
                cs.ForeColor = Color.FromArgb(89, 75, 29);
                cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

                cs = grdMessage.Styles.Add("SHORT", cs);
            }


            cs = grdMessage.Styles.Add("REJ");
            cs.ForeColor = Color.FromArgb(0, 0, 0);
            cs.BackColor = Color.FromArgb(240, 248, 255);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

            cs = grdMessage.Styles.Add("MKTSTATUS");
            cs.ForeColor = Color.FromArgb(225, 225, 0);
            cs.BackColor = Color.FromArgb(36, 83, 125);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

            // Cap and floor alert styles. ~ULA is based on ~UPPERLOCKA and ~LLA on ~LOWERLOCKA;
            // UpdateCaps uses these codes from col[0] as style keys.
            cs = grdMessage.Styles.Add("~UPPERLOCKA");
            cs.ForeColor = Color.FromArgb(5, 60, 160);  
            cs.BackColor = Color.FromArgb(255, 255, 255);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

            cs = grdMessage.Styles.Add("~ULA", cs);

            cs = grdMessage.Styles.Add("~LOWERLOCKA");
            cs.ForeColor = Color.FromArgb(193,18,160);  
            cs.BackColor = Color.FromArgb(255, 255, 255);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

            cs = grdMessage.Styles.Add("~LLA", cs);

            cs = grdMessage.Styles.Add("~UPPERLOCKR");
            cs.ForeColor = Color.FromArgb(5, 60, 160);
            cs.BackColor = Color.FromArgb(166, 210 , 255);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);

            cs = grdMessage.Styles.Add("~LOWERLOCKR");
            cs.ForeColor = Color.FromArgb(193, 18, 160);
            cs.BackColor = Color.FromArgb(247, 204, 240);
            cs.Font = new Font("Tahoma", FontSize, FontStyle.Bold);
        }

        /// <summary>
        /// The window opens on the Messages tab.
        /// </summary>
        private void MessageWindows_Load(object sender, EventArgs e)
        {
            SelectTab(lblMessage, pnlMessages);
        }

        /// <summary>
        /// Opens a change order window for the clicked report when the login allows changes. Column
        /// 2 decides what happens. A value without '|' is a bare symbol from UpdateCaps and opens a
        /// buy order instead, unless the login type is V. A full report is split again, and if its
        /// order-type code maps to LIMIT, its fields prefill the change window.
        /// </summary>
        private void grdMessage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            lock (oMessageQueue)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (Info.Login.ChangeOrder == "N")
                    {
                        return;
                    }

                    C1FlexGrid g = this.grdMessage;
                    HitTestInfo hti = g.HitTest(e.X, e.Y);
                    // A row index below Rows.Fixed, which is 0 here, means the click did not hit a
                    // data row.
                    if (hti.Row < g.Rows.Fixed)
                    {
                        return;
                    }

                    int RowIndex = hti.Row;
                    string oMessage;
                    try
                    {
                        // Rows without a stored report hold nothing in column 2, so ToString
                        // throws and the click is ignored.
                        oMessage = g[RowIndex, 2].ToString();
                    }
                    catch (Exception e1)
                    {
                        e1.ToString();
                        return;
                    }

                    if (oMessage.Contains("|") == false)
                    {
                        String sSymbol = oMessage;

                        if (Info.Login.Type != "V")
                        {
                            // A row without a report, such as a cap alert, holds its symbol: it opens
                            // a buy order for it, titled as the Buy menu item's window.
                            String formText = "Buy Order";
                            Me.oOrder.init("D", sSymbol, "BUY", formText, "LIMIT", "", "", "", "", "", "", "");
                            Me.orderWindow();
                        }
                        return;
                    }

                    // A report shorter than 10 characters is ignored.
                    if (oMessage.Length < 10)
                    {
                        return;
                    }                    

                    string[] col = oMessage.Split('|');

                    String Symbol = col[12];
                    String Side = col[15];
                    String Book = col[17];
                    String ExchangeOrderNo = col[10];
                    String OrderNo = col[11];
                    string otype = "LIMIT";

                    double Volume;
                    double.TryParse(col[5], out Volume);

                    string Price = col[6];

                    String sAccNo = col[1];
                    String market = "";

                    // Code 2 maps to LIMIT, 4 to STOPLOSS and J to MIT. Any other code keeps the
                    // LIMIT default, so it also passes the check below.
                    switch (col[16])
                    {
                        case "2": otype = "LIMIT"; break;
                        case "4": otype = "STOPLOSS"; market = ""; break;
                        case "J": otype = "MIT"; break;
                    }

                    if (otype != "LIMIT")
                    {
                        return;
                    }

                    // Mode G, with the window title "Change Order". Volume is passed as a whole
                    // number, so 500.0 becomes "500".
                    Me.oOrder.init("G", Symbol, Side, "Change Order", otype, Book, ExchangeOrderNo, OrderNo, Price, Volume.ToString("0"), sAccNo, market);
                    Me.orderWindow();
                }
            }
        }

        /// <summary>
        /// A right click opens a cancel window for any order type, unlike the double-click, which
        /// changes only LIMIT orders. Column 2 values shorter than five characters are ignored. A
        /// bare symbol of five or more characters has no '|' and stops at the col.Length check.
        /// </summary>
        private void grdMessage_MouseClick(object sender, MouseEventArgs e)
        {
            lock (oMessageQueue)
            {
                if (e.Button == MouseButtons.Right)
                {
                    C1FlexGrid g1 = this.grdMessage;
                    HitTestInfo hti1 = g1.HitTest(e.X, e.Y);


                    if (hti1.Row < g1.Rows.Fixed)
                    {
                        return;
                    }

                    int RowIndex = hti1.Row;
                    string oMessage;
                    try
                    {
                        oMessage = g1[RowIndex, 2].ToString();
                    }
                    catch (Exception e1)
                    {
                        e1.ToString();
                        return;
                    }

                    if (oMessage.Length < 5)
                    {
                        return;
                    }

                    string[] col = oMessage.Split('|');

                    if (col.Length < 2)
                    {
                        return;
                    }

                    String Symbol = col[12];
                    String Side = col[15];
                    String Book = col[17];
                    String ExchangeOrderNo = col[10];
                    String OrderNo = col[11];
                    string otype = "LIMIT";

                    string AccountNo = col[1];

                    double Volume;
                    double.TryParse(col[5], out Volume);

                    string Price = col[6];

                    String sAccNo = col[1];
                    String market = "";                    

                    switch (col[16])
                    {
                        case "2": otype = "LIMIT"; break;
                        case "4": otype = "STOPLOSS"; market = ""; break;
                        case "J": otype = "MIT"; break;
                    }

                    // Mode F, with the window title "Cancel Order".
                    Me.oOrder.init("F", Symbol, Side, "Cancel Order", otype, Book, ExchangeOrderNo, OrderNo, Price, Volume.ToString("0"), AccountNo, market);
                    Me.orderWindow();
                }
            }
        }

        /// <summary>
        /// Ctrl+C copies the message text in column 1 of the current row, not the raw report.
        /// </summary>
        private void grdMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                Clipboard.SetText(grdMessage[grdMessage.Row, 1].ToString());
            }
        }

        /// <summary>
        /// Hides the message panel while the application is locked and shows it again on unlock.
        /// </summary>
        public void ApplicatonLockedUnlock(bool unlocked)
        {
            this.pnlMessages.Visible = unlocked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: three grids on overlapping panels that SelectTab switches between,
        /// a top bar with the tab labels and the pin label, and thin edge panels. The edge panels'
        /// Tag strings tell panel1_MouseMove what to do. The board meeting tree has a root named
        /// Node0 with children LastWeek, CurrentWeek, NextWeek and Later, names that
        /// lblBoardMeetings_Click and oTreeView_AfterSelect rely on. grdAnnou and grdBoardMeeting
        /// share one set of mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageWindows));
            TreeNode NodeLastW = new TreeNode("Last Week");
            TreeNode NodeThisW = new TreeNode("Current Week");
            TreeNode NodeNextW = new TreeNode("Next Week");
            TreeNode NodeLaterW = new TreeNode("Later");
            TreeNode treeNode3 = new TreeNode("Boad Meetings", new[] { NodeLastW, NodeThisW, NodeNextW, NodeLaterW});
            
            this.grdMessage = new C1FlexGrid();
            this.grdAnnou = new C1FlexGrid();
            this.panelTop = new Panel();
            this.label1 = new Label();
            this.cmdLock = new Button();
            this.lblBoardMeetings = new Label();
            this.lblAnnou = new Label();
            this.lblMessage = new Label();
            this.pnlMessages = new Panel();
            this.pnlAnnou = new Panel();
            this.pnlBoardMeetings = new Panel();
            this.grdBoardMeeting = new C1FlexGrid();
            this.oTreeView = new TreeView();
            panelRight = new Panel();
            panelLeft = new Panel();
            panelDown = new Panel();

            ((ISupportInitialize)(this.grdMessage)).BeginInit();
            ((ISupportInitialize)(this.grdAnnou)).BeginInit();
            this.panelTop.SuspendLayout();
            this.pnlMessages.SuspendLayout();
            this.pnlAnnou.SuspendLayout();

            this.pnlBoardMeetings.SuspendLayout();
            ((ISupportInitialize)(this.grdBoardMeeting)).BeginInit();

            this.SuspendLayout();

            this.grdMessage.ColumnInfo = "3,0,0,0,0,100,Columns:0{Width:70;}\t1{Width:690;}\t2{Width:10;}\t";
            this.grdMessage.ExtendLastCol = true;
            this.grdMessage.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdMessage.AllowEditing = false;
            this.grdMessage.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdMessage.BackColor = SystemColors.Window;
            this.grdMessage.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            this.grdMessage.Dock = DockStyle.Fill;
            this.grdMessage.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.grdMessage.ForeColor = SystemColors.WindowText;
            this.grdMessage.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;

            this.grdMessage.Location = new Point(0, 0);
            this.grdMessage.Margin = new Padding(0);
            this.grdMessage.Name = "grdMessage";
            this.grdMessage.Rows.Count = 0;
            this.grdMessage.Rows.Fixed = 0;
            this.grdMessage.ScrollBars = ScrollBars.Vertical;
            this.grdMessage.Size = new Size(749, 109);
            this.grdMessage.Styles = new CellStyleCollection(resources.GetString("grdMessage.Styles"));
            this.grdMessage.TabIndex = 2;
            this.grdMessage.MouseClick += grdMessage_MouseClick;
            this.grdMessage.MouseDoubleClick += new MouseEventHandler(this.grdMessage_MouseDoubleClick);
            this.grdMessage.KeyDown += new KeyEventHandler(this.grdMessage_KeyDown);

            this.grdAnnou.ColumnInfo = "4,0,0,0,0,100,Columns:0{Width:400;}\t1{Width:150;}\t2{Width:110;}\t3{Width:200;}\t";
            this.grdAnnou.ExtendLastCol = true;
            this.grdAnnou.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdAnnou.AllowEditing = false;
            this.grdAnnou.AllowMerging = AllowMergingEnum.RestrictCols;
            this.grdAnnou.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdAnnou.BackColor = SystemColors.Window;
            this.grdAnnou.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            this.grdAnnou.Dock = DockStyle.Fill;
            this.grdAnnou.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.grdAnnou.ForeColor = SystemColors.WindowText;
            this.grdAnnou.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.grdAnnou.Location = new Point(0, 0);
            this.grdAnnou.Name = "grdAnnou";
            this.grdAnnou.Rows.Count = 2;
            this.grdAnnou.Rows.Fixed = 0;
            this.grdAnnou.Rows.MaxSize = 20;
            this.grdAnnou.Rows.MinSize = 20; 
            this.grdAnnou.Size = new Size(754, 125);
            this.grdAnnou.Styles = new CellStyleCollection(resources.GetString("grdAnnou.Styles"));
            this.grdAnnou.TabIndex = 3;
            this.grdAnnou.Tree.Column = 4;
            this.grdAnnou.MouseClick += grdAnnou_MouseClick;
            this.grdAnnou.MouseMove += grdAnnou_MouseMove;


            this.panelTop.BackColor = SystemColors.GradientActiveCaption;
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.cmdLock);
            this.panelTop.Controls.Add(this.lblBoardMeetings);
            this.panelTop.Controls.Add(this.lblAnnou);
            this.panelTop.Controls.Add(this.lblMessage);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new Point(5, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(808, 25);
            this.panelTop.TabIndex = 3;
            this.panelTop.Tag = "Top";
            this.panelTop.MouseDown += new MouseEventHandler(pnlTop_MouseDown);
            this.panelTop.MouseMove += new MouseEventHandler(panel1_MouseMove);
            this.panelTop.MouseUp += new MouseEventHandler(panel1_MouseUp);


            label1.Dock = DockStyle.Left;
	        label1.Image = global::Selvaria.Properties.Resources.UNPIN;
	        label1.Location = new System.Drawing.Point(0, 0);
	        label1.Name = "label1";
	        label1.Size = new System.Drawing.Size(23, 25);
	        label1.TabIndex = 10;
	        label1.Text = "..";
            label1.Click += new System.EventHandler(this.label1_Click);

            this.cmdLock.BackColor = System.Drawing.Color.Transparent;

            this.cmdLock.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdLock.Location = new System.Drawing.Point(783, 0);
            this.cmdLock.Name = "cmdLock";
            this.cmdLock.Size = new System.Drawing.Size(25, 25);
            this.cmdLock.TabIndex = 8;
            this.cmdLock.UseVisualStyleBackColor = false;
            this.cmdLock.Visible = false;
            this.cmdLock.Click += new System.EventHandler(this.cmdLock_Click);

            this.lblBoardMeetings.BorderStyle = BorderStyle.FixedSingle;
	        this.lblBoardMeetings.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	        this.lblBoardMeetings.Location = new System.Drawing.Point(193, 2);
	        this.lblBoardMeetings.Name = "lblBoardMeetings";
	        this.lblBoardMeetings.Size = new System.Drawing.Size(91, 20);
	        this.lblBoardMeetings.TabIndex = 6;
	        this.lblBoardMeetings.Text = "BoardMeetings";
	        this.lblBoardMeetings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	        this.lblBoardMeetings.Click += new System.EventHandler(this.lblBoardMeetings_Click);

            this.lblAnnou.BorderStyle = BorderStyle.FixedSingle;
	        this.lblAnnou.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	        this.lblAnnou.Location = new System.Drawing.Point(98, 2);
	        this.lblAnnou.Name = "lblAnnou";
	        this.lblAnnou.Size = new System.Drawing.Size(91, 20);
	        this.lblAnnou.TabIndex = 5;
	        this.lblAnnou.Text = "Announcement";
	        this.lblAnnou.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	        this.lblAnnou.Click += new System.EventHandler(this.lblAnnou_Click);


            this.lblMessage.BorderStyle = BorderStyle.Fixed3D;
            
	        this.lblMessage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	        this.lblMessage.Location = new System.Drawing.Point(30, 2);
	        this.lblMessage.Name = "lblMessage";
	        this.lblMessage.Size = new System.Drawing.Size(63, 20);
	        this.lblMessage.TabIndex = 4;
	        this.lblMessage.Text = "Messages";
	        this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
	        this.lblMessage.Click += new System.EventHandler(this.lblMessage_Click);
            

            this.pnlMessages.Controls.Add(this.grdMessage);
            this.pnlMessages.Location = new Point(8, 31);
            this.pnlMessages.Name = "pnlMessages";
            this.pnlMessages.Size = new Size(749, 109);
            this.pnlMessages.TabIndex = 4;

            this.pnlAnnou.Controls.Add(this.grdAnnou);
            this.pnlAnnou.Location = new Point(8, 143);
            this.pnlAnnou.Name = "pnlAnnou";
            this.pnlAnnou.Size = new Size(754, 125);
            this.pnlAnnou.TabIndex = 4;


            this.pnlBoardMeetings.Controls.Add(this.grdBoardMeeting);
            this.pnlBoardMeetings.Controls.Add(this.oTreeView);
            this.pnlBoardMeetings.Location = new Point(5, 274);
            this.pnlBoardMeetings.Name = "pnlBoardMeetings";
            this.pnlBoardMeetings.Size = new Size(754, 116);
            this.pnlBoardMeetings.TabIndex = 5;

            this.grdBoardMeeting.ColumnInfo = "5,0,0,0,0,100,Columns:0{Width:70;Name:\"Symbol\";}\t1{Width:120;Name:\"DateTime\";}\t2{Width:100;Name:\"att1\";TextAlign:RightCenter;}\t3{Width:100;Name:\"att2\";}\t4{Width:600;Name:\"BMText\";}\t";
            this.grdBoardMeeting.ExtendLastCol = true;
            this.grdBoardMeeting.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.grdBoardMeeting.AllowEditing = false;
            this.grdBoardMeeting.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.grdBoardMeeting.BackColor = SystemColors.Window;
            this.grdBoardMeeting.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            this.grdBoardMeeting.Dock = DockStyle.Fill;
            this.grdBoardMeeting.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.grdBoardMeeting.ForeColor = SystemColors.WindowText;
            this.grdBoardMeeting.HighLight = C1.Win.C1FlexGrid.HighLightEnum.Never;
            this.grdBoardMeeting.Location = new Point(150, 0);
            this.grdBoardMeeting.Name = "grdBoardMeeting";
            this.grdBoardMeeting.Rows.Count = 1;
            this.grdBoardMeeting.Rows.Fixed = 0;
            this.grdBoardMeeting.ScrollBars = ScrollBars.Vertical;
            this.grdBoardMeeting.Size = new Size(604, 116);
            this.grdBoardMeeting.Styles = new CellStyleCollection(resources.GetString("grdBoardMeeting.Styles"));
            this.grdBoardMeeting.TabIndex = 4;
            this.grdBoardMeeting.Tree.Column = 4;
            this.grdBoardMeeting.MouseClick += grdAnnou_MouseClick;
            this.grdBoardMeeting.MouseMove += grdAnnou_MouseMove;

            this.oTreeView.Dock = DockStyle.Left;
            this.oTreeView.Location = new Point(0, 0);
            this.oTreeView.Name = "oTreeView";
            NodeLastW.Name = "LastWeek";
            NodeLastW.Text = "Last Week";
            NodeThisW.Name = "CurrentWeek";
            NodeThisW.Text = "Current Week";
            NodeNextW.Name = "NextWeek";
            NodeNextW.Text = "Next Week";
            NodeLaterW.Name = "Later";
            NodeLaterW.Text = "Later";
            treeNode3.Name = "Node0";
            treeNode3.Text = "Boad Meetings";
            this.oTreeView.Nodes.AddRange(new[] { treeNode3 });
            this.oTreeView.Size = new Size(150, 116);
            this.oTreeView.TabIndex = 0;
            this.oTreeView.AfterSelect += oTreeView_AfterSelect;

            this.panelRight.BackColor = SystemColors.GradientActiveCaption;
            this.panelRight.Cursor = Cursors.SizeWE;
            this.panelRight.Dock = DockStyle.Right;
            this.panelRight.Location = new Point(813, 0);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new Size(5, 144);
            this.panelRight.TabIndex = 6;
            this.panelRight.Tag = "Right";
            panelRight.MouseDown += new MouseEventHandler(panel1_MouseDown);
            panelRight.MouseMove += new MouseEventHandler(panel1_MouseMove);
            panelRight.MouseUp += new MouseEventHandler(panel1_MouseUp);

            this.panelLeft.BackColor = SystemColors.GradientActiveCaption;
            this.panelLeft.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 0);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(5, 144);
            this.panelLeft.TabIndex = 7;
            this.panelLeft.Tag = "Left";
            panelLeft.MouseDown += new MouseEventHandler(panel1_MouseDown);
            panelLeft.MouseMove += new MouseEventHandler(panel1_MouseMove);
            panelLeft.MouseUp += new MouseEventHandler(panel1_MouseUp);

            this.panelDown.BackColor = SystemColors.GradientActiveCaption;
            this.panelDown.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.panelDown.Dock = DockStyle.Bottom;
            this.panelDown.ForeColor = SystemColors.ControlDarkDark;
            this.panelDown.Location = new Point(0, 144);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new Size(818, 5);
            this.panelDown.TabIndex = 8;
            this.panelDown.Tag = "Down";
            panelDown.MouseDown += new MouseEventHandler(panel1_MouseDown);
            panelDown.MouseMove += new MouseEventHandler(panel1_MouseMove);
            panelDown.MouseUp += new MouseEventHandler(panel1_MouseUp);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(818, 149);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelDown);
            this.Controls.Add(this.pnlBoardMeetings);
            this.Controls.Add(this.pnlAnnou);
            this.Controls.Add(this.pnlMessages);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "MessageWindows";
            this.Text = "Messages";
            this.Activated += new EventHandler(MessageWindows_Activated);
            this.Deactivate += new EventHandler(MessageWindows_Deactivate);
            this.Load += new EventHandler(this.MessageWindows_Load);

            ((ISupportInitialize)(this.grdMessage)).EndInit();
            ((ISupportInitialize)(this.grdAnnou)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.pnlMessages.ResumeLayout(false);
            this.pnlAnnou.ResumeLayout(false);
            this.pnlBoardMeetings.ResumeLayout(false);
            ((ISupportInitialize)(this.grdBoardMeeting)).EndInit();
            this.ResumeLayout(false);
        }

        internal void ClickNotify()
        {
          
        }

        /// <summary>
        /// Resets all three tab labels and hides all three panels, then highlights the chosen label
        /// and shows its panel. WinForms lays out docked controls from back to front, so bringing
        /// the Fill panel to the front makes it take the space left after the edge panels.
        /// </summary>
        private void SelectTab(Label oLabel, Panel oPanel)
        {
            lblAnnou.ForeColor = Color.Black;
            lblAnnou.BorderStyle = BorderStyle.FixedSingle;
            pnlAnnou.Visible = false;

            lblMessage.BorderStyle = BorderStyle.FixedSingle;
            lblMessage.ForeColor = Color.Black;
            pnlMessages.Visible = false;

            lblBoardMeetings.BorderStyle = BorderStyle.FixedSingle;
            lblBoardMeetings.ForeColor = Color.Black;
            pnlBoardMeetings.Visible = false;

            oLabel.ForeColor = Color.Blue;
            oLabel.BorderStyle = BorderStyle.Fixed3D;
            oPanel.Visible = true;
            oPanel.Dock = DockStyle.Fill;
            oPanel.BringToFront();
        }

        private void lblMessage_Click(object sender, EventArgs e)
        {
            SelectTab(lblMessage, pnlMessages);
        }

        private void lblAnnou_Click(object sender, EventArgs e)
        {
            SelectTab(lblAnnou, pnlAnnou);
        }

        /// <summary>
        /// Rebuilds the date nodes each time the tab is opened. The list is sorted, the four week
        /// nodes are emptied, and each meeting's Held_Date is added under the node named by its
        /// Held_Week, skipping dates already there. Held_Week must be one of the four node names.
        /// </summary>
        private void lblBoardMeetings_Click(object sender, EventArgs e)
        {
            SelectTab(lblBoardMeetings, pnlBoardMeetings);
            BoardMeetingContainer.oBoardMeetings.Sort(new BoardMeetingSorter());

            oTreeView.Nodes["Node0"].Nodes["LastWeek"].Nodes.Clear();
            oTreeView.Nodes["Node0"].Nodes["CurrentWeek"].Nodes.Clear();
            oTreeView.Nodes["Node0"].Nodes["NextWeek"].Nodes.Clear();
            oTreeView.Nodes["Node0"].Nodes["Later"].Nodes.Clear();

            for (int i = 0; i < BoardMeetingContainer.oBoardMeetings.Count; i++)
            {
                string key = BoardMeetingContainer.oBoardMeetings[i].Held_Date;
                string Week = BoardMeetingContainer.oBoardMeetings[i].Held_Week;

                if (!oTreeView.Nodes["Node0"].Nodes[Week].Nodes.ContainsKey(key))
                {
                    oTreeView.Nodes["Node0"].Nodes[Week].Nodes.Add(key, key);
                }
             }
            oTreeView.ExpandAll();
        }

        /// <summary>
        /// Toggles the border between none and a sizable tool window. Going back to no border also
        /// turns on double buffering and redraw on resize.
        /// </summary>
        private void cmdLock_Click(object sender, EventArgs e)
        {
            if (this.FormBorderStyle == FormBorderStyle.None)
            {
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.DoubleBuffered = true;
                this.SetStyle(ControlStyles.ResizeRedraw, true);
            }
        }

        /// <summary>
        /// Fills grdBoardMeeting from the selected node. A week node (level 1) lists every meeting
        /// in that week, a date node (level 2) lists those on that date, and the root lists
        /// nothing. Date nodes are named by their date, so they match Held_Date directly. Rows are
        /// inserted at index 0, so they appear in the reverse of the list's order.
        /// </summary>
        private void oTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            grdBoardMeeting.Rows.Count = 0;
            TreeNode oNode =  oTreeView.SelectedNode;
            if (oNode.Level != 0)
            {
                var key = oNode.Name;

                for (int i = 0; i < BoardMeetingContainer.oBoardMeetings.Count; i++)
                {
                    BoardMeeting oBoardMeeting = BoardMeetingContainer.oBoardMeetings[i];

                    if ((key == oBoardMeeting.Held_Week && oNode.Level == 1) ||
                        (key == oBoardMeeting.Held_Date && oNode.Level == 2) 
                        )
                    {
                        Row row = grdBoardMeeting.Rows.Insert(0);
                        row[0] = oBoardMeeting.symbol;
                        row[1] = string.Format("{0} : {1}",
                            oBoardMeeting.Held_Date, oBoardMeeting.Held_Time);
                        
                        string[] Attachment = oBoardMeeting.Attachment.Split('|');

                        if (Attachment.Length == 2)
                        {
                            row[2] = Attachment[0];
                            row[3] = Attachment[1];

                            grdBoardMeeting.SetCellImage(row.Index, 3, Selvaria.Properties.Resources.file_pdf_pucaar);
                            grdBoardMeeting.SetCellImage(row.Index, 2, Selvaria.Properties.Resources.file_img_pucaar);


                        }
                        else
                        {
                            grdBoardMeeting.SetCellImage(row.Index, 2, Selvaria.Properties.Resources.file_img_pucaar);
                            row[2] = Attachment[0];
                            row[3] = " ";

                        }
                        row[4] = string.Format("Place {0}, Period Ended {1}, Closed Form {2} To {3}, Accounts Ended {4}",
                            oBoardMeeting.Held_Place, 
                            oBoardMeeting.Period_Ended,
                            oBoardMeeting.ClosedForm,
                            oBoardMeeting.ClosedTo,
                            oBoardMeeting.Accounts_Ended
                            );
                    }
                }

            }
            
            
        }

        /// <summary>
        /// Needed so we can move the Form around by clicking on it's banner.
        /// </summary>    
        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            // Capture is released first, and then a left press on the caption (2 equals
            // HT_CAPTION) is sent to the window, so Windows moves this borderless form. Where
            // user32 has no such call (Mono), panel1_MouseMove moves it instead.
            if (e.Button == MouseButtons.Left)
            {
                try
                {
                    ReleaseCapture();
                    SendMessage(this.Handle, MessageWindows.WM_NCLBUTTONDOWN, MessageWindows.HT_CAPTION, 0);
                }
                catch (EntryPointNotFoundException)
                {
                    panel1_MouseDown(sender, e);
                }
            }
        }


        /// <summary>
        /// dx is the press position minus the current position, so pressing at 2 and moving to 12
        /// widens the form by 10. A panel tagged "Left" matches no test and does not resize; the
        /// top bar ("Top") moves the form by as much.
        /// </summary>
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            Panel WorkPanel = (Panel)sender;

            if (this.LeftMousedown == true && e.Button == MouseButtons.Left)
            {
                // The right and bottom panels move with the edge they resize, and the top bar
                // moves with the form. On the next event e.X is measured from the panel's new
                // place, so the same saved press point yields only the change since the last
                // event.
                int dx = x - e.X;
                int dy = y - e.Y;

                if (WorkPanel.Tag.ToString() == "Right")
                {
                    this.Width -= dx;
                }

                if (WorkPanel.Tag.ToString() == "Down")
                {
                    this.Height -= dy;
                }

                if (WorkPanel.Tag.ToString() == "Top")
                {
                    this.Left -= dx;
                    this.Top -= dy;
                }
            }
        }

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Remembers the press point relative to the pressed panel. pnlTop_MouseDown also calls
        /// this when the native move is unavailable.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                LeftMousedown = true;
                this.x = e.X;
                this.y = e.Y;
            }
        }

        /// <summary>
        /// Releasing the left button ends any resize or move in progress.
        /// </summary>
        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                LeftMousedown = false;
            }
        }

        /// <summary>
        /// The edge and top panels use the active caption color while the window has focus.
        /// Deactivate switches them to the inactive color.
        /// </summary>
        private void MessageWindows_Activated(object sender, EventArgs e)
        {           
            panelRight.BackColor = SystemColors.GradientActiveCaption;
            panelLeft.BackColor = SystemColors.GradientActiveCaption;
            panelTop.BackColor = SystemColors.GradientActiveCaption;
            panelDown.BackColor = SystemColors.GradientActiveCaption;
        }

        /// <summary>
        /// Shared by grdAnnou and grdBoardMeeting. A click on column 2 or 3 reads the file name
        /// stored there and opens it in a browser through Main.LaunchBrowser. Names containing .pdf
        /// or .PDF go to an attachment download path when they contain '-' and to a document path
        /// otherwise; names containing .gif go to an image path. Other names, cells without a '.',
        /// and other columns do nothing. An empty cell throws, and the error is logged.
        /// </summary>
        private void grdAnnou_MouseClick(object sender, MouseEventArgs e)
        {
            C1FlexGrid g = (C1FlexGrid)sender;

            try
            {
                HitTestInfo hti = g.HitTest(e.X, e.Y);

                if (!((hti.Column == 2) || (hti.Column == 3))) return;

                string url = g[hti.Row, hti.Column].ToString();

                if (url.Contains(".") == false) return;
                if (url.Contains(".pdf") || url.Contains(".PDF"))
                {
                    if (url.Contains("-"))
                    {
                        url = string.Format("https://dps.psx.com.pk/download/attachment/{0}", url);
                    }
                    else
                    {
                        url = string.Format("https://dps.psx.com.pk/download/document/{0}", url);
                    }
                        Main.LaunchBrowser("GRAPH", "", "", url);
                    return;
                }

                if (url.Contains(".gif"))
                {
                    url = string.Format("https://dps.psx.com.pk/download/image/{0}", url);
                    Main.LaunchBrowser("GRAPH", "", "", url);
                    return;
                }
            }
            catch (Exception e1)
            {
                Main.ErrorLog.WriteError("grdAnnou_MouseClick", e1.ToString());
                return;
            }
        }

        /// <summary>
        /// Shows a hand cursor over attachment cells whose names the click handler would open, and
        /// the default cursor elsewhere. Errors, such as those from an empty cell, are ignored.
        /// </summary>
        private void grdAnnou_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                C1FlexGrid g = (C1FlexGrid)sender;
                HitTestInfo hti = g.HitTest(e.X, e.Y);
                if (hti.Type == HitTestTypeEnum.Cell)
                {
                    if ((hti.Column == 2) || (hti.Column == 3))
                    {
                        string url = g[hti.Row, hti.Column].ToString();
                        if (url.Contains(".gif") || url.Contains(".pdf") || url.Contains(".PDF"))
                        {
                            if (Cursor.Current != Cursors.Hand)
                                Cursor.Current = Cursors.Hand;
                        }
                        else
                        {
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    else
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    Cursor.Current = Cursors.Default;
                }

            }
            catch (Exception e1)
            {
                
            }
        }

        private void chkClassic_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Flips Pin and shows the PIN image while pinned and UNPIN otherwise. GetRow reads Pin on
        /// every new row.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            if (Pin)
            {
                label1.Image = Selvaria.Properties.Resources.UNPIN;
            }
            else
            {
                label1.Image = Selvaria.Properties.Resources.PIN;
            }
            Pin = !Pin;
        }

        private void MessageWindows_Deactivate(object sender, EventArgs e)
        {
            panelRight.BackColor = SystemColors.GradientInactiveCaption;
            panelLeft.BackColor = SystemColors.GradientInactiveCaption;
            panelTop.BackColor = SystemColors.GradientInactiveCaption;
            panelDown.BackColor = SystemColors.GradientInactiveCaption;
        }
    }
}
