/*
 * Four read-only integer parts of a version: Major, Minor, Build, Revision.
 */
namespace Zalderex.Product.Aldelor.Data
{
	public interface IVersion
	{
		int Major { get; }
		int Minor { get; }
		int Build { get; }
		int Revision { get; }
	}
}
