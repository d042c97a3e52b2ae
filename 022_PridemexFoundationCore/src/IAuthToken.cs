/*
 * Contract holding a token string, a user name and an expiration date.
 */
using System;

namespace Pridemex.Foundation.Core
{
	public interface IAuthToken
	{
		string Token { get; set; }

		string UserName { get; set; }

		DateTime ExpirationDate { get; set; }
	}
}
