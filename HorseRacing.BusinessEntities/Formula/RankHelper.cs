/*
 * Maps formula parameter names to rank lists and turns a raw value into a zero-based position in
 * those lists. GetAdvancedList builds, per parameter, either a numeric range stepped up from its
 * minimum or a fixed list of sex letters or YES/NO. The two GetRankNumber overloads compute the
 * matching index from the same constants, so the constants and both methods must change together.
 * Every generated Rank starts with Value 0.
 */
using System.Collections.Generic;

namespace HorseRacing.BusinessEntities.Formula
{
    public static class RankHelper
    {
        /// <summary>
        /// These are inclusive bounds shared by GetRankNumber and GetAdvancedList; each minimum is
        /// the value whose index is 0.
        /// </summary>
        private const int WGHT_MIN = 45;
        private const int WGHT_MAX = 80;
        private const int RB_MIN = 0;
        private const int RB_MAX = 10;
        private const int AGE_MIN = 2;
        private const int AGE_MAX = 14;
        private const int MG_MAX = 20;
        private const int MG_MIN = -20;
        private const int ALL_MAX = 4;
        private const int ALL_MIN = 0;
        private const int WOLW_MAX = 10;
        private const int WOLW_MIN = 0;
        private const int WBTW_MAX = 10;
        private const int WBTW_MIN = 0;
        private const int BWK_MAX = 52;
        private const int BWK_MIN = 1;

        /// <summary>
        /// Returns the offset from the parameter's minimum, truncated toward zero. WGHT counts
        /// steps of 0.5, so 56.5 gives (56.5 - 45) * 2 = 23, the position of "WGHT 56.5", and 56.7
        /// also gives 23. A value of zero maps to 0 for WGHT and to 1 for BWK. AGE 4 gives 2, and
        /// MG1 -3 gives 17. Results are not clamped, so a WGHT of 40 gives -10, and unknown names
        /// return 0.
        /// </summary>
        public static int GetRankNumber(string parameterName, double value)
        {
            switch (parameterName)
            {
                case "WGHT":
                    return value == 0 ? 0 : (int) ((value - WGHT_MIN) * 2);
                case "RB":
                    return (int) (value - RB_MIN);
                case "AGE":
                    return (int) (value - AGE_MIN);
                case "MG1":
                case "MG2":
                case "MG3":
                    return (int) (value - MG_MIN);
                case "ALL":
                    return (int) (value - ALL_MIN);
                case "WOLW":
                    return (int) (value - WOLW_MIN);
                case "WBTW":
                    return (int) (value - WBTW_MIN);
                case "BWK":
                    return value == 0 ? 1 : (int) (value - BWK_MIN);
            }

            return 0;
        }

        /// <summary>
        /// The SEX letters g, m, c, f, h and r give 0 to 5 in the order of GetSexRankList, and an
        /// unknown letter falls back to 0. MET, SAT, FAV and TAT give 0 (YES) only for exactly "Y";
        /// anything else, including null or "y", gives 1 (NO).
        /// </summary>
        public static int GetRankNumber(string parameterName, string value)
        {
            switch (parameterName)
            {
                case "SEX":
                    {
                        switch (value)
                        {
                            case "g":
                                return 0;
                            case "m":
                                return 1;
                            case "c":
                                return 2;
                            case "f":
                                return 3;
                            case "h":
                                return 4;
                            case "r":
                                return 5;
                        }
                        return 0;
                    }
                case "MET":
                case "SAT":
                case "FAV":
                case "TAT":
                        return value == "Y" ? 0 : 1;
            }

            return 0;
        }

        /// <summary>
        /// Builds a descending list from Rank{max} down to Rank{min} with no space, e.g. 24 entries
        /// from "Rank24" to "Rank1".
        /// </summary>
        private static List<Rank> GetRankList(int max, int min)
        {
            var list = new List<Rank>();

            for (var i = max; i >= min; i--)
            {
                list.Add(new Rank {Name = "Rank" + i, Value = 0});
            }

            return list;
        }

        /// <summary>
        /// Builds an ascending list from min to max inclusive by step, naming each entry with the
        /// prefix plus the number formatted in the current culture. WGHT with step 0.5 yields 71
        /// entries from "WGHT 45" to "WGHT 80", and the sums stay exact because 0.5 is
        /// representable in binary.
        /// </summary>
        private static List<Rank> GetAdvancedRankList(int max, int min, double step, string name)
        {
            var list = new List<Rank>();

            for (var i = (double)min; i <= max; i+=step)
            {
                list.Add(new Rank { Name = name + i, Value = 0 });
            }

            return list;
        }

        /// <summary>
        /// The order matters here, because GetRankNumber's string overload returns positions in
        /// this list.
        /// </summary>
        private static List<Rank> GetSexRankList()
        {
            return new List<Rank>
            {
                new Rank {Name = "g", Value = 0},
                new Rank {Name = "m", Value = 0},
                new Rank {Name = "c", Value = 0},
                new Rank {Name = "f", Value = 0},
                new Rank {Name = "h", Value = 0},
                new Rank {Name = "r", Value = 0}
            };
        }

        /// <summary>
        /// YES comes first, matching the 0 that GetRankNumber returns for "Y".
        /// </summary>
        private static List<Rank> GetYNRankList()
        {
            return new List<Rank>
            {
                new Rank {Name = "YES", Value = 0},
                new Rank {Name = "NO", Value = 0}
            };
        }

        public static List<Rank> GetStandardList()
        {
            return GetRankList(24, 1);
        }

        /// <summary>
        /// Unknown names fall back to "Rank 1" through "Rank 24" in ascending order, which differs
        /// from GetStandardList in both order and spacing. Each call builds new Rank objects.
        /// </summary>
        public static List<Rank> GetAdvancedList(string parameterName)
        {
            switch (parameterName)
            {
                case "WGHT":
                    return GetAdvancedRankList(WGHT_MAX, WGHT_MIN, 0.5, "WGHT ");
                case "RB":
                    return GetAdvancedRankList(RB_MAX, RB_MIN, 1, "RB ");
                case "AGE":
                    return GetAdvancedRankList(AGE_MAX, AGE_MIN, 1, "AGE ");
                case "SEX":
                    return GetSexRankList();
                case "MET":
                    return GetYNRankList();
                case "SAT":
                    return GetYNRankList();
                case "FAV":
                    return GetYNRankList();
                case "TAT":
                    return GetYNRankList();
                case "MG1":
                    return GetAdvancedRankList(MG_MAX, MG_MIN, 1, "MG1 ");
                case "MG2":
                    return GetAdvancedRankList(MG_MAX, MG_MIN, 1, "MG2 ");
                case "MG3":
                    return GetAdvancedRankList(MG_MAX, MG_MIN, 1, "MG3 ");
                case "ALL":
                    return GetAdvancedRankList(ALL_MAX, ALL_MIN, 1, "ALL ");
                case "WOLW":
                    return GetAdvancedRankList(WOLW_MAX, WOLW_MIN, 1, "WOLW ");
                case "WBTW":
                    return GetAdvancedRankList(WBTW_MAX, WBTW_MIN, 1, "WBTW ");
                case "BWK":
                    return GetAdvancedRankList(BWK_MAX, BWK_MIN, 1, "BWK ");
            }

            return GetAdvancedRankList(24, 1, 1, "Rank ");
        }
    }
}
