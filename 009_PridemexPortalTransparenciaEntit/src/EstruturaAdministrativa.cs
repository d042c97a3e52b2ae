/*
 * Serializable entity with an integer Id, a numeric code and a description, the same shape as
 * CargoFuncao.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class EstruturaAdministrativa : IEntity
	{
		public int Id { get; set; }

		public int Codigo { get; set; }

		public string Descricao { get; set; }
	}
}
