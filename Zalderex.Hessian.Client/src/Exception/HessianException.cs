/*
 * Exception type for Hessian client failures. The parameterless constructor supplies a default
 * message, and the others pass the message and inner exception to the base.
 */
using System;
            
namespace Zalderex.Hessian.Client.Exception
{
	public class HessianException : System.Exception
	{
		public HessianException() : this("Hessian service fails.")
		{
		}
		
		public HessianException(string errorMessage) : base(errorMessage)
		{
		}

		public HessianException(string errorMessage, System.Exception innerException) : base(errorMessage, innerException) 
		{
		}
	}
}
