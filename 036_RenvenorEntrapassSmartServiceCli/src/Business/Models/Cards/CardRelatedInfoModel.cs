/*
 * Groups the data that accompanies a card rather than its core settings: a list of transactions,
 * badge and print states, picture metadata, a thumbnail string and the five per-slot credential
 * types. Several members repeat the names and types of CardModel properties, such as Badging,
 * PrintCardState, PictureVersion and CredentialType1 to CredentialType5, so values can be copied
 * across one to one. As in CardModel, every accessor delegates to ModelBase.
 */
using System.Collections.Generic;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards
{
    public class CardRelatedInfoModel : ModelBase
    {
        /// <summary>
        /// A List rather than an array, so entries can be added in place. Doing so changes the list
        /// without calling SetProperty.
        /// </summary>
        public List<CardTransactionModel> CardTransactions { get => GetProperty<List<CardTransactionModel>>(); set => SetProperty(value); }

        public int? Badging { get => GetProperty<int?>(); set => SetProperty(value); }

        public PrintCardStateType? PrintCardState { get => GetProperty<PrintCardStateType?>(); set => SetProperty(value); }

        public string BadgeCredentialState { get => GetProperty<string>(); set => SetProperty(value); }

        public bool? BadgeCanBeRequested { get => GetProperty<bool?>(); set => SetProperty(value); }

        public bool? BadgeNeedToBeActivate { get => GetProperty<bool?>(); set => SetProperty(value); }

        public string PictureType { get => GetProperty<string>(); set => SetProperty(value); }

        public string PictureVersion { get => GetProperty<string>(); set => SetProperty(value); }

        /// <summary>
        /// The length is held as a string, so parse it before using it as a number.
        /// </summary>
        public string PictureLength { get => GetProperty<string>(); set => SetProperty(value); }

        public CredentialTypes? CredentialType1 { get => GetProperty<CredentialTypes?>(); set => SetProperty(value); }

        public CredentialTypes? CredentialType2 { get => GetProperty<CredentialTypes?>(); set => SetProperty(value); }

        public CredentialTypes? CredentialType3 { get => GetProperty<CredentialTypes?>(); set => SetProperty(value); }

        public CredentialTypes? CredentialType4 { get => GetProperty<CredentialTypes?>(); set => SetProperty(value); }

        public CredentialTypes? CredentialType5 { get => GetProperty<CredentialTypes?>(); set => SetProperty(value); }

        public string CardThumbnail { get => GetProperty<string>(); set => SetProperty(value); }
    }
}
