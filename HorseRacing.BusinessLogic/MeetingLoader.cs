/*
 * Keeps the racing data behind one shared instance and answers queries over meetings, races,
 * runners and past starts. Meetings come from MEETMENU.DBF with no races. FillMeeting reads each
 * meeting's race and runner DBF files on first use, and FilterRaces sets the Filtered flag that
 * race-by-meeting queries honour. Past-start form and comments are read from per-meeting F files
 * and comment files on demand, and speed maps, pace, race strength, daily variant, winner and
 * average times are derived from them, with race ratings stored through RaceRatingDao. Collections
 * load lazily or all at once through LoadData. Many queries write Track, MeetingDate, Class,
 * AvBase or a "Scratched" jockey onto the cached RaceHorseInfo objects, so those values persist
 * across calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using HorseRacing.BusinessEntities;
using HorseRacing.BusinessEntities.AvBase;
using HorseRacing.BusinessEntities.BlackBook;
using HorseRacing.BusinessEntities.Comment;
using HorseRacing.BusinessEntities.Horse;
using HorseRacing.BusinessEntities.Jockey;
using HorseRacing.BusinessEntities.SpeedMap;
using HorseRacing.BusinessEntities.Track;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.BusinessEntities.WeatherInfo;
using HorseRacing.Common;
using HorseRacing.Common.Helpers;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Dao;

namespace HorseRacing.BusinessLogic
{
	/// <summary>
	/// Reached only through Instance, since the constructor is private. The constructor seeds only
	/// Tracks. Classes and the four rating lists have no lazy loader and stay null until LoadData
	/// or ClearData assigns them.
	/// </summary>
	public sealed class MeetingLoader
	{
		private static readonly MeetingLoader _instance = new MeetingLoader();

		/// <summary>
		/// Meetings grouped by RaceDate.Ticks, holding at most one meeting per track name per date.
		/// Whichever of MeetingsByDate or Meetings is read first fills this field and _meetings
		/// together from one LoadMeetings call.
		/// </summary>
		private Dictionary<long, List<MeetingInfo>> _meetingsByDate;
		
		/// <summary>
		/// Every loaded meeting keyed by Id, including the same-day repeats of a track that
		/// _meetingsByDate leaves out.
		/// </summary>
		private Dictionary<Guid, MeetingInfo> _meetings;
		
		/// <summary>
		/// Rows from blank.csv keyed by horse name as StatisticsDao returns them.
		/// GetStatisticsByRaceHorseInfos compares these keys after Trim and ToLower.
		/// </summary>
		private Dictionary<string, List<Statistics>> _statistics;
		
		/// <summary>
		/// Maps a rating set name, PR1 to PR10, to that set's per-horse table read from its own
		/// ratings CSV.
		/// </summary>
		private Dictionary<string, Dictionary<string, List<Statistics>>> _userRatings;
		
		/// <summary>
		/// AvBase rows keyed by GetAvBaseDictKey. When two rows produce the same key, the first one
		/// read is kept.
		/// </summary>
		private Dictionary<string, AvBaseInfo> _avBase;

		public static MeetingLoader Instance
		{
			get { return _instance; }
		}

		private MeetingLoader()
		{
			Tracks = new List<TrackInfo>();
		}

		/// <summary>
		/// Runs the race checks in order: distance, starters, going, meeting type, then state. A
		/// race that passes a check gets Filtered false and moves to the next check. The first
		/// failed check sets Filtered true and skips the rest for that race. The flags decide which
		/// races GetRaceInfosByMeetingId and every method built on it can see.
		/// </summary>
		public void FilterRaces(MeetingInfo meetingInfo)
		{
			FillMeeting(meetingInfo);

			var track = Instance.GetTrackByCode(meetingInfo.TrackCode);

			for (int i = 0; i < meetingInfo.Races.Count; i++)
			{
				// Both bounds are inclusive. With DistanceFrom 1000 and DistanceTo 1400, races of
				// 1000 and 1400 stay in and a 1401 race is filtered.
				if ((meetingInfo.Races[i].Distance <= FilterSettingsManager.Instance.Data.DistanceTo)&&
					(meetingInfo.Races[i].Distance >= FilterSettingsManager.Instance.Data.DistanceFrom))
				{
					meetingInfo.Races[i].Filtered = false;
				}
				else
				{
					meetingInfo.Races[i].Filtered = true;
					// The continue keeps a later passing check from setting Filtered back to
					// false.
					continue;
				}

				if ((meetingInfo.Races[i].STRS <= FilterSettingsManager.Instance.Data.StartersTo) &&
					(meetingInfo.Races[i].STRS >= FilterSettingsManager.Instance.Data.StartersFrom))
				{
					meetingInfo.Races[i].Filtered = false;
				}
				else
				{
					meetingInfo.Races[i].Filtered = true;
					continue;
				}

				// Going is matched by lower-case substring, so a going of "Good 4" matches "good".
				// Both "heavy" and "hvy" use the heavy setting. A going that contains none of the
				// listed words is filtered out whatever the settings say.
				var going = meetingInfo.Races[i].Going.ToLower();

				if ((((going.Contains("good") && FilterSettingsManager.Instance.Data.TrackConditionGood) || 
					(going.Contains("dead") && FilterSettingsManager.Instance.Data.TrackConditionDead) ||
					(going.Contains("soft") && FilterSettingsManager.Instance.Data.TrackConditionSoft) ||
					(going.Contains("fast") && FilterSettingsManager.Instance.Data.TrackConditionFast) ||
					(going.Contains("firm") && FilterSettingsManager.Instance.Data.TrackConditionFirm) ||
					(going.Contains("heavy") && FilterSettingsManager.Instance.Data.TrackConditionHeavy) || 
					(going.Contains("hvy") && FilterSettingsManager.Instance.Data.TrackConditionHeavy) || 
					(going.Contains("slow") && FilterSettingsManager.Instance.Data.TrackConditionSlow))))
				{
					meetingInfo.Races[i].Filtered = false;
				}
				else
				{
					meetingInfo.Races[i].Filtered = true;
					continue;
				}

				// A race counts as TAB when its going holds any digit, when the track code is PIP
				// or FAB, or when the track's Type is "Synth.". Every other race counts as
				// non-TAB. The race passes when the setting for its kind is on, so "Good 4" needs
				// MeetingTypeTab, while "Good" at another track needs MeetingTypeNonTab.
				if ((going.Any(item => char.IsDigit(item)) && FilterSettingsManager.Instance.Data.MeetingTypeTab) ||
					(meetingInfo.TrackCode == "PIP" && FilterSettingsManager.Instance.Data.MeetingTypeTab) ||
					(meetingInfo.TrackCode == "FAB" && FilterSettingsManager.Instance.Data.MeetingTypeTab) ||
					(track != null && track.Type == "Synth." && FilterSettingsManager.Instance.Data.MeetingTypeTab) ||
					(!going.Any(item => char.IsDigit(item)) && FilterSettingsManager.Instance.Data.MeetingTypeNonTab &&
					meetingInfo.TrackCode != "PIP" && meetingInfo.TrackCode != "FAB" && (track == null ||
					track.Type != "Synth.")))
				{
					meetingInfo.Races[i].Filtered = false;
				}
				else
				{
					meetingInfo.Races[i].Filtered = true;
					continue;
				}

				// The state check runs only when the track code is found in Tracks. Without a
				// track, a race that passed the earlier checks stays unfiltered. Any state other
				// than NZ, HK or Singapore is governed by the Australia setting.
				if (track != null)
				{
					if ((track.State == "NZ" && FilterSettingsManager.Instance.Data.NZ) ||
						(track.State == "HK" && FilterSettingsManager.Instance.Data.HK) ||
						(track.State == "Singapore" && FilterSettingsManager.Instance.Data.Singapore) ||
						(track.State != "NZ" && track.State != "HK" && track.State != "Singapore" && FilterSettingsManager.Instance.Data.Australia))
					{
						meetingInfo.Races[i].Filtered = false;
					}
					else
					{
						meetingInfo.Races[i].Filtered = true;
					}
				}
			}
		}

		/// <summary>
		/// Returns an empty list when the date has no meetings. Otherwise it fills and filters each
		/// meeting of the date and gathers the short race rows that GetShortMeetingInfo builds for
		/// that date.
		/// </summary>
		public List<ShortRaceInfo> GetShortRaceInfosByDate(long date, MeetingOrder order)
		{
			var result = new List<ShortRaceInfo>();

			List<MeetingInfo> meetingInfos;

			MeetingsByDate.TryGetValue(date, out meetingInfos);

			if (MeetingsByDate.Count == 0 || meetingInfos == null || meetingInfos.Count == 0) return result;

			if (meetingInfos.Count > 0)
			{
				for (int i = 0; i < meetingInfos.Count; i++)
				{
					// Races are read lazily; FilterRaces reads them too before it sets their flags.
					// Those flags decide what GetRaceInfosByMeetingId returns later.
					FillMeeting(meetingInfos[i]);

					FilterRaces(meetingInfos[i]);

					result.AddRange(meetingInfos[i].GetShortMeetingInfo(date));
				}
			}

			// MeetingOrder.Track sorts by track, then by time within each track. Any other order
			// sorts by time, with the track breaking ties.
			if (order == MeetingOrder.Track)
			{
				result = result.OrderBy(item => item.Track).ThenBy(item => item.Time).ToList();
			}
			else
			{
				result = result.OrderBy(item => item.Time).ThenBy(item => item.Track).ToList();
			}

			return result;
		}
		
		/// <summary>
		/// Lists each distinct meeting date once, as Ticks with its DisplayValue, in the order
		/// Meetings enumerates. Duplicates are found by scanning the result so far for each
		/// meeting.
		/// </summary>
		public List<Tuple<long, string>> AvailableDays
		{
			get
			{
				if (Meetings.Count == 0) return new List<Tuple<long, string>>();

				var result = new List<Tuple<long, string>>();

				foreach (var kvp in Meetings)
				{
					bool has = false;

					foreach (var re in result)
					{
						if (kvp.Value.Ticks == re.Item1)
						{
							has = true;

							break;
						}
					}

					if (!has) result.Add(new Tuple<long, string>(kvp.Value.Ticks, kvp.Value.DisplayValue));
				}

				return result;
			}
		}

		/// <summary>
		/// Searches every runner of today's meetings, filtered races included, and returns the
		/// first whose name, jockey, trainer or jockey-and-trainer pair equals the given text,
		/// ignoring case. The second name is used only for JockeyTrainer. Returns null when nothing
		/// matches.
		/// </summary>
		public RaceHorseInfo GetTodayRaceHorseInfoByHorse(string first, string second, BlackBookType type)
		{
			var today = DateTime.Now;

			// The time of day is dropped so the ticks equal the local-midnight RaceDate.Ticks keys
			// of MeetingsByDate.
			today = new DateTime(today.Year, today.Month, today.Day);

			var items = this.GetRaceHorseInfosByDate(today.Ticks);

			foreach (var item in items)
			{
				switch (type)
				{
					case BlackBookType.Horse:
						if (item.HorseName.ToLower() == first.ToLower())
						{
							return item;
						}
						break;
					case BlackBookType.Jockey:
						if (item.Jockey.ToLower() == first.ToLower())
						{
							return item;
						}
						break;
					case BlackBookType.Trainer:
						if (item.Trainer.ToLower() == first.ToLower())
						{
							return item;
						}
						break;
					case BlackBookType.JockeyTrainer:
						if ((item.Jockey.ToLower() == first.ToLower()) &&
							(item.Trainer.ToLower() == second.ToLower()))
						{
							return item;
						}
						break;
				}
			}

			return null;
		}

		/// <summary>
		/// The runner types come from GetSpeedMapHorseInfos, so scratched runners are left out of
		/// the score and the isSD switch chooses which average banded each runner.
		/// </summary>
		public string GetRacePace(Guid id, int raceNumber, bool isSD = true)
		{
			var info = this.GetSpeedMapHorseInfos(id, raceNumber, isSD);

			// Each runner's speed-map type scores 1 to 12 below, so the total is 11 per runner.
			// Four OM1 runners score 36 of 44, which is 82 percent, giving a pace of 100 -
			// 82 = 18, "Unusually Slow Pace (18)". BM2 scores 12, above the per-runner share,
			// so a field heavy with BM2 can push the result below 0. That returns an empty
			// string, as does an empty field, where 0/0 gives NaN and every range test fails.
			double total = info.Count * 12 - info.Count;
			double actual = 0;

			foreach (var item in info)
			{
				switch (item.SpeedMapType)
				{
					case SpeedMapType.L1:
					{
						actual += 1;
					}

						break;
					case SpeedMapType.L2:
					{
						actual += 2;
					}
						
						break;
					case SpeedMapType.P1:
					{
						actual += 3;
					}
						
						break;
					case SpeedMapType.P2:
					{
						actual += 4;
					}
					
						break;
					case SpeedMapType.OP1:
					{
						actual += 5;
					}
					
						break;
					case SpeedMapType.OP2:
					{
						actual += 6;
					}
					
						break;
					case SpeedMapType.M1:
					{
						actual += 7;
					}
					
						break;
					case SpeedMapType.M2:
					{
						actual += 8;
					}
					
						break;
					case SpeedMapType.OM1:
					{
						actual += 9;
					}
						break;
					case SpeedMapType.OM2:
					{
						actual += 10;
					}
						break;
					case SpeedMapType.BM1:
					{
						actual += 11;
					}
						break;
					case SpeedMapType.BM2:
					{
						actual += 12;
					}
						break;
				}
			}

			// The score is rounded to a whole number before the range tests, so the bands 0–20,
			// 21–32, and so on up to 80–100 leave no gaps for in-range values.
			var res = 100 - Math.Round(actual / total * 100, 0);

			if (res >= 0 && res <= 20)
			{
				return string.Format("Unusually Slow Pace ({0})", res);
			}

			if (res >= 21 && res <= 32)
			{
				return string.Format("Slow Pace ({0})", res);
			}

			if (res >= 33 && res <= 44)
			{
				return string.Format("Below Average Pace ({0})", res);
			}

			if (res >= 45 && res <= 55)
			{
				return string.Format("Average Pace ({0})", res);
			}

			if (res >= 56 && res <= 67)
			{
				return string.Format("Above Average Pace ({0})", res);
			}

			if (res >= 68 && res <= 79)
			{
				return string.Format("Fast Pace ({0})", res);
			}

			if (res >= 80 && res <= 100)
			{
				return string.Format("Unusually Fast Pace ({0})", res);
			}

			return string.Empty;
		}

		/// <summary>
		/// Groups the race's past starts by exact horse name and averages SD, or FO when isSD is
		/// false, over each horse's starts. The sum takes every value but the divisor counts only
		/// positive ones. SD values 3, 0 and 5 give 8 / 2 = 4.0. The average then maps to one of
		/// the speed-map types.
		/// </summary>
		public List<SpeedMapHorseInfo> GetSpeedMapHorseInfos(Guid id, int raceNumber, bool isSD)
		{
			var speeds = this.GetSpeedMap(id, raceNumber);

			var res = new List<SpeedMapHorseInfo>();

			Dictionary<string, List<HorseStats>> horseStatsDict = new Dictionary<string, List<HorseStats>>();

			foreach (var hs in speeds)
			{
				if (horseStatsDict.ContainsKey(hs.Horse))
				{
					horseStatsDict[hs.Horse].Add(hs);
				}
				else
				{
					horseStatsDict[hs.Horse] = new List<HorseStats>();
					horseStatsDict[hs.Horse].Add(hs);
				}
			}

			foreach (var item in horseStatsDict)
			{
				float sum = 0;
				int counter = 0;

				foreach (var horseStat in item.Value)
				{
					int value = isSD ? horseStat.SD : horseStat.FO;

					sum += value;

					if (value > 0) counter++;
				}

				var hp = new SpeedMapHorseInfo
				{
					Name = item.Key, AverageSD = counter > 0 ? sum / counter : 0, BP = item.Value[0].BP, TabNumber = item.Value[0].TabNumber, Row = -1, Column = -1
				};


				// Each band includes its upper bound: 1 to 2 is L1, above 2 up to 3 is L2, and so
				// on to above 11 up to 12 for BM1, with anything above 12 being BM2. An average
				// below 1, such as 0 when no start had a positive value, matches no band and keeps
				// the enum's default value.
				if ((hp.AverageSD <= 2) && (hp.AverageSD >= 1))
				{
					hp.SpeedMapType = SpeedMapType.L1;
				}

				if ((hp.AverageSD <= 3) && (hp.AverageSD > 2))
				{
					hp.SpeedMapType = SpeedMapType.L2;
				}

				if ((hp.AverageSD <= 4) && (hp.AverageSD > 3))
				{
					hp.SpeedMapType = SpeedMapType.P1;
				}

				if ((hp.AverageSD <= 5) && (hp.AverageSD > 4))
				{
					hp.SpeedMapType = SpeedMapType.P2;
				}

				if ((hp.AverageSD <= 6) && (hp.AverageSD > 5))
				{
					hp.SpeedMapType = SpeedMapType.OP1;
				}

				if ((hp.AverageSD <= 7) && (hp.AverageSD > 6))
				{
					hp.SpeedMapType = SpeedMapType.OP2;
				}

				if ((hp.AverageSD <= 8) && (hp.AverageSD > 7))
				{
					hp.SpeedMapType = SpeedMapType.M1;
				}

				if ((hp.AverageSD <= 9) && (hp.AverageSD > 8))
				{
					hp.SpeedMapType = SpeedMapType.M2;
				}

				if ((hp.AverageSD <= 10) && (hp.AverageSD > 9))
				{
					hp.SpeedMapType = SpeedMapType.OM1;
				}

				if ((hp.AverageSD <= 11) && (hp.AverageSD > 10))
				{
					hp.SpeedMapType = SpeedMapType.OM2;
				}

				if ((hp.AverageSD <= 12) && (hp.AverageSD > 11))
				{
					hp.SpeedMapType = SpeedMapType.BM1;
				}

				if (hp.AverageSD > 12)
				{
					hp.SpeedMapType = SpeedMapType.BM2;
				}

				res.Add(hp);
			}

			// Sorted by barrier position, then by the average within the same barrier.
			return res.OrderBy(item => item.BP).ThenBy(item => item.AverageSD).ToList();
		}

		/// <summary>
		/// Gathers the past starts of every unscratched runner in one race. The race comes from the
		/// filtered race list, so a filtered or missing race gives an empty list. FillHorseStats
		/// loads each runner's starts once and keeps them on the runner.
		/// </summary>
		public List<HorseStats> GetSpeedMap(Guid id, int raceNumber)
		{
			var raceInfo = this.GetRaceInfoByMeetingIdAndRaceNumber(id, raceNumber);

			var result = new List<HorseStats>();

			if (raceInfo == null) return result;

			var meeting = this.GetMeetingById(id);

			var innerResult = new List<HorseStats>();

			foreach (var item in raceInfo.RaceHorseInfos)
			{
				// FillMeeting sets Scratching to the runner's tab number when the race lists it as
				// scratched and to 0 otherwise, so any positive value means scratched.
				if (item.Scratching > 0) continue;

				FillHorseStats(meeting, item);

				// The starts are cloned so that stamping BP and TabNumber below leaves the starts
				// cached on the runner untouched.
				var horseStats = Cloner.DeepClone(item.HorseStatses);

				foreach (var horseStat in horseStats)
				{
					horseStat.BP = item.BarrierPosition;
					horseStat.TabNumber = item.TabNo;
				}

				innerResult.AddRange(horseStats);
			}

			return innerResult;
		}

		/// <summary>
		/// Builds display rows for past races in which two or more of this race's runners met. Each
		/// runner's chain of earlier starts is followed through GetAllHorseStats, and the starts
		/// are grouped by race. Scratched runners are included here, unlike in GetSpeedMap.
		/// </summary>
		public List<HorseStats> GetStartsInCommon(Guid id, int raceNumber)
		{
			var raceInfo = this.GetRaceInfoByMeetingIdAndRaceNumber(id, raceNumber);

			var result = new List<HorseStats>();

			if (raceInfo == null) return result;

			var meeting = this.GetMeetingById(id);

			var innerResult = new List<HorseStats>();

			foreach (var item in raceInfo.RaceHorseInfos)
			{
				FillHorseStats(meeting, item);

				// A copy, as GetAllHorseStats appends to the list it is given.
				var horseStatses = item.HorseStatses.ToList();

				this.GetAllHorseStats(horseStatses);

				innerResult.AddRange(horseStatses);
			}

			var innerCollection = new Dictionary<string, List<HorseStats>>();

			foreach (var horseStats in innerResult)
			{
				// A past race is identified by its date ticks, track and race number concatenated
				// with no separator.
				var name = string.Format("{0}{1}{2}", horseStats.DateTicks, horseStats.Track, horseStats.RaceNumber);

				if (!innerCollection.ContainsKey(name))
				{
					innerCollection[name] = new List<HorseStats>();
				}

				innerCollection[name].Add(horseStats);
			}

			// The groups are rebuilt from a list sorted newest date first, and the output follows
			// that order.
			innerCollection = innerCollection.OrderByDescending(item => item.Value[0].DateTicks).ToDictionary(gdc => gdc.Key, gdc => gdc.Value);

			foreach (var item in innerCollection)
			{
				// A race with only one of the runners is not a meeting in common, so it produces
				// no rows.
				if (item.Value.Count <= 1) continue;

				// Header row for the shared race, marked with IsParentMeeting so the display can
				// tell it from runner rows.
				result.Add(new HorseStats
				{
					Date = item.Value[0].Date,
					Track = item.Value[0].Track,
					RaceNumber = item.Value[0].RaceNumber,
					CLASS = item.Value[0].CLASS,
					Distance = item.Value[0].Distance,
					JOCKEY = string.Empty,
					IsParentMeeting = true
				});

				// One row per runner in finish order. The columns are reused for other data: Track
				// holds the horse name, RaceNumberDisplay holds the finish, CLASS holds the margin
				// and DistanceDisplay holds the weight, all formatted with the invariant culture.
				foreach (var horseStat in item.Value.OrderBy(item1 => item1.Fin))
				{
					result.Add(new HorseStats
					{
						DateDisplay = string.Empty,
						Track = horseStat.Horse,
						RaceNumberDisplay = horseStat.Fin.ToString(CultureInfo.InvariantCulture),
						CLASS = horseStat.Marg.ToString(CultureInfo.InvariantCulture),
						DistanceDisplay = horseStat.WGT.ToString(CultureInfo.InvariantCulture),
						JOCKEY = horseStat.JOCKEY
					});
				}

				// An all-empty row separates one shared race from the next.
				result.Add(new HorseStats
				{
					DateDisplay = string.Empty,
					Track = string.Empty,
					RaceNumberDisplay = string.Empty,
					CLASS = string.Empty,
					DistanceDisplay = string.Empty,
					JOCKEY = string.Empty
				});
			}

			return result;
		}

		/// <summary>
		/// Returns every runner of the date sorted by Horse. The jockey of each scratched runner is
		/// replaced with "Scratched" on the cached object itself, so other views of the same runner
		/// show it too.
		/// </summary>
		public List<RaceHorseInfo> GetHorsesAlphabeticalSorted(long ticks)
		{
			var result = this.GetRaceHorseInfosByDate(ticks);

			foreach (var item in result)
			{
				if (item.Scratching > 0)
				{
					item.Jockey = "Scratched";
				} 
			}

			return result.OrderBy(item => item.Horse).ToList();
		}

		/// <summary>
		/// Returns the entries, across a seven-day window, of horses from the chosen selection that
		/// appear more than once in that window. The result is sorted by horse and includes any of
		/// those entries that are scratched.
		/// </summary>
		public List<RaceHorseInfo> GetMultipleAcceptors(long ticks, int raceNumber, string track)
		{
			var items = this.GetRaceHorseInfosByDate(ticks);

			var res = new Dictionary<string, RaceHorseInfo>();

			foreach (var item in items)
			{
				// With raceNumber 0 and no track, every horse of the date is selected. With a
				// track, only that race's horses are selected, matching the track without regard
				// to case. A non-zero raceNumber with no track selects nothing, so the result is
				// empty.
				if (raceNumber == 0 && string.IsNullOrEmpty(track))
				{
					if (!res.ContainsKey(item.Horse.ToLower()))
					{
						res[item.Horse.ToLower()] = item;
					}
				}
				else if (!string.IsNullOrEmpty(track))
				{
					if (raceNumber == item.RaceNumber && string.Compare(track, item.Track, true, CultureInfo.InvariantCulture) == 0)
					{
						if (!res.ContainsKey(item.Horse.ToLower()))
						{
							res[item.Horse.ToLower()] = item;
						}
					}
				}
			}

			var inner = new List<RaceHorseInfo>();
			// The window runs from two days after the date to four days before it. Each day is a
			// separate MeetingsByDate lookup by exact ticks, so it relies on the keys being local
			// midnights.
			inner.AddRange(this.GetRaceHorseInfosByDate(ticks + TimeSpan.FromDays(2).Ticks));
			inner.AddRange(this.GetRaceHorseInfosByDate(ticks + TimeSpan.FromDays(1).Ticks));
			inner.AddRange(items);
			inner.AddRange(this.GetRaceHorseInfosByDate(ticks - TimeSpan.FromDays(1).Ticks));
			inner.AddRange(this.GetRaceHorseInfosByDate(ticks - TimeSpan.FromDays(2).Ticks));
			inner.AddRange(this.GetRaceHorseInfosByDate(ticks - TimeSpan.FromDays(3).Ticks));
			inner.AddRange(this.GetRaceHorseInfosByDate(ticks - TimeSpan.FromDays(4).Ticks));

			var innerCollection = new Dictionary<string, List<RaceHorseInfo>>();

			foreach (var item in inner)
			{
				// Grouping uses the exact horse name, while the selection check below lower-cases
				// the group key. A horse listed under two spellings of case counts as two horses
				// here.
				if (!innerCollection.ContainsKey(item.Horse))
				{
					innerCollection[item.Horse] = new List<RaceHorseInfo>();
				}

				if (item.Scratching > 0)
				{
					item.Jockey = "Scratched";
				}

				innerCollection[item.Horse].Add(item);
			}

			var result = new List<RaceHorseInfo>();

			foreach (var kvp in innerCollection)
			{
				// A single entry in the window means the horse is not a multiple acceptor.
				if (kvp.Value.Count <= 1) continue;

				if (res.ContainsKey(kvp.Key.ToLower()))
				{
					result.AddRange(kvp.Value);
				}
			}

			return result.OrderBy(item => item.Horse).ToList();
		}

		/// <summary>
		/// Both range ends are inclusive. Unlike GetRaceHorseInfosByDate, this sets only Track and
		/// MeetingDate on each runner and leaves Class and AvBase as they are.
		/// </summary>
		public List<RaceHorseInfo> GetRaceHorseInfosByDateRange(long startTicks, long endTicks)
		{
			var result = new List<RaceHorseInfo>();

			var inner = this.MeetingsByDate.Where(item => item.Key >= startTicks && item.Key <= endTicks);

			foreach (var kvp in inner)
			{
				foreach (var meetingInfo in kvp.Value)
				{
					FillMeeting(meetingInfo);
				}

				foreach (var meetingInfo in kvp.Value)
				{
					foreach (var raceInfo in meetingInfo.Races)
					{
						foreach (var raceHorseInfo in raceInfo.RaceHorseInfos)
						{
							raceHorseInfo.Track = meetingInfo.Track;

							raceHorseInfo.MeetingDate = meetingInfo.RaceDate;
						}

						result.AddRange(raceInfo.RaceHorseInfos);
					}
				}
			}
			
			return result;
		}

		/// <summary>
		/// Returns the cached runner objects of every race of the date, filtered races included.
		/// Each runner is stamped with its meeting's track and date, the race class and, when
		/// AVBASE has a row for that race, its AvBase value. Unknown dates give an empty list.
		/// </summary>
		public List<RaceHorseInfo> GetRaceHorseInfosByDate(long ticks)
		{
			var result = new List<RaceHorseInfo>();

			if (MeetingsByDate.ContainsKey(ticks))
			{
				var meetingInfos = this.MeetingsByDate[ticks];

				foreach (var meetingInfo in meetingInfos)
				{
					FillMeeting(meetingInfo);
				}

				foreach (var meetingInfo in meetingInfos)
				{
					foreach (var raceInfo in meetingInfo.Races)
					{
						foreach (var raceHorseInfo in raceInfo.RaceHorseInfos)
						{
							raceHorseInfo.Track = meetingInfo.Track;

							raceHorseInfo.MeetingDate = meetingInfo.RaceDate;

							raceHorseInfo.Class = raceInfo.ClassOfRace;

							// The AvBase key is built from the meeting's RaceDate and track name,
							// which matches keys LoadAvBaseInfos built from AVBASE rows with the
							// same date, race number and track.
							var key = GetAvBaseDictKey(meetingInfo.RaceDate, raceInfo.RaceNumber, meetingInfo.Track);

							if (AvBase.ContainsKey(key))
							{
								raceHorseInfo.AvBase = AvBase[key].AvBase;
							}
						}

						result.AddRange(raceInfo.RaceHorseInfos);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// A runner is kept when any non-empty filter is a case-insensitive substring of its horse
		/// name, trainer or jockey. When all three filters are empty, every runner of the day is
		/// kept.
		/// </summary>
		public List<RaceHorseInfo> GetRaceHorseInfos(DateTime date, string horse, string trainer, string jockey)
		{
			var dateInternal = new DateTime(date.Year, date.Month, date.Day);

			var list = this.GetRaceHorseInfosByDate(dateInternal.Ticks);

			var result = new List<RaceHorseInfo>();

			foreach (var item in list)
			{
				if ((
						!string.IsNullOrEmpty(horse) &&
						item.HorseName.ToLower().Contains(horse.ToLower()))
					||
						(!string.IsNullOrEmpty(trainer) &&
						item.Trainer.ToLower().Contains(trainer.ToLower()))
					||
						(!string.IsNullOrEmpty(jockey) &&
						item.Jockey.ToLower().Contains(jockey.ToLower()))
					||
						(string.IsNullOrEmpty(horse) && string.IsNullOrEmpty(trainer) && string.IsNullOrEmpty(jockey))
					)
					result.Add(item);
			}

			return result;
		}

		public MeetingInfo GetMeetingByTicksAndName(long ticks, string name)
		{
			// The meeting is matched by exact ticks and track name, ignoring case. When nothing
			// matches, FirstOrDefault yields a default pair whose Value is null, so the method
			// returns null.
			var meetingInfo = Meetings.FirstOrDefault(item => item.Value.Ticks == ticks && string.Compare(item.Value.Track, name, true, CultureInfo.InvariantCulture) == 0).Value;

			if (meetingInfo != null)
			{
				FillMeeting(meetingInfo);
			}

			return meetingInfo;
		}

		/// <summary>
		/// An unknown id yields a new empty MeetingInfo rather than null, so callers read default
		/// fields instead of failing.
		/// </summary>
		public MeetingInfo GetMeetingById(Guid id)
		{
			MeetingInfo meetingInfo;

			if (!this.Meetings.TryGetValue(id, out meetingInfo))
			{
				meetingInfo = new MeetingInfo();
			}

			return meetingInfo;
		}

		public string GetDisplayDateByMeetingId(Guid id)
		{
			var meetingInfo = this.GetMeetingById(id);

			return meetingInfo.FormattedDate;
		}

		/// <summary>
		/// Flattens every horse's starts from the meeting's F file and keeps those at the given
		/// track and exact date ticks, which gives all recorded runners of one past race day at
		/// that track.
		/// </summary>
		public List<HorseStats> GetHorseStatsList(Guid meetingId, long ticks, string track)
		{
			var items = this.GetHorseStats(meetingId).Values.SelectMany(c => c).ToList();

			return items.Where(item => string.Compare(item.Track, track, true, CultureInfo.InvariantCulture) == 0 && item.DateTicks == ticks).ToList();
		}

		public HorseStats GetHorseStats(Guid meetingId, string horseName, long ticks)
		{
			// The dictionary is keyed by lower-case horse name, so the name is lowered before
			// lookup. The start must match the date ticks exactly. A miss returns an empty
			// HorseStats, not null.
			var dict = this.GetHorseStats(meetingId);

			if (dict.ContainsKey(horseName.ToLower()))
			{
				var hs = dict[horseName.ToLower()].FirstOrDefault(item => item.Date.Ticks == ticks);

				if (hs != null)
				{
					return hs;
				}
			}
			
			return new HorseStats();
		}

		/// <summary>
		/// Reads the race comment file for the meeting's date and returns the rows for the
		/// meeting's track code, lower-cased to match the keys, and the given race number. No file
		/// or no rows for the track gives an empty list.
		/// </summary>
		public List<RaceCommentInfo> GetRaceComments(Guid meetingId, int raceNumber)
		{
			var meeting = this.GetMeetingById(meetingId);

			var fileName = FileHelper.FindFile(MainSettingsManager.Instance.Data.BetSelectorFolder,
				FileHelper.CreateRaceCommentDbfFileName(meeting.RaceDate), meeting.RaceDate.Year);

			if (!string.IsNullOrEmpty(fileName))
			{
				var items = RaceCommentInfoDao.GetRaceComments(fileName);

				if (items.ContainsKey(meeting.TrackCode.ToLower()))
				{
					return items[meeting.TrackCode.ToLower()].FindAll(item => item.RaceNumber == raceNumber);
				}
			}

			return new List<RaceCommentInfo>();
		}

		/// <summary>
		/// Like GetTBInfos, this finds the day's file by date and keeps rows for the race number
		/// whose Track equals the meeting's track exactly, including case.
		/// </summary>
		public List<SBInfo> GetSBInfos(Guid meetingId, int raceNumber)
		{
			var meeting = this.GetMeetingById(meetingId);

			var fileName = FileHelper.FindFile(MainSettingsManager.Instance.Data.BetSelectorFolder,
				FileHelper.CreateSBDbfFileName(meeting.RaceDate), meeting.RaceDate.Year);

			if (!string.IsNullOrEmpty(fileName))
			{
				return SBInfoDao.GetData(fileName).FindAll(item => item.RaceNumber == raceNumber && item.Track == meeting.Track).ToList();
			}
			else return new List<SBInfo>();
		}

		public List<TBInfo> GetTBInfos(Guid meetingId, int raceNumber)
		{
			var meeting = this.GetMeetingById(meetingId);

			var fileName = FileHelper.FindFile(MainSettingsManager.Instance.Data.BetSelectorFolder,
				FileHelper.CreateTBDbfFileName(meeting.RaceDate), meeting.RaceDate.Year);

			if (!string.IsNullOrEmpty(fileName))
			{
				return TBInfoDao.GetData(fileName).FindAll(item => item.RaceNumber == raceNumber && item.Track == meeting.Track).ToList();
			}
			else return new List<TBInfo>();
		}

		/// <summary>
		/// Reads the meeting's F file into horse-keyed lists of past starts. When withAvBase is
		/// set, each start whose track SecondName is found in Tracks gets the AvBase value of that
		/// past race. A missing file gives an empty dictionary. The file is read again on every
		/// call.
		/// </summary>
		public Dictionary<string, List<HorseStats>> GetHorseStats(Guid meetingId, bool withAvBase = true)
		{
			var meeting = this.GetMeetingById(meetingId);

			var fileName = FileHelper.FindFile(MainSettingsManager.Instance.Data.BetSelectorFolder,
				FileHelper.CreateDbfFileName(meeting.TrackCode, meeting.RaceDate, FileType.F),
				meeting.RaceDate.Year);

			if (!string.IsNullOrEmpty(fileName))
			{
				var horseStats = HorseStatsDao.GetHorseStats(fileName);

				if (withAvBase)
				{
					foreach (var kvp in horseStats)
					{
						foreach (var val in kvp.Value)
						{
							var track = Tracks.FirstOrDefault(item => string.Compare(item.SecondName, val.Track, true, CultureInfo.InvariantCulture) == 0);

							if (track != null)
							{
								// Past starts name the track by SecondName, while AvBase keys use
								// the track Name, so the key is built from the matched track's
								// Name.
								var key = GetAvBaseDictKey(val.Date, val.RaceNumber, track.Name);

								if (AvBase.ContainsKey(key))
								{
									val.AvBase = Instance.AvBase[key].AvBase;
								}
							}
						}
					}
				}

				return horseStats;
			}

			return new Dictionary<string, List<HorseStats>>();
		}

		/// <summary>
		/// Loads a runner's past starts into HorseStatses the first time it is needed. Once the
		/// list holds any starts it is reused and the file is not read again. Comments are copied
		/// onto the starts from the day's comment file, matched by horse, track and date ticks.
		/// </summary>
		private static void FillHorseStats(MeetingInfo meeting, RaceHorseInfo raceHorseInfo, bool withComments = true)
		{
			if (raceHorseInfo.HorseStatses != null && raceHorseInfo.HorseStatses.Count > 0) return;

			var fileName = FileHelper.FindFile(MainSettingsManager.Instance.Data.BetSelectorFolder,
				FileHelper.CreateDbfFileName(meeting.TrackCode, meeting.RaceDate, FileType.F),
				meeting.RaceDate.Year);

			if (!string.IsNullOrEmpty(fileName))
			{
				var horseStats = HorseStatsDao.GetHorseStats(fileName);

				// The F file is keyed by lower-case horse name. A horse missing from the file
				// leaves HorseStatses as it was.
				var horse = raceHorseInfo.Horse.ToLower();

				if (horseStats.ContainsKey(horse))
				{
					raceHorseInfo.HorseStatses = horseStats[horse];
				}

				if (withComments)
				{
					var commentFile = FileHelper.FindFile(
						MainSettingsManager.Instance.Data.BetSelectorFolder, FileHelper.CreateCommentDbfFileName(meeting.RaceDate), meeting.RaceDate.Year);

					if (!string.IsNullOrEmpty(commentFile))
					{
						var comments = CommentInfoDao.GetComments(commentFile);

						foreach (var horseStat in raceHorseInfo.HorseStatses)
						{
							var comment = comments.FirstOrDefault(
								comment => string.Compare(horseStat.Horse, comment.Horse, true, CultureInfo.InvariantCulture) == 0 &&
										   string.Compare(horseStat.Track, comment.Track, true, CultureInfo.InvariantCulture) == 0 &&
										   horseStat.Date.Ticks == comment.Date.Ticks);

							if (comment != null)
							{
								horseStat.Comment = comment.Comment;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads a meeting's races from its R file and their runners from its H file, then sets
		/// each race's local start time from the track state. A meeting whose Races already hold
		/// any race is left alone. A meeting with no race rows is read again on each call.
		/// </summary>
		private void FillMeeting(MeetingInfo meeting)
		{
			if (meeting.Races != null && meeting.Races.Count > 0) return;

			var raceFileName = FileHelper.FindFile(MainSettingsManager.Instance.Data.BetSelectorFolder, FileHelper.CreateDbfFileName(meeting.TrackCode, meeting.RaceDate, FileType.R), meeting.RaceDate.Year);
			var raceHorseFileName = FileHelper.FindFile(MainSettingsManager.Instance.Data.BetSelectorFolder, FileHelper.CreateDbfFileName(meeting.TrackCode, meeting.RaceDate, FileType.H), meeting.RaceDate.Year);

			if (!string.IsNullOrEmpty(raceFileName))
			{
				meeting.Races.AddRange(RaceInfoDao.GetRaces(raceFileName));
			}

			if (meeting.Races != null && !string.IsNullOrEmpty(raceHorseFileName))
			{
				var raceHorseInfos = RaceHorseInfoDao.GetRaceHorseInfos(raceHorseFileName);

				var state = GetTrackByName(meeting.Track)?.State;

				for (int index = 0; index < meeting.Races.Count; index++)
				{
					// The race time is converted with the meeting date and the state of the track
					// found by name. A track that is not found passes a null state.
					meeting.Races[index].Time = DateTimeHelper.ConvertToLocal(meeting.Races[index].DateTime, new DateTime(meeting.Ticks), state);

					if (raceHorseInfos.ContainsKey(meeting.Races[index].RaceNumber))
					{
						for (var j = 0; j < raceHorseInfos[meeting.Races[index].RaceNumber].Count; j++)
						{
							if (raceHorseInfos[meeting.Races[index].RaceNumber][j].RaceNumber == meeting.Races[index].RaceNumber)
							{
								// Scratching gets the runner's tab number when the race's
								// scratching list contains it, or 0 when it does not, since 0 is
								// the default for the list's element type. The checks elsewhere
								// rely on Scratching > 0 meaning scratched.
								var scratching = meeting.Races[index].Scratching.FirstOrDefault(item => item == raceHorseInfos[meeting.Races[index].RaceNumber][j].TabNo);

								raceHorseInfos[meeting.Races[index].RaceNumber][j].Scratching = scratching;
							}
						}

						// The runners are appended, so this must run only once per meeting. The
						// early return at the top of the method ensures that.
						meeting.Races[index].RaceHorseInfos.AddRange(raceHorseInfos[meeting.Races[index].RaceNumber]);
					}
				}
			}
		}

		/// <summary>
		/// Like the other track and class lookups below, this returns the first entry whose field
		/// equals the text ignoring case, in the invariant culture, or null when none does.
		/// </summary>
		public TrackInfo GetTrackByName(string name)
		{
			return Tracks.FirstOrDefault(item => string.Compare(item.Name, name, true, CultureInfo.InvariantCulture) == 0);
		}

		public ClassInfo GetClassByName(string name)
		{
			return Classes.FirstOrDefault(item => string.Compare(item.FullName, name, true, CultureInfo.InvariantCulture) == 0);
		}

		public TrackInfo GetTrackBySecondName(string secondName)
		{
			return Tracks.FirstOrDefault(item => string.Compare(item.SecondName, secondName, true, CultureInfo.InvariantCulture) == 0);
		}

		public TrackInfo GetTrackByCode(string code)
		{
			return Tracks.FirstOrDefault(item => string.Compare(item.Code, code, true, CultureInfo.InvariantCulture) == 0);
		}

		/// <summary>
		/// Extends a horse's list of starts by following it backwards through earlier meetings. The
		/// newest-appended start gives a track SecondName and a date. That meeting's F file then
		/// supplies the horse's starts there, with comments attached, and they are appended to the
		/// list. The walk stops as soon as a track, meeting, file or horse entry is not found.
		/// </summary>
		private void GetAllHorseStats(List<HorseStats> starts)
		{
			if (starts.Count > 0)
			{
				// The horse key is taken from the first start and is used for every meeting along
				// the walk.
				var key = starts[0].Horse.ToLower();

				while (true)
				{
					var item = starts.Last();

					var track = this.GetTrackBySecondName(item.Track);

					if (track == null) return;

					var meetingInfo = this.GetMeetingByTicksAndName(item.DateTicks, track.Name);

					if (meetingInfo == null) return;
					
					var fileName = FileHelper.FindFile(MainSettingsManager.Instance.Data.BetSelectorFolder,
						FileHelper.CreateDbfFileName(meetingInfo.TrackCode, meetingInfo.RaceDate, FileType.F),
						meetingInfo.RaceDate.Year);

					if (string.IsNullOrEmpty(fileName)) return;

					var horseStats = HorseStatsDao.GetHorseStats(fileName);

					if (!horseStats.ContainsKey(key)) return;

					var horseStatses = horseStats[key];

					var commentFile = FileHelper.FindFile(
						MainSettingsManager.Instance.Data.BetSelectorFolder, FileHelper.CreateCommentDbfFileName(meetingInfo.RaceDate), meetingInfo.RaceDate.Year);

					if (!string.IsNullOrEmpty(commentFile))
					{
						var comments = CommentInfoDao.GetComments(commentFile);

						foreach (var horseStat in horseStatses)
						{
							var comment = comments.FirstOrDefault(
								comment => string.Compare(horseStat.Horse, comment.Horse, true, CultureInfo.InvariantCulture) == 0 &&
										   string.Compare(horseStat.Track, comment.Track, true, CultureInfo.InvariantCulture) == 0 &&
										   horseStat.Date.Ticks == comment.Date.Ticks);

							if (comment != null)
							{
								horseStat.Comment = comment.Comment;
							}
						}
					}

					starts.AddRange(horseStatses);
				}
			}
		}

		/// <summary>
		/// Picks the rating row for the track, class and weekday. The weekday name is formatted in
		/// the invariant culture, for example "Saturday". A track not in Tracks yields an empty
		/// source list and so null.
		/// </summary>
		public RaceRatingInfo GetActualRaceRating(long date, string track, string raceClass)
		{
			var dateTime = new DateTime(date);

			var raceRatingInfos = this.GetSourceRaceRatingInfo(track);

			if (raceRatingInfos == null) return null;

			return raceRatingInfos.FirstOrDefault(item =>
				string.Compare(item.Track, track, true, CultureInfo.InvariantCulture) == 0 &&
				string.Compare(item.Class, raceClass, true, CultureInfo.InvariantCulture) == 0 && string.Compare(item.DayOfWeek, dateTime.ToString("dddd", CultureInfo.InvariantCulture), true,
					CultureInfo.InvariantCulture) == 0);
		}

		/// <summary>
		/// Uses the stored rating when there is one with a non-zero RaceStrength. Otherwise it
		/// computes the strength through GetRaceStrength and saves the result, so the next call
		/// reads the stored value.
		/// </summary>
		public RaceRating CalculateGetRaceRating(long date, string track, int raceNumber)
		{
			var result = RaceRatingDao.Get(date, track, raceNumber);

			if (result == null || result.RaceStrength.Equals(0))
			{
				// Calculate
				result = GetRaceStrength(date, track, raceNumber);

				if (result != null) RaceRatingDao.Save(result);
			}

			return result;
		}

		/// <summary>
		/// Returns one runner's past starts, followed back through earlier meetings, with AvBase
		/// values filled and a marker row after each start that came after a break. A runner id not
		/// found in the race, or a race that is filtered out, gives an empty list.
		/// </summary>
		public List<HorseStats> GetHorseStatsByMeetingId(Guid id, int raceNumber, Guid raceHorseId, string horseName)
		{
			var info = this.GetRaceHorseInfosByMeetingId(id, raceNumber).FirstOrDefault(item => item.Id == raceHorseId);

			if (info != null)
			{
				// The count is read before FillHorseStats runs, so the runner's HorseStatses must
				// already be a non-null list here.
				if (info.HorseStatses.Count == 0)
				{
					FillHorseStats(this.GetMeetingById(id), info);
				}

				// The horse name must match exactly, including case.
				var innerResult = info.HorseStatses.FindAll(item => item.Horse == horseName);

				this.GetAllHorseStats(innerResult);

				var result = new List<HorseStats>();

				for (int i = 0; i < innerResult.Count; i++)
				{
					var track = Tracks.FirstOrDefault(item => string.Compare(item.SecondName, innerResult[i].Track, true, CultureInfo.InvariantCulture) == 0);

					if (track != null)
					{
						var key = GetAvBaseDictKey(innerResult[i].Date, innerResult[i].RaceNumber, track.Name);

						if (AvBase.ContainsKey(key))
						{
							innerResult[i].AvBase = Instance.AvBase[key].AvBase;
						}
					}

					result.Add(innerResult[i]);

					// Gaps are split into bands: 31–41 days is Freshened, 42–55 is Let Up and
					// 56–2000 is Spell. A start with DaysInt 45 gets a Let Up row. Gaps of 30 days
					// or less, or over 2000, add nothing. Each marker is dated one tick before its
					// start so a sort by date keeps it next to that start.
					var days = innerResult[i].DaysInt;

					if (days > 30 && days <= 41)
					{
						result.Add(new HorseStats
						{
							Date = new DateTime(innerResult[i].Date.Ticks - 1),
							BreakType = BreakType.Freshened,
							DateDisplay = "----- Freshened ------"
						});
					}

					if (days > 41 && days <= 55)
					{
						result.Add(new HorseStats
						{
							Date = new DateTime(innerResult[i].Date.Ticks - 1),
							BreakType = BreakType.LetUp,
							DateDisplay = "------ Let Up --------"

						});
					}

					if (days > 55 && days <= 2000)
					{
						result.Add(new HorseStats
						{
							Date = new DateTime(innerResult[i].Date.Ticks - 1),
							BreakType = BreakType.Spell,
							DateDisplay = "------- Spell --------"
						});
					}
				}

				return result;
			}

			return new List<HorseStats>();
		}

		/// <summary>
		/// Takes the first runner of the unfiltered race whose Horse equals the name exactly and
		/// stamps it with the meeting's track. Returns a new empty RaceHorseInfo when there is
		/// none.
		/// </summary>
		public RaceHorseInfo GetRaceHorseInfosByMeetingIdForHorse(Guid id, int raceNumber, string horseName)
		{
			var meetingInfo = this.GetMeetingById(id);

			var info = this.GetRaceHorseInfosByMeetingId(id, raceNumber).FirstOrDefault(item => item.Horse == horseName);

			if (info != null) info.Track = meetingInfo.Track;

			return info ?? new RaceHorseInfo();
		}

		public RaceHorseInfo GetFirstRaceHorseInfosByMeetingId(Guid id, int raceNumber)
		{
			var meetingInfo = this.GetMeetingById(id);

			var info = this.GetRaceHorseInfosByMeetingId(id, raceNumber).FirstOrDefault();

			if (info != null) info.Track = meetingInfo.Track;

			return info ?? new RaceHorseInfo();
		}

		/// <summary>
		/// Calls the per-set overload once for each of PR1 to PR10, the same names LoadUserRatings
		/// uses as keys.
		/// </summary>
		public Dictionary<string, List<Statistics>> GetUserRatingsByRaceHorseInfos(List<RaceHorseInfo> raceHorseInfos, DateTime date)
		{
			var result = new Dictionary<string, List<Statistics>>();

			result.Add("PR1", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR1"));
			result.Add("PR2", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR2"));
			result.Add("PR3", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR3"));
			result.Add("PR4", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR4"));
			result.Add("PR5", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR5"));
			result.Add("PR6", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR6"));
			result.Add("PR7", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR7"));
			result.Add("PR8", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR8"));
			result.Add("PR9", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR9"));
			result.Add("PR10", this.GetUserRatingsByRaceHorseInfos(raceHorseInfos, date, "PR10"));

			return result;
		}

		/// <summary>
		/// Collects, for each runner, the rows of one rating set whose DATE ticks equal the given
		/// date exactly, so a date with a time part matches only rows carrying that same time.
		/// </summary>
		public List<Statistics> GetUserRatingsByRaceHorseInfos(List<RaceHorseInfo> raceHorseInfos, DateTime date, string ratingName)
		{
			var innerResult = new List<Statistics>();

			var horses = raceHorseInfos.Select(item => item.Horse.ToLower());

			foreach (var horse in horses)
			{
				// A failed load or ClearData leaves UserRatings empty, so a missing ratingName
				// finds nothing.
				if (this.UserRatings.TryGetValue(ratingName, out var ratings) && ratings.ContainsKey(horse))
				{
					var horseRatings = ratings[horse];

					foreach (var item in horseRatings)
					{
						if (item.DATE.Ticks == date.Ticks)
						{
							innerResult.Add(item);
						}
					}
				}
			}

			return innerResult;
		}

		/// <summary>
		/// Rates how far the best runner stands clear. The top two MR values give mrrs as a
		/// percentage gap, and the top two MRMultiple values give mrbs the same way. Fewer than two
		/// statistic rows for the day give 0 for both.
		/// </summary>
		public void CalculateMRRS(Guid meetingId, List<RaceHorseInfo> raceHorseInfos, long ticks, out double mrrs, out double mrbs)
		{
			var stats = this.GetStatisticsByRaceHorseInfos(raceHorseInfos, ticks);

			if (stats.Count < 2)
			{
				mrrs = 0;

				mrbs = 0;

				return;
			}

			var horseStats = this.GetHorseStats(meetingId);

			var mrValues = new List<double>();
			var mrMultipleValues = new List<double>();

			foreach (var item in stats)
			{
				var key = item.Horse.ToLower();

				if (horseStats.ContainsKey(key))
				{
					// FIN is overwritten on the statistic row itself with the finish of the
					// horse's first start in the meeting's F file, or with 0 when the horse has an
					// empty list there.
					item.FIN = horseStats[key].Count > 0 ? horseStats[key][0].Fin : 0;
				}

				mrValues.Add(StatisticsHelper.MR(item.MPR, item.RP, item.FIN, item.BSR, item.LSR, item.ADR));

				mrMultipleValues.Add(StatisticsHelper.MRMultiple(item.MPR, item.RP, item.FIN,  item.BSR, item.LSR, item.ADR));
			}

			mrValues = mrValues.OrderByDescending(item => item).ToList();

			mrMultipleValues = mrMultipleValues.OrderByDescending(item => item).ToList();

			// With top values 80 and 60 the gap is (80 - 60) / 80 * 100 = 25. A top value of 0
			// gives 0 to avoid dividing by it.
			mrrs = mrValues[0].Equals(0) ? 0 : Math.Round((mrValues[0] - mrValues[1]) / mrValues[0] * 100, 2);

			mrbs = mrMultipleValues[0].Equals(0) ? 0 : Math.Round((mrMultipleValues[0] - mrMultipleValues[1]) / mrMultipleValues[0] * 100, 2);
		}

		/// <summary>
		/// Returns the statistic rows of each runner dated on the same calendar day as ticks,
		/// ignoring the time part. Names are trimmed and lower-cased before lookup.
		/// </summary>
		public List<Statistics> GetStatisticsByRaceHorseInfos(List<RaceHorseInfo> raceHorseInfos, long ticks)
		{
			var innerResult = new List<Statistics>();

			var dateTime = new DateTime(ticks);

			var horses = raceHorseInfos.Select(item => item.Horse.Trim().ToLower());

			foreach (var horse in horses)
			{
				List<Statistics> inner;

				// A miss on the direct key falls back to a scan that normalises each stored key
				// the same way, so keys kept with other case or spacing are still found.
				if (!this.Statistics.TryGetValue(horse, out inner))
				{
					foreach (var kvp in this.Statistics)
					{
						if (kvp.Key.Trim().ToLower() == horse)
						{
							inner = kvp.Value;

							break;
						}
					}
				}

				if (inner != null)
				{
					foreach (var item in inner)
					{
						if (item.DATE.Date == dateTime.Date)
						{
							innerResult.Add(item);
						}
					}
				}
			}

			return innerResult;
		}

		/// <summary>
		/// Draws from the filtered race list, so a race that FilterRaces marked Filtered yields an
		/// empty list.
		/// </summary>
		public List<RaceHorseInfo> GetRaceHorseInfosByMeetingId(Guid id, int raceNumber)
		{
			var raceInfo = this.GetRaceInfosByMeetingId(id).FirstOrDefault(item => item.RaceNumber == raceNumber);

			return raceInfo != null ? raceInfo.RaceHorseInfos : new List<RaceHorseInfo>();
		}

		/// <summary>
		/// Fills the meeting if needed and returns only races with Filtered false. The flags are
		/// whatever FilterRaces last set, so the same call can return different races after the
		/// filter settings change.
		/// </summary>
		public List<RaceInfo> GetRaceInfosByMeetingId(Guid id)
		{
			MeetingInfo meetingInfo;

			if (Meetings.TryGetValue(id, out meetingInfo))
			{
				FillMeeting(meetingInfo);

				return meetingInfo.Races.Where(item => item.Filtered == false).ToList();
			}

			return new List<RaceInfo>();
		}

		/// <summary>
		/// Walks dates oldest first and stores winner times for each date from WinnerTimeLastDate
		/// on. WinnerTimeLastDate moves forward after each date that saves rows, so a later run
		/// resumes near where this one stopped. Progress is reported once per date, before the
		/// cancellation check.
		/// </summary>
		public void GetAllWinnerTimes(BackgroundWorker bw)
		{
			var progress = 0;

			foreach (var kvp in MeetingsByDate.OrderBy(item => item.Key))
			{
				bw.ReportProgress(progress++);

				if (bw.CancellationPending)
				{
					break;
				}

				// The date equal to WinnerTimeLastDate is processed again, since only earlier
				// dates are skipped.
				if (kvp.Key < MainSettingsManager.Instance.Data.WinnerTimeLastDate)
				{
					continue;
				}

				var raceRatings = this.GetWinnerTimes(kvp.Key);

				if (raceRatings != null && raceRatings.Count > 0)
				{
					RaceRatingDao.Save(raceRatings);

					MainSettingsManager.Instance.Data.WinnerTimeLastDate = kvp.Key;
				}
			}
		}

		/// <summary>
		/// Walks dates newest first and, for each meeting, averages stored winner times by track,
		/// class and distance, then saves the averages. Only races on good, fast or firm going
		/// count. The walk stops after the first date older than 730 days has been handled, or on
		/// cancellation.
		/// </summary>
		public void GetAverageTimes(BackgroundWorker bw)
		{
			var progress = 0;

			var startDate = DateTime.Now.Ticks - new TimeSpan(730, 0, 0, 0).Ticks;

			var loggedClasses = new Dictionary<string, string>();

			foreach (var kvp in MeetingsByDate.OrderByDescending(item => item.Key))
			{
				bw.ReportProgress(progress++);

				if (bw.CancellationPending)
				{
					break;
				}

				foreach (var meetingInfo in kvp.Value)
				{
					var averageTimes = new List<RaceAverageTimeInfo>();

					FillMeeting(meetingInfo);

					foreach (var race in meetingInfo.Races)
					{
						var going = race.Going.ToLower();

						// Every other going, such as soft or heavy, is skipped, so the averages
						// come only from races on those three goings.
						if (!going.Contains("good") && !going.Contains("fast") && !going.Contains("firm")) continue;

						var raceClass = this.GetClassByName(race.ClassOfRace);

						// Class names not found in Classes fall back to a built short name when
						// they hold a space and mention Restricted or Benchmark. "Benchmark 70"
						// becomes BM70 from the second word. Any other unknown class is written
						// once per run to class_error.txt in the working folder, and that race is
						// skipped.
						if (raceClass == null)
						{
							bool classMatched = false;

							if (race.ClassOfRace.Contains("Restricted") && race.ClassOfRace.Contains(" "))
							{
								raceClass = new ClassInfo
								{
									FullName = race.ClassOfRace, 
									ShortName = string.Format("RST{0}", race.ClassOfRace.Split(' ')[1])
								};

								classMatched = true;
							}

							if (race.ClassOfRace.Contains("Benchmark") && race.ClassOfRace.Contains(" "))
							{
								raceClass = new ClassInfo
								{
									FullName = race.ClassOfRace,
									ShortName = string.Format("BM{0}", race.ClassOfRace.Split(' ')[1])
								};

								classMatched = true;
							}

							if (!classMatched)
							{
								if (!loggedClasses.ContainsKey(race.ClassOfRace))
								{
									loggedClasses.Add(race.ClassOfRace, race.ClassOfRace);

									using (var file = new StreamWriter("class_error.txt", true))
									{
										file.WriteLine(race.ClassOfRace);
									}
								}
								
								continue;
							}
						}

						// Times of 0 or below are left out of the average, and Count records how
						// many times were used.
						var raceRating = RaceRatingDao.Get(meetingInfo.Track, raceClass.ShortName, race.Distance);

						double sum = 0;

						var counter = 0;

						if (raceRating.Count > 0)
						{
							foreach (var rr in raceRating)
							{
								if (rr.RT > 0)
								{
									sum += rr.RT;
									counter++;
								}
							}

							sum = counter > 0 ? sum/counter : 0;

							if (sum > 0)
							{
								// Within one meeting, only the first average for a given track,
								// class and distance is kept.
								var inner =
									averageTimes.FirstOrDefault(
										item =>
										item.Track == meetingInfo.Track &&
										item.Class == raceClass.ShortName && item.Distance == race.Distance);

								if (inner == null)
									averageTimes.Add(new RaceAverageTimeInfo
									{
										AverageTime = Math.Round(sum, 2),
										Track = meetingInfo.Track,
										Class = raceClass.ShortName,
										Distance = race.Distance,
										Count = counter
									});
							}
						}
						
					}

					if (averageTimes != null && averageTimes.Count > 0)
					{
						RaceRatingDao.SaveAverageTimes(averageTimes);

						MainSettingsManager.Instance.Data.AverageTimeLastDate = kvp.Key;
					}
				}

				// The check comes after the date is processed, so the first date older than the
				// limit is still averaged.
				if (kvp.Key < startDate)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Computes and saves race strengths for each date between startDate and endDate inclusive,
		/// oldest first, and advances RaceStrengthLastDate after each date that yields rows.
		/// Cancellation is checked before progress is reported.
		/// </summary>
		public void CalculateAllRaceStrength(BackgroundWorker bw, long startDate, long endDate)
		{
			var progress = 0;

			foreach (var kvp in MeetingsByDate.OrderBy(item => item.Key))
			{
				if (bw.CancellationPending)
				{
					break;
				}

				bw.ReportProgress(progress++);

				if (kvp.Key < startDate || kvp.Key > endDate) continue;

				var raceRatings = this.CalculateRaceStrength(kvp.Key);

				if (raceRatings != null && raceRatings.Count > 0)
				{
					RaceRatingDao.Save(raceRatings);

					MainSettingsManager.Instance.Data.RaceStrengthLastDate = kvp.Key;
				}
			}
		}

		/// <summary>
		/// Computes strengths for every race of the given track on that date and returns the one
		/// whose race number matches, or null.
		/// </summary>
		public RaceRating GetRaceStrength(long date, string track, int raceNumber)
		{
			return this.CalculateRaceStrength(date, track).FirstOrDefault(item => string.Compare(item.Track, track, true, CultureInfo.InvariantCulture) == 0 && item.RaceNumber == raceNumber);
		}

		/// <summary>
		/// Finds the rating row whose ARAPI equals the strength, stepping down by 0.1 until a match
		/// is found or the value falls below 0. With 53.5 unmatched and 53.4 present, rows for 53.4
		/// are taken and the one with the lowest ARS is returned. Rounding after each step keeps
		/// values like 53.4 exact enough for the equality test.
		/// </summary>
		private RaceRatingInfo FindARS(double raceStrength, List<RaceRatingInfo> raceRatingInfos)
		{
			if (raceRatingInfos.Count == 0) return null;

			var target = new List<RaceRatingInfo>();

			while (target.Count == 0 && raceStrength >= 0)
			{
				target = raceRatingInfos.Where(item => item.ARAPI.Equals(raceStrength)).ToList();

				raceStrength -= 0.1;

				raceStrength = Math.Round(raceStrength, 1);
			}
			
			target = target.OrderBy(item => item.ARS).ToList();

			return target.Count > 0 ? target[0] : null;
		}

		/// <summary>
		/// Chooses the rating table by the track's state: NZ, HK, Singapore, or the Australian
		/// table for any other state. A track not in Tracks gives an empty list.
		/// </summary>
		private List<RaceRatingInfo> GetSourceRaceRatingInfo(string track)
		{
			var trackInfo = this.GetTrackByName(track);

			var result = new List<RaceRatingInfo>();

			if (trackInfo != null)
			{
				switch (trackInfo.State)
				{
					case "NZ":
						result = NZRaceRatingInfo;
						break;
					case "HK":
						result = HKRaceRatingInfo;
						break;
					case "Singapore":
						result = SGPRaceRatingInfo;
						break;
					default:
						result = AustraliaRaceRatingInfo;
						break;
				}
			}

			return result;
		}

		private RaceRatingInfo GetARS(string track, double raceStrength)
		{
			return this.FindARS(raceStrength, this.GetSourceRaceRatingInfo(track));
		}

		/// <summary>
		/// Returns the day's variant at one track, the mean of each stored race time as a
		/// percentage of its class and distance average, rounded to one decimal. Races of 105 and
		/// 99 percent give 102.0. With no usable averages the result is 0. speedRating is set for
		/// the chosen race from the "Open" class average at its distance.
		/// </summary>
		public double CalculateDailyVariant(long date, string track, int raceNumber, out double speedRating)
		{
			speedRating = 0;

			var list = RaceRatingDao.Get(date, track);

			double sum = 0;

			var counter = 0;

			foreach (var item in list)
			{
				if ((item.Class == null) || (item.Track == null) || (item.Distance == 0)) continue;

				var averageTime = RaceRatingDao.GetAverageTime(item.Track, item.Class, item.Distance);

				if (averageTime != null && averageTime.AverageTime > 0)
				{
					sum += (item.RT/averageTime.AverageTime)*100;

					counter++;
				}

				if (item.RaceNumber == raceNumber)
				{
					var openAverageTime = RaceRatingDao.GetAverageTime(item.Track, "Open", item.Distance);

					if (openAverageTime != null && openAverageTime.AverageTime > 0)
					{
						// The race time is scaled by 1.02 before the comparison. An open average
						// of 71.4 with a time of 72 gives 71.4 / 73.44 = 97.2, so speedRating =
						// 100 + (100 - 97.2) * 10 = 128. A time of 70 gives 100 and so a rating of
						// 100.
						var perc = Math.Round(openAverageTime.AverageTime/(item.RT*1.02)*100, 1);

						speedRating = Math.Round(100 + (100 - perc) * 10);
					}
				}
			}

			if (counter > 0)
			{
				sum = Math.Round(sum/counter, 1);
			}

			return sum;
		}

		/// <summary>
		/// Builds one rating row per winner, meaning each start with Fin 1 in the F files of the
		/// date's meetings. AvBase lookup is switched off because these rows do not use it. Winners
		/// whose track SecondName is not in Tracks are dropped.
		/// </summary>
		public List<RaceRating> GetWinnerTimes(long date)
		{
			if (!MeetingsByDate.ContainsKey(date)) return new List<RaceRating>();

			var result = new List<RaceRating>();

			var meetings = MeetingsByDate[date];

			for (int i = 0; i < meetings.Count; i++)
			{
				var horseStats = this.GetHorseStats(meetings[i].Id, false).Values.SelectMany(c => c).Where(item => item.Fin == 1).ToList();

				for (int j = 0; j < horseStats.Count; j++)
				{
					var track = this.GetTrackBySecondName(horseStats[j].Track);

					if (track != null)
					{
						result.Add(new RaceRating
						{
							Date = horseStats[j].DateTicks,
							RaceNumber = horseStats[j].RaceNumber,
							Track = track.Name,
							RT = horseStats[j].Time,
							ST = horseStats[j].STIME,
							Class = horseStats[j].CLASS,
							Horse = horseStats[j].Horse,
							Distance = horseStats[j].Distance,
							TrackCondition = horseStats[j].G,
							Age = horseStats[j].Age,
							Rest = horseStats[j].REST,
							Margin = horseStats[j].Marg
						});
					}
				}
			}

			return result;
		}

		/// <summary>
		/// For each unfiltered race of the date, optionally limited to one track, drops the lowest
		/// and highest APISort among unscratched runners and averages the rest. APISort 40000,
		/// 52000, 55000 and 61000 average 53500 and, divided by 1000, give 53.5, which FindARS
		/// turns into an ARS. With two or fewer runners nothing is left to average, so the value is
		/// 0.
		/// </summary>
		public List<RaceRating> CalculateRaceStrength(long date, string track = null)
		{
			if (!MeetingsByDate.ContainsKey(date)) return new List<RaceRating>();

			var meetings = MeetingsByDate[date];

			var result = new List<RaceRating>();

			for (int i = 0; i < meetings.Count; i++)
			{
				if (!string.IsNullOrEmpty(track) && meetings[i].Track.ToLower() != track.ToLower()) continue;

				var raceInfos = this.GetRaceInfosByMeetingId(meetings[i].Id);

				for (var j = 0; j < raceInfos.Count; j++)
				{
					var raceHorseInfos = raceInfos[j].RaceHorseInfos.Where(item => item.Scratching == 0).OrderBy(item => item.APISort).ToList();

					double sum = 0;
					var counter = 0;

					for (var k = 0; k < raceHorseInfos.Count; k++)
					{
						if (k == 0 || k == raceHorseInfos.Count - 1) continue;

						sum += raceHorseInfos[k].APISort;

						counter++;
					}

					sum = counter > 0 ? Math.Round(sum/(counter*1000), 1) : 0;

					var raceRatingInfo = this.GetARS(meetings[i].Track, sum);

					result.Add(new RaceRating
					{
						Date = date,
						RaceNumber = raceInfos[j].RaceNumber,
						RaceStrength = raceRatingInfo != null ? raceRatingInfo.ARS : 0,
						Track = meetings[i].Track
					});
				}
			}

			return result;
		}

		public RaceInfo GetRaceInfoByMeetingIdAndRaceNumber(Guid id, int raceNumber)
		{
			return GetRaceInfosByMeetingId(id).FirstOrDefault(item => item.RaceNumber == raceNumber);
		}

		/// <summary>
		/// Returns the cached list itself, so changes to it change MeetingsByDate.
		/// </summary>
		public List<MeetingInfo> GetMeetingInfosByDate(long ticks)
		{
			if (MeetingsByDate.ContainsKey(ticks))
			{
				return MeetingsByDate[ticks];
			}

			return new List<MeetingInfo>();
		}

		/// <summary>
		/// Returns the numbered race from the first meeting of that date and track, matched without
		/// regard to case, filtered races included. Unknown dates, tracks or numbers give null.
		/// </summary>
		public RaceInfo GetRaceInfoByDateAndRaceNumber(long ticks, string track, int raceNumber)
		{
			if (MeetingsByDate.ContainsKey(ticks))
			{
				var meetingInfos = MeetingsByDate[ticks].Where(item => string.Compare(item.Track, track, true, CultureInfo.InvariantCulture) == 0).ToList();

				if (meetingInfos.Count > 0)
				{
					var meetingInfo = meetingInfos[0];

					FillMeeting(meetingInfo);

					return meetingInfo.Races.FirstOrDefault(item => item.RaceNumber == raceNumber);
				}
			}

			return null;
		}

		/// <summary>
		/// Reads the meeting menu sorted newest first and builds both indexes. By date, a track
		/// already listed for the same day, compared without regard to case, is not added again,
		/// while the Id dictionary keeps every meeting. Any exception, including one from a
		/// duplicate Id, is logged and both results come back empty.
		/// </summary>
		public Dictionary<Guid, MeetingInfo> LoadMeetings(out Dictionary<long, List<MeetingInfo>> meetingInfosByDate)
		{
			try
			{
				var meetingInfos = MeetingInfoDao.GetMeetings(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "MEETMENU.DBF")).OrderByDescending(item => item.RaceDate).ToList();

				meetingInfosByDate = new Dictionary<long, List<MeetingInfo>>();

				for (int i = 0; i < meetingInfos.Count; i++)
				{
					List<MeetingInfo> list;

					if (!meetingInfosByDate.TryGetValue(meetingInfos[i].RaceDate.Ticks, out list))
					{
						meetingInfosByDate.Add(meetingInfos[i].RaceDate.Ticks, new List<MeetingInfo>
						{
							meetingInfos[i]
						});
					}
					else
					{
						var meetingInfo =
							list.FirstOrDefault(item => string.Compare(item.Track, meetingInfos[i].Track, true, CultureInfo.InvariantCulture) == 0);

						if (meetingInfo == null)
						{
							list.Add(meetingInfos[i]);
						}
					}
				}

				return meetingInfos.ToDictionary(item => item.Id);
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			meetingInfosByDate = new Dictionary<long, List<MeetingInfo>>();

			return new Dictionary<Guid, MeetingInfo>();
		}

		public Dictionary<string, AvBaseInfo> LoadAvBaseInfos()
		{
			try
			{
				var res = new Dictionary<string, AvBaseInfo>();

				var items = AvBaseInfoDao.GetAvBaseInfos(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "AVBASE.DBF"));

				foreach (var item in items)
				{
					var key = GetAvBaseDictKey(item.Date, item.RaceNumber, item.Track);

					if (!res.ContainsKey(key))
					{
						res.Add(key, item);
					}
				}

				return res;
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return new Dictionary<string, AvBaseInfo>();
		}

		/// <summary>
		/// Builds the key from date ticks, race number and lower-case track with no separator. Race
		/// 3 at "Randwick" becomes the ticks followed by "3randwick".
		/// </summary>
		private string GetAvBaseDictKey(DateTime date, int raceNumber, string track)
		{
			return string.Format("{0}{1}{2}", date.Ticks, raceNumber, track.ToLower());
		} 

		public Dictionary<string, List<Statistics>> LoadStatistics()
		{
			try
			{
				return StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "blank.csv"));
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return new Dictionary<string, List<Statistics>>();
		}

		/// <summary>
		/// Each rating set comes from its own CSV in the BetSelector folder. If any one file fails,
		/// the whole result is logged away and replaced by an empty dictionary.
		/// </summary>
		public Dictionary<string, Dictionary<string, List<Statistics>>> LoadUserRatings()
		{
			try
			{
				var res = new Dictionary<string, Dictionary<string, List<Statistics>>>();

				res.Add("PR1",StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR1.csv")));
				res.Add("PR2", StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR2.csv")));
				res.Add("PR3", StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR3.csv")));
				res.Add("PR4", StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR4.csv")));
				res.Add("PR5", StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR5.csv")));
				res.Add("PR6", StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR6.csv")));
				res.Add("PR7", StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR7.csv")));
				res.Add("PR8", StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR8.csv")));
				res.Add("PR9", StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR9.csv")));
				res.Add("PR10", StatisticsDao.GetStatistics(Path.Combine(MainSettingsManager.Instance.Data.BetSelectorFolder, "ratings plus_PR10.csv")));

				return res;
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return new Dictionary<string, Dictionary<string, List<Statistics>>>();
		}

		/// <summary>
		/// LoadTrackInfos, LoadClassInfos and LoadRaceRatingInfos parse content strings passed in
		/// by the caller rather than files. Each logs its own failure and returns an empty list, so
		/// one bad input does not stop LoadData.
		/// </summary>
		public List<TrackInfo> LoadTrackInfos(string content)
		{
			try
			{
				return TrackInfoDao.GetData(content);
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return new List<TrackInfo>();
		}

		public List<ClassInfo> LoadClassInfos(string content)
		{
			try
			{
				return ClassInfoDao.GetData(content);
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return new List<ClassInfo>();
		}

		public List<RaceRatingInfo> LoadRaceRatingInfos(string content)
		{
			try
			{
				return RaceRatingDao.GetRaceRatingInfo(content);
			}
			catch (Exception ex)
			{
				Logger.Log(ex);
			}

			return new List<RaceRatingInfo>();
		}

		/// <summary>
		/// The first read of this property or of Meetings loads both from disk. A null field
		/// triggers loading, while an empty one does not, so after ClearData nothing reloads until
		/// LoadData runs.
		/// </summary>
		public Dictionary<long, List<MeetingInfo>> MeetingsByDate
		{
			get
			{
				if (_meetingsByDate == null)
				{
					Dictionary<long, List<MeetingInfo>> inner;

					_meetings = LoadMeetings(out inner);

					_meetingsByDate = inner;
				}

				return _meetingsByDate;
			}
			set
			{
				_meetingsByDate = value;
			}
		}

		public Dictionary<Guid, MeetingInfo> Meetings
		{
			get
			{
				if (_meetings == null)
				{
					Dictionary<long, List<MeetingInfo>> inner;

					_meetings = LoadMeetings(out inner);

					_meetingsByDate = inner;
				}

				return _meetings;
			}
			set
			{
				_meetings = value;
			}
		}

		/// <summary>
		/// Statistics, UserRatings and AvBase follow the same pattern: the first read loads from
		/// disk when the field is null, and the setter replaces the field outright.
		/// </summary>
		public Dictionary<string, List<Statistics>> Statistics
		{
			get
			{
				if (_statistics == null)
				{
					_statistics = LoadStatistics();
				}

				return _statistics;
			}
			set
			{
				_statistics = value;
			}
		}

		public Dictionary<string, Dictionary<string, List<Statistics>>> UserRatings
		{
			get
			{
				if (_userRatings == null)
				{
					_userRatings = LoadUserRatings();
				}

				return _userRatings;
			}
			set
			{
				_userRatings = value;
			}
		}

		public Dictionary<string, AvBaseInfo> AvBase
		{
			get
			{
				if (_avBase == null)
				{
					_avBase = LoadAvBaseInfos();
				}

				return _avBase;
			}
			set
			{
				_avBase = value;
			}
		}

		public List<TrackInfo> Tracks { get; set; }

		public List<ClassInfo> Classes { get; set; }
		
		public List<RaceRatingInfo> AustraliaRaceRatingInfo { get; set; }

		public List<RaceRatingInfo> NZRaceRatingInfo { get; set; }

		public List<RaceRatingInfo> HKRaceRatingInfo { get; set; }

		public List<RaceRatingInfo> SGPRaceRatingInfo { get; set; }

		/// <summary>
		/// Static, so it is shared by every caller of the single instance. LoadData checks it to
		/// skip repeat loads, and ClearData resets it.
		/// </summary>
		public static bool IsDataLoaded { get; set; }

		/// <summary>
		/// Replaces every collection with an empty one rather than null, so the lazy getters do not
		/// reload from disk. IsDataLoaded is reset so the next LoadData call reads everything
		/// again.
		/// </summary>
		public void ClearData()
		{
			IsDataLoaded = false;

			Meetings = new Dictionary<Guid, MeetingInfo>();

			Statistics = new Dictionary<string, List<Statistics>>();

			UserRatings = new Dictionary<string, Dictionary<string, List<Statistics>>>();

			AvBase = new Dictionary<string, AvBaseInfo>();

			Tracks = new List<TrackInfo>();

			Classes = new List<ClassInfo>();

			AustraliaRaceRatingInfo = new List<RaceRatingInfo>();

			NZRaceRatingInfo = new List<RaceRatingInfo>();

			HKRaceRatingInfo = new List<RaceRatingInfo>();

			SGPRaceRatingInfo = new List<RaceRatingInfo>();

			MeetingsByDate = new Dictionary<long, List<MeetingInfo>>();
		}

		/// <summary>
		/// Loads meetings first, then the other nine sources at once through Parallel.Invoke, each
		/// into its own local. The properties are assigned only after all loaders finish, so no
		/// reader sees a half-built collection from this method. Does nothing while IsDataLoaded is
		/// set.
		/// </summary>
		public void LoadData(string tracks, string australia, string nz, string hk, string sgp, string classes)
		{
			if (IsDataLoaded) return;

			Dictionary<long, List<MeetingInfo>> meetingInfosByDate;

			Meetings = LoadMeetings(out meetingInfosByDate);

			MeetingsByDate = meetingInfosByDate;

			Dictionary<string, List<Statistics>> stats = null;

			Dictionary<string, Dictionary<string, List<Statistics>>> userRatings = null;

			List<TrackInfo> trackInfos = null;

			List<ClassInfo> classInfos = null;

			List<RaceRatingInfo> ausRating = null;

			List<RaceRatingInfo> nzRating = null;

			List<RaceRatingInfo> hkRating = null;

			List<RaceRatingInfo> sgpRating = null;

			Dictionary<string, AvBaseInfo> avBase = null;

			Parallel.Invoke(
			() => { stats = LoadStatistics(); },
			() => { userRatings = LoadUserRatings(); },
			() => { trackInfos = LoadTrackInfos(tracks); },
			() => { classInfos = LoadClassInfos(classes); },
			() => { ausRating = LoadRaceRatingInfos(australia); },
			() => { nzRating = LoadRaceRatingInfos(nz); },
			() => { hkRating = LoadRaceRatingInfos(hk); },
			() => { sgpRating = LoadRaceRatingInfos(sgp); },
			() => { avBase = LoadAvBaseInfos(); }
			);

			Statistics = stats;

			UserRatings = userRatings;

			Tracks = trackInfos;

			Classes = classInfos;

			AustraliaRaceRatingInfo = ausRating;

			NZRaceRatingInfo = nzRating;

			HKRaceRatingInfo = hkRating;

			SGPRaceRatingInfo = sgpRating;

			AvBase = avBase;
			
			IsDataLoaded = true;
		} 

		/// <summary>
		/// Weather entries keyed by strings that FindWeatherInfo searches for a date-ticks
		/// substring and a track-name substring. GetWeatherOnline creates and fills it.
		/// </summary>
		public Dictionary<string, WeatherInfo> Weather { get; set; }

		/// <summary>
		/// The track is lower-cased and two names are mapped to other names before matching. A key
		/// matches when it contains both the ticks text and that track text. The match is
		/// case-sensitive, so only keys holding the track in lower case can match. The first
		/// matching key in enumeration order wins.
		/// </summary>
		private WeatherInfo FindWeatherInfo(long ticks, string track)
		{
			if (Weather != null)
			{
				track = track.ToLower();

				if (track == "belmont park")
				{
					track = "belmont";
				}

				if (track == "sandown")
				{
					track = "ladbrokes park hillside";
				}
				
				foreach (var kvp in Weather)
				{
					if (kvp.Key.Contains(ticks.ToString(CultureInfo.InvariantCulture)) && kvp.Key.Contains(track))
					{
						return kvp.Value;
					}
				}
			}

			return null;
		}

		public WeatherInfo GetWeather(Guid meetingId)
		{
			var meeting = this.GetMeetingById(meetingId);

			if (meeting != null)
			{
				return FindWeatherInfo(meeting.Ticks, meeting.Track);
			}

			return null;
		}

		/// <summary>
		/// Fetches weather for the track's state, merges it into Weather with new values replacing
		/// old ones under the same key, then searches it as GetWeather does. A track missing from
		/// Tracks gives null without fetching.
		/// </summary>
		public WeatherInfo GetWeatherOnline(Guid meetingId)
		{
			var meetingInfo = this.GetMeetingById(meetingId);

			if (meetingInfo != null)
			{
				var track = Tracks.FirstOrDefault(item => item.Name.ToLower() == meetingInfo.Track.ToLower());

				if (track != null)
				{
					if (Weather == null) Weather = new Dictionary<string, WeatherInfo>();
					
					var items = WeatherInfoDao.GetData(track.State);

					foreach (var kvp in items)
					{
						if (Weather.ContainsKey(kvp.Key))
						{
							Weather[kvp.Key] = kvp.Value;
						}
						else
						{
							Weather.Add(kvp.Key, kvp.Value);
						}
					}

					return FindWeatherInfo(meetingInfo.Ticks, meetingInfo.Track);
				}
			}

			return null;
		}

		/// <summary>
		/// Reads the jockey change file when it exists. Otherwise it returns an empty list.
		/// </summary>
		public List<JockeyChange> GetJockeyChanges()
		{
			if (File.Exists(FileHelper.CreateJockeyChangeFileName()))
			{
				return JockeyChangeDao.GetData(FileHelper.CreateJockeyChangeFileName());
			}

			return new List<JockeyChange>();
		}

		/// <summary>
		/// Returns 9.9 for a name missing from the dictionary. CalculateOtr treats 9.9 as no rate
		/// and replaces it with 5.
		/// </summary>
		public double GetJockeyTrainerRate(Dictionary<string, JockeyTrainerRate> dict, string name)
		{
			JockeyTrainerRate rate;

			if (dict.TryGetValue(name, out rate))
			{
				return rate.Rate;
			}

			return 9.9;
		}

		/// <summary>
		/// Maps each view mode to the matching rate dictionary held by RatesLoader. A mode without
		/// a case returns null, and GetJockeyTrainerRate then returns null.
		/// </summary>
		private Dictionary<string, JockeyTrainerRate> GetJockeyTrainerRateDict(JockeyTrainerRateViewMode mode)
		{
			switch (mode)
			{
				case JockeyTrainerRateViewMode.Jockey:
					return RatesLoader.Instance.JockeyRates;

				case JockeyTrainerRateViewMode.Trainer:
					return RatesLoader.Instance.TrainerRates;

				case JockeyTrainerRateViewMode.Trainer2yo:
					return RatesLoader.Instance.TrainerRates2yo;

				case JockeyTrainerRateViewMode.Trainer3yo:
					return RatesLoader.Instance.TrainerRates3yo;

				case JockeyTrainerRateViewMode.Trainer4yo:
					return RatesLoader.Instance.TrainerRates4yo;

				case JockeyTrainerRateViewMode.Trainer1st:
					return RatesLoader.Instance.TrainerRates1st;

				case JockeyTrainerRateViewMode.Trainer2nd:
					return RatesLoader.Instance.TrainerRates2nd;

				case JockeyTrainerRateViewMode.Trainer3rd:
					return RatesLoader.Instance.TrainerRates3rd;

				case JockeyTrainerRateViewMode.TrainerHt:
					return RatesLoader.Instance.TrainerRatesHtrp;

				case JockeyTrainerRateViewMode.Trainer4th:
					return RatesLoader.Instance.TrainerRates4th;

				case JockeyTrainerRateViewMode.TrainerNht:
					return RatesLoader.Instance.TrainerRatesNhtrp;

				case JockeyTrainerRateViewMode.TrainerColt:
					return RatesLoader.Instance.TrainerRatesColtrp;

				case JockeyTrainerRateViewMode.TrainerFilly:
					return RatesLoader.Instance.TrainerRatesFillyrp;

				case JockeyTrainerRateViewMode.TrainerGelding:
					return RatesLoader.Instance.TrainerRatesGeldingrp;

				case JockeyTrainerRateViewMode.TrainerHorse:
					return RatesLoader.Instance.TrainerRatesHorserp;

				case JockeyTrainerRateViewMode.TrainerMare:
					return RatesLoader.Instance.TrainerRatesMarerp;

				case JockeyTrainerRateViewMode.Trainer01150:
					return RatesLoader.Instance.TrainerRates01150rp;

				case JockeyTrainerRateViewMode.Trainer11511250:
					return RatesLoader.Instance.TrainerRates11511250rp;

				case JockeyTrainerRateViewMode.Trainer12511450:
					return RatesLoader.Instance.TrainerRates12511450rp;

				case JockeyTrainerRateViewMode.Trainer14511700:
					return RatesLoader.Instance.TrainerRates14511700rp;

				case JockeyTrainerRateViewMode.Trainer17012300:
					return RatesLoader.Instance.TrainerRates17012300rp;

				case JockeyTrainerRateViewMode.Trainer23009999:
					return RatesLoader.Instance.TrainerRates23009999rp;

				case JockeyTrainerRateViewMode.Jockey2yo:
					return RatesLoader.Instance.JockeyRates2yo;

				case JockeyTrainerRateViewMode.Jockey3yo:
					return RatesLoader.Instance.JockeyRates3yo;

				case JockeyTrainerRateViewMode.Jockey4yo:
					return RatesLoader.Instance.JockeyRates4yo;

				case JockeyTrainerRateViewMode.Jockey1st:
					return RatesLoader.Instance.JockeyRates1st;

				case JockeyTrainerRateViewMode.Jockey2nd:
					return RatesLoader.Instance.JockeyRates2nd;

				case JockeyTrainerRateViewMode.Jockey3rd:
					return RatesLoader.Instance.JockeyRates3rd;

				case JockeyTrainerRateViewMode.JockeyHt:
					return RatesLoader.Instance.JockeyRatesHtrp;

				case JockeyTrainerRateViewMode.Jockey4th:
					return RatesLoader.Instance.JockeyRates4th;

				case JockeyTrainerRateViewMode.JockeyNht:
					return RatesLoader.Instance.JockeyRatesNhtrp;

				case JockeyTrainerRateViewMode.JockeyColt:
					return RatesLoader.Instance.JockeyRatesColtrp;

				case JockeyTrainerRateViewMode.JockeyFilly:
					return RatesLoader.Instance.JockeyRatesFillyrp;

				case JockeyTrainerRateViewMode.JockeyGelding:
					return RatesLoader.Instance.JockeyRatesGeldingrp;

				case JockeyTrainerRateViewMode.JockeyHorse:
					return RatesLoader.Instance.JockeyRatesHorserp;

				case JockeyTrainerRateViewMode.JockeyMare:
					return RatesLoader.Instance.JockeyRatesMarerp;

				case JockeyTrainerRateViewMode.Jockey01150:
					return RatesLoader.Instance.JockeyRates01150rp;

				case JockeyTrainerRateViewMode.Jockey11511250:
					return RatesLoader.Instance.JockeyRates11511250rp;

				case JockeyTrainerRateViewMode.Jockey12511450:
					return RatesLoader.Instance.JockeyRates12511450rp;

				case JockeyTrainerRateViewMode.Jockey14511700:
					return RatesLoader.Instance.JockeyRates14511700rp;

				case JockeyTrainerRateViewMode.Jockey17012300:
					return RatesLoader.Instance.JockeyRates17012300rp;

				case JockeyTrainerRateViewMode.Jockey23009999:
					return RatesLoader.Instance.JockeyRates23009999rp;
			}

			return null;
		}

		public JockeyTrainerRate GetJockeyTrainerRate(JockeyTrainerRateViewMode mode, string name)
		{
			var dict = this.GetJockeyTrainerRateDict(mode);

			if (dict != null && dict.ContainsKey(name))
			{
				return dict[name];
			}

			return null;
		}

		/// <summary>
		/// Sums a trainer's or jockey's rates for the runner's age, sex, recent form position,
		/// overall rate, home track (trainers only) and distance range. It returns 5 when
		/// CombinedSex is empty and 0 when no age can be read from it. Parts that match no band add
		/// 0.
		/// </summary>
		public double CalculateOtr(RaceHorseStatistics stat, string trackName, int distance, bool isTrainer = true)
		{
			if (string.IsNullOrEmpty(stat.CombinedSex)) return 5;

			var year = 0;

			// The first word loses trailing 'o' and then 'y' characters before parsing, so "3yo g"
			// gives age 3. Age 2 and 3 have their own rates, and any age above 3 uses the 4yo
			// rate.
			if (int.TryParse(stat.CombinedSex.Split(' ')[0].Trim('o').Trim('y'), out year))
			{
				double yearOtr = 0;

				if (year == 2) yearOtr = isTrainer ? stat.TrainerRate2yo : stat.JockeyRate2yo;

				if (year == 3) yearOtr = isTrainer ? stat.TrainerRate3yo : stat.JockeyRate3yo;

				if (year > 3) yearOtr = isTrainer ? stat.TrainerRate4yo : stat.JockeyRate4yo;

				double sexOtr = 0;

				// The sex rate is chosen by the last character of CombinedSex, ignoring case: g,
				// f, m or c. "3yo g" uses the gelding rate.
				var ch = stat.CombinedSex.Last().ToString().ToLower();

				if (ch == "g")
				{
					sexOtr = isTrainer ? stat.TrainerRateGeldingrp : stat.JockeyRateGeldingrp;
				}

				if (ch == "f")
				{
					sexOtr = isTrainer ? stat.TrainerRateFillyrp : stat.JockeyRateFillyrp;
				}

				if (ch == "m")
				{
					sexOtr = isTrainer ? stat.TrainerRateMarerp : stat.JockeyRateMarerp;
				}

				if (ch == "c")
				{
					sexOtr = isTrainer ? stat.TrainerRateColtrp : stat.JockeyRateColtrp;
				}

				double positionOtr = 0;

				int position = 1;

				// The position counts characters back from the end of Form until an 'x', starting
				// at 1. Form "31x52" gives 3 and uses the 3rd rate. An empty Form, or one ending
				// in 'x', gives 1.
				for (int i = stat.Form.Length - 1; i >= 0; i--)
				{
					if (stat.Form[i] == 'x') break;

					position++;
				}

				if (position == 1)
				{
					positionOtr = isTrainer ? stat.TrainerRate1st : stat.JockeyRate1st;
				}

				if (position == 2)
				{
					positionOtr = isTrainer ? stat.TrainerRate2nd : stat.JockeyRate2nd;
				}

				if (position == 3)
				{
					positionOtr = isTrainer ? stat.TrainerRate3rd : stat.JockeyRate3rd;
				}

				if (position > 3)
				{
					positionOtr = isTrainer ? stat.TrainerRate4th : stat.JockeyRate4th;
				}

				var totOtr = 0.0;

				if (isTrainer)
				{
					totOtr = stat.TrainerRate;
				}
				else
				{
					totOtr = stat.JockeyRate;
				}

				// Only trainers get a home-track part, chosen by whether the track equals
				// TrainersLocation ignoring case. For jockeys it stays 0.
				var homeTown = 0.0;

				if (isTrainer)
				{
					if (string.Compare(trackName, stat.TrainersLocation, true, CultureInfo.InvariantCulture) == 0)
					{
						homeTown = stat.TrainerRateHtrp;
					}
					else
					{
						homeTown = stat.TrainerRateNhtrp;
					}
				}
				

				var rangeOtr = 0.0;

				if (distance > 0 && distance <= 1150)
				{
					rangeOtr = isTrainer ? stat.TrainerRate01150rp : stat.JockeyRate01150rp;
				}

				if (distance > 1150 && distance <= 1250)
				{
					rangeOtr = isTrainer ? stat.TrainerRate11511250rp : stat.JockeyRate11511250rp;
				}

				if (distance > 1250 && distance <= 1450)
				{
					rangeOtr = isTrainer ? stat.TrainerRate12511450rp : stat.JockeyRate12511450rp;
				}

				if (distance > 1450 && distance <= 1700)
				{
					rangeOtr = isTrainer ? stat.TrainerRate14511700rp : stat.JockeyRate14511700rp;
				}

				if (distance > 1700 && distance <= 2300)
				{
					rangeOtr = isTrainer ? stat.TrainerRate17012300rp : stat.JockeyRate17012300rp;
				}

				if (distance > 2300 && distance <= 9999)
				{
					rangeOtr = isTrainer ? stat.TrainerRate23009999rp : stat.JockeyRate23009999rp;
				}

				// Any part equal to 9.9, the no-rate value, counts as 5 instead. The overall rate
				// is not adjusted this way.
				if (yearOtr == 9.9) yearOtr = 5;

				if (sexOtr == 9.9) sexOtr = 5;

				if (positionOtr == 9.9) positionOtr = 5;

				if (homeTown == 9.9) homeTown = 5;

				if (rangeOtr == 9.9) rangeOtr = 5;

				return Math.Round(yearOtr + sexOtr + positionOtr + totOtr + homeTown + rangeOtr, 2);
			}

			return 0;
		}

	}
}
