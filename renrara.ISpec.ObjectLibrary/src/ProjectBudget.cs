/*
 * Byte-backed budget level whose named values 0, 1, 2 and 4 each occupy a single bit.
 */
namespace renrara.ISpec.ObjectLibrary {
    public enum ProjectBudget : byte {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 4
    }
}
