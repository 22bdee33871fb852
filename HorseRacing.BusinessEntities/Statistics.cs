/*
 * Holds one flat row of per-runner statistics with no logic of its own: every member is an
 * auto-property, and nothing here computes, parses or checks a value. Several figures that look
 * numeric, such as prize money, distance and limit weight, are kept as strings. Counts, ranks,
 * odds and ratings are typed as int or double. Through BaseEntity, each row also carries an Id and
 * a ParentId that SetParent can fill.
 */
using System;

namespace HorseRacing.BusinessEntities;

public class Statistics : BaseEntity
{
    /// <summary>
    /// Horse and HORSE are separate properties; nothing here keeps them in step, so whoever fills a
    /// row decides which one holds the name.
    /// </summary>
    public string Horse { get; set; }

    /// <summary>
    /// DATE is the only DateTime member. DOW and JUMP are separate strings, not derived from it, so
    /// they can disagree with it.
    /// </summary>
    public DateTime DATE { get; set; }

    public string DOW { get; set; }

    public string JUMP { get; set; }

    public string TRACK { get; set; }

    public string TCD { get; set; }

    public string C { get; set; }

    public string DIST { get; set; }

    public string G { get; set; }

    /// <summary>
    /// Stored as text, so sorting or summing it needs parsing by the caller, unlike
    /// RaceInfo.PrizeMoney, which is an int.
    /// </summary>
    public string PRIZEMONEY { get; set; }

    public string CLASS { get; set; }

    public string RAGE { get; set; }
    public string REST { get; set; }

    public string LIMW { get; set; }

    public string AB { get; set; }

    public string FS { get; set; }

    public string FU { get; set; }

    public string LW { get; set; }

    public string MS { get; set; }

    public string RN { get; set; }

    public string TN { get; set; }

    public string FinishPosition4 { get; set; }

    public string FinishPosition3 { get; set; }

    public string FinishPosition2 { get; set; }

    public string FinishPosition1 { get; set; }

    public string HORSE { get; set; }

    public int BP { get; set; }

    public double WGHT { get; set; }

    public string STS { get; set; }

    public string PL1 { get; set; }

    public string PL2 { get; set; }

    public string PL3 { get; set; }

    public double WIN { get; set; }

    public double PLC { get; set; }

    public double DWP { get; set; }

    public double DPP { get; set; }

    public double TWP { get; set; }

    public double TPP { get; set; }

    public double GWP { get; set; }

    public double GPP { get; set; }

    public string API { get; set; }

    /// <summary>
    /// DAYS is an int while DAY2 and DAY3 are strings, so comparing them needs a conversion first.
    /// </summary>
    public int DAYS { get; set; }

    public string DAY2 { get; set; }

    public string DAY3 { get; set; }

    public int RB { get; set; }

    public int AGE { get; set; }

    public string SEX { get; set; }

    public int Rank { get; set; }
    public int WR { get; set; }
    public int PR { get; set; }
    public double DIFF { get; set; }

    public double DDIST { get; set; }

    public double DDLBD { get; set; }

    public string D { get; set; }

    public string TC { get; set; }

    public string MET { get; set; }

    public string SAT { get; set; }

    public string FAV { get; set; }

    public string TAT { get; set; }

    public string IMP { get; set; }

    public string WNF { get; set; }

    public double IN { get; set; }

    public double OUT { get; set; }

    public double DWGT { get; set; }

    public double L3ODDS { get; set; }

    public double L2ODDS { get; set; }

    public double LSODDS { get; set; }

    public double RODDS { get; set; }

    public double RLEN { get; set; }

    public int RP { get; set; }
    public int BRR { get; set; }
    public int PRR { get; set; }
    /// <summary>
    /// WINDIV and PLCDIV hold text while SPDIV is a double, so the three dividends cannot be
    /// compared without parsing.
    /// </summary>
    public string WINDIV { get; set; }

    public string PLCDIV { get; set; }

    public double SPDIV { get; set; }

    public int SPR { get; set; }

    public string FDIV { get; set; }

    public int FIN { get; set; }

    public double MG1 { get; set; }

    public double MG2 { get; set; }

    public double MG3 { get; set; }

    public double ST1 { get; set; }

    public double ST2 { get; set; }

    public double ST3 { get; set; }

    public double PEAK { get; set; }

    public double BASE { get; set; }

    public string G1 { get; set; }

    public string G2 { get; set; }

    public string G3 { get; set; }

    public int T1 { get; set; }

    public int T2 { get; set; }

    public int T3 { get; set; }

    public int S1 { get; set; }

    public int S2 { get; set; }

    public int S3 { get; set; }

    public string LFS { get; set; }

    public string TDS { get; set; }

    public string TDW { get; set; }

    public string TD2 { get; set; }

    public string TD3 { get; set; }

    public string TCS { get; set; }

    public string TCW { get; set; }

    public string TC2 { get; set; }

    public string TC3 { get; set; }

    public string FUS { get; set; }

    public string FUW { get; set; }

    public string FU2 { get; set; }

    public string FU3 { get; set; }

    public string FGS { get; set; }

    public string FGW { get; set; }

    public string GGS { get; set; }

    public string GGW { get; set; }

    public string DGS { get; set; }

    public string DGW { get; set; }

    public string SGS { get; set; }

    public string SGW { get; set; }

    public string HGS { get; set; }

    public string HGW { get; set; }

    public string COMMENT { get; set; }

    public string JOCKEY { get; set; }

    /// <summary>
    /// ALL is an int here but a double in HorseStats, where the CR formula subtracts its absolute
    /// value; copying a HorseStats value in needs an explicit cast, which drops any fraction.
    /// </summary>
    public int ALL { get; set; }

    public string JRT { get; set; }

    public double WOLW { get; set; }

    public double WBTW { get; set; }

    public string TRAINER { get; set; }

    public string SYSTEMNAME { get; set; }

    public string LISTNAME { get; set; }

    public int BRT { get; set; }

    public double PRT { get; set; }

    public double BODDS { get; set; }

    public double PODDS { get; set; }

    public double MYCALC { get; set; }

    /// <summary>
    /// A plain stored value that, unlike HorseStats.CR, is never computed, so it stays 0 unless
    /// assigned.
    /// </summary>
    public double CR { get; set; }

    public double GAP { get; set; }

    public double GAPDIFF { get; set; }

    public double GAPPROP { get; set; }

    public string DUP { get; set; }

    public string TF { get; set; }

    public string TDST { get; set; }

    public string LTRACK { get; set; }

    public string LR { get; set; }

    public string LCLAS { get; set; }

    public string LA { get; set; }

    public string LSEX { get; set; }

    public string LTIME { get; set; }

    public string LALL { get; set; }

    /// <summary>
    /// MPDIV holds text and MPDIV2 holds a number; neither is derived from the other.
    /// </summary>
    public string MPDIV { get; set; }

    public double MPDIV2 { get; set; }

    public int MPR { get; set; }
    public double HCP { get; set; }

    public int HCR { get; set; }

    public int BWK { get; set; }

    public int BSR { get; set; }

    public int PKR { get; set; }

    public int LSR { get; set; }

    public string LAY { get; set; }

    public double ADP { get; set; }

    public int ADR { get; set; }
    public double AWP { get; set; }
    public int AWR { get; set; }
    public string BSTRING { get; set; }

    /// <summary>
    /// The bet and dividend members are all strings, so any amounts in them stay as raw text until
    /// a caller parses them.
    /// </summary>
    public string QNBET { get; set; }

    public string EXBET { get; set; }

    public string TTBET { get; set; }

    public string FFBET { get; set; }

    public string QNDIV { get; set; }

    public string EXDIV { get; set; }

    public string TTDIV { get; set; }

    public string FFDIV { get; set; }
}
