/*
 * Byte-backed project standard with single-bit values; Mixed is 4, not 3, the bitwise OR of En and
 * Ansi.
 */
namespace renrara.ISpec.ObjectLibrary
{
    public enum ProjectStandard : byte
    {
        None = 0,
        En = 1,
        Ansi = 2,
        Mixed = 4
    }
}
