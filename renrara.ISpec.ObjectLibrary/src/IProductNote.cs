/*
 * A note tied to a product and language, matching IBaseProduct's ProductID and ISpecLanguageID
 * without inheriting it.
 */
namespace renrara.ISpec.ObjectLibrary {
	public interface IProductNote : INote {
		long ProductID { get; set; }
		int ISpecLanguageID { get; set; }
	}
}
