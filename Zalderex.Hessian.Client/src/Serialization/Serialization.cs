/*
 * Contracts between custom types and the Hessian encoder and decoder. A type implementing
 * IHessianSerializer writes its members through an IObjectArchivation, and IHessianDeserializer
 * reads them back through IObjectDearchivation, whose methods mirror the archive side one for one.
 */
using System;
using System.Collections;

namespace Zalderex.Hessian.Client.Serialization
{
	/// <summary>
	/// ArchiveObject wraps what Serialize writes between 'M' plus the type name and a closing 'z',
	/// so an implementation writes only its members.
	/// </summary>
	public interface IHessianSerializer
	{
		void Serialize(IObjectArchivation objectArchivation);
	}

	public interface IHessianDeserializer
	{
		object Deserialize(IObjectDearchivation objectDearchivation);
	}

	public interface IObjectArchivation
	{
		void ArchiveNull();
		void ArchiveBinary(byte[] sourceBytes);
		void ArchiveBoolean(bool sourceBoolean);
		void ArchiveDouble(double sourceDouble);
		void ArchiveInteger(int sourceInteger);
		void ArchiveLong(long sourceLong);
		void ArchiveString(string sourceString);
		void ArchiveTime(DateTime sourceTime);
		void ArchiveType(Type sourceType);
		void ArchiveList(IList sourceList);
		void ArchiveDictionary(IDictionary sourceDictionary);
		void ArchiveObject(object sourceObject);
	}

	public interface IObjectDearchivation
	{
		object DearchiveNull();
		byte[] DearchiveBinary();
		bool DearchiveBoolean();
		double DearchiveDouble();
		int DearchiveInteger();
		long DearchiveLong();
		string DearchiveString();
		DateTime DearchiveTime();
		Type DearchiveType();
		IList DearchiveList();
		IDictionary DearchiveDictionary();
		object DearchiveObject();
		bool Ends();
	}
}
