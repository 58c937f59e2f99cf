/*
 * Binding event for CDateTimeBox that relies on its base class to subscribe to the date box. It
 * overrides ExecuteEvent so that a DateTime.MinValue value is replaced by null before it is passed
 * to the base ExecuteEvent.
 */
using System;
using Nevron.Nov.Dom;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Mvvm;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{
    public class CDateTimeBoxSelectedDateChangedEventBase : NDateTimeBoxSelectedDateChangedEventBase
    {
        private readonly CDateTimeBox widget;

        /// <summary>
        /// The base constructor attaches the SelectedDateChanged handler.
        /// </summary>
        public CDateTimeBoxSelectedDateChangedEventBase(BindingModel model, CDateTimeBox widget) : base(model, widget)
        {
        }

        protected override void ExecuteEvent(object value)
        {
            if (value is DateTime)
            {
                var dateTime = (DateTime)value;

                if (dateTime == DateTime.MinValue)
                {
                    value = null;
                }
            }

            base.ExecuteEvent(value);
        }
    }
}
