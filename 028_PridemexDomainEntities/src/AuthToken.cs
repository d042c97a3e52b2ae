/*
 * Maps an authentication token row to the CCAuthToke table, recording the user name and product
 * code a token string belongs to and the moment it stops being valid, behind the IAuthToken
 * contract.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Pridemex.Foundation.Core;

namespace Pridemex.Domain.Entities
{
    [Table("CCAuthToke")]
    public class AuthToken : IEntity, IAuthToken
    {
        [Column("IdAuthToke")]
        public int Id { get; set; }

        [Column("DesToke")]
        public string Token { get; set; }

        [Column("NomUsea")]
        public string UserName { get; set; }

        [Column("CodSist")]
        public string ProductCode { get; set; }

        [Column("DatExpi")]
        public DateTime ExpirationDate { get; set; }
    }
}
