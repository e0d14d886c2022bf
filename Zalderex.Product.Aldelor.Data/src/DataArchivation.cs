using Zalderex.Hessian.Client.Serialization;
using Zalderex.Hessian.Client.Exception;

namespace Zalderex.Product.Aldelor.Data
{
	/// <summary>
	/// 数据序列化。
	/// </summary>
	public class DataArchivation : HessianArchivation
	{
		/// <summary>
		/// 构造。
		/// </summary>
		public DataArchivation()
		{
		}
	}
}
