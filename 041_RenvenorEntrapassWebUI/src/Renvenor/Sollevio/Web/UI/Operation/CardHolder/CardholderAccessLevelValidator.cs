/*
 * Checks a cardholder's additional access levels by running a per-entry validator over each item
 * of AdditionalAccessLevelList. An entry fails only when it has an EndDate that falls before
 * today's local date.
 */
using FluentValidation;
using System;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.CardHolder
{
    public class CardholderAccessLevelValidator : AbstractValidator<CardHolderViewModel.IAccessLevelItem>
    {
        public CardholderAccessLevelValidator()
        {
            RuleForEach(viewModel => viewModel.AdditionalAccessLevelList).SetValidator(new CardholderAdditionalAccessLevelValidator());
        }
    }

    public class CardholderAdditionalAccessLevelValidator : AbstractValidator<CardHolderViewModel.AdditionalAccessLevelItemViewModel>
    {
        public CardholderAdditionalAccessLevelValidator()
        {
            RuleFor(x => x).Custom((viewModel, context) =>
            {
                if (viewModel.EndDate.HasValue)
                {
                    var today = DateTime.Now.Date;
                    // Today is taken at midnight, so an EndDate of today at any time passes, while
                    // yesterday at 23:00 fails. The comparison runs only when EndDate has a value.
                    if (today.CompareTo(viewModel.EndDate) > 0)
                    {
                        // CustomState carries the failing entry itself, so whoever reads the
                        // failure can tell which row it belongs to.
                        var error = new FluentValidation.Results.ValidationFailure(nameof(viewModel.EndDate), SR.DateCannotBeInPast)
                        {
                            CustomState = viewModel
                        };
                        context.AddFailure(error);
                    };
                }
            });
        }
    }
}
