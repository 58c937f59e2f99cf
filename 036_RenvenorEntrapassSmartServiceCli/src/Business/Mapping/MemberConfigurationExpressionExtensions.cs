using System;
using AutoMapper;

namespace Renvenor.Entrapass.SmartService.Client.Business.Mapping
{
    /// <summary>
    /// Converts the source member of the same name with the first function; the second one, the way
    /// back, only fixes the source member's type.
    /// </summary>
    public static class MemberConfigurationExpressionExtensions
    {
        public static void ConvertUsing<TSource, TDestination, TMember, TSourceMember>(
            this IMemberConfigurationExpression<TSource, TDestination, TMember> expression,
            Func<TSourceMember, TMember> convert,
            Func<TMember, TSourceMember> convertBack)
        {
            expression.ConvertUsing(new FuncValueConverter<TSourceMember, TMember>(convert));
        }

        private sealed class FuncValueConverter<TSourceMember, TMember> : IValueConverter<TSourceMember, TMember>
        {
            private readonly Func<TSourceMember, TMember> convert;

            public FuncValueConverter(Func<TSourceMember, TMember> convert)
            {
                this.convert = convert;
            }

            public TMember Convert(TSourceMember sourceMember, ResolutionContext context)
            {
                return convert(sourceMember);
            }
        }
    }
}
