/*
 * Serializable entity that pairs an integer Id with a numeric code and a name.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class Orgao : IEntity
	{
		public int Id { get; set; }

		public int Codigo { get; set; }

		public string Nome { get; set; }
	}
}
