/*
 * Runs the main window's side of the server link. A receive loop reads ASCII bytes from the shared
 * socket into the readData buffer, cuts the text into '$'-terminated frames, and hands each frame,
 * by the tag it contains, to child windows and to the shared login tables; settingObjects, called
 * from the constructor, creates many of those windows. The loop runs while the running flag is
 * set. A ~DISCONNECTED frame, a zero-byte read or certain socket errors end it, after which the
 * child windows are closed on the UI thread and the user is asked whether to log in again. Yes
 * calls StartAgain, which relaunches the program with the login id as its argument and the
 * password in an environment variable that the new process's constructor reads and clears. A
 * smaller loop, getMessageFG, handles the replies to forgot-password and sign-up requests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Data;
using System.Threading;
using System.Windows.Forms;



namespace Selvaria
{
    public partial class  Main : System.Windows.Forms.Form
    {

        #region claiming

            #region time storing
        
                string Datafor5001 = "";
                string lastSendString = "";
                DateTime LastDateTime = DateTime.Now;
                private System.ComponentModel.BackgroundWorker oWorker = new System.ComponentModel.BackgroundWorker();
        
            #endregion
        
            /// <summary>
            /// Each pass of the while loop does one blocking read. Frames are handled strictly in
            /// arrival order, so a slow handler holds up every later frame in the same batch and
            /// every later read.
            /// </summary>
            public void getMessage(){
                // Stays empty unless a ~DISCONNECTED frame arrives. After the loop it decides
                // between three endings: a silent return, a prompt showing the server's own text,
                // or the generic disconnect prompt.
                string disconnectMessage = "";
                while (running){
                    try{
                        // The buffer is sized again on every pass. Read's count is checked only
                        // for zero, so the bytes past the received data stay zero and are removed
                        // by the trim below.
                        int sockLen = oSocket.ReceiveBufferSize;
                        byte[] RecData = new byte[sockLen];
                        serverStream = oSocket.GetStream();
                        // No bytes means the server closed the connection.
                        if (serverStream.Read(RecData, 0, sockLen) == 0) break;
                        // ASCII decoding turns every byte into one char, so the zero bytes past
                        // the data become '\0' chars, which Trim strips. readData persists across
                        // reads and holds any frame whose closing '$' has not arrived yet.
                        String RecString = Encoding.ASCII.GetString(RecData);
                        readData += RecString.Trim(new char[] { '\0' });

                        // Nothing is parsed until at least one '$' is present. A frame split over
                        // several reads simply accumulates in readData until its terminator
                        // arrives.
                        if (readData.Contains("$")){
                            readData = readData.Trim('\0');
                            // The text after the last '$' becomes the final element. The loop
                            // skips it, and it is kept as the new buffer afterwards. Example:
                            // "~A|1$~B|2$~C|" gives three elements; the first two are handled and
                            // "~C|" is carried over. When the data ends in '$', the carried-over
                            // element is empty.
                            String[] frames = readData.Split('$');
                            // Tags are found with Contains, not by prefix, and tested in a fixed
                            // order. Branches ending in continue stop the testing; the rest fall
                            // into the later if and else-if chains, so one frame can pass several
                            // tests. Trailing pipes in tags matter: "~TRADERLISTCOMP|" does not
                            // contain "~TRADERLIST|", so it reaches only its own branch.
                            for (int k = 0; k < frames.Length - 1; k++){
                                // This try keeps frames independent: an exception in one handler
                                // is caught below and the next frame is still processed.
                                try{
                                    if (frames[k].Contains("~HISTRADE|")){
                                        // The payload after the tag is compressed text, and
                                        // CompressString.UnZip restores it before the window sees
                                        // it. The other UnZip calls below follow the same pattern.
                                        oHistoryTrade.update(CompressString.UnZip(frames[k].Replace("~HISTRADE|", "")));
                                        continue;
                                    }

                                    if (frames[k].Contains("~ABOUTUS|")){
                                        Info.Login.AboutUS = frames[k].Replace("~ABOUTUS|", "");
                                        continue;
                                    }

                                    if (frames[k].Contains("~LISTWITHDRAW|")){
                                        oCashWithDrawal.UpdateView(frames[k].Replace("~LISTWITHDRAW|", ""));
                                        continue;
                                    }

                                    // The whole frame, tag included, goes to the market watch.
                                    // Most other branches strip the tag first.
                                    if (frames[k].Contains("~SYMBOLS|")){
                                        oMarketWatch.SetSymbolGrid(frames[k]);
                                        continue;
                                    }

                                    if (frames[k].Contains("~HGRAPH|")){
                                        try{
                                            // The decompressed payload is '*'-separated. Element 0
                                            // is the symbol, the middle elements are
                                            // comma-separated rows, and the last element is left
                                            // out by the loop bound, as a trailing '*' would
                                            // produce. Each row's field 0 is passed to Add last,
                                            // after fields 1 to 5.
                                            var newData = CompressString.UnZip(frames[k].Replace("~HGRAPH|", "")).Split('*');
                                            var symbol = newData[0];

                                            for (var i = 1; i < newData.Length - 1; i++){
                                                var tmpList = newData[i].Split(',');
                                                oHistoryDataSet.Add(symbol, tmpList[1], tmpList[2], tmpList[3], tmpList[4], tmpList[5], tmpList[0]);
                                            }
                                            // Rows are saved once after all have been added, and
                                            // then the history graph refreshes for this symbol. A
                                            // short row throws into the empty catch, so neither
                                            // Save nor the refresh runs for that frame.
                                            oHistoryDataSet.Save();
                                            oGraphHistory.updateNew(symbol);
                                        }
                                        catch (Exception ex) { }
                                        continue;
                                    }

                                    if (frames[k].Contains("~T25|")){
                                        oTop25.update(frames[k].Replace("~T25|", ""));
                                        continue;
                                    }

                                    if (frames[k].Contains("~SL01|")){
                                        // Both ~SL01 and ~SL02 frames go whole to the same
                                        // second-level password window. openSecondLevelPwd creates
                                        // that window and reuses it.
                                        oSecondLevelPwd.update(frames[k]);
                                        continue;
                                    }

                                    if (frames[k].Contains("~SL02|")){
                                        oSecondLevelPwd.update(frames[k]);
                                        continue;
                                    }

                                    // Unlike the other tags, this one has no leading '~'. The
                                    // whole frame goes to the market watch as index data.
                                    if (frames[k].Contains("EXG-STAT|")){
                                        oMarketWatch.SetIndexData(frames[k]);
                                        continue;
                                    }

                                    else if (frames[k].Contains("~ULA") || frames[k].Contains("~LLA")){
                                        // ~ULA and ~LLA frames are queued for the message window
                                        // as type 2, carrying both the raw frame and its '|'
                                        // fields. Order frames further down use type 1 and
                                        // password-change replies use type 3.
                                        String[] spMessage = frames[k].Split('|');
                                        MessageData tmpMD = new MessageData(2);
                                        tmpMD.MessageString = frames[k];
                                        tmpMD.MessageArray = spMessage;

                                        oMessageWindow.MessageQueue_Enqueue(tmpMD);
                                        continue;
                                    }

                                    else if (frames[k].Contains("~EntitleDiv|")){
                                        // Entries are separated by '*', and fields within an entry
                                        // by '|'. Each entry becomes an Entitlement stored in
                                        // ht_Dividend under its first field.
                                        String Ent = frames[k].Replace("~EntitleDiv|", "");
                                        foreach (String ent in Ent.Split(new Char[] { '*' }, StringSplitOptions.RemoveEmptyEntries)){
                                            String[] entdata = ent.Split(new Char[] { '|' });
                                            Entitlement tempEnt = new Entitlement();
                                            tempEnt.set(entdata);
                                            ht_Dividend[entdata[0]] = tempEnt;
                                        }

                                        // The dividend window receives the whole unparsed payload,
                                        // and only when the window exists; ht_Dividend is filled
                                        // either way.
                                        if (oDividend != null){
                                            oDividend.update(Ent);
                                        }
                                        continue;
                                    }

                                    else if (frames[k].Contains("~INTRADAY|")){
                                        try{
                                            // The payload fields are: symbol, low, high, point
                                            // count, then the point list. Low and high fall back
                                            // to 0 when they do not parse. A non-numeric count
                                            // makes Convert.ToInt32 throw, and the empty catch
                                            // then drops the whole frame.
                                            String[] data = frames[k].Replace("~INTRADAY|", "").Split('|');
                                            double low;
                                            double.TryParse(data[1], out low);
                                            double high;
                                            double.TryParse(data[2], out high);
                                            Int32 count = Convert.ToInt32(data[3]);
                                            IntradayGraphData tmpIntraGraphData;
                                            // When the symbol already has a series, new points are
                                            // added to it. Successive ~INTRADAY frames therefore
                                            // extend the same graph data rather than replacing it.
                                            if (oIntradayDataContainer.ContainsKey(data[0])){
                                                tmpIntraGraphData = oIntradayDataContainer[data[0]];
                                            }
                                            else{
                                                tmpIntraGraphData = new IntradayGraphData(data[0]);
                                            }
                                            // A count of 0 leaves the stored high, low and count
                                            // unchanged, so a frame carrying only new points does
                                            // not reset them.
                                            if (count != 0){
                                                tmpIntraGraphData.SetHighLowCount(high, low, count);
                                            }
                                            // Points are separated by newlines or '*', with empty
                                            // pieces dropped. Within a point, field 1 is the price
                                            // (0 if it does not parse), and fields 0 and 2 are
                                            // passed on as text. Field 2 is also converted to
                                            // Int32, so a non-numeric value there throws and ends
                                            // the frame.
                                            foreach (string pt in data[4].Split(new Char[] { '\n', '*' }, StringSplitOptions.RemoveEmptyEntries)){
                                                string[] tmpstr = pt.Split(',');
                                                double last = 0;
                                                double.TryParse(tmpstr[1], out last);
                                                Int32 tmpvol = Convert.ToInt32(tmpstr[2]);
                                                tmpIntraGraphData.Add(last, tmpstr[0], tmpstr[2]);
                                            }
                                            // Removing before adding puts the series back under
                                            // its symbol, whether it is new or came from the
                                            // container, so Add never meets a key that is already
                                            // present.
                                            oIntradayDataContainer.Remove(data[0]);
                                            oIntradayDataContainer.Add(data[0], tmpIntraGraphData);
                                            // Only the intraday graph and the symbol summary
                                            // currently showing this symbol are refreshed.
                                            if (oGraphIntraday.getSymbol() == data[0]) oGraphIntraday.update(tmpIntraGraphData);
                                            if (SymbolSumSymbol == data[0]) oSymbolSummary.UpdateGraph(tmpIntraGraphData);
                                        }
                                        catch { }
                                        continue;
                                    }
                                    else if (frames[k].Contains("~MKTSUM")){
                                        //~MKTSUM|SDM-0119|50.25|Circuit Buy|11118|50.25|200|8891|12111|50.00|200|4181|17521|50.35|1503|10|5652|49.15|50.30|0.00|0.35||Y|$
                                        oSymbolSummary.UpdateMktSummary(frames[k].Replace("~MKTSUM|", ""));
                                    }
                                    // A ~MKTSUM frame has no continue, so after the summary update
                                    // it is also tested here and against every later check.
                                    // ~CINTRA repeats the ~INTRADAY handling on a compressed
                                    // payload: the text is decompressed first and then parsed the
                                    // same way, field by field.
                                    if (frames[k].Contains("~CINTRA|")){
                                        try{
                                            String[] data = CompressString.UnZip(frames[k].Replace("~CINTRA|", "")).Split('|');
                                            double low;
                                            double.TryParse(data[1], out low);
                                            double high;
                                            double.TryParse(data[2], out high);
                                            Int32 count = Convert.ToInt32(data[3]);
                                            IntradayGraphData tmpIntraGraphData;
                                            if (oIntradayDataContainer.ContainsKey(data[0])){
                                                tmpIntraGraphData = oIntradayDataContainer[data[0]];
                                            }
                                            else{
                                                tmpIntraGraphData = new IntradayGraphData(data[0]);
                                            }
                                            if (count != 0){
                                                tmpIntraGraphData.SetHighLowCount(high, low, count);
                                            }
                                            foreach (string pt in data[4].Split(new Char[] { '\n', '*' }, StringSplitOptions.RemoveEmptyEntries)){
                                                string[] tmpstr = pt.Split(',');
                                                double last = 0;
                                                double.TryParse(tmpstr[1], out last);
                                                Int32 tmpvol = Convert.ToInt32(tmpstr[2]);
                                                tmpIntraGraphData.Add(last, tmpstr[0], tmpstr[2]);
                                            }
                                            oIntradayDataContainer.Remove(data[0]);
                                            oIntradayDataContainer.Add(data[0], tmpIntraGraphData);
                                            if (oGraphIntraday.getSymbol() == data[0]) oGraphIntraday.update(tmpIntraGraphData);
                                            if (SymbolSumSymbol == data[0]) oSymbolSummary.UpdateGraph(tmpIntraGraphData);

                                        }
                                        catch { }
                                        continue;
                                    }
                                    else if (frames[k].Contains("~CAPITALSTAKE|")){
                                        try{
                                            // Splitting on both ':' and '|' breaks the address at
                                            // its scheme colon, which is why "http:" is put back
                                            // in front below.
                                            String[] data = frames[k].Split(':', '|');
                                            String URL = data[data.Length - 2];
                                            URL = "http:" + URL.Replace("\\", "").Replace("\"", "").Replace("}", "");
                                            // A seventh piece longer than two characters is
                                            // appended as the symbol parameter. The example above
                                            // has only four pieces, so nothing is appended.
                                            if (data.Length > 6 && data[6].Length > 2)
                                            {
                                                URL += "&symbol=" + data[6];
                                            }
                                            
                                            // OpenWebAddress opens the result only if it parses as
                                            // an absolute http or https address. Anything else is
                                            // dropped without a message, and the empty catch hides
                                            // any split or replace error.
                                            OpenWebAddress(URL);
                                        }
                                        catch { }
                                        continue;
                                    }
                                    else if (frames[k].Contains("~WEBXS_SELVARIA|")){
                                        // The address arrives encrypted and is decrypted with
                                        // AES.Decrypt, using the current session id as key, before
                                        // the same http/https check in OpenWebAddress. This branch
                                        // has no continue, so the frame then falls into the
                                        // ~BALANCE test below.
                                        OpenWebAddress(AES.Decrypt(frames[k].Split('|')[1], Info.Login.SessionID));
                                    }

                                    // This if starts a new chain. Its else-if branches are reached
                                    // by every frame not stopped by an earlier continue, including
                                    // ~MKTSUM and ~WEBXS_SELVARIA frames.
                                    if (frames[k].Contains("~BALANCE|")){
                                        try{
                                            oCashWithDrawal.update(frames[k].Replace("~BALANCE|", ""));
                                        }
                                        catch { }
                                    }

                                    else if (frames[k].Contains("~DISCONNECTED|")){
                                        try{
                                            // The text after the tag is shown in the prompt after
                                            // the loop, but only when it is longer than ten
                                            // characters. Both the market watch's static socket
                                            // and this form's socket are closed.
                                            disconnectMessage = frames[k].Replace("~DISCONNECTED|", "");
                                            MarketWatch.oSocket.Close();
                                            oSocket.Close();
                                            running = false;
                                            // This break leaves only the frame loop. The batch's
                                            // remaining frames are dropped, the unfinished tail is
                                            // still kept in readData, and the cleared running flag
                                            // then ends the while loop.
                                            break;
                                        }
                                        catch { }
                                    }
                                    else if (frames[k].Contains("~ONLINELIST")){
                                        if (oClientList != null) {
                                            oClientList.update(frames[k]);
                                        }
                                    }
                                    else if (frames[k].Contains("~CLIENTINFO|")){
                                        oClientInfo.update(frames[k]);
                                    }
                                    else if (frames[k].Contains("~TICKER|")){
                                        // Only the sixth '|' field is kept. A frame with fewer
                                        // fields throws, and the per-frame catch drops it.
                                        Ticker = frames[k].Split('|')[5];
                                    }
                                    else if (frames[k].Contains("~AU")){
                                        oMessageWindow.updateAnnou(frames[k]);
                                    }
                                    else if (frames[k].Contains("~OrderPlace|")){
                                        try{
                                            // Field 1 is compared with the selected client, field
                                            // 2 selects the action (C, E or I), and field 14 is
                                            // searched for text. Field 17 marks NDM orders, field
                                            // 10 keys htOrderno, and field 11 is the value the
                                            // order windows remove by.
                                            String[] orderData = frames[k].Split('|');

                                            // Frames whose field 14 mentions venue are skipped
                                            // entirely: they are not queued, not logged and not
                                            // applied to any order list.
                                            if (orderData.Length > 14 && orderData[14].Contains("venue")){
                                                continue;
                                            }

                                            // For the currently selected client, every order event
                                            // requests fresh ~EQUATION and ~HOLDING data. The
                                            // replies come back as frames and are handled by the
                                            // ~EQUATION| and ~HOLDING| branches below.
                                            if (orderData[1] == Para.SelectedClient){
                                                send("~EQUATION|" + orderData[1] + "$" + "~HOLDING|" + orderData[1] + "$");
                                            }

                                            // Every order frame that gets this far is queued for
                                            // the message window as type 1, before any list is
                                            // changed.
                                            MessageData tmpMD = new MessageData(1);
                                            tmpMD.MessageString = frames[k];
                                            tmpMD.MessageArray = orderData;

                                            oMessageWindow.MessageQueue_Enqueue(tmpMD);

                                            if (orderData[14].Contains("filled")){
                                                if (orderData[2] == "E" || orderData[2] == "I"){
                                                    if (!oTradeLog.IsDisposed){
                                                        oTradeLog.InsertOrder(orderData);
                                                    }
                                                }
                                            }

                                            // C and E take the order off the open lists. NDM
                                            // orders leave the NDM outstanding window; others
                                            // leave both the outstanding and open-order windows,
                                            // and each disposed window is skipped. The htOrderno
                                            // entry is removed even when removal from a window
                                            // failed, because that failure is caught on its own.
                                            if (orderData[2] == "C" || orderData[2] == "E"){
                                                try{
                                                    if (orderData[17] == "NDM"){
                                                        if (!oNDMOutstanding.IsDisposed){
                                                            oNDMOutstanding.remove(orderData[11]);
                                                        }
                                                    }
                                                    else{
                                                        if (!oOutStanding.IsDisposed){
                                                            oOutStanding.remove(orderData[11]);
                                                        }
                                                        if (!oOpenOrder.IsDisposed){
                                                            oOpenOrder.remove(orderData[11]);
                                                        }
                                                    }
                                                }
                                                catch { }
                                                htOrderno.Remove(orderData[10]);
                                            }

                                            if (orderData[2] == "I"){
                                                if (orderData[17] == "NDM"){
                                                    if (!oNDMOutstanding.IsDisposed){
                                                        try{
                                                            oNDMOutstanding.add(frames[k]);
                                                        }
                                                        catch { }
                                                    }
                                                }
                                                else{
                                                    if (!oOutStanding.IsDisposed){
                                                        try{
                                                            oOutStanding.add(frames[k]);
                                                        }
                                                        catch { }
                                                    }
                                                    if (!oOpenOrder.IsDisposed){
                                                        try{
                                                            oOpenOrder.add(frames[k]);
                                                        }
                                                        catch { }
                                                    }
                                                }

                                                htOrderno[orderData[10]] = new String[] { orderData[1], orderData[12], orderData[15], orderData[17], orderData[10], orderData[11], orderData[5], " ", orderData[6] };

                                            }
                                        }
                                        catch { }
                                    }

                                    else if (frames[k].Contains("~COMPANYINFO|")){
                                        // The company details are decrypted with a fixed key and
                                        // read by position: fields 1, 7, 10 and 11 fill the login
                                        // record. If the decrypted text has fewer fields, the
                                        // exception comes after CompanyInfo itself has been
                                        // stored.
                                        Info.Login.CompanyInfo = AES.Decrypt(frames[k].Split('|')[1], "COMPANYINFO");
                                        String[] coData = Info.Login.CompanyInfo.Split('|');
                                        Info.Login.CompanyName = coData[1];
                                        Info.Login.FixId = coData[7];
                                        Info.Login.MEMID = coData[10];
                                        Info.Login.CDC_PARTID = coData[11];
                                    }

                                    else if (frames[k].Contains("~ARISK|")){
                                        oAccountRisk.update(frames[k].Replace("~ARISK|", ""));
                                    }
                                    else if (frames[k].Contains("~CCLST|")){
                                        try{
                                            String data = frames[k].Replace("~CCLST|", "");

                                            // The client list arrives compressed. After
                                            // decompression, '*' separates clients and '|'
                                            // separates each client's fields: dealer, code, Kats
                                            // and title, in that order.
                                            String zipData = CompressString.UnZip(data);
                                            foreach (String tmpData in zipData.Split(new Char[] { '*' }, StringSplitOptions.RemoveEmptyEntries)){
                                                String[] clientData = tmpData.Split(new Char[] { '|' });
                                                Client tempClient = new Client();
                                                tempClient.Dealer = clientData[0];
                                                tempClient.Code = clientData[1];
                                                tempClient.Kats = clientData[2];
                                                tempClient.Title = clientData[3];
                                                // Clients are stored by code, and Client_Kats and
                                                // Kats_Client map the two codes in both directions.
                                                // ~CCLST and ~TRADERLIST frames feed the same three
                                                // tables.
                                                ht_ListedClient[clientData[1]] = tempClient;
                                                Info.Login.Client_Kats[tempClient.Code] = tempClient.Kats;
                                                Info.Login.Kats_Client[tempClient.Kats] = tempClient.Code;
                                            }
                                        }
                                        catch (Exception ex){
                                        }
                                    }
                                    else if (frames[k].Contains("~TRECHOLDER")){
                                        // The tag is removed first, so it is not added. Each
                                        // remaining non-empty '|' field is then added as both key
                                        // and value.
                                        String[] trecHolders = frames[k].Replace("~TRECHOLDER|", "").Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                        for (int tk = 0; tk < trecHolders.Length; tk++){
                                            ht_ListedTRECHolder.Add(trecHolders[tk], trecHolders[tk]);
                                        }
                                    }

                                    // Another new if chain. ~TRADERLIST| is parsed exactly like a
                                    // decompressed ~CCLST payload but arrives uncompressed;
                                    // ~TRADERLISTCOMP| then marks the list as complete.
                                    if (frames[k].Contains("~TRADERLIST|")){
                                        try{
                                            String data = frames[k].Replace("~TRADERLIST|", "");
                                            foreach (String tmpData in data.Split(new Char[] { '*' }, StringSplitOptions.RemoveEmptyEntries)){
                                                String[] clientData = tmpData.Split(new Char[] { '|' });
                                                Client tempClient = new Client();
                                                tempClient.Dealer = clientData[0];
                                                tempClient.Code = clientData[1];
                                                tempClient.Kats = clientData[2];
                                                tempClient.Title = clientData[3];
                                                ht_ListedClient[clientData[1]] = tempClient;
                                                Info.Login.Client_Kats[tempClient.Code] = tempClient.Kats;
                                                Info.Login.Kats_Client[tempClient.Kats] = tempClient.Code;

                                            }
                                        }
                                        catch (Exception ex){
                                        }
                                    }
                                    else if (frames[k].Contains("~TRADERLISTCOMP|")){
                                        // The count covers everything in ht_ListedClient at this
                                        // moment, so clients from ~CCLST frames are included too.
                                        lblClientCount.Text = String.Format("Client(s)..{0}", ht_ListedClient.Count);
                                        ClientListComplete = true;
                                    }

                                    // A password-change reply always goes to the message queue as
                                    // type 3, with field 3 as its text. The force-change dialog
                                    // also receives it, but only while openForcePwdChange has
                                    // oChangePwd set, which is while that dialog is showing.
                                    if (frames[k].Contains("~CHANGEPWD")){
                                        String[] data = frames[k].Split('|');
                                        MessageData tmpMD = new MessageData(3);
                                        tmpMD.MessageString = data[3];
                                        oMessageWindow.MessageQueue_Enqueue(tmpMD);
                                        if (oChangePwd != null){
                                            oChangePwd.update(data);
                                        }
                                    }

                                    else if (frames[k].Contains("~ETFFORMATION|")){
                                        // With RemoveEmptyEntries, an empty field shifts the later
                                        // ones down, so data[1] and data[2] are the first two
                                        // non-empty fields after the tag.
                                        String[] data = frames[k].Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                        ETFContainer.oContainer.Add(data[1], data[2]);
                                    }

                                    else if (frames[k].Contains("~LOGO|")){
                                        String[] data = frames[k].Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                        // The logo is Base64 image data. GDI+ needs the source
                                        // stream to stay open for the life of an Image made from
                                        // it, so a Bitmap copy is kept and the stream and first
                                        // image are both disposed here.
                                        using (Stream stream1 = new MemoryStream(Convert.FromBase64String(data[1])))
                                        using (Image tmpImage1 = Image.FromStream(stream1)){
                                            bitmapBB = new Bitmap(tmpImage1);
                                        }
                                    }

                                    else if (frames[k].Contains("~SECTOR01|")){
                                        // Each '*' entry holds code, title and book. Sectors are
                                        // put in with Add under their code, while symbols below
                                        // are stored by index.
                                        foreach (String tmpData in frames[k].Replace("~SECTOR01|", "").Split(new Char[] { '*' }, StringSplitOptions.RemoveEmptyEntries)){
                                            String[] sectorData = tmpData.Split(new Char[] { '|' });
                                            Sector tempSector = new Sector();
                                            tempSector.Code = sectorData[0];
                                            tempSector.Title = sectorData[1];
                                            tempSector.Book = sectorData[2];
                                            Info.Login.oSectorList.Add(sectorData[0], tempSector);
                                        }
                                    }

                                    else if (frames[k].Contains("~SYMBOL01|")){
                                        foreach (String tmpData in frames[k].Replace("~SYMBOL01|", "").Split(new Char[] { '*' }, StringSplitOptions.RemoveEmptyEntries)){
                                            String[] symbolData = tmpData.Split(new Char[] { '|' });
                                            Symbols tempSym = new Symbols();
                                            tempSym.Code = symbolData[0];
                                            tempSym.Title = symbolData[1];
                                            tempSym.MarginAllow = (symbolData[2] == "Y");
                                            tempSym.SectorCode = symbolData[3];
                                            // Every symbol is stored by code. Codes containing '-'
                                            // are also stored in the futures list, and their
                                            // contract part is added to FutContract once.
                                            Info.Login.oSymbolList[symbolData[0]] = tempSym;
                                            if (symbolData[0].Contains("-")){
                                                Info.Login.oSymbolListFut[symbolData[0]] = tempSym;
                                                // The contract is the three characters after the
                                                // first '-': XYZ-0119 gives 011. A code with fewer
                                                // than three characters after the dash makes
                                                // Substring throw, and the per-frame catch then
                                                // drops the rest of that frame.
                                                string contract = symbolData[0].Substring(symbolData[0].IndexOf('-') + 1, 3);
                                                if (!FutContract.Contains(contract)){
                                                    FutContract.Add(contract);
                                                }
                                            }
                                        }
                                    }

                                    else if (frames[k].Contains("~CAPSPARA")){
                                        // Each '*' entry is a key followed by the upper, lower and
                                        // minimum caps. TryParse sets cap to 0 when it fails, so a
                                        // value that does not parse becomes 0 rather than carrying
                                        // over the previous field's value.
                                        String[] data = frames[k].Replace("~CAPSPARA|", "").Split(new string[] { "*" }, StringSplitOptions.None);
                                        foreach (String tmpData in data){
                                            String[] capData = tmpData.Split(new string[] { "|" }, StringSplitOptions.None);
                                            CapInfo tmpInfo = new CapInfo();
                                            decimal cap = 0;
                                            decimal.TryParse(capData[1], out cap);
                                            tmpInfo.UpperCap = cap;
                                            decimal.TryParse(capData[2], out cap);
                                            tmpInfo.LowerCap = cap;
                                            decimal.TryParse(capData[3], out cap);
                                            tmpInfo.MinCap = cap;
                                            Caps.dictionary.Add(capData[0], tmpInfo);
                                        }
                                    }

                                    else if (frames[k].Contains("~INDEXDATA")){
                                        try{
                                            String[] indexdata = frames[k].Replace("~INDEXDATA|", "").Split(new string[] { "|" }, StringSplitOptions.None);
                                            // Every piece except the last is passed to
                                            // FillIndeces, so the piece after the final '|' is
                                            // skipped. Errors here are written to the error log
                                            // instead of being swallowed silently.
                                            for (int tk = 0; tk < indexdata.Length - 1; tk++){
                                                FillIndeces(indexdata[tk]);
                                            }
                                        }
                                        catch (Exception ex){
                                            ErrorLog.WriteError("main.getmesasge(~INDEXDATA)", ex.ToString());
                                        }
                                    }

                                    else if (frames[k].Contains("~HOLDING|")){
                                        try{
                                            // These frames include the replies to the request sent
                                            // from the ~OrderPlace branch. The window is updated
                                            // only if it exists and has not been disposed.
                                            if (oHolding != null && !oHolding.IsDisposed){
                                                oHolding.update(frames[k].Replace("~HOLDING|", ""));
                                            }
                                        }
                                        catch { }
                                    }
                                    else if (frames[k].Contains("~MARGINEQ|")){
                                        try{
                                            oTradeMarginEq.update(frames[k].Replace("~MARGINEQ|", ""));
                                        }
                                        catch { }
                                    }

                                    else if (frames[k].Contains("~EQUATION|")){
                                        try{
                                            if (oNetEquity != null && !oNetEquity.IsDisposed){
                                                oNetEquity.update(frames[k].Replace("~EQUATION|", ""));
                                            }
                                        }
                                        catch { }
                                    }

                                    else if (frames[k].Contains("~PRICELST|")){
                                        // The price list, order tables and statement arrive
                                        // compressed. Any error in branches that have no try of
                                        // their own is absorbed by the per-frame catch.
                                        oPriceList.update(CompressString.UnZip(frames[k].Replace("~PRICELST|", "")));
                                    }
                                    else if (frames[k].Contains("~COUTSTANDING|")){
                                        // The same decompressed outstanding-order text feeds both
                                        // the outstanding and open-order windows, matching the
                                        // ~OrderPlace branch, which adds to and removes from both.
                                        String data = CompressString.UnZip(frames[k].Replace("~COUTSTANDING|", ""));
                                        oOutStanding.update(data);
                                        oOpenOrder.update(data);
                                    }
                                    else if (frames[k].Contains("~CPSX_CANCEL|")){
                                        oAutoCanceledOrder.update(CompressString.UnZip(frames[k].Replace("~CPSX_CANCEL|", "")));
                                    }
                                    else if (frames[k].Contains("~CNDMOUTST|")){
                                        oNDMOutstanding.update(CompressString.UnZip(frames[k].Replace("~CNDMOUTST|", "")));
                                    }
                                    else if (frames[k].Contains("~CNDMREQ|")){
                                        oNDMRequest.update(CompressString.UnZip(frames[k].Replace("~CNDMREQ|", "")));
                                    }
                                    else if (frames[k].Contains("~CTRADELOG|")){
                                        // Compressed and plain trade-log frames both go through
                                        // processTradelog. A ~TLOGCMP| frame then tells the
                                        // trade-log window to refresh.
                                        processTradelog(CompressString.UnZip(frames[k].Replace("~CTRADELOG|", "")));
                                    }
                                    else if (frames[k].Contains("~TRADELOG|")){
                                        processTradelog(frames[k].Replace("~TRADELOG|", ""));
                                    }
                                    else if (frames[k].Contains("~RECTI|")){
                                        oRectificationOrder.update(frames[k].Replace("~RECTI|", ""));
                                    }

                                    else if (frames[k].Contains("~TLOGCMP|")){
                                        oTradeLog.update();
                                    }

                                    else if (frames[k].Contains("~TNETPOS|")){
                                        oTradingSummary.update(frames[k].Replace("~TNETPOS|", ""));
                                    }
                                    else if (frames[k].Contains("~CLGR|")){
                                        try{
                                            // ~CLGR, ~SWPF, ~NEP and ~OEP each swallow their own
                                            // errors, so a failing window update leaves no
                                            // message.
                                            oStatement.Update(CompressString.UnZip(frames[k].Replace("~CLGR|", "")));
                                        }
                                        catch { }
                                    }
                                    else if (frames[k].Contains("~SWPF|")){
                                        try{
                                            oSymbolPortFolio.Update(frames[k].Replace("~SWPF|", ""));
                                        }
                                        catch { }
                                    }
                                    else if (frames[k].Contains("~NEP|")){
                                        try{
                                            oCompletePosition.Update(frames[k].Replace("~NEP|", ""));
                                        }
                                        catch { }
                                    }
                                    else if (frames[k].Contains("~OEP|")){
                                        try{
                                            oOpenPosition.Update(frames[k].Replace("~OEP|", ""));
                                        }
                                        catch { }
                                    }
                                }
                                catch (Exception ex){
                                    // The exception text is discarded, so a failing frame is
                                    // skipped without any trace.
                                    ex.ToString();
                                }
                            }
                            // The unfinished tail becomes the new buffer; it is empty when the
                            // batch ended in '$'.
                            readData = frames[frames.Length - 1];
                        }
                    }
                    catch (Exception ex){
                        // The loop ends only on errors whose message mentions non-connected
                        // sockets, dispose or aborted, or once the socket reports it is no longer
                        // connected. Any other error is ignored and the next read is tried.
                        if (ex.Message.Contains("non-connected sockets") ||
                            ex.Message.Contains("dispose") ||
                                ex.Message.Contains("aborted") || !oSocket.Connected){
                            break;
                        }
                    }
                }

                // Exit stops the loop too; the exit itself closes the windows and ends the program.
                if (!running && disconnectMessage == "") return;

                // Reaching here means the server side ended the session: a ~DISCONNECTED frame, a
                // zero-byte read, or one of the socket errors above.
                oSocket.Close();
                timer1.Enabled = false;
                MarketWatch.isClosing = false;
                // Invoke runs ClosingChildWindows on the UI thread and waits for it to finish, so
                // the windows are closed before any prompt appears.
                Invoke((MethodInvoker)ClosingChildWindows);
                // A server message longer than ten characters is shown with the question appended.
                // A shorter or empty one falls through to the generic prompt below; for example, a
                // five-character message gets the generic text.
                if (disconnectMessage.Length > 10){
                    // The prompts show on the UI thread: a box from this socket thread races its painting.
                    DialogResult res = (DialogResult)Invoke((Func<DialogResult>)(() => MessageBox.Show(this, String.Format("{0} - Do you wish to login again ?", disconnectMessage), Program.oTheme.Title, MessageBoxButtons.YesNo)));
                    // Yes starts a new copy through StartAgain, and either answer then ends this
                    // process.
                    if (res == DialogResult.Yes){
                        Thread.Sleep(50); //wait and then call new program again
                        StartAgain();
                        Environment.Exit(0);
                    }
                    else{
                        Environment.Exit(0);
                    }
                    return;
                }

                // Invoke returns the dialog's result as an object, hence the cast. The call blocks
                // this thread until the user answers.
                DialogResult dr = (DialogResult)Invoke((Func<DialogResult>)(() => MessageBox.Show(this, "You have been disconnected from server - Do you wish to login again ?", "Selvaria", MessageBoxButtons.YesNo)));
                if (dr == DialogResult.Yes){
                    Thread.Sleep(50);
                    StartAgain();
                    Environment.Exit(0);
                }
                else{
                    Environment.Exit(0);
                }
            }



            /// <summary>Starts the program again for the same login; the password goes to it in its
            /// environment, not on its command line.</summary>
            private static void StartAgain(){
                // The new process gets the login id as its only argument, which is the form the
                // constructor's two-argument branch expects.
                ProcessStartInfo again = new ProcessStartInfo(Program.thisApplicationName, Info.Login.LoginID);
                // Environment variables set through ProcessStartInfo only take effect when
                // UseShellExecute is false.
                again.UseShellExecute = false;
                // The variable is set only in the copy of the environment handed to the child
                // process; this process's own environment is unchanged.
                again.EnvironmentVariables["SELVARIA_PASSWORD"] = Info.Login.UnPwd;
                Process.Start(again);
            }

            /// <summary>
            /// Serves the forgot-password and sign-up requests with the same socket, buffer,
            /// trimming and '$' framing as getMessage. After the first ~GFPW or ~SU reply it closes
            /// the socket, and the read that then fails lands in the catch that ends the loop.
            /// </summary>
            public void getMessageFG(){
                while (running){
                    try{
                        int sockLen = oSocket.ReceiveBufferSize;
                        byte[] RecData = new byte[sockLen];
                        serverStream = oSocket.GetStream();
                        // No bytes means the server closed the connection.
                        if (serverStream.Read(RecData, 0, sockLen) == 0) break;
                        String RecString = Encoding.ASCII.GetString(RecData);
                        readData += RecString.Trim(new char[] { '\0' });

                        if (readData.Contains("$")){
                            readData = readData.Trim('\0');
                            String[] frames = readData.Split('$');
                            for (int k = 0; k < frames.Length - 1; k++){
                                try{
                                    if (frames[k].Contains("~GFPW|")){
                                        String[] Data = frames[k].Split('|');
                                        lblFPMessage.Text = Data[1];
                                        // Field 1 is the reply text shown on the form. A reply
                                        // containing Invalid enables the request inputs again so
                                        // they can be edited and sent; any other reply leaves them
                                        // as they were.
                                        if (Data[1].Contains("Invalid")){
                                            cmdPwdRequest.Enabled = true;
                                            txtFPUserID.Enabled = true;
                                            txtFPCNIC.Enabled = true;
                                            txtFPEmail.Enabled = true;
                                            txtFPServer.Enabled = true;
                                            txtFPMobile.Enabled = true;
                                        }
                                        try{
                                            oSocket.Close();
                                        }
                                        catch { }
                                        // break leaves only the frame loop. The closed socket
                                        // makes the next GetStream or Read throw a disposed-object
                                        // error, which the catch below treats as a reason to stop.
                                        break;
                                    }
                                    else if (frames[k].Contains("~SU|")){
                                        String[] Data = frames[k].Split('|');
                                        lblSUMessage.Text = Data[1];
                                        if (Data[1].Contains("Invalid")){
                                            cmdSignSubmit.Enabled = true;
                                            txtSUName.Enabled = true;
                                            txtSUEmail.Enabled = true;
                                            txtSUCity.Enabled = true;
                                            txtSUCountry.Enabled = true;
                                            txtSUMobile.Enabled = true;
                                            txtSUServer.Enabled = true;
                                        }
                                        try{
                                            oSocket.Close();
                                        }
                                        catch { }
                                        break;
                                    }
                                }
                                catch (Exception ex){
                                    ex.ToString();
                                }
                            }
                            readData = frames[frames.Length - 1];
                        }
                    }
                    catch (Exception ex){
                        if (ex.Message.Contains("non-connected sockets") ||
                            ex.Message.Contains("dispose") ||
                                ex.Message.Contains("aborted") || !oSocket.Connected){
                            break;
                        }
                    }
                }

                oSocket.Close();
            }


            /// <summary>
            /// Parses trade-log text, with trades separated by '*' and fields by '|', into the
            /// shared TradeLogDataSet tables. Nothing is parsed once the trade-log window is
            /// disposed, and any exception stops the remaining trades without a message.
            /// </summary>
            private void processTradelog(String data){
                try{
                    if (!oTradeLog.IsDisposed){
                        String[] trade = data.Split(new char[] { '*' });

                        for (int i = 0; i < trade.Length; i++){
                            // Pieces of zero or one character, such as the empty piece after a
                            // trailing '*', are skipped.
                            if (trade[i].Length > 1){
                                String[] fields = trade[i].Split(new string[] { "|" }, StringSplitOptions.None);
                                TradeLogDataSet entry = new TradeLogDataSet(fields);
                                // Field 8 is the key, so a trade whose key was seen before
                                // replaces the earlier one in th_Data. oTradeLogData.Add is still
                                // called for every row.
                                TradeLogDataSet.th_Data[fields[8]] = entry;
                                int result;
                                // MaxCount only grows, and only from numeric keys. With MaxCount
                                // at 100, key 120 raises it to 120, key 90 leaves it alone, and a
                                // non-numeric key is stored but ignored here.
                                if (int.TryParse(fields[8], out result)){
                                    if (result > TradeLogDataSet.MaxCount){
                                        TradeLogDataSet.MaxCount = result;
                                    }
                                }
                                oTradeLogData.Add(fields);
                            }
                        }
                    }
                }
                catch { }
            }


            /// <summary>
            /// Opens only absolute http or https addresses, handing them to the system's default
            /// handler. Relative addresses and other schemes, such as file, are ignored without a
            /// message.
            /// </summary>
            private static void OpenWebAddress(String address){
                Uri uri;
                if (Uri.TryCreate(address, UriKind.Absolute, out uri) &&
                    (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)){
                    Process.Start(uri.AbsoluteUri);
                }
            }


            /// <summary>
            /// Shows the disclaimer as a modal dialog only when the theme asks for it; the call
            /// returns after the user closes it.
            /// </summary>
            private void openDisclaimer(){
                if (Program.oTheme.Disclaimer){
                    Disclaimer dc = new Disclaimer();
                    dc.StartPosition = FormStartPosition.CenterScreen;
                    dc.ShowDialog(this);
                }
            }

            private void openForcePwdChange(){
                ForceChangePwd fcp = new ForceChangePwd(this);
                fcp.StartPosition = FormStartPosition.CenterScreen;
                oChangePwd = fcp;   // the ~CHANGEPWD reply goes to the dialog while it shows
                fcp.ShowDialog(this);
                // Clearing it after ShowDialog returns means later ~CHANGEPWD replies reach only
                // the message queue.
                oChangePwd = null;
            }

            private void openSecondLevelPwd(){
                // The window is created once and reused, and the same instance receives the ~SL01
                // and ~SL02 frames from getMessage.
                if (oSecondLevelPwd == null){
                    oSecondLevelPwd = new SecondLevelPwd(this);
                }
                oSecondLevelPwd.StartPosition = FormStartPosition.CenterScreen;
                oSecondLevelPwd.ShowDialog(this);
            }



            /// <summary>
            /// Creates each child window only if it is missing, so repeated calls keep the existing
            /// instances and their state. Every object created here except the heartbeat becomes an
            /// MDI child of this form.
            /// </summary>
            private void settingObjects(){
                if (oMarketWatch == null){
                    oMarketWatch = new MarketWatch(this);
                    oMarketWatch.MdiParent = this;
                }

                if (oMessageWindow == null){
                    oMessageWindow = new MessageWindows(this);
                    oMessageWindow.MdiParent = this;
                }
                if (oDividend == null){
                    oDividend = new Dividend(this);
                    oDividend.MdiParent = this;
                }
                if (oOutStanding == null){
                    oOutStanding = new Outstanding(this);
                    oOutStanding.MdiParent = this;
                }
                if (oOpenOrder == null){
                    oOpenOrder = new OpenOrder(this);
                    oOpenOrder.MdiParent = this;
                }
                if (oNDMRequest == null){
                    oNDMRequest = new NDMRequest(this);
                    oNDMRequest.MdiParent = this;
                }
                if (oNDMOutstanding == null){
                    oNDMOutstanding = new NDMOutstanding(this);
                    oNDMOutstanding.MdiParent = this;
                }
                if (oRectificationOrder == null){
                    oRectificationOrder = new RectificationOrder(this);
                    oRectificationOrder.MdiParent = this;
                }
                if (oTradeLog == null){
                    oTradeLog = new TradeLog(this);
                    oTradeLog.MdiParent = this;
                }
                if (oMbp == null){
                    oMbp = new MBP(this);
                    oMbp.MdiParent = this;
                }
                if (oGraphHistory == null){
                    oGraphHistory = new GraphHistory(this);
                    oGraphHistory.MdiParent = this;
                }
                if (oGraphIntraday == null){
                    oGraphIntraday = new GraphIntraday(this);
                    oGraphIntraday.MdiParent = this;
                }
                if (oOrder == null){
                    oOrder = new Order(this);
                    oOrder.MdiParent = this;
                }
                if (oAdvanceOrder == null){
                    oAdvanceOrder = new AdvanceOrder(this);
                    oAdvanceOrder.MdiParent = this;
                }
                if (oNDMOrder == null){
                    oNDMOrder = new NDMOrder(this);
                    oNDMOrder.MdiParent = this;
                }
                if (oHeartBeat == null){
                    oHeartBeat = new HeartBeat(this);
                }
            }


            /// <summary>
            /// Prunes GlobalPath\Data. Files whose path contains Listed are kept for 15 days after
            /// their last write. Any other file survives only if its path contains today's date as
            /// yyyyMMdd followed by a dash. A file that cannot be checked or deleted is skipped.
            /// </summary>
            private void DeleteOldFiles(){
                String[] files = Directory.GetFiles(GlobalPath + "\\Data");
                for (int i = 0; i < files.Length; i++){
                    try{
                        if (files[i].Contains("Listed")){
                            FileInfo tmpFI = new FileInfo(files[i]);
                            if (tmpFI.LastWriteTime < DateTime.Now.AddDays(-15))
                                tmpFI.Delete();
                        }
                        else if (!files[i].Contains(DateTime.Now.ToString("yyyyMMdd-"))){
                            File.Delete(files[i]);
                        }
                    }
                    catch { }
                }
            }

        #endregion

            private string _id = "";
            private string _pwd = "";
            private string returndata = "";
            #region [ Private Methods & Functions ]

            /// <summary>
            /// Runs on the thread the constructor starts. ShowDialog blocks that thread until the
            /// splash closes, and the constructor waits for that to happen.
            /// </summary>
            private void SplashForm()
            {
                Splash splash = new Splash();
                splash.ShowDialog();
            } // SplashForm

            #endregion
        
        
            #region [ Public Constructors, Methods & Functions ]

            /// <summary>
            /// Startup order: the splash (only when the theme is not the default), designer setup,
            /// icon, folders, credentials from the command line or environment, and the child
            /// windows. Only after the splash thread ends does the form show.
            /// </summary>
            public Main(){
                Thread mySplashThread = new Thread(new ThreadStart(this.SplashForm));
                if (!Program.oTheme.DefaultTheme){
                    // DefaultTheme is false in this branch, so the form stays hidden while the
                    // splash shows.
                    this.Visible = Program.oTheme.DefaultTheme;
                    // A background thread does not keep the process alive, so the splash alone
                    // cannot hold the program open.
                    mySplashThread.IsBackground = true;
                    mySplashThread.Start();
                }

                InitializeComponent();

                try{
                    // Uses the icon associated with the running executable; if that fails, the
                    // current icon stays.
                    this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetExecutingAssembly().Location);
                }
                catch { }
                GlobalPath = Application.StartupPath;
                createFolders();

                // GetCommandLineArgs puts the executable path at element 0. Three elements
                // therefore mean an id and a password were passed, and two mean only an id.
                String[] args = Environment.GetCommandLineArgs();
                if (args.Length == 3){
                    Program.ID = args[1];
                    Program.PWD = args[2];
                }
                else if (args.Length == 2 && Environment.GetEnvironmentVariable("SELVARIA_PASSWORD") != null){
                    // "Selvaria.exe id", as the program starts itself again, finds the password in its
                    // environment and takes it out, so no program it starts inherits it.
                    Program.ID = args[1];
                    Program.PWD = Environment.GetEnvironmentVariable("SELVARIA_PASSWORD");
                    Environment.SetEnvironmentVariable("SELVARIA_PASSWORD", null);
                }

                // Creates the windows that getMessage routes frames to, before the form is shown.
                settingObjects();

                // When no splash was started, IsAlive is false and this ends at once. Otherwise it
                // polls every 100 ms until the splash closes.
                while (mySplashThread.IsAlive){
                    Thread.Sleep(100);
                }

                this.Visible = true;
                // TopMost is switched on just long enough to bring the form in front of other
                // windows, then switched off at the end so the form does not stay above them.
                this.TopMost = true;
                this.Focus();
                this.BringToFront();
                this.Activate();
                this.txtUserID.Text = Selvaria.Properties.Settings.Default.LastClient;
                // A remembered client id longer than two characters moves focus straight to the
                // password box; a shorter or empty one starts at the user id box.
                if (this.txtUserID.Text.Length > 2){
                    this.txtPassword.Focus();
                }
                else{
                    this.txtUserID.Focus();
                }
                this.TopMost = false;
            }

        #endregion
    }
}
