/*
 * Copies a list of RaceHorseStatistics rows into a new ScratchingSortableBindingList. Each copy is
 * a newly constructed row whose properties are assigned one by one from the source, and rows are
 * added in source order. Because the rows are new objects, changing a copied row leaves the source
 * row as it was. Property values are assigned as they are, though, so any reference-typed value is
 * shared by source and copy. The one exception is CNSList, which is rebuilt with a new list and
 * new CNS objects.
 */
using System;
using System.Collections.Generic;
using Horse.Controls;
using HorseRacing.BusinessEntities.Horse;

namespace Horse.Helpers
{
    /// <summary>
    /// Deep-clones a ScratchingSortableBindingList to give an independent
    /// copy of the data.
    /// </summary>
    public static class StatsListCloner
    {
        /// <summary>
        /// An empty source gives an empty list. A null source throws NullReferenceException when
        /// the foreach starts.
        /// </summary>
        public static ScratchingSortableBindingList<RaceHorseStatistics> Clone(
            ScratchingSortableBindingList<RaceHorseStatistics> source)
        {
            var clone = new ScratchingSortableBindingList<RaceHorseStatistics>();
            foreach (var item in source)
            {
                clone.Add(CloneRow(item));
            }
            return clone;
        }

        /// <summary>
        /// Manually copies the public display fields.
        /// </summary>
        private static RaceHorseStatistics CloneRow(RaceHorseStatistics src)
        {
            // The row is built around a new RaceHorseInfo, with null or false for the remaining
            // constructor arguments. Only the properties assigned below are copied; any other
            // property keeps whatever this constructor gives it. A property added to
            // RaceHorseStatistics therefore has to be added to this list, or copies will not carry
            // it.
            var dst = new RaceHorseStatistics(
                new HorseRacing.BusinessEntities.RaceHorseInfo(),
                null, null, false, null, null, null);

            // Identity and race-card fields, including the scratching state and display strings
            // used by the grids.
            dst.Id = src.Id;
            dst.Horse = src.Horse;
            dst.TabNo = src.TabNo;
            dst.RaceNumber = src.RaceNumber;
            dst.Form = src.Form;
            dst.HorseName = src.HorseName;
            dst.CombinedSex = src.CombinedSex;
            dst.Jockey = src.Jockey;
            dst.Trainer = src.Trainer;
            dst.JockeyAllowance = src.JockeyAllowance;
            dst.Weight = src.Weight;
            dst.Earnings = src.Earnings;
            dst.EarningsInt = src.EarningsInt;
            dst.TrainersLocation = src.TrainersLocation;
            dst.API = src.API;
            dst.APISort = src.APISort;
            dst.Scratching = src.Scratching;
            dst.TDisplay = src.TDisplay;
            dst.TInt = src.TInt;
            dst.CISRatedPrice = src.CISRatedPrice;

            // Per-runner statistic fields, copied one property at a time, each straight from the
            // matching src property.
            dst.DAYS = src.DAYS;
            dst.DIFF = src.DIFF;
            dst.DDIST = src.DDIST;
            dst.DDLBD = src.DDLBD;
            dst.D = src.D;
            dst.MET = src.MET;
            dst.SAT = src.SAT;
            dst.FAV = src.FAV;
            dst.TAT = src.TAT;
            dst.DWGT = src.DWGT;
            dst.IMP = src.IMP;
            dst.WNF = src.WNF;
            dst.IN = src.IN;
            dst.OUT = src.OUT;
            dst.ST1 = src.ST1;
            dst.ST2 = src.ST2;
            dst.ST3 = src.ST3;
            dst.PEAK = src.PEAK;
            dst.BASE = src.BASE;
            dst.BRT = src.BRT;
            dst.PRT = src.PRT;
            dst.RLEN = src.RLEN;
            dst.HCP = src.HCP;
            dst.ADP = src.ADP;
            dst.AWP = src.AWP;
            dst.Rank = src.Rank;
            dst.WR = src.WR;
            dst.PR = src.PR;
            dst.RP = src.RP;
            dst.BRR = src.BRR;
            dst.PRR = src.PRR;
            dst.BSR = src.BSR;
            dst.PKR = src.PKR;
            dst.LSR = src.LSR;
            dst.MPR = src.MPR;
            dst.HCR = src.HCR;
            dst.ADR = src.ADR;
            dst.AWR = src.AWR;
            dst.WIN = src.WIN;
            dst.PLC = src.PLC;
            dst.DWP = src.DWP;
            dst.DPP = src.DPP;
            dst.TWP = src.TWP;
            dst.TPP = src.TPP;
            dst.GWP = src.GWP;
            dst.GPP = src.GPP;
            dst.L3ODDS = src.L3ODDS;
            dst.L2ODDS = src.L2ODDS;
            dst.LSODDS = src.LSODDS;
            dst.RODDS = src.RODDS;
            dst.BODDS = src.BODDS;
            dst.PODDS = src.PODDS;
            dst.MPDIV2 = src.MPDIV2;
            // Unsuffixed calculation group. The same five properties (MYCALC, CR, GAP, GAPDIFF,
            // GAPPROP) are repeated with suffixes 1 to 10 further down.
            dst.MYCALC = src.MYCALC;
            dst.CR = src.CR;
            dst.GAP = src.GAP;
            dst.GAPDIFF = src.GAPDIFF;
            dst.GAPPROP = src.GAPPROP;
            // Barrier, comment, pricing, pedigree and sectional fields, then ratings and highlight
            // flags.
            dst.BarrierPosition = src.BarrierPosition;
            dst.RaceComment = src.RaceComment;
            dst.DOBDisplay = src.DOBDisplay;
            dst.CPrice = src.CPrice;
            dst.CPriceInt = src.CPriceInt;
            dst.Sire = src.Sire;
            dst.Dam = src.Dam;
            dst.DamSire = src.DamSire;
            dst.FIN = src.FIN;
            dst.T1 = src.T1;
            dst.T2 = src.T2;
            dst.T3 = src.T3;
            dst.S1 = src.S1;
            dst.S2 = src.S2;
            dst.S3 = src.S3;
            dst.MG1 = src.MG1;
            dst.MG2 = src.MG2;
            dst.MG3 = src.MG3;
            dst.AgeHorse = src.AgeHorse;
            dst.ALL = src.ALL;
            dst.WOLW = src.WOLW;
            dst.WBTW = src.WBTW;
            dst.SEX = src.SEX;
            dst.BWK = src.BWK;
            dst.WGHT = src.WGHT;
            dst.RB = src.RB;
            dst.TC = src.TC;
            dst.SPR = src.SPR;
            dst.SPDIV = src.SPDIV;
            dst.Highlight = src.Highlight;
            dst.RatingPlus = src.RatingPlus;

            // CJTR followed by 22 JockeyRate properties. These match the 22 TrainerRate properties
            // below name for name, so a change to one set usually means checking the other.
            dst.CJTR = src.CJTR;
            dst.JockeyRate = src.JockeyRate;
            dst.JockeyRate2yo = src.JockeyRate2yo;
            dst.JockeyRate3yo = src.JockeyRate3yo;
            dst.JockeyRate4yo = src.JockeyRate4yo;
            dst.JockeyRate1st = src.JockeyRate1st;
            dst.JockeyRate2nd = src.JockeyRate2nd;
            dst.JockeyRate3rd = src.JockeyRate3rd;
            dst.JockeyRate4th = src.JockeyRate4th;
            dst.JockeyRateHtrp = src.JockeyRateHtrp;
            dst.JockeyRateNhtrp = src.JockeyRateNhtrp;
            dst.JockeyRateColtrp = src.JockeyRateColtrp;
            dst.JockeyRateFillyrp = src.JockeyRateFillyrp;
            dst.JockeyRateGeldingrp = src.JockeyRateGeldingrp;
            dst.JockeyRateHorserp = src.JockeyRateHorserp;
            dst.JockeyRateMarerp = src.JockeyRateMarerp;
            dst.JockeyRate01150rp = src.JockeyRate01150rp;
            dst.JockeyRate11511250rp = src.JockeyRate11511250rp;
            dst.JockeyRate12511450rp = src.JockeyRate12511450rp;
            dst.JockeyRate14511700rp = src.JockeyRate14511700rp;
            dst.JockeyRate17012300rp = src.JockeyRate17012300rp;
            dst.JockeyRate23009999rp = src.JockeyRate23009999rp;
            dst.JockeyRateOtrrp = src.JockeyRateOtrrp;

            // The 22 TrainerRate properties, with the same suffixes and in the same order as the
            // JockeyRate block above.
            dst.TrainerRate = src.TrainerRate;
            dst.TrainerRate2yo = src.TrainerRate2yo;
            dst.TrainerRate3yo = src.TrainerRate3yo;
            dst.TrainerRate4yo = src.TrainerRate4yo;
            dst.TrainerRate1st = src.TrainerRate1st;
            dst.TrainerRate2nd = src.TrainerRate2nd;
            dst.TrainerRate3rd = src.TrainerRate3rd;
            dst.TrainerRate4th = src.TrainerRate4th;
            dst.TrainerRateHtrp = src.TrainerRateHtrp;
            dst.TrainerRateNhtrp = src.TrainerRateNhtrp;
            dst.TrainerRateColtrp = src.TrainerRateColtrp;
            dst.TrainerRateFillyrp = src.TrainerRateFillyrp;
            dst.TrainerRateGeldingrp = src.TrainerRateGeldingrp;
            dst.TrainerRateHorserp = src.TrainerRateHorserp;
            dst.TrainerRateMarerp = src.TrainerRateMarerp;
            dst.TrainerRate01150rp = src.TrainerRate01150rp;
            dst.TrainerRate11511250rp = src.TrainerRate11511250rp;
            dst.TrainerRate12511450rp = src.TrainerRate12511450rp;
            dst.TrainerRate14511700rp = src.TrainerRate14511700rp;
            dst.TrainerRate17012300rp = src.TrainerRate17012300rp;
            dst.TrainerRate23009999rp = src.TrainerRate23009999rp;
            dst.TrainerRateOtrrp = src.TrainerRateOtrrp;

            // Remaining rating fields, then the ten suffixed calculation groups. Each group has
            // five properties, giving fifty assignments in all.
            dst.FinRate = src.FinRate;
            dst.Fixed = src.Fixed;
            dst.TBRating = src.TBRating;
            dst.TBMM = src.TBMM;
            dst.SB1W = src.SB1W;
            dst.SB2W = src.SB2W;
            dst.MM = src.MM;
            // Group 1 of 10. Each group copies MYCALC, CR, GAP, GAPDIFF and GAPPROP with the same
            // numeric suffix.
            dst.MYCALC1 = src.MYCALC1;
            dst.CR1 = src.CR1;
            dst.GAP1 = src.GAP1;
            dst.GAPDIFF1 = src.GAPDIFF1;
            dst.GAPPROP1 = src.GAPPROP1;
            dst.MYCALC2 = src.MYCALC2;
            dst.CR2 = src.CR2;
            dst.GAP2 = src.GAP2;
            dst.GAPDIFF2 = src.GAPDIFF2;
            dst.GAPPROP2 = src.GAPPROP2;
            dst.MYCALC3 = src.MYCALC3;
            dst.CR3 = src.CR3;
            dst.GAP3 = src.GAP3;
            dst.GAPDIFF3 = src.GAPDIFF3;
            dst.GAPPROP3 = src.GAPPROP3;
            dst.MYCALC4 = src.MYCALC4;
            dst.CR4 = src.CR4;
            dst.GAP4 = src.GAP4;
            dst.GAPDIFF4 = src.GAPDIFF4;
            dst.GAPPROP4 = src.GAPPROP4;
            dst.MYCALC5 = src.MYCALC5;
            dst.CR5 = src.CR5;
            dst.GAP5 = src.GAP5;
            dst.GAPDIFF5 = src.GAPDIFF5;
            dst.GAPPROP5 = src.GAPPROP5;
            dst.MYCALC6 = src.MYCALC6;
            dst.CR6 = src.CR6;
            dst.GAP6 = src.GAP6;
            dst.GAPDIFF6 = src.GAPDIFF6;
            dst.GAPPROP6 = src.GAPPROP6;
            dst.MYCALC7 = src.MYCALC7;
            dst.CR7 = src.CR7;
            dst.GAP7 = src.GAP7;
            dst.GAPDIFF7 = src.GAPDIFF7;
            dst.GAPPROP7 = src.GAPPROP7;
            dst.MYCALC8 = src.MYCALC8;
            dst.CR8 = src.CR8;
            dst.GAP8 = src.GAP8;
            dst.GAPDIFF8 = src.GAPDIFF8;
            dst.GAPPROP8 = src.GAPPROP8;
            dst.MYCALC9 = src.MYCALC9;
            dst.CR9 = src.CR9;
            dst.GAP9 = src.GAP9;
            dst.GAPDIFF9 = src.GAPDIFF9;
            dst.GAPPROP9 = src.GAPPROP9;
            dst.MYCALC10 = src.MYCALC10;
            dst.CR10 = src.CR10;
            dst.GAP10 = src.GAP10;
            dst.GAPDIFF10 = src.GAPDIFF10;
            dst.GAPPROP10 = src.GAPPROP10;

            // If the source list is null, dst.CNSList is not assigned at all, so it keeps whatever
            // the constructor set rather than becoming null.
            if (src.CNSList != null)
            {
                // The new list is pre-sized to the source count. Each entry is a new CNS object
                // holding the same Name and Value, so editing a copied entry does not change the
                // source entry.
                dst.CNSList = new List<HorseRacing.BusinessEntities.Horse.CNS>(src.CNSList.Count);
                foreach (var cns in src.CNSList)
                    dst.CNSList.Add(new HorseRacing.BusinessEntities.Horse.CNS
                    {
                        Name = cns.Name,
                        Value = cns.Value
                    });
            }

            // The copy is returned without being added to any list; Clone adds it.
            return dst;
        }
    }
}
