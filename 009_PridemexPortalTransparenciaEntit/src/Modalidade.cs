/*
 * Serializable entity whose code is a string rather than an int, plus an Id and a description.
 */
using Pridemex.Foundation.Core;
using System;

namespace Pridemex.PortalTransparencia.Entities
{
    [Serializable]
    public class Modalidade : IEntity
	{
		public int Id { get; set; }

		public string Codigo { get; set; }

		public string Descricao { get; set; }
	}
}
