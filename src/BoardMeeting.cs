/*
 * Holds parsed board-meeting announcements and sorts them into week buckets relative to today.
 * Each BoardMeeting fills itself from a two-column array of key/value pairs in set, and then
 * appends itself to the shared static list in BoardMeetingContainer. The week label is computed
 * while set runs, from static boundary dates. setInitialDateParameters must therefore run before
 * any set call, or every meeting is labelled "Later". BoardMeetingSorter orders meetings by their
 * parsed held date.
 */
using System;
using System.Collections.Generic;

namespace Selvaria
{
    public class BoardMeetingContainer
    {
        /// <summary>
        /// Shared by every instance and never cleared here; each call to BoardMeeting.set appends
        /// one entry, so calling set twice on one object lists it twice.
        /// </summary>
        public static List<BoardMeeting> oBoardMeetings = new List<BoardMeeting>();
        public BoardMeetingContainer()
        {
            
        }
    }

    public class BoardMeetingSorter : IComparer<BoardMeeting>
    {
        public int Compare(BoardMeeting c1, BoardMeeting c2)
        {
            // Ascending by held date; meetings whose Held-Date key never arrived keep
            // DateTime.MinValue and sort first.
            return c1.dtHeld_Date.CompareTo(c2.dtHeld_Date);
        }
    }

    public class BoardMeeting
    {
        #region Properties
        /// <summary>
        /// Until setInitialDateParameters runs, these three stay DateTime.MinValue and every range
        /// test in getWeekDistribution fails, giving "Later".
        /// </summary>
        public static DateTime nextMonday;
        public static DateTime sundayAfterNextMonday;
        public static DateTime previousMonday;

        string id;
        public string symbol;
        public string Held_Date;
        public string Held_Time;
        public DateTime dtHeld_Date;
        public string Held_Week;        
        public string Attachment;
        public string Revised;
        public string OriginalAnnouncementId;
        public string Held_Place;
        public string Period_Ended;
        public string ClosedForm;
        public string ClosedTo;
        public string Accounts_Ended;
        #endregion
        public void set(string[,] values)
        {
            // Length counts every cell of the rectangular array, so halving it gives the row count
            // only for an array with exactly two columns (key, value).
            for (int i = 0; i < values.Length / 2; i++)
            {
                // Quotes are stripped in place, so the caller's array is modified.
                values[i, 0]=values[i, 0].Replace("\"", "");
                values[i, 1]=values[i, 1].Replace("\"", "");
                switch (values[i, 0])
                {
                    case "AnnouncementAction":
                        break;
                    case "AnnouncementType":
                        break;
                    case "AnnouncementTitle":
                        break;
                    case "PostingDate":
                        break;
                    case "PostingTime":
                        break;
                    case "ActionTimestamp":
                        break;
                    case "Enclosure":
                        break;
                    case "Revised":
                        this.Revised = values[i, 1];
                        break;
                    case "OriginalAnnouncementId":
                        this.OriginalAnnouncementId = values[i, 1];
                        break;
                    case "AnnouncementId":
                        this.id = values[i, 1];
                        break;
                    case "SymbolCode":
                        this.symbol = values[i, 1];
                        break;
                    case "Held-Date":
                        this.Held_Date = values[i, 1];
                        // Any other format throws FormatException out of set, and the meeting is
                        // then not added to the list.
                        this.dtHeld_Date = DateTime.ParseExact(this.Held_Date, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        this.Held_Week = getWeekDistribution(this.dtHeld_Date);
                        break;
                    case "Held-Time":
                        this.Held_Time = values[i, 1];
                        break;
                    case "Held-Place":
                        this.Held_Place = values[i, 1];
                        break;
                    case "Period-Ended":
                        this.Period_Ended = values[i, 1];
                        break;
                    case "ClosedForm":
                        this.ClosedForm = values[i, 1];
                        break;
                    case "ClosedTo":
                        this.ClosedTo = values[i, 1];
                        break;
                    case "Accounts-Ended":
                        this.Accounts_Ended = values[i, 1];
                        break;
                    case "Attachment":
                        this.Attachment = values[i, 1];
                        break;
                    default:
                        break;
                }
            }
            BoardMeetingContainer.oBoardMeetings.Add(this);
        }

        public static void setInitialDateParameters()
        {
            // Counting from tomorrow makes nextMonday land 1 to 7 days after today. If today is
            // Monday, tomorrow is Tuesday (2): (1-2+7)%7=6, so nextMonday is today+7. If today is
            // Sunday, tomorrow is Monday: 0, so nextMonday is tomorrow.
            int daysToAdd = ((int)DayOfWeek.Monday - (int)(DateTime.Now.Date.AddDays(1).DayOfWeek) + 7) % 7;
            nextMonday = DateTime.Now.Date.AddDays(1 + daysToAdd);
            sundayAfterNextMonday = nextMonday.AddDays(6);
            // This is the Monday on or before today, so CurrentWeek covers the whole running week.
            previousMonday = nextMonday.AddDays(-7);
        }
        public static string getWeekDistribution(DateTime inDate)
        {
            string week="Later";
            // CurrentWeek is [previousMonday, nextMonday); the upper bound is exclusive so that
            // nextMonday itself falls into NextWeek.
            if (inDate < nextMonday && inDate >= previousMonday)
            {
                week = "CurrentWeek";
            }
            else if (inDate >= nextMonday && inDate <= sundayAfterNextMonday)
            {
                week = "NextWeek";
            }
            else if (inDate < previousMonday)
            {
                week= "LastWeek";
            }
            return week;
        }
     }
}
