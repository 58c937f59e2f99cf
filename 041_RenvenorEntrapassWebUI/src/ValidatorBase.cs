/*
 * Custom and CustomAsync each register a rule on the whole object through RuleFor(x => x). The
 * rule delegate returns a ValidationFailure, which is added to the context, or null, which adds
 * nothing.
 */
using System;
using FluentValidation;
using FluentValidation.Results;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// A validator with whole-object rules: each rule returns its failure, or null when the object
    /// passes it.
    /// </summary>
    public abstract class ValidatorBase<T> : AbstractValidator<T>
    {
        protected void Custom(Func<T, ValidationFailure> rule)
        {
            RuleFor(x => x).Custom((instance, context) =>
            {
                var failure = rule(instance);
                if (failure != null)
                {
                    context.AddFailure(failure);
                }
            });
        }

        protected void CustomAsync(Func<T, System.Threading.Tasks.Task<ValidationFailure>> rule)
        {
            RuleFor(x => x).CustomAsync(async (instance, context, cancellationToken) =>
            {
                // The cancellation token is not passed to the rule, so a cancelled validation
                // still waits for it.
                var failure = await rule(instance);
                if (failure != null)
                {
                    context.AddFailure(failure);
                }
            });
        }
    }
}
