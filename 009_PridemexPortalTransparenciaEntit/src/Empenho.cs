/*
 * Serializable entity that holds only an integer Id and the decimal ValorEmpenho amount.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class Empenho : IEntity
	{
		public int Id { get; set; }

		/// <summary>
		/// Valor do Empenho
		/// </summary>
		public decimal ValorEmpenho { get; set; }
	}
}
