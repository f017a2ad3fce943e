/*
 * Common note contract shared by door and product notes: identity, type, text, numbering, sync and
 * active state, author and system flag.
 */
namespace renrara.ISpec.ObjectLibrary {
	public interface INote {
		long NoteID { get; set; }
		int NoteTypeID { get; set; }
		string NoteText { get; set; }
		string NoteNo { get; set; }
		NoteType NoteType { get; set; }
		bool Synced { get; set; }
		bool IsActive { get; set; }
		long CreatedBy { get; set; }
		bool IsSystem { get; set; }
	}
}
