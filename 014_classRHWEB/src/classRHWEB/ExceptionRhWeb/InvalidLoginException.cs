using System;

namespace classRHWEB.ExceptionRhWeb
{
	/// <summary>Raised when a login or its data are refused (Cadastrousuario).</summary>
	public class InvalidLoginException : Exception
	{
		public InvalidLoginException(string message) : base(message)
		{
		}
	}
}
