/*
 * A note bound to a door through its identifier, with every INote member.
 */
namespace renrara.ISpec.ObjectLibrary {
	public interface IDoorNote : INote {
		long DoorID { get; set; }
	}
}
