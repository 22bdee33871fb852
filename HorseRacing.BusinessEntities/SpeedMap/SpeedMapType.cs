/*
 * Twelve speed map categories, numbered consecutively from zero, in pairs sharing a prefix.
 */
namespace HorseRacing.BusinessEntities.SpeedMap {
    public enum SpeedMapType {
        BM1 = 0,
        BM2 = 1,
        OM1 = 2,
        OM2 = 3,
        M1 = 4,
        M2 = 5,
        OP1 = 6,
        OP2 = 7,
        P1 = 8,
        P2 = 9,
        L1 = 10,
        L2 = 11
    }
}
