/*
 * Adds a single Description string to what DataComponentModel already provides.
 */
using AutoMapper;

namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Enrollments
{
    public class StatusItemModel : DataComponentModel
    {
        public string Description
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }
    }
}
