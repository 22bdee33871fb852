/*
 * Scores six rank positions by sending each one through its own fixed weight table, with one
 * lookup method per rank, and then combining the six weights. MR adds the weights and scales the
 * sum by 10, while MRMultiple multiplies them, and both round to 2 places. The lookups are plain
 * comparison chains with no shared state, so the methods can be called in any order. Weights
 * mostly fall as the position grows, and each table gives 0 once the position is past its end.
 */
using System;

namespace HorseRacing.Common.Helpers
{
    /// <summary>
    /// Turns rank positions into weights from fixed tables. Every value not listed, including
    /// fractions, zero and negatives, scores 0.
    /// </summary>
    public static class StatisticsHelper
    {
        /// <summary>
        /// This is the sum of the six weights times 10, rounded to 2 places. If every rank is 1,
        /// the sum is 2.61 + 2.25 + 1.54 + 1.85 + 1.93 + 2.28 = 12.46, giving 124.6.
        /// </summary>
        public static double MR(double MPR, double RP, double FIN, double BSR, double LSR, double ADR)
        {
            // Each argument goes through the table for its place in the list, so swapping two
            // arguments changes the score. For example, MPR=2, RP=3, FIN=1, BSR=4, LSR=2, ADR=5
            // gives 1.77 + 1.32 + 1.54 + 1.14 + 1.49 + 0.95 = 8.21, returned as 82.1. Every weight
            // has two decimals, so the scaled sum has at most one, and the rounding only removes
            // floating-point error.
            return Math.Round((MPRank(MPR) + RPRank(RP) + FinRank(FIN) + BSRank(BSR) + LSRank(LSR) + ADRank(ADR)) * 10, 2);
        }

        /// <summary>
        /// This multiplies the six weights, so a single unranked input (weight 0) makes the whole
        /// result 0. If every rank is 1, the product is about 34.57 before rounding.
        /// </summary>
        public static double MRMultiple(double MPR, double RP, double FIN, double BSR, double LSR, double ADR) // Multiply Calculation
        {
            // With every rank at 2, the product is 1.77 × 1.64 × 1.62 × 1.52 × 1.49 × 1.62 ≈
            // 17.253, returned as 17.25. There is no scaling by 10 here, so this result is on a
            // different scale from MR.
            return Math.Round(MPRank(MPR) * RPRank(RP) * FinRank(FIN) * BSRank(BSR) * LSRank(LSR) * ADRank(ADR), 2);
        }

        /// <summary>
        /// Ranks are compared with exact double equality, so only whole numbers from 1 to 16 score.
        /// </summary>
        public static double MPRank(double MPR)
        {
            // Weights fall from 2.61 at position 1 to 0.09 at 16, and positions 13 and 14 both
            // score 0.18, so this rank cannot tell those two apart.
            if (MPR == 1)
                return 2.61;
            if (MPR == 2)
                return 1.77;
            if (MPR == 3)
                return 1.38;
            if (MPR == 4)
                return 1.11;
            if (MPR == 5)
                return 0.87;
            if (MPR == 6)
                return 0.72;
            if (MPR == 7)
                return 0.6;
            if (MPR == 8)
                return 0.48;
            if (MPR == 9)
                return 0.39;
            if (MPR == 10)
                return 0.32;
            if (MPR == 11)
                return 0.28;
            if (MPR == 12)
                return 0.21;
            if (MPR == 13)
                return 0.18;
            if (MPR == 14)
                return 0.18;
            if (MPR == 15)
                return 0.12;
            if (MPR == 16)
                return 0.09;
            if (MPR > 16.1)
                return 0;

            // NaN fails every comparison above, so a NaN rank also ends here and adds 0 to MR or
            // makes MRMultiple 0.
            return 0;
        }

        public static double BSRank(double BSR)
        {
            // Position 5 maps to exactly 1, so it leaves the MRMultiple product unchanged, and
            // positions 14, 15 and 16 all share 0.28.
            if (BSR == 1)
                return 1.85;
            if (BSR == 2)
                return 1.52;
            if (BSR == 3)
                return 1.32;
            if (BSR == 4)
                return 1.14;
            if (BSR == 5)
                return 1;
            if (BSR == 6)
                return 0.89;
            if (BSR == 7)
                return 0.76;
            if (BSR == 8)
                return 0.66;
            if (BSR == 9)
                return 0.58;
            if (BSR == 10)
                return 0.53;
            if (BSR == 11)
                return 0.47;
            if (BSR == 12)
                return 0.4;
            if (BSR == 13)
                return 0.38;
            if (BSR == 14)
                return 0.28;
            if (BSR == 15)
                return 0.28;
            if (BSR == 16)
                return 0.28;
            if (BSR > 16.1)
                return 0;

            return 0;
        }

        /// <summary>
        /// The last-start table runs to 18 positions, longer than the others.
        /// </summary>
        public static double LSRank(double LSR)
        {
            // Positions 9 and 10 share 0.56, and 15 through 18 all give 0.24, so the last four
            // positions score alike.
            if (LSR == 1)
                return 1.93;
            if (LSR == 2)
                return 1.49;
            if (LSR == 3)
                return 1.27;
            if (LSR == 4)
                return 1.14;
            if (LSR == 5)
                return 1;
            if (LSR == 6)
                return 0.87;
            if (LSR == 7)
                return 0.75;
            if (LSR == 8)
                return 0.67;
            if (LSR == 9)
                return 0.56;
            if (LSR == 10)
                return 0.56;
            if (LSR == 11)
                return 0.45;
            if (LSR == 12)
                return 0.43;
            if (LSR == 13)
                return 0.41;
            if (LSR == 14)
                return 0.39;
            if (LSR == 15)
                return 0.24;
            if (LSR == 16)
                return 0.24;
            if (LSR == 17)
                return 0.24;
            if (LSR == 18)
                return 0.24;
            if (LSR > 18.1)
                return 0;

            return 0;
        }

        /// <summary>
        /// This table runs to 17 positions.
        /// </summary>
        public static double ADRank(double ADR)
        {
            // Weights fall from 2.28 at position 1 to 0.11, which positions 16 and 17 share.
            if (ADR == 1)
                return 2.28;
            if (ADR == 2)
                return 1.62;
            if (ADR == 3)
                return 1.36;
            if (ADR == 4)
                return 1.16;
            if (ADR == 5)
                return 0.95;
            if (ADR == 6)
                return 0.79;
            if (ADR == 7)
                return 0.66;
            if (ADR == 8)
                return 0.59;
            if (ADR == 9)
                return 0.48;
            if (ADR == 10)
                return 0.39;
            if (ADR == 11)
                return 0.33;
            if (ADR == 12)
                return 0.28;
            if (ADR == 13)
                return 0.21;
            if (ADR == 14)
                return 0.2;
            if (ADR == 15)
                return 0.14;
            if (ADR == 16)
                return 0.11;
            if (ADR == 17)
                return 0.11;
            if (ADR > 17.1)
                return 0;

            return 0;
        }

        /// <summary>
        /// The table runs to 20 positions and does not fall steadily. Position 2 outweighs 1, and
        /// 13–18 outweigh 12.
        /// </summary>
        public static double FinRank(double FIN)
        {
            // Position 2 scores 1.62 and position 1 scores 1.54, so in MR a 2 adds 16.2 against
            // 15.4 for a 1, a gap of 0.8.
            if (FIN == 1)
                return 1.54;
            if (FIN == 2)
                return 1.62;
            if (FIN == 3)
                return 1.24;
            if (FIN == 4)
                return 1.09;
            if (FIN == 5)
                return 0.92;
            if (FIN == 6)
                return 0.85;
            if (FIN == 7)
                return 0.73;
            if (FIN == 8)
                return 0.66;
            if (FIN == 9)
                return 0.61;
            if (FIN == 10)
                return 0.58;
            if (FIN == 11)
                return 0.52;
            if (FIN == 12)
                return 0.5;
            if (FIN == 13)
                return 0.51;
            if (FIN == 14)
                return 0.52;
            if (FIN == 15)
                return 0.53;
            if (FIN == 16)
                return 0.54;
            if (FIN == 17)
                return 0.54;
            if (FIN == 18)
                return 0.54;
            // Positions 19 and 20 drop to 0.30, below every weight from 9 to 18, whose lowest is
            // 0.5 at 12.
            if (FIN == 19)
                return 0.30;
            if (FIN == 20)
                return 0.30;
            // The cutoff here is 20 itself, not a value just past the last listed position as in
            // the other tables.
            if (FIN > 20)
                return 0;

            return 0;
        }

        /// <summary>
        /// Only whole ranks from 1 to 16 score.
        /// </summary>
        public static double RPRank(double RP)
        {
            // Weights fall from 2.25 at position 1, with 14 and 15 both at 0.23 and 16 at 0.22.
            if (RP == 1)
                return 2.25;
            if (RP == 2)
                return 1.64;
            if (RP == 3)
                return 1.32;
            if (RP == 4)
                return 1.09;
            if (RP == 5)
                return 0.93;
            if (RP == 6)
                return 0.83;
            if (RP == 7)
                return 0.68;
            if (RP == 8)
                return 0.55;
            if (RP == 9)
                return 0.50;
            if (RP == 10)
                return 0.45;
            if (RP == 11)
                return 0.39;
            if (RP == 12)
                return 0.34;
            if (RP == 13)
                return 0.26;
            if (RP == 14)
                return 0.23;
            if (RP == 15)
                return 0.23;
            if (RP == 16)
                return 0.22;
            if (RP > 16.1)
                return 0;

            return 0;
        }
    }
}
