/*
 * Serializable entity that pairs a numeric code with a name, alongside its integer Id.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class Acao : IEntity
	{
		public int Id { get; set; }

		public int Codigo { get; set; }

		public string Nome { get; set; }
	}
}
