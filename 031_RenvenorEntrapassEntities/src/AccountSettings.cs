/*
 * Holds the session key identifying an operator's account session.
 */
using System;


namespace Renvenor.Entrapass.Entities
{
	public class AccountSettings
    {
		public Guid SessionKey { get; set; }
    }
}
