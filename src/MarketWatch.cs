/*
 * Keeps a grid of watched symbols filled from the shared Main.ht_Feed quotes and runs the
 * market-data socket. On Load it applies styles, connects to Main.ServerIP on the market port,
 * starts a heartbeat and a background reader, and logs in with ~MKTLOGIN. The reader splits the
 * stream on '$', and dispatch updates the feed cache, the grid rows, and the MBO, MBP, NAV and
 * Water Fall windows. Grid changes from the reader and the UI both go through lockObject. Changed
 * bid and offer cells are marked in a BlinkTimer, and timerBlink restores their style about a
 * second later. Watch lists are saved per profile under Profiles, and the active profile and
 * column layout are saved under Settings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

namespace Selvaria
{
    /// <summary>
    /// The watch list of symbols with their live quotes, and the market-data connection of the
    /// session: it opens its own socket on the market port once shown after login and routes what
    /// arrives there to the watch, the MBO and MBP windows, the NAV and the Water Fall windows.
    /// </summary>
    public class MarketWatch : BaseClassDocking
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// A static TcpClient created once. Load connects it, and getMessage and send both use it.
        /// </summary>
        public static TcpClient oSocket = new TcpClient();
        /// <summary>
        /// Read by the reader loop before each read, so setting it ends the loop only after the
        /// pending read returns.
        /// </summary>
        public static bool isClosing;
        /// <summary>
        /// Index name to IndexData; SetIndexData locks on the table itself while it reads or adds
        /// an entry.
        /// </summary>
        public static Hashtable ht_Index = new Hashtable();
        public string ActiveProfile = "Default";

        private const string ActiveProfileFile = "Settings/MarketWatchProfile.inf";
        private const string ColumnInfoFile = "Settings/MarketWatchColumns.inf";
        // The grid columns of BlinkTimer.Col BuyVol, Buy, Sell and SellVol, in that order.
        private static readonly string[] blinkCols = { "BUYVOL", "BUY", "SELL", "SELLVOL" };
        /// <summary>
        /// Serialises writes so two callers' frames are not interleaved on the market socket.
        /// </summary>
        private readonly object sendLock = new object();
        private HeartBeatMkt oHeartBeatMkt;
        /// <summary>
        /// Starts sized for the header row only. addRow and mnuRemove replace it with one sized for
        /// the new row count.
        /// </summary>
        private BlinkTimer oBlink = new BlinkTimer(1);
        /// <summary>
        /// Set only by a mouse press on the grid, so keyboard moves leave the last clicked side in
        /// place.
        /// </summary>
        private string selectedSide = "";

        private C1FlexGrid grdWatch;
        private Panel grp1;
        private Label lblSymbol;
        private TextBox txtSymbol;
        private Button cmdAdd;
        private Label lblProfile;
        private ComboBox cmbProfile;
        private ContextMenuStrip menuMarketWatch;
        private ToolStripMenuItem mnuMBO;
        private ToolStripMenuItem mnuMBP;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuRemove;
        private System.Windows.Forms.Timer timerBlink;

        public MarketWatch(Main me)
        {
            Me = me;
            InitializeComponent();
            // These paths are relative, so they resolve against the process's current directory.
            if (File.Exists(ActiveProfileFile))
            {
                ActiveProfile = File.ReadAllText(ActiveProfileFile).Trim();
            }
            if (File.Exists(ColumnInfoFile))
            {
                // The saved order and widths replace the layout built in InitializeComponent.
                grdWatch.ColumnInfo = File.ReadAllText(ColumnInfoFile);
            }
            fillProfiles();
        }

        /// <summary>
        /// The scheme's grid styles (loaded after this window is created, so applied when it first
        /// shows, and again when the settings are saved), the buy and sell colours of the quote
        /// columns and the blink styles a changed quote cell gets for a second.
        /// </summary>
        public void initStyle()
        {
            Me.initStyle(grdWatch);
            // Both blink styles take the scheme's font as well, so a blinking cell keeps the
            // grid's text size.
            foreach (string name in new[] { "BlinkBuy", "BlinkSell" })
            {
                colorType color = Me.colorScheme.getColorTypebyName(name);
                CellStyle cs = grdWatch.Styles.Add(name);
                cs.BackColor = color.Back;
                cs.ForeColor = color.Fore;
                cs.Font = Me.colorScheme.oFont;
            }
            for (int i = 0; i < blinkCols.Length; i++)
            {
                // With i below 2, BUYVOL and BUY get the buy colour; SELL and SELLVOL get the sell
                // colour.
                grdWatch.Cols[blinkCols[i]].Style.ForeColor = (i < 2 ? Me.colorScheme.FontBuy : Me.colorScheme.FontSell).Fore;
            }
        }

        #region Profiles and columns
        private static string profileFile(string profile)
        {
            // For example, the profile "Default" maps to Profiles/Default.inf.
            return Path.Combine("Profiles", profile + ".inf");
        }

        /// <summary>
        /// Writes the watch list, one "symbol|market" line per row, as the profile, and keeps
        /// the active profile's name for the next start.
        /// </summary>
        public void SaveProfile(string profile)
        {
            // Held so the reader cannot add or change rows while they are being written.
            lock (lockObject)
            {
                Directory.CreateDirectory("Profiles");
                Directory.CreateDirectory("Settings");
                // Range(1, Count - 1) skips the header row; for example, Count 4 writes rows 1 to
                // 3 as "symbol|market" lines.
                File.WriteAllLines(profileFile(profile), Enumerable.Range(1, grdWatch.Rows.Count - 1)
                    .Select(r => grdWatch[r, "SYMBOL"] + "|" + grdWatch[r, "MKT"]).ToArray());
                // Writes ActiveProfile, not the argument. The two match in switchProfile's second
                // call, which is the one that leaves the file current.
                File.WriteAllText(ActiveProfileFile, ActiveProfile);
            }
        }

        /// <summary>Column order and widths, read back when the window is created.</summary>
        public void SaveColumnInfo()
        {
            // The directory is made first, because WriteAllText does not create it.
            Directory.CreateDirectory("Settings");
            File.WriteAllText(ColumnInfoFile, grdWatch.ColumnInfo);
        }

        private void fillProfiles()
        {
            cmbProfile.Items.Clear();
            // Union adds the active name even before its file exists and removes a duplicate; the
            // names are then sorted.
            cmbProfile.Items.AddRange(Directory.GetFiles("Profiles", "*.inf").Select(f => Path.GetFileNameWithoutExtension(f))
                .Union(new[] { ActiveProfile }).OrderBy(p => p).ToArray());
            // If this selects a matching item and raises SelectedIndexChanged, switchProfile
            // ignores the active name, so nothing is switched.
            cmbProfile.Text = ActiveProfile;
        }

        /// <summary>
        /// Saves the current list under the active profile and shows the chosen one; a new name
        /// starts as a copy of the current list.
        /// </summary>
        private void switchProfile(string profile)
        {
            profile = profile.Trim();
            // An empty name, or the profile already shown, changes nothing.
            if (profile == "" || profile == ActiveProfile)
            {
                return;
            }
            // The current list is saved under the old name first, so its edits are kept.
            SaveProfile(ActiveProfile);
            ActiveProfile = profile;
            // An unknown name has no file, so the grid stays as it is and the new profile starts
            // as a copy.
            if (File.Exists(profileFile(profile)))
            {
                fillGrid(File.ReadAllLines(profileFile(profile)));
            }
            // Saving again writes the new profile and records it as active for the next start.
            SaveProfile(profile);
            fillProfiles();
        }

        private void cmbProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the text matches no item; typed names are handled on Enter
            // instead.
            if (cmbProfile.SelectedIndex >= 0)
            {
                switchProfile(cmbProfile.SelectedItem.ToString());
            }
        }

        private void cmbProfile_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Handled keeps the Enter key from reaching the box itself.
                e.Handled = true;
                switchProfile(cmbProfile.Text);
            }
        }
        #endregion Profiles and columns

        #region Watch list
        /// <summary>
        /// "~SYMBOLS|symbol|market*symbol|market*...": the default watch list, shown unless the
        /// active profile has a list of its own.
        /// </summary>
        public void SetSymbolGrid(string msg)
        {
            // Each remaining entry is "symbol|market"; the empty piece after a trailing '*' is
            // dropped.
            string[] symbols = msg.Replace("~SYMBOLS|", "").Split(new[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
            // A saved profile replaces the server's list entirely.
            if (File.Exists(profileFile(ActiveProfile)))
            {
                symbols = File.ReadAllLines(profileFile(ActiveProfile));
            }
            // Invoke runs fillGrid on the thread that owns Main and waits for it to finish.
            Me.Invoke((MethodInvoker)(() => fillGrid(symbols)));
        }

        private void fillGrid(string[] symbols)
        {
            lock (lockObject)
            {
                // Removes every data row, keeping only the header.
                grdWatch.Rows.Count = 1;
                foreach (string line in symbols)
                {
                    string[] sym = line.Split('|');
                    addRow(sym[0], sym[1]);
                }
                // The grid's current row may still point at an old index, which then becomes the
                // selected symbol.
                setSelected();
            }
        }

        private void addRow(string symbol, string market)
        {
            Row r = grdWatch.Rows.Add();
            r["SYMBOL"] = symbol;
            r["MKT"] = market;
            // A fresh BlinkTimer sized for the new count replaces the old one, along with any
            // blink flags it held.
            oBlink = new BlinkTimer(grdWatch.Rows.Count);
            Feed oFeed;
            // Locked as dispatch does when it adds a feed, so the lookup never meets a half-added
            // entry.
            lock (Main.ht_Feed)
            {
                Main.ht_Feed.TryGetValue(symbol, out oFeed);
            }
            // A symbol with no quote yet stays blank until its first ~FEED or ~HFEED frame
            // arrives.
            if (oFeed != null)
            {
                setRow(r.Index, oFeed);
            }
        }

        /// <summary>
        /// Adds a symbol of the symbol master to the watch (a listed one only once) and selects
        /// its row; an unlisted symbol is refused with a message.
        /// </summary>
        public bool AddSymbol(string symbol)
        {
            string market, title;
            // Normalised so that " abc" and "ABC" find the same row.
            symbol = symbol.Trim().ToUpper();
            // Gives the symbol's market, which findRow and the new row use.
            if (!Me.ReturnSymbolDetail(symbol, out market, out title))
            {
                MessageBox.Show(this, string.Format("Symbol Not Listed ({0})", symbol), Program.oTheme.Title);
                return false;
            }
            lock (lockObject)
            {
                // Duplicates are matched on both symbol and market; a listed symbol is only
                // selected.
                int row = findRow(symbol, market);
                if (row < 0)
                {
                    addRow(symbol, market);
                    // A new row is always the last one.
                    row = grdWatch.Rows.Count - 1;
                }
                grdWatch.Row = row;
                setSelected();
            }
            return true;
        }

        private int findRow(string symbol, string market)
        {
            // A linear scan from the first data row. dispatch runs this once per quote frame.
            for (int r = 1; r < grdWatch.Rows.Count; r++)
            {
                // Using "as string" gives null for a cell that is not text, so such a row never
                // matches.
                if (symbol == grdWatch[r, "SYMBOL"] as string && market == grdWatch[r, "MKT"] as string)
                {
                    return r;
                }
            }
            return -1;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (AddSymbol(txtSymbol.Text))
            {
                // On failure the text stays, so it can be corrected.
                txtSymbol.Text = "";
            }
        }

        private void txtSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                cmdAdd_Click(sender, e);
            }
        }

        private void mnuRemove_Click(object sender, EventArgs e)
        {
            lock (lockObject)
            {
                // Row 0 is the header and -1 means no row is selected; in both cases nothing is
                // removed.
                if (grdWatch.Row > 0)
                {
                    grdWatch.Rows.Remove(grdWatch.Row);
                    // Rows after the removed one move up, so the blink flags are reset with a
                    // timer sized for the new count.
                    oBlink = new BlinkTimer(grdWatch.Rows.Count);
                    setSelected();
                }
            }
        }
        #endregion Watch list

        #region Selection
        public string GetSelectedSymbol()
        {
            lock (lockObject)
            {
                // Returns "" when no data row is selected.
                return grdWatch.Row > 0 ? grdWatch[grdWatch.Row, "SYMBOL"].ToString() : "";
            }
        }

        /// <summary>"BUY" on a bid cell, "SELL" on an offer cell, otherwise empty.</summary>
        public string GetSelectedSide()
        {
            return selectedSide;
        }

        /// <summary>The selected row becomes the symbol and book the menus act on.</summary>
        private void setSelected()
        {
            // Main.SelectedSymbol and Main.SelectedBook are static, so other windows read this
            // choice.
            if (grdWatch.Row > 0)
            {
                Main.SelectedSymbol = grdWatch[grdWatch.Row, "SYMBOL"].ToString();
                Main.SelectedBook = grdWatch[grdWatch.Row, "MKT"].ToString();
            }
        }

        private void grdWatch_MouseDown(object sender, MouseEventArgs e)
        {
            HitTestInfo ht = grdWatch.HitTest(e.X, e.Y);
            // A press on the header or outside the cells leaves the selection and side unchanged.
            if (ht.Row < 1 || ht.Column < 0)
            {
                return;
            }
            lock (lockObject)
            {
                grdWatch.Row = ht.Row;
                // The position in blinkCols decides the side. For example, SELLVOL is at index 3,
                // so it gives "SELL"; a column not in blinkCols gives -1 and "".
                int side = Array.IndexOf(blinkCols, grdWatch.Cols[ht.Column].Name);
                selectedSide = side < 0 ? "" : side < 2 ? "BUY" : "SELL";
                setSelected();
            }
            // The row is selected before the menu shows, so the menu acts on the row under the
            // pointer.
            if (e.Button == MouseButtons.Right)
            {
                menuMarketWatch.Show(grdWatch, e.Location);
            }
        }

        private void grdWatch_KeyUp(object sender, KeyEventArgs e)
        {
            // Keeps the selection following arrow-key moves.
            setSelected();
        }

        private void grdWatch_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The row was already selected by the MouseDown of the same clicks.
            if (grdWatch.HitTest(e.X, e.Y).Row > 0)
            {
                Me.OpenMBO(Main.SelectedSymbol, Main.SelectedBook);
            }
        }

        private void mnuMBO_Click(object sender, EventArgs e)
        {
            Me.OpenMBO(Main.SelectedSymbol, Main.SelectedBook);
        }

        private void mnuMBP_Click(object sender, EventArgs e)
        {
            // There is one MBP window; it is pointed at the symbol first, then shown.
            Me.oMbp.setSymbol(Main.SelectedSymbol, Main.SelectedBook);
            Me.openWindow(Me.oMbp);
        }
        #endregion Selection

        #region Quotes
        private void setRow(int r, Feed oFeed)
        {
            // Prices are compared as two-decimal text, so a move under half a cent does not blink.
            blinkCell(r, BlinkTimer.Col.BuyVol, oFeed.BidVolume.ToString("#,##0"));
            blinkCell(r, BlinkTimer.Col.Buy, oFeed.BidPrice.ToString("0.00"));
            blinkCell(r, BlinkTimer.Col.Sell, oFeed.AskPrice.ToString("0.00"));
            blinkCell(r, BlinkTimer.Col.SellVol, oFeed.AskVolume.ToString("#,##0"));
            grdWatch[r, "LAST"] = oFeed.LastTradePrice.ToString("0.00");
            grdWatch[r, "CHANGE"] = oFeed.Change.ToString("0.00");
            grdWatch[r, "CHGP"] = oFeed.ChgPercent.ToString("0.00");
            // CHANGE and CHGP share the style named by the feed's ChangeSign.
            CellRange rg = grdWatch.GetCellRange(r, grdWatch.Cols["CHANGE"].Index, r, grdWatch.Cols["CHGP"].Index);
            rg.Style = grdWatch.Styles[oFeed.ChangeSign];
            grdWatch[r, "VOLUME"] = oFeed.TotalTradedVolume.ToString("#,##0");
            grdWatch[r, "HIGH"] = oFeed.High.ToString("0.00");
            grdWatch[r, "LOW"] = oFeed.Low.ToString("0.00");
            grdWatch[r, "LDCP"] = oFeed.LastDayClosePrice.ToString("0.00");
            grdWatch[r, "TIME"] = oFeed.LastTradeTime;
        }

        /// <summary>A quote cell whose text changes blinks until the blink timer clears it.</summary>
        private void blinkCell(int r, BlinkTimer.Col col, string text)
        {
            // The Col value indexes blinkCols, which gives the grid column.
            int c = grdWatch.Cols[blinkCols[(int)col]].Index;
            // An empty cell holds null, so a row's first quote also blinks.
            if (text != grdWatch[r, c] as string)
            {
                grdWatch[r, c] = text;
                oBlink.set(r, col);
                CellRange rg = grdWatch.GetCellRange(r, c);
                // Col values up to Buy (BuyVol and Buy) take BlinkBuy; Sell and SellVol take
                // BlinkSell.
                rg.Style = grdWatch.Styles[col <= BlinkTimer.Col.Buy ? "BlinkBuy" : "BlinkSell"];
            }
        }

        private void timerBlink_Tick(object sender, EventArgs e)
        {
            // Runs every 250 ms on the UI thread and shares lockObject with the reader.
            lock (lockObject)
            {
                for (int r = 1; r < grdWatch.Rows.Count; r++)
                {
                    foreach (BlinkTimer.Col col in Enum.GetValues(typeof(BlinkTimer.Col)))
                    {
                        // A blink is cleared on the first tick after 1000 ms, so it lasts between
                        // about 1000 and 1250 ms.
                        if (oBlink.getBool(r, col) && DateTime.Now.Subtract(oBlink.getTime(r, col)).TotalMilliseconds > 1000)
                        {
                            oBlink.setbool(r, col, false);
                            CellRange rg = grdWatch.GetCellRange(r, grdWatch.Cols[blinkCols[(int)col]].Index);
                            // Removing the cell style brings back the column's style, with the buy
                            // or sell colour set in initStyle.
                            rg.Style = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// "EXG-STAT|advances;declines;unchanged|index;current;volume;value;high;low;change|...":
        /// every index goes to ht_Index and the index strip, the counts to its advance/decline part.
        /// </summary>
        public void SetIndexData(string msg)
        {
            // parts[0] is the tag and parts[1] holds the counts, so the index entries start at 2.
            string[] parts = msg.Split('|');
            for (int i = 2; i < parts.Length; i++)
            {
                string[] col = parts[i].Split(';');
                // Entries with fewer than seven fields are skipped.
                if (col.Length < 7)
                {
                    continue;
                }
                IndexData oIndexData;
                lock (ht_Index)
                {
                    // The Hashtable returns null for an unknown index, which creates the entry.
                    oIndexData = (IndexData)ht_Index[col[0]];
                    if (oIndexData == null)
                    {
                        ht_Index[col[0]] = oIndexData = new IndexData(col);
                    }
                    else
                    {
                        oIndexData.set(col);
                    }
                }
                // Called outside the lock, with an object that later frames keep updating.
                Me.setIndexStrip(oIndexData);
            }
            Me.setAdvDecStrip(msg);
            // Holds the raw "advances;declines;unchanged" text.
            ExchageStat.AdvDec = parts[1];
            if (Me.oExchangeStat != null)
            {
                // Invoke blocks the reader until update has run on the UI thread.
                Me.Invoke((MethodInvoker)Me.oExchangeStat.update);
            }
        }
        #endregion Quotes

        #region Market-data connection
        private void MarketWatch_Load(object sender, EventArgs e)
        {
            initStyle();
            try
            {
                // Connect blocks until it connects or fails. A failure is only logged, and the
                // window stays open without quotes.
                oSocket.Connect(Main.ServerIP, Properties.Settings.Default.MarketPort);
                // Created before the reader starts, because getMessage closes it when it ends.
                oHeartBeatMkt = new HeartBeatMkt(this);
                oHeartBeatMkt.start();
                Thread reader = new Thread(getMessage);
                reader.IsBackground = true;
                reader.Start();
                // Sent after the reader starts, so the reply is read.
                send(string.Format("~MKTLOGIN|{0}|{1}|$", Info.Login.LoginID, Info.Login.SessionID));
            }
            catch (Exception ex)
            {
                Main.ErrorLog.WriteError("MarketWatch.Load", ex.ToString());
            }
        }

        /// <summary>Writes '$'-terminated frames on the market socket; the heartbeat then waits.</summary>
        public void send(string msg)
        {
            lock (sendLock)
            {
                try
                {
                    byte[] outStream = Encoding.ASCII.GetBytes(msg);
                    // Write errors are swallowed, so a dropped connection is not reported here.
                    oSocket.GetStream().Write(outStream, 0, outStream.Length);
                }
                catch { }
            }
            // Null until Load has connected.
            if (oHeartBeatMkt != null)
            {
                oHeartBeatMkt.reset();
            }
        }

        /// <summary>kind "MBO" or "MBP": "~MBO|symbol|market|$" asks for one symbol's depth.</summary>
        public void oneSymbolRequestMBO(string symbol, string market, string kind)
        {
            // For example, symbol XYZ, market M and kind "MBP" give "~MBP|XYZ|M|$".
            send(string.Format("~{2}|{0}|{1}|$", symbol, market, kind));
        }

        /// <summary>Reads '$'-terminated frames until the socket closes.</summary>
        private void getMessage()
        {
            // Holds the incomplete tail of a frame between reads.
            string readData = "";
            byte[] recData = new byte[oSocket.ReceiveBufferSize];
            while (!isClosing)
            {
                try
                {
                    int n = oSocket.GetStream().Read(recData, 0, recData.Length);
                    // A read of 0 bytes means the server closed the connection.
                    if (n == 0)
                    {
                        break;
                    }
                    readData += Encoding.ASCII.GetString(recData, 0, n);
                    // For example, "A|1$B|" splits into "A|1" and "B|". "A|1" is dispatched and
                    // "B|" waits for the next read; a text ending in '$' leaves an empty tail.
                    string[] frames = readData.Split('$');
                    for (int k = 0; k < frames.Length - 1; k++)
                    {
                        // Each frame has its own try, so one bad frame is logged and the rest are
                        // still handled.
                        try
                        {
                            dispatch(frames[k]);
                        }
                        catch (Exception ex)
                        {
                            Main.ErrorLog.WriteError("MarketWatch.getMessage", ex.ToString());
                        }
                    }
                    readData = frames[frames.Length - 1];
                }
                catch
                {
                    // Any read error, a closed stream included, ends the loop.
                    break;
                }
            }
            // Reached on every exit from the loop, so the heartbeat stops with the reader.
            oHeartBeatMkt.Close();
        }

        /// <summary>
        /// ~FEED| (Feed.SetFeed order) and ~HFEED| (SetHFeed order) quotes, ~MBO| and ~MBP| depth,
        /// ~CLP|symbol|market|closing price, ~INAV|ETF|NAV|time and ~WFALL| trades.
        /// </summary>
        private void dispatch(string frame)
        {
            // col[0] is the tag, including its '~'.
            string[] col = frame.Split('|');
            MBO[] mbos;
            lock (Main.MBOList)
            {
                // A snapshot of the open MBO windows, taken under lock so the list can change
                // while the frame is handled.
                mbos = Main.MBOList.Where(m => !m.IsDisposed).ToArray();
            }
            // Tags not listed here are ignored.
            switch (col[0])
            {
                case "~FEED":
                case "~HFEED":
                    Feed oFeed;
                    lock (Main.ht_Feed)
                    {
                        // A symbol's first quote creates its Feed, keyed by col[1].
                        if (!Main.ht_Feed.TryGetValue(col[1], out oFeed))
                        {
                            Main.ht_Feed[col[1]] = oFeed = new Feed();
                        }
                    }
                    if (col[0] == "~FEED")
                    {
                        oFeed.SetFeed(col);
                    }
                    else
                    {
                        oFeed.SetHFeed(col);
                    }
                    lock (lockObject)
                    {
                        // Found by symbol and market, so a row of the same symbol in another
                        // market is not touched.
                        int r = findRow(oFeed.SymbolCode, oFeed.MarketCode);
                        if (r > 0)
                        {
                            setRow(r, oFeed);
                        }
                    }
                    foreach (MBO mbo in mbos)
                    {
                        mbo.updateLock(oFeed);
                    }
                    // The MBP window gets every quote.
                    Me.oMbp.updateLock(oFeed);
                    break;
                case "~MBO":
                    foreach (MBO mbo in mbos)
                    {
                        mbo.update(frame);
                    }
                    break;
                case "~MBP":
                    Me.oMbp.update(frame);
                    break;
                case "~CLP":
                    Me.oMbp.updateCLP(col);
                    break;
                case "~INAV":
                    INAV oInav = new INAV { Symbol = col[1], NAV = col[2], Time = col[3] };
                    // Each frame replaces the symbol's entry with a new INAV.
                    Main.oInavContainer[oInav.Symbol] = oInav;
                    foreach (MBO mbo in mbos)
                    {
                        mbo.updateInav(oInav);
                    }
                    Me.oMbp.updateInav(oInav);
                    if (Me.oNav != null)
                    {
                        Me.Invoke((MethodInvoker)Me.oNav.update);
                    }
                    break;
                case "~WFALL":
                    if (Me.oWaterFall != null)
                    {
                        // The lambda captures col, which no later frame changes.
                        Me.Invoke((MethodInvoker)(() => Me.oWaterFall.add(col)));
                    }
                    break;
            }
        }
        #endregion Market-data connection

        protected override void Dispose(bool disposing)
        {
            // components holds the context menu and the blink timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column names given to Outstanding.NewGrid are what setRow, findRow, SaveProfile and
        /// blinkCols look columns up by.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdWatch = Outstanding.NewGrid("grdWatch", "14,0,0,0,0,100,Columns:0{Width:95;Name:\"SYMBOL\";Caption:\"Symbol\";}\t"
                + "1{Width:40;Name:\"MKT\";Caption:\"Mkt\";}\t2{Width:80;Name:\"BUYVOL\";Caption:\"Buy Vol\";TextAlign:RightCenter;}\t"
                + "3{Width:65;Name:\"BUY\";Caption:\"Buy\";TextAlign:RightCenter;}\t4{Width:65;Name:\"SELL\";Caption:\"Sell\";TextAlign:RightCenter;}\t"
                + "5{Width:80;Name:\"SELLVOL\";Caption:\"Sell Vol\";TextAlign:RightCenter;}\t6{Width:65;Name:\"LAST\";Caption:\"Last\";TextAlign:RightCenter;}\t"
                + "7{Width:60;Name:\"CHANGE\";Caption:\"Change\";TextAlign:RightCenter;}\t8{Width:55;Name:\"CHGP\";Caption:\"%\";TextAlign:RightCenter;}\t"
                + "9{Width:90;Name:\"VOLUME\";Caption:\"Volume\";TextAlign:RightCenter;}\t10{Width:65;Name:\"HIGH\";Caption:\"High\";TextAlign:RightCenter;}\t"
                + "11{Width:65;Name:\"LOW\";Caption:\"Low\";TextAlign:RightCenter;}\t12{Width:65;Name:\"LDCP\";Caption:\"LDCP\";TextAlign:RightCenter;}\t"
                + "13{Width:70;Name:\"TIME\";Caption:\"Time\";}\t");
            this.grp1 = new System.Windows.Forms.Panel();
            this.lblSymbol = new System.Windows.Forms.Label();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.lblProfile = new System.Windows.Forms.Label();
            this.cmbProfile = new System.Windows.Forms.ComboBox();
            this.menuMarketWatch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMBO = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMBP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.timerBlink = new System.Windows.Forms.Timer(this.components);
            this.grp1.SuspendLayout();
            this.menuMarketWatch.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdWatch
            // 
            this.grdWatch.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.grdWatch.TabIndex = 1;
            this.grdWatch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdWatch_KeyUp);
            this.grdWatch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdWatch_MouseDown);
            this.grdWatch.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grdWatch_MouseDoubleClick);
            // 
            // grp1
            // 
            this.grp1.Controls.Add(this.lblSymbol);
            this.grp1.Controls.Add(this.txtSymbol);
            this.grp1.Controls.Add(this.cmdAdd);
            this.grp1.Controls.Add(this.lblProfile);
            this.grp1.Controls.Add(this.cmbProfile);
            this.grp1.Dock = System.Windows.Forms.DockStyle.Top;
            this.grp1.Name = "grp1";
            this.grp1.Size = new System.Drawing.Size(600, 31);
            this.grp1.TabIndex = 0;
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Location = new System.Drawing.Point(4, 8);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Text = "Symbol";
            // 
            // txtSymbol
            // 
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Location = new System.Drawing.Point(52, 5);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(90, 20);
            this.txtSymbol.TabIndex = 0;
            this.txtSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSymbol_KeyPress);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(146, 4);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(50, 22);
            this.cmdAdd.TabIndex = 1;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // lblProfile
            // 
            this.lblProfile.AutoSize = true;
            this.lblProfile.Location = new System.Drawing.Point(214, 8);
            this.lblProfile.Name = "lblProfile";
            this.lblProfile.Text = "Profile";
            // 
            // cmbProfile
            // 
            this.cmbProfile.Location = new System.Drawing.Point(258, 5);
            this.cmbProfile.Name = "cmbProfile";
            this.cmbProfile.Size = new System.Drawing.Size(120, 21);
            this.cmbProfile.TabIndex = 2;
            this.cmbProfile.SelectedIndexChanged += new System.EventHandler(this.cmbProfile_SelectedIndexChanged);
            this.cmbProfile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbProfile_KeyPress);
            // 
            // menuMarketWatch
            // 
            this.menuMarketWatch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMBO,
            this.mnuMBP,
            this.toolStripSeparator1,
            this.mnuRemove});
            this.menuMarketWatch.Name = "menuMarketWatch";
            // 
            // mnuMBO
            // 
            this.mnuMBO.Name = "mnuMBO";
            this.mnuMBO.Text = "Market By Order (MBO)";
            this.mnuMBO.Click += new System.EventHandler(this.mnuMBO_Click);
            // 
            // mnuMBP
            // 
            this.mnuMBP.Name = "mnuMBP";
            this.mnuMBP.Text = "Market By Price (MBP)";
            this.mnuMBP.Click += new System.EventHandler(this.mnuMBP_Click);
            // 
            // mnuRemove
            // 
            this.mnuRemove.Name = "mnuRemove";
            this.mnuRemove.Text = "Remove Symbol";
            this.mnuRemove.Click += new System.EventHandler(this.mnuRemove_Click);
            // 
            // timerBlink
            // 
            this.timerBlink.Enabled = true;
            this.timerBlink.Interval = 250;
            this.timerBlink.Tick += new System.EventHandler(this.timerBlink_Tick);
            // 
            // MarketWatch
            // 
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.grdWatch);
            this.Controls.Add(this.grp1);
            this.Name = "MarketWatch";
            this.Text = "Market Watch";
            this.Load += new System.EventHandler(this.MarketWatch_Load);
            this.grp1.ResumeLayout(false);
            this.grp1.PerformLayout();
            this.menuMarketWatch.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
