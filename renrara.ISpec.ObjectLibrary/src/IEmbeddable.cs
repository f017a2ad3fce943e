/*
 * Contract for objects that can render themselves as a single string through ToEmbeddedString.
 */
namespace renrara.ISpec.ObjectLibrary
{
	public interface IEmbeddable
	{
		string ToEmbeddedString();
	}
}
