/*
 * Describes one binding between a property on a change-notifying source and a property on a
 * control. It holds the event objects that watch each side and an optional TypeConverter, which
 * BindingOperations tries before its built-in conversions. Disposal clears the references and
 * disposes both events.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;
using System.Reflection;

namespace Renvenor.Entrapass.Web.UI.Mvvm
{

    public class BindingModel : Disposable
    {
        public INotifyPropertyChanged Source { get; set; }

        /// <summary>
        /// BindingOperations takes the source property's declared type from
        /// SourceProperty.Property.
        /// </summary>
        public PropertyInfoChain SourceProperty { get; set; }

        public IEvent SourceEvent { get; set; }

        public object Control { get; set; }

        public PropertyInfo ControlProperty { get; set; }

        public IEvent ControlEvent { get; set; }

        public bool TwoWay { get; set; }

        public TypeConverter Converter { get; set; }

        public CErrorMessageLabel ErrorMessageLabel { get; set; }

        public ICollection<NWidget> ErrorAssociationWidget { get; set; } = new Collection<NWidget>();

        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();

            Source = null;
            SourceProperty = null;
            SourceEvent?.Dispose();
            Control = null;
            ControlProperty = null;
            ControlEvent?.Dispose();
        }
    }
}
