/*
 * Holds one horse's finishing position, tab number and eight numeric price figures from a race
 * result, each paired with a read-only _D string for display.
 */
using System;

namespace HorseRacing.BusinessEntities
{
    public class RaceResultInfo
    {
        public int Pos { get; set; }
        public int TN { get; set; }
        public string Horse { get; set; }
        public double TopW { get; set; }
        /// <summary>
        /// Each _D getter follows the same rule: a nonzero value gets a dollar sign prefixed, so
        /// TopW 3.5 becomes "$3.5", while exactly 0 gives an empty string rather than "$0".
        /// String.Format here uses the current culture, so the decimal separator can differ by
        /// machine.
        /// </summary>
        public string TopW_D
        {
            get { return TopW != 0 ? String.Format("${0}", TopW) : String.Empty; } 
        }
        public double WN { get; set; }
        public string WN_D { get { return WN != 0 ? String.Format("${0}", WN) : String.Empty; } }
        public double TB2W { get; set; }
        public string TB2W_D
        {
            get { return TB2W != 0 ? String.Format("${0}", TB2W) : String.Empty; }
        }
        public double SB2W { get; set; }
        public string SB2W_D
        {
            get { return SB2W != 0 ? String.Format("${0}", SB2W) : String.Empty; }
        }
        public double TopP { get; set; }
        public string TopP_D
        {
            get { return TopP != 0 ? String.Format("${0}", TopP) : String.Empty; }
        }
        public double PD1 { get; set; }
        public string PD1_D
        {
            get { return PD1 != 0 ? String.Format("${0}", PD1) : String.Empty; }
        }
        public double TB2P { get; set; }
        public string TB2P_D
        {
            get { return TB2P != 0 ? String.Format("${0}", TB2P) : String.Empty; }
        }
        public double SB2P { get; set; }
        public string SB2P_D
        {
            get { return SB2P != 0 ? String.Format("${0}", SB2P) : String.Empty; }
        }
    }
}
