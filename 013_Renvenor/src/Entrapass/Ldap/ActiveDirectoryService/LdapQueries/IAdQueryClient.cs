/*
 * Contract for a directory query client. It exposes read-only sequences of operators, cards, user
 * principals and card field mappings, plus two calls that take a configuration and return a bool.
 */
namespace Renvenor.Entrapass.Ldap.ActiveDirectoryService.LdapQueries
{
	using System.Collections.Generic;
	
	using Models;
	using Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;
	using Renvenor.Entrapass.SmartService.Client.Business.Models.Ldap;
	using ApplicationFramework.Extensions;
	
	public interface IAdQueryClient
	{
		IEnumerable<LdapOperator> AllOperators { get; }
		
		IEnumerable<LdapOperator> UpdatedOperators { get; }
		
		IEnumerable<LdapOperator> DeletedOperators { get; }
		
		/// <summary>
		/// Deleted cards come back as LdapCard, while updated cards and all cards come back as
		/// CardModel.
		/// </summary>
		IEnumerable<LdapCard> DeletedCards { get; }
		
		IEnumerable<CardModel> UpdatedCards { get; }
		
		IEnumerable<CardModel> AllCards { get; }
		
		IEnumerable<RenvenorUserPrincipal> AllUserPrincipals { get; }
		
		IEnumerable<CardFieldSimpleMappingModel> CardFieldSimpleMappingModel { get; }
		
		bool CanConnect(LdapConfigurationModel configuration);
		
		bool GetAllUsersByStatus(LdapConfigurationModel configuration);
	}
}
