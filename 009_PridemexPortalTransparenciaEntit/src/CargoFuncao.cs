/*
 * Serializable entity that holds an integer Id, a numeric code and a description text.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class CargoFuncao : IEntity
	{
		public int Id { get; set; }

		public int Codigo { get; set; }

		public string Descricao { get; set; }
	}
}
