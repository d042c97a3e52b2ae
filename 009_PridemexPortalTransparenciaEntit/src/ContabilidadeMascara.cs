/*
 * Serializable entity that stores a format string and its separator text under an integer Id.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class ContabilidadeMascara : IEntity
	{
		public int Id { get; set; }

		public string Formato { get; set; }

		public string Separador { get; set; }
	}
}
