/*
 * Defines two enums: a formula mode choice and four arithmetic operation kinds.
 */
namespace HorseRacing.BusinessEntities.Formula {
    public enum FormulaMode {
        Standard = 1,
        Advanced = 2
    }
    public enum OperationType {
        Add = 1,
        Sub = 2,
        Mul = 3,
        Div = 4
    }
}
