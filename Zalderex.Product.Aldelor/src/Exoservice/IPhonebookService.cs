using p = Zalderex.Product.Aldelor.Data;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface is designed to access phonebook <c>Exoservice</c>.</para>
	/// </summary>
	public interface IPhonebookService
	{
		/// <summary>
		/// <para>The property to get phonebook version.</para>
		/// </summary>
		int Version{get;}

		/// <summary>
		/// <para>Loads user's phonebook.</para>
		/// </summary>
		/// <returns>User's phonebook. </returns>
		p::IPhonebook LoadPhonebook();

		/// <summary>
		/// <para>Saves user's phonebook.</para>
		/// </summary>
		/// <param name="userPhonebook">Updated phonebook to save.</param>
		int SavePhonebook(p::IPhonebook userPhonebook);

		/// <summary>
		/// <para>Backups user's phonebook.</para>
		/// </summary>
		void BackupPhonebook();

		/// <summary>
		/// <para>Restores user's phonebook.</para>
		/// </summary>
		void RestorePhonebook();

		/// <summary>
		/// <para>Synchronizes user's phonebook.</para>
		/// </summary>
		/// <param name="phonebookChange">A <c>IPhonebookChange</c> including contact synchronization entries.</param>
		/// <returns>A newest phonebook information.</returns>
		IPhonebookChange SynchronizePhonebook(IPhonebookChange phonebookChange);
	}
}
