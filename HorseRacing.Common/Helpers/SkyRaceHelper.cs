/*
 * Builds a web address for one runner's race result or replay from meeting details, branching
 * first on the state, then on trial class, venue code or meeting name. The ticks become a date
 * that both selects some branches and formats the address. Each state branch either returns its
 * own address or breaks out to a shared fallback that searches by horse name and date, so the
 * method always returns a string. Comparisons lowercase the inputs, so a null argument reached by
 * one throws NullReferenceException.
 */
using System;

namespace HorseRacing.Common.Helpers
{
    public static class SkyRaceHelper
    {
        public static string CreateLink(string meeting, string secondName, string state, int raceNumber, string raceClass, string horseName, long ticks, string video, string trackCode)
        {
            // Ticks keep the time of day, so raceDate is not always midnight; the string keeps
            // only the date part, in year-month-day order.
            DateTime raceDate = new DateTime(ticks);
            string raceDateString = raceDate.ToString("yyyy-MM-dd");

            // The state itself is matched exactly and case-sensitively; any other value, including
            // null, skips every case and reaches the fallback at the end.
            switch (state)
            {
                case "VIC":
                    {
                        // Trials are tested before any venue code, so a trial gets a trial address
                        // even at a venue listed below; only two venue codes have their own trial
                        // slug, and others use the meeting name.
                        if (raceClass.ToLower() == "btria")
                        {
                            if (secondName.ToLower() == "crantr")
                            {
                                return string.Format("http://www.racing.com/form/{0}/cranbourne-trn-trial/heat/{1}/results", raceDateString, raceNumber);
                            }
                            else if (secondName.ToLower() == "geesyn")
                            {
                                return string.Format("http://www.racing.com/form/{0}/geelong-synthetic-trial/heat/{1}/results", raceDateString, raceNumber);
                            }
                            else return string.Format("http://www.racing.com/form/{0}/{1}-trial/heat/{2}/results", raceDateString, meeting, raceNumber);
                        }

                        // Venue codes map to fixed slugs here, and the meeting name is used only
                        // by the last VIC branch. For this code the track code picks the course:
                        // SHS gives the hillside slug, anything else the lakeside one.
                        if (secondName.ToLower() == "lakesi")
                        {
                            if (trackCode == "SHS")
                            {
                                return string.Format("http://www.racing.com/form/{0}/ladbrokes-park-hillside/race/{1}/results", raceDateString, raceNumber);
                            }
                            else
                            {
                                return string.Format("http://www.racing.com/form/{0}/ladbrokes-park-lakeside/race/{1}/results", raceDateString, raceNumber);
                            }
                        }
                        else if (secondName.ToLower() == "hillsi")
                        {
                            return string.Format("http://www.racing.com/form/{0}/ladbrokes-park-hillside/race/{1}/results", raceDateString, raceNumber);
                        }
                        else if(secondName.ToLower() == "geesyn")
                        {
                            // The cutoff is midnight and the test is strictly greater, so a race
                            // on the cutoff day with any time after midnight already gets the
                            // short slug.
                            if(raceDate > new DateTime(2015, 8, 10))
                                return string.Format("http://www.racing.com/form/{0}/geelong-syn/race/{1}/results", raceDateString, raceNumber);
                            else
                                return string.Format("http://www.racing.com/form/{0}/geelong-synthetic/race/{1}/results", raceDateString, raceNumber);
                        }
                        else if (secondName.ToLower() == "ball't")
                        {
                            return string.Format("http://www.racing.com/form/{0}/sportsbet-ballarat/race/{1}/results", raceDateString, raceNumber);
                        }
                        else if (secondName.ToLower() == "racsyn")
                        {
                            return string.Format("http://www.racing.com/form/{0}/racingcom-park-synthetic/race/{1}/results", raceDateString, raceNumber);
                        }
                        else if (secondName.ToLower() == "g'long")
                        {
                            return string.Format("http://www.racing.com/form/{0}/bet365-geelong/race/{1}/results", raceDateString, raceNumber);
                        }
                        else if (secondName.ToLower() == "racing")
                        {
                            return string.Format("http://www.racing.com/form/{0}/racingcom-park/race/{1}/results", raceDateString, raceNumber);
                        }
                        else if (secondName.ToLower() == "k'more")
                        {
                            return string.Format("http://www.racing.com/form/{0}/bet365-park-kilmore/race/{1}/results", raceDateString, raceNumber);
                        }
                        else if (secondName.ToLower() == "sandwn")
                        {
                            // This code shares the lakeside slug with the default lakeside case
                            // above.
                            return string.Format("http://www.racing.com/form/{0}/ladbrokes-park-lakeside/race/{1}/results", raceDateString, raceNumber);
                        }
                        else
                            return string.Format("http://www.racing.com/form/{0}/{1}/race/{2}/results", raceDateString, meeting, raceNumber);
                    }
                case "HK":
                    {
                        // Year, month and day are joined with no separator, year first; month and
                        // day go through NumberHelper.FillNumber, as does the race number below.
                        string yearMonthDay = raceDate.Year + NumberHelper.FillNumber(raceDate.Month) + NumberHelper.FillNumber(raceDate.Day);
                        if (meeting.ToLower() == "happy valley")
                            return string.Format("http://racing.hkjc.com/racing/info/meeting/Results/english/Local/{0}/HV/{1}", yearMonthDay, NumberHelper.FillNumber(raceNumber));
                        else if (meeting.ToLower() == "sha tin")
                            return string.Format("http://racing.hkjc.com/racing/info/meeting/Results/english/Local/{0}/ST/{1}", yearMonthDay, NumberHelper.FillNumber(raceNumber));
                        // Only two meeting names give an address; any other HK meeting falls back
                        // to the horse search.
                        break;
                    }
                case "SA":
                    {
                        // Query flag: yes for trials, no otherwise.
                        string trialFlag = "no";
                        if (raceClass.ToLower() == "btria")
                        {
                            trialFlag = "yes";
                        }
                        // Trials and four named country meetings use the replay address keyed by
                        // the video argument; other SA races break to the fallback.
                        if (raceClass.ToLower() == "btria" || meeting.ToLower() == "kingscote" || meeting.ToLower() == "ceduna" || meeting.ToLower() == "roxby downs" || meeting.ToLower() == "quorn")
                        {
                            return string.Format("http://www.theracessa.com.au/show_video.php?track={0}&date={1}&race={2}&trial={3}", video, raceDateString, raceNumber, trialFlag);
                        }
                        break;
                    }
                case "QLD":
                    {
                        if (raceClass.ToLower() == "btria")
                        {
                            // QLD trials get one fixed address with no date, race or horse in it;
                            // other QLD races use the fallback.
                            return "http://www.skyracing.com.au/index.php?component=programs&task=channelvodcast&Itemid=196&id=35&pid=68";
                        }
                        break;
                    }
                case "TAS":
                    {
                        // Day comes first here, the reverse of the HK order.
                        string dayMonthYear = NumberHelper.FillNumber(raceDate.Day) + NumberHelper.FillNumber(raceDate.Month) + raceDate.Year;
                        if (raceClass.ToLower() == "btria")
                        {
                            // Spaces in the meeting name become hyphens with casing kept, so "King
                            // Island" becomes "King-Island".
                            return string.Format("http://tasracing.com.au/replays/{0}-thoroughbreds-{1}-trial/#race-{2}", dayMonthYear, meeting.Replace(' ', '-'), raceNumber);
                        }
                        else if (meeting.ToLower() == "longford" || meeting.ToLower() == "king island")
                        {
                            return string.Format("http://tasracing.com.au/replays/{0}-thoroughbreds-{1}/#race-{2}", dayMonthYear, meeting.Replace(' ', '-'), raceNumber);
                        }
                        //http://tasracing.com.au/replays/08032020-thoroughbreds-longford/#race-1
                        break;
                    }
                case "NSW":
                    {
                        // NSW always returns this horse search, whatever the class or date.
                        return string.Format("http://racing.racingnsw.com.au/FreeServices/HorseSearch.aspx?key={0}", horseName);
                    }
            }

            // Reached by unknown states and by HK, SA, QLD and TAS races that their branch didn't
            // match; the date fills both ends of the range, limiting the search to that day.
            return string.Format("http://www.skyracing.com.au/tab/form/rase-home.php?racingtype=R&type=runner&keyword={0}&datefrom={1}&dateto={1}&SubmittedForm=1", horseName, raceDateString);
        }
    }
}
