using System.Collections;
using Zalderex.Fundamental.Collection;

namespace Zalderex.Application
{
	/// <summary>
	/// Contains the setting where the Aldelor client will load.
	/// </summary>
	public class Configuration
	{
		/// <summary>Hashtable that all configurers are stored.</summary>
		protected static Hashtable s_configurerLookup;

		/// <summary>
		/// User defined static constructor.
		/// </summary>
		static Configuration()
		{
			s_configurerLookup = new Hashtable();
		}

		/// <summary>
		/// Gets the configurer dictionary.
		/// </summary>
		public static IReadonlyDictionary Configurers
		{
			get
			{
				// A new wrapper is built on every read, around whichever table is current at that
				// moment.
				return new ReadonlyDictionary(s_configurerLookup);
			}
		}

		/// <summary>
		/// Sets a brand new configurator.
		/// </summary>
		public static Hashtable Configurator
		{
			set
			{
				// Replaces the whole table rather than merging into it.
				s_configurerLookup = value;
			}
		}
	}
}
