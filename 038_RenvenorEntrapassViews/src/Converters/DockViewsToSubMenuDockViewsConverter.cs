/*
 * Turns a sequence of DockViewInfo items into SubMenuDockView objects for one-way data binding,
 * copying only each item's DockViewId; converting back is refused with NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Views.Controls.DockView;

namespace Renvenor.Entrapass.Views.Converters
{
    public class DockViewsToSubMenuDockViewsConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dockViews = value as IEnumerable<DockViewInfo>;
            if (dockViews != null)
            {
                // Select is lazy, so new SubMenuDockView objects are created each time the result
                // is enumerated, not once here.
                return dockViews.Select(x =>
                    {
                        var dockView = new SubMenuDockView()
                            {
                                DockViewId = x.DockViewId
                            };
                        return dockView;
                    });
            }
            // Any input that is not an IEnumerable<DockViewInfo>, including null, yields null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
