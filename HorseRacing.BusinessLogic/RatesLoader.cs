/*
 * Caches jockey and trainer rating dictionaries, keyed by string, that are read from a set of HTM
 * files, one file per category. One shared instance exposes 21 property pairs. The first get of
 * either member of a pair calls LoadJockeyTrainerRates once with that pair's file name. That call
 * returns the jockey dictionary and fills the trainer dictionary through its out parameter. Both
 * results stay in the backing fields until ClearData nulls all 42 of them, after which each pair
 * is read again on its next access, and a missing file yields two empty dictionaries rather than
 * null.
 */
using System.Collections.Generic;
using System.IO;
using HorseRacing.BusinessEntities.UserRatings;
using HorseRacing.Common;
using HorseRacing.DbfFramework.Common;
using HorseRacing.DbfFramework.Dao;

namespace HorseRacing.BusinessLogic
{
    /// <summary>
    /// Sealed, with a private constructor, so Instance is the only object of this type and every
    /// caller shares the same cached dictionaries and the same ClearData effect.
    /// </summary>
    public sealed class RatesLoader
    {
        /// <summary>
        /// Backing fields come in jockey/trainer pairs, and each pair is filled by one load of one
        /// file. Null means not loaded yet; the getters write both fields of a pair together, while
        /// each setter writes only its own field.
        /// </summary>
        private Dictionary<string, JockeyTrainerRate> _jockeyRates;
        private Dictionary<string, JockeyTrainerRate> _trainerRates;
        /// <summary>
        /// Each of these pairs is tied to the file name hard-coded in its own two getters, and its
        /// suffix matches the public property that exposes it.
        /// </summary>
        private Dictionary<string, JockeyTrainerRate> _jockeyRates2yo;
        private Dictionary<string, JockeyTrainerRate> _trainerRates2yo;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates3yo;
        private Dictionary<string, JockeyTrainerRate> _trainerRates3yo;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates4yo;
        private Dictionary<string, JockeyTrainerRate> _trainerRates4yo;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates1st;
        private Dictionary<string, JockeyTrainerRate> _trainerRates1st;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates2nd;
        private Dictionary<string, JockeyTrainerRate> _trainerRates2nd;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates3rd;
        private Dictionary<string, JockeyTrainerRate> _trainerRates3rd;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates4th;
        private Dictionary<string, JockeyTrainerRate> _trainerRates4th;
        /// <summary>
        /// Like the pairs above, these are written only by their own properties' getters and
        /// setters; no other member of the class touches the fields directly.
        /// </summary>
        private Dictionary<string, JockeyTrainerRate> _jockeyRatesHtrp;
        private Dictionary<string, JockeyTrainerRate> _trainerRatesHtrp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRatesNhtrp;
        private Dictionary<string, JockeyTrainerRate> _trainerRatesNhtrp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRatesColtrp;
        private Dictionary<string, JockeyTrainerRate> _trainerRatesColtrp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRatesFillyrp;
        private Dictionary<string, JockeyTrainerRate> _trainerRatesFillyrp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRatesGeldingrp;
        private Dictionary<string, JockeyTrainerRate> _trainerRatesGeldingrp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRatesHorserp;
        private Dictionary<string, JockeyTrainerRate> _trainerRatesHorserp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRatesMarerp;
        private Dictionary<string, JockeyTrainerRate> _trainerRatesMarerp;
        /// <summary>
        /// For these pairs the digits in the name appear in the file name with a dash:
        /// _jockeyRates01150rp is read from "ratings plus_0-1150rp-jt.HTM", and
        /// _jockeyRates11511250rp from "ratings plus_1151-1250rp-jt.HTM".
        /// </summary>
        private Dictionary<string, JockeyTrainerRate> _jockeyRates01150rp;
        private Dictionary<string, JockeyTrainerRate> _trainerRates01150rp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates11511250rp;
        private Dictionary<string, JockeyTrainerRate> _trainerRates11511250rp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates12511450rp;
        private Dictionary<string, JockeyTrainerRate> _trainerRates12511450rp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates14511700rp;
        private Dictionary<string, JockeyTrainerRate> _trainerRates14511700rp;
        private Dictionary<string, JockeyTrainerRate> _jockeyRates17012300rp;
        private Dictionary<string, JockeyTrainerRate> _trainerRates17012300rp;
        /// <summary>
        /// The last pair's field name says 2300 but its getters read "ratings
        /// plus_2301-9999rp-jt.HTM", so search by the file string, not the field name, when tracing
        /// where the data comes from.
        /// </summary>
        private Dictionary<string, JockeyTrainerRate> _jockeyRates23009999rp;
        private Dictionary<string, JockeyTrainerRate> _trainerRates23009999rp;
        /// <summary>
        /// Built by the static field initializer when the type is first used. The constructor is
        /// empty, so creating it reads no file and nothing is loaded until a rate property is read.
        /// </summary>
        private static readonly RatesLoader _instance = new RatesLoader();

        /// <summary>
        /// Returns the same object on every call, so a value assigned through one reference is seen
        /// by all other code using Instance.
        /// </summary>
        public static RatesLoader Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Private, so outside code cannot create a second cache with its own loaded dictionaries.
        /// </summary>
        private RatesLoader()
        {}
 
        /// <summary>
        /// Jockey half of the pair read from "JT-JT.HTM"; TrainerRates below is the other half of
        /// the same load.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates
        {
            get
            {
                // Both fields are tested, so if either was set to null the next read reloads the
                // file and overwrites both, including a value assigned directly through the other
                // setter.
                if (_jockeyRates == null || _trainerRates == null)
                {
                    // One call returns the jockey dictionary and writes the trainer dictionary
                    // into _trainerRates through out, so a single file read fills the pair.
                    _jockeyRates = LoadJockeyTrainerRates(out _trainerRates, "JT-JT.HTM");
                }
                return _jockeyRates;
            }
            // Writes only the jockey field. Assigning null makes the next get of JockeyRates or
            // TrainerRates reload both from the file.
            set { _jockeyRates = value; }
        }
 
        public Dictionary<string, JockeyTrainerRate> TrainerRates
        {
            get
            {
                // Same test as JockeyRates, so whichever of the two is read first does the load
                // and the other then finds both fields set and returns at once.
                if (_jockeyRates == null || _trainerRates == null)
                {
                    _jockeyRates = LoadJockeyTrainerRates(out _trainerRates, "JT-JT.HTM");
                }
                return _trainerRates;
            }
            // Example: after TrainerRates = custom while _jockeyRates is still null, the next read
            // of TrainerRates runs the load and replaces custom with the file's trainer data.
            set { _trainerRates = value; }
        }

        /// <summary>
        /// Same lazy pattern for "ratings plus_2YORP-JT.HTM"; JockeyRates2yo and TrainerRates2yo
        /// share one load and one pair of fields.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates2yo
        {
            get
            {
                if (_jockeyRates2yo == null || _trainerRates2yo == null)
                {
                    // The assignment target and the out argument must name the same pair. Pointing
                    // the out at another pair's field would leave one field null and reload on
                    // every get.
                    _jockeyRates2yo = LoadJockeyTrainerRates(out _trainerRates2yo, "ratings plus_2YORP-JT.HTM");
                }
                return _jockeyRates2yo;
            }
            set { _jockeyRates2yo = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates2yo
        {
            get
            {
                if (_jockeyRates2yo == null || _trainerRates2yo == null)
                {
                    _jockeyRates2yo = LoadJockeyTrainerRates(out _trainerRates2yo, "ratings plus_2YORP-JT.HTM");
                }
                return _trainerRates2yo;
            }
            // As with the other setters, a non-null value here survives only while _jockeyRates2yo
            // is also non-null; otherwise the next get replaces it from the file.
            set { _trainerRates2yo = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_3YORP-JT.HTM", loaded the first time either property is read.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates3yo
        {
            get
            {
                if (_jockeyRates3yo == null || _trainerRates3yo == null)
                {
                    _jockeyRates3yo = LoadJockeyTrainerRates(out _trainerRates3yo, "ratings plus_3YORP-JT.HTM");
                }
                return _jockeyRates3yo;
            }
            set { _jockeyRates3yo = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates3yo
        {
            get
            {
                if (_jockeyRates3yo == null || _trainerRates3yo == null)
                {
                    _jockeyRates3yo = LoadJockeyTrainerRates(out _trainerRates3yo, "ratings plus_3YORP-JT.HTM");
                }
                return _trainerRates3yo;
            }
            set { _trainerRates3yo = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_4YORP-JT.HTM", loaded the same way as the 2yo and 3yo pairs.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates4yo
        {
            get
            {
                if (_jockeyRates4yo == null || _trainerRates4yo == null)
                {
                    _jockeyRates4yo = LoadJockeyTrainerRates(out _trainerRates4yo, "ratings plus_4YORP-JT.HTM");
                }
                return _jockeyRates4yo;
            }
            set { _jockeyRates4yo = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates4yo
        {
            get
            {
                if (_jockeyRates4yo == null || _trainerRates4yo == null)
                {
                    _jockeyRates4yo = LoadJockeyTrainerRates(out _trainerRates4yo, "ratings plus_4YORP-JT.HTM");
                }
                return _trainerRates4yo;
            }
            set { _trainerRates4yo = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_1STUPRP-JT.HTM". The next three pairs use the 2NDUPRP, 3RDUPRP
        /// and 4THUPRP files in the same way.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates1st
        {
            get
            {
                if (_jockeyRates1st == null || _trainerRates1st == null)
                {
                    _jockeyRates1st = LoadJockeyTrainerRates(out _trainerRates1st, "ratings plus_1STUPRP-JT.HTM");
                }
                return _jockeyRates1st;
            }
            set { _jockeyRates1st = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates1st
        {
            get
            {
                if (_jockeyRates1st == null || _trainerRates1st == null)
                {
                    _jockeyRates1st = LoadJockeyTrainerRates(out _trainerRates1st, "ratings plus_1STUPRP-JT.HTM");
                }
                return _trainerRates1st;
            }
            set { _trainerRates1st = value; }
        }

        public Dictionary<string, JockeyTrainerRate> JockeyRates2nd
        {
            get
            {
                if (_jockeyRates2nd == null || _trainerRates2nd == null)
                {
                    // The file name is passed unchanged to LoadJockeyTrainerRates, which builds
                    // the full path; only the name, not a directory, is written here.
                    _jockeyRates2nd = LoadJockeyTrainerRates(out _trainerRates2nd, "ratings plus_2NDUPRP-JT.HTM");
                }
                return _jockeyRates2nd;
            }
            set { _jockeyRates2nd = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates2nd
        {
            get
            {
                if (_jockeyRates2nd == null || _trainerRates2nd == null)
                {
                    _jockeyRates2nd = LoadJockeyTrainerRates(out _trainerRates2nd, "ratings plus_2NDUPRP-JT.HTM");
                }
                return _trainerRates2nd;
            }
            set { _trainerRates2nd = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_3RDUPRP-JT.HTM". The jockey getter tests both fields like the
        /// others, while the trainer getter below tests only its own field.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates3rd
        {
            get
            {
                if (_jockeyRates3rd == null || _trainerRates3rd == null)
                {
                    _jockeyRates3rd = LoadJockeyTrainerRates(out _trainerRates3rd, "ratings plus_3RDUPRP-JT.HTM");
                }
                return _jockeyRates3rd;
            }
            set { _jockeyRates3rd = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates3rd
        {
            get
            {
                // The load runs only while _trainerRates3rd is null. When it runs, it replaces
                // _jockeyRates3rd as well, because the call's return value is assigned to it.
                if (_trainerRates3rd == null)
                {
                    _jockeyRates3rd = LoadJockeyTrainerRates(out _trainerRates3rd, "ratings plus_3RDUPRP-JT.HTM");
                }
                return _trainerRates3rd;
            }
            set { _trainerRates3rd = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_4THUPRP-JT.HTM", the last of the up-pairs.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates4th
        {
            get
            {
                if (_jockeyRates4th == null || _trainerRates4th == null)
                {
                    _jockeyRates4th = LoadJockeyTrainerRates(out _trainerRates4th, "ratings plus_4THUPRP-JT.HTM");
                }
                return _jockeyRates4th;
            }
            set { _jockeyRates4th = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates4th
        {
            get
            {
                if (_jockeyRates4th == null || _trainerRates4th == null)
                {
                    _jockeyRates4th = LoadJockeyTrainerRates(out _trainerRates4th, "ratings plus_4THUPRP-JT.HTM");
                }
                return _trainerRates4th;
            }
            set { _trainerRates4th = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_HTRP-JT.HTM"; from the next pair on, the file names are written
        /// in lower case apart from the extension.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRatesHtrp
        {
            get
            {
                if (_jockeyRatesHtrp == null || _trainerRatesHtrp == null)
                {
                    _jockeyRatesHtrp = LoadJockeyTrainerRates(out _trainerRatesHtrp, "ratings plus_HTRP-JT.HTM");
                }
                return _jockeyRatesHtrp;
            }
            set { _jockeyRatesHtrp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRatesHtrp
        {
            get
            {
                if (_jockeyRatesHtrp == null || _trainerRatesHtrp == null)
                {
                    _jockeyRatesHtrp = LoadJockeyTrainerRates(out _trainerRatesHtrp, "ratings plus_HTRP-JT.HTM");
                }
                return _trainerRatesHtrp;
            }
            set { _trainerRatesHtrp = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_nhtrp-jt.HTM", same lazy double-null test.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRatesNhtrp
        {
            get
            {
                if (_jockeyRatesNhtrp == null || _trainerRatesNhtrp == null)
                {
                    _jockeyRatesNhtrp = LoadJockeyTrainerRates(out _trainerRatesNhtrp, "ratings plus_nhtrp-jt.HTM");
                }
                return _jockeyRatesNhtrp;
            }
            set { _jockeyRatesNhtrp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRatesNhtrp
        {
            get
            {
                if (_jockeyRatesNhtrp == null || _trainerRatesNhtrp == null)
                {
                    _jockeyRatesNhtrp = LoadJockeyTrainerRates(out _trainerRatesNhtrp, "ratings plus_nhtrp-jt.HTM");
                }
                return _trainerRatesNhtrp;
            }
            set { _trainerRatesNhtrp = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_coltrp-jt.HTM". The fillyrp, geldingrp, horserp and marerp pairs
        /// that follow use the same pattern with their own files.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRatesColtrp
        {
            get
            {
                if (_jockeyRatesColtrp == null || _trainerRatesColtrp == null)
                {
                    _jockeyRatesColtrp = LoadJockeyTrainerRates(out _trainerRatesColtrp, "ratings plus_coltrp-jt.HTM");
                }
                return _jockeyRatesColtrp;
            }
            set { _jockeyRatesColtrp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRatesColtrp
        {
            get
            {
                if (_jockeyRatesColtrp == null || _trainerRatesColtrp == null)
                {
                    _jockeyRatesColtrp = LoadJockeyTrainerRates(out _trainerRatesColtrp, "ratings plus_coltrp-jt.HTM");
                }
                return _trainerRatesColtrp;
            }
            set { _trainerRatesColtrp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> JockeyRatesFillyrp
        {
            get
            {
                if (_jockeyRatesFillyrp == null || _trainerRatesFillyrp == null)
                {
                    _jockeyRatesFillyrp = LoadJockeyTrainerRates(out _trainerRatesFillyrp, "ratings plus_fillyrp-jt.HTM");
                }
                return _jockeyRatesFillyrp;
            }
            set { _jockeyRatesFillyrp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRatesFillyrp
        {
            get
            {
                if (_jockeyRatesFillyrp == null || _trainerRatesFillyrp == null)
                {
                    _jockeyRatesFillyrp = LoadJockeyTrainerRates(out _trainerRatesFillyrp, "ratings plus_fillyrp-jt.HTM");
                }
                return _trainerRatesFillyrp;
            }
            set { _trainerRatesFillyrp = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_geldingrp-jt.HTM"; both getters repeat the identical test and
        /// load, so either may trigger it.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRatesGeldingrp
        {
            get
            {
                if (_jockeyRatesGeldingrp == null || _trainerRatesGeldingrp == null)
                {
                    _jockeyRatesGeldingrp = LoadJockeyTrainerRates(out _trainerRatesGeldingrp, "ratings plus_geldingrp-jt.HTM");
                }
                return _jockeyRatesGeldingrp;
            }
            set { _jockeyRatesGeldingrp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRatesGeldingrp
        {
            get
            {
                if (_jockeyRatesGeldingrp == null || _trainerRatesGeldingrp == null)
                {
                    _jockeyRatesGeldingrp = LoadJockeyTrainerRates(out _trainerRatesGeldingrp, "ratings plus_geldingrp-jt.HTM");
                }
                return _trainerRatesGeldingrp;
            }
            set { _trainerRatesGeldingrp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> JockeyRatesHorserp
        {
            get
            {
                if (_jockeyRatesHorserp == null || _trainerRatesHorserp == null)
                {
                    _jockeyRatesHorserp = LoadJockeyTrainerRates(out _trainerRatesHorserp, "ratings plus_horserp-jt.HTM");
                }
                return _jockeyRatesHorserp;
            }
            set { _jockeyRatesHorserp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRatesHorserp
        {
            get
            {
                if (_jockeyRatesHorserp == null || _trainerRatesHorserp == null)
                {
                    _jockeyRatesHorserp = LoadJockeyTrainerRates(out _trainerRatesHorserp, "ratings plus_horserp-jt.HTM");
                }
                return _trainerRatesHorserp;
            }
            set { _trainerRatesHorserp = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_marerp-jt.HTM", the last of the single-word categories.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRatesMarerp
        {
            get
            {
                if (_jockeyRatesMarerp == null || _trainerRatesMarerp == null)
                {
                    _jockeyRatesMarerp = LoadJockeyTrainerRates(out _trainerRatesMarerp, "ratings plus_marerp-jt.HTM");
                }
                return _jockeyRatesMarerp;
            }
            set { _jockeyRatesMarerp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRatesMarerp
        {
            get
            {
                if (_jockeyRatesMarerp == null || _trainerRatesMarerp == null)
                {
                    _jockeyRatesMarerp = LoadJockeyTrainerRates(out _trainerRatesMarerp, "ratings plus_marerp-jt.HTM");
                }
                return _trainerRatesMarerp;
            }
            set { _trainerRatesMarerp = value; }
        }

        /// <summary>
        /// First of six pairs whose file names carry a numeric span, here "0-1150". The spans in
        /// the file names run 0-1150, 1151-1250, 1251-1450, 1451-1700, 1701-2300 and 2301-9999.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates01150rp
        {
            get
            {
                if (_jockeyRates01150rp == null || _trainerRates01150rp == null)
                {
                    // When this file is missing, both fields get empty dictionaries, so the
                    // condition above is false afterwards and the missing file is not looked for
                    // again until ClearData runs.
                    _jockeyRates01150rp = LoadJockeyTrainerRates(out _trainerRates01150rp, "ratings plus_0-1150rp-jt.HTM");
                }
                return _jockeyRates01150rp;
            }
            set { _jockeyRates01150rp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates01150rp
        {
            get
            {
                if (_jockeyRates01150rp == null || _trainerRates01150rp == null)
                {
                    _jockeyRates01150rp = LoadJockeyTrainerRates(out _trainerRates01150rp, "ratings plus_0-1150rp-jt.HTM");
                }
                return _trainerRates01150rp;
            }
            set { _trainerRates01150rp = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_1151-1250rp-jt.HTM".
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates11511250rp
        {
            get
            {
                if (_jockeyRates11511250rp == null || _trainerRates11511250rp == null)
                {
                    _jockeyRates11511250rp = LoadJockeyTrainerRates(out _trainerRates11511250rp, "ratings plus_1151-1250rp-jt.HTM");
                }
                return _jockeyRates11511250rp;
            }
            set { _jockeyRates11511250rp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates11511250rp
        {
            get
            {
                if (_jockeyRates11511250rp == null || _trainerRates11511250rp == null)
                {
                    _jockeyRates11511250rp = LoadJockeyTrainerRates(out _trainerRates11511250rp, "ratings plus_1151-1250rp-jt.HTM");
                }
                return _trainerRates11511250rp;
            }
            set { _trainerRates11511250rp = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_1251-1450rp-jt.HTM".
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates12511450rp
        {
            get
            {
                if (_jockeyRates12511450rp == null || _trainerRates12511450rp == null)
                {
                    _jockeyRates12511450rp = LoadJockeyTrainerRates(out _trainerRates12511450rp, "ratings plus_1251-1450rp-jt.HTM");
                }
                return _jockeyRates12511450rp;
            }
            set { _jockeyRates12511450rp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates12511450rp
        {
            get
            {
                if (_jockeyRates12511450rp == null || _trainerRates12511450rp == null)
                {
                    _jockeyRates12511450rp = LoadJockeyTrainerRates(out _trainerRates12511450rp, "ratings plus_1251-1450rp-jt.HTM");
                }
                return _trainerRates12511450rp;
            }
            set { _trainerRates12511450rp = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_1451-1700rp-jt.HTM".
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates14511700rp
        {
            get
            {
                if (_jockeyRates14511700rp == null || _trainerRates14511700rp == null)
                {
                    _jockeyRates14511700rp = LoadJockeyTrainerRates(out _trainerRates14511700rp, "ratings plus_1451-1700rp-jt.HTM");
                }
                return _jockeyRates14511700rp;
            }
            set { _jockeyRates14511700rp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates14511700rp
        {
            get
            {
                if (_jockeyRates14511700rp == null || _trainerRates14511700rp == null)
                {
                    _jockeyRates14511700rp = LoadJockeyTrainerRates(out _trainerRates14511700rp, "ratings plus_1451-1700rp-jt.HTM");
                }
                return _trainerRates14511700rp;
            }
            set { _trainerRates14511700rp = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_1701-2300rp-jt.HTM".
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates17012300rp
        {
            get
            {
                if (_jockeyRates17012300rp == null || _trainerRates17012300rp == null)
                {
                    _jockeyRates17012300rp = LoadJockeyTrainerRates(out _trainerRates17012300rp, "ratings plus_1701-2300rp-jt.HTM");
                }
                return _jockeyRates17012300rp;
            }
            set { _jockeyRates17012300rp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates17012300rp
        {
            get
            {
                if (_jockeyRates17012300rp == null || _trainerRates17012300rp == null)
                {
                    _jockeyRates17012300rp = LoadJockeyTrainerRates(out _trainerRates17012300rp, "ratings plus_1701-2300rp-jt.HTM");
                }
                return _trainerRates17012300rp;
            }
            set { _trainerRates17012300rp = value; }
        }

        /// <summary>
        /// Pair for "ratings plus_2301-9999rp-jt.HTM", the last lazily loaded pair.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> JockeyRates23009999rp
        {
            get
            {
                if (_jockeyRates23009999rp == null || _trainerRates23009999rp == null)
                {
                    _jockeyRates23009999rp = LoadJockeyTrainerRates(out _trainerRates23009999rp, "ratings plus_2301-9999rp-jt.HTM");
                }
                return _jockeyRates23009999rp;
            }
            set { _jockeyRates23009999rp = value; }
        }

        public Dictionary<string, JockeyTrainerRate> TrainerRates23009999rp
        {
            get
            {
                if (_jockeyRates23009999rp == null || _trainerRates23009999rp == null)
                {
                    _jockeyRates23009999rp = LoadJockeyTrainerRates(out _trainerRates23009999rp, "ratings plus_2301-9999rp-jt.HTM");
                }
                return _trainerRates23009999rp;
            }
            set { _trainerRates23009999rp = value; }
        }

        /// <summary>
        /// Turns a bare file name into a path with FileHelper.CreateJockeyTrainerRateFileName and,
        /// if that file exists, lets JockeyTrainerRateDao.GetData read it into a jockey dictionary
        /// (returned) and a trainer dictionary (out). It is public and stores nothing itself; only
        /// the property getters put its results in the cache.
        /// </summary>
        public Dictionary<string, JockeyTrainerRate> LoadJockeyTrainerRates(out Dictionary<string, JockeyTrainerRate> trainerRates, string fileName)
        {
            // The path helper is called once for the existence check and again for the read, each
            // time with the same fileName.
            if (File.Exists(FileHelper.CreateJockeyTrainerRateFileName(fileName)))
            {
                // GetData does all the parsing and produces both dictionaries. An exception from
                // it leaves this method without a return value, so the getter never assigns the
                // jockey field.
                return JockeyTrainerRateDao.GetData(FileHelper.CreateJockeyTrainerRateFileName(fileName),
                    out trainerRates);
            }
            else
            {
                // An out parameter must be assigned on every path. Returning empty, non-null
                // dictionaries lets callers iterate or look up without null checks, and the
                // getters cache them, so a file added later is not seen until the pair is nulled.
                trainerRates = new Dictionary<string, JockeyTrainerRate>();
                return new Dictionary<string, JockeyTrainerRate>();
            }
        }

        /// <summary>
        /// Drops every cached dictionary by assigning null through all 21 jockey and 21 trainer
        /// setters. No file is read here; each pair is reloaded on its next get from whatever file
        /// exists then.
        /// </summary>
        public void ClearData()
        {
            // The order of these assignments does not matter, because each setter only stores null
            // and all loading happens later in the getters.
            JockeyRates = null;
            JockeyRates01150rp = null;
            JockeyRates11511250rp = null;
            JockeyRates12511450rp = null;
            JockeyRates14511700rp = null;
            JockeyRates17012300rp = null;
            JockeyRates1st = null;
            JockeyRates23009999rp = null;
            JockeyRates2nd = null;
            JockeyRates2yo = null;
            JockeyRates3rd = null;
            JockeyRates3yo = null;
            JockeyRates4th = null;
            JockeyRates4yo = null;
            JockeyRatesColtrp = null;
            JockeyRatesFillyrp = null;
            JockeyRatesGeldingrp = null;
            JockeyRatesHorserp = null;
            JockeyRatesHtrp = null;
            JockeyRatesMarerp = null;
            JockeyRatesNhtrp = null;
            // Clearing the trainer side too leaves both fields of every pair null, so the first
            // get of either property in any pair reloads it.
            TrainerRates = null;
            TrainerRates01150rp = null;
            TrainerRates11511250rp = null;
            TrainerRates12511450rp = null;
            TrainerRates14511700rp = null;
            TrainerRates17012300rp = null;
            TrainerRates1st = null;
            TrainerRates23009999rp = null;
            TrainerRates2nd = null;
            TrainerRates2yo = null;
            // TrainerRates3rd reloads only when its own field is null, so this line, not
            // JockeyRates3rd = null above, is what makes its getter read the file again.
            TrainerRates3rd = null;
            TrainerRates3yo = null;
            TrainerRates4th = null;
            TrainerRates4yo = null;
            TrainerRatesColtrp = null;
            TrainerRatesFillyrp = null;
            TrainerRatesGeldingrp = null;
            TrainerRatesHorserp = null;
            TrainerRatesHtrp = null;
            TrainerRatesMarerp = null;
            // After this last assignment all 42 fields are null and the instance is back in the
            // state it had right after construction.
            TrainerRatesNhtrp = null;
        }
    }
}
