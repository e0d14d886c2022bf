using System;
using System.Collections;

namespace Zalderex.Product.Aldelor.Exoservice
{
	/// <summary>
	/// <para>This interface is designed to handle change of phonebook.</para>
	/// </summary>
	public interface IPhonebookChange
	{
		/// <summary>
		/// <para>The property to get contact synchronization entries.</para>
		/// </summary>
		IList ContactSyncentries{get;}

		/// <summary>
		/// <para>The property to get phonebook version.</para>
		/// </summary>
		int Version{get;}

		/// <summary>
		/// <para>The property to get timestamp</para>
		/// </summary>
		DateTime Timestamp{get;}		
	}
}
