using System;
using System.IO;
using Zalderex.Hessian.Client.Serialization;
using Zalderex.Hessian.Client.Exception;

namespace Zalderex.Product.Aldelor.Data
{
	/// <summary>
	/// Implementation of IObjectDearchivation, specifically used to 
	/// deserialize binary data into data objects.
	/// </summary>
	public class DataDearchivation : HessianDearchivation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sourceStream"></param>
		public DataDearchivation(Stream sourceStream):base(sourceStream)
		{
		}
		
		
		/// <summary>
		/// Type mapping, such as typeName "Profile", 
		/// the type resolved is "Zalderex.Product.Aldelor.Data.Profile".
		/// </summary>
		/// <param name="typeName"></param>
		protected override Type ResolveType(string typeName)
		{
			//寻找父类。
			// The base resolver is tried first. Only names it cannot map are looked up in this
			// assembly's namespace.
			Type baseType = base.ResolveType(typeName);

			//查找。
			if( baseType != null )
			{
				return baseType;
			}
			else
			{
				// For example, a typeName of Profile becomes Zalderex.Product.Aldelor.Data.Profile.
				// Type.GetType without an assembly name searches only the calling assembly and
				// mscorlib.
				string fullName = string.Format(@"Zalderex.Product.Aldelor.Data.{0}", typeName);
				// Returns null rather than throwing when the name is not found, which leads to the
				// exception below.
				baseType = Type.GetType( fullName );

				if( baseType != null )
				{
					return baseType;
				}
			}

			//抛出异常。
			throw new HessianException("Type is not resolvable.");
		}

		/// <summary>
		/// 构造。
		/// </summary>
		/// <param name="objectType"></param>
		/// <returns></returns>
		protected override object ConstructObject(Type objectType)
		{
			return base.ConstructObject(objectType);
		}
	}
}
