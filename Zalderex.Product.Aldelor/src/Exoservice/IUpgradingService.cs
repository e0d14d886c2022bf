namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface declares the upgrading <c>Exoservice</c>.</para>
	/// </summary>
	public interface IUpgradingService
	{
	}
}
