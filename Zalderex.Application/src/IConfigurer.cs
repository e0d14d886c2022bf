namespace Zalderex.Application
{
	/// <summary>
	/// Marks a configurer, the reader of one configuration section stored in Configuration.
	/// </summary>
	public interface IConfigurer
	{
	}
}
