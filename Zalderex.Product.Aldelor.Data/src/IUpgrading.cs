/*
 * Names a component and carries its settable version and raw bytes.
 */
namespace Zalderex.Product.Aldelor.Data
{
	public interface IUpgrading
	{
		string ComponentName { get; }
		IVersion ComponentVersion { get; set; }
		byte[] ComponentBytes { get; set; }
	}
}
