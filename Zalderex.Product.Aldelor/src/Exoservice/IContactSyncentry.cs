using p = Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface is designed to handle with contact synchronize entries.</para>
	/// </summary>
	public interface IContactSyncentry
	{
		/// <summary>
		/// <para>The property to get action</para>
		/// </summary>
		string Action{get;}

		/// <summary>
		/// <para>The property to get a new contact.</para>
		/// </summary>
		p::IContactInfo NewContact{get;}

		/// <summary>
		/// <para>The property to get a old contact.</para>
		/// </summary>
		p::IContactInfo OldContact{get;}		
	}
}
