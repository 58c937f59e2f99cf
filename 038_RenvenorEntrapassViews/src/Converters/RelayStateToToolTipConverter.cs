/*
 * Gives the localized tool tip text for the alarm-system relay states. These are the states that
 * the relay image converters all show with the single alarm icon, so this text is what tells them
 * apart. All thirteen texts are resolved once, when the instance is created, from the "RelaysView"
 * resources in the language that LanguageContext.Instance.Current holds at that point. After that,
 * Convert only chooses among those cached strings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.Views.Converters
{
    public class RelayStateToToolTipConverter : IValueConverter
    {
        /// <summary>
        /// The keys follow a "tt" + state suffix pattern, and the fields are readonly. A change of
        /// the current language after construction therefore does not alter this instance's texts.
        /// </summary>
        private readonly string arm = ResourceExtensions.GetResource("RelaysView", "ttarm", "Text", LanguageContext.Instance.Current);
        private readonly string disarm = ResourceExtensions.GetResource("RelaysView", "ttdisarm", "Text", LanguageContext.Instance.Current);
        private readonly string status = ResourceExtensions.GetResource("RelaysView", "ttstatus", "Text", LanguageContext.Instance.Current);
        private readonly string postpone = ResourceExtensions.GetResource("RelaysView", "ttpostpone", "Text", LanguageContext.Instance.Current);
        private readonly string entrydelay = ResourceExtensions.GetResource("RelaysView", "ttentrydelay", "Text", LanguageContext.Instance.Current);
        private readonly string exitdelay = ResourceExtensions.GetResource("RelaysView", "ttexitdelay", "Text", LanguageContext.Instance.Current);
        private readonly string armingdelay = ResourceExtensions.GetResource("RelaysView", "ttarmingdelay", "Text", LanguageContext.Instance.Current);
        private readonly string preventdelay = ResourceExtensions.GetResource("RelaysView", "ttpreventdelay", "Text", LanguageContext.Instance.Current);
        private readonly string preventarming = ResourceExtensions.GetResource("RelaysView", "ttpreventarming", "Text", LanguageContext.Instance.Current);
        private readonly string alarm1 = ResourceExtensions.GetResource("RelaysView", "ttalarm1", "Text", LanguageContext.Instance.Current);
        private readonly string alarm2 = ResourceExtensions.GetResource("RelaysView", "ttalarm2", "Text", LanguageContext.Instance.Current);
        private readonly string bell = ResourceExtensions.GetResource("RelaysView", "ttbell", "Text", LanguageContext.Instance.Current);
        private readonly string extendedaccessdelay = ResourceExtensions.GetResource("RelaysView", "ttextendedaccessdelay", "Text", LanguageContext.Instance.Current);
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value is string)
            {
                // The match ignores case because the value is upper-cased first, and each of the
                // thirteen cases is one full ACTIVATEALARMSYSTEM state name. For example,
                // "ActivateAlarmSystemAlarm1" returns alarm1.
                switch (((string)value).ToUpper())
                {
                    case "ACTIVATEALARMSYSTEMARM":
                        return arm;
                    case "ACTIVATEALARMSYSTEMDISARM":
                        return disarm;
                    case "ACTIVATEALARMSYSTEMSTATUS":
                        return status;
                    case "ACTIVATEALARMSYSTEMPOSTPONE":
                        return postpone;
                    case "ACTIVATEALARMSYSTEMENTRYDELAY":
                        return entrydelay;
                    case "ACTIVATEALARMSYSTEMEXITDELAY":
                        return exitdelay;
                    case "ACTIVATEALARMSYSTEMARMINGDELAY":
                        return armingdelay;
                    case "ACTIVATEALARMSYSTEMPREVENTDELAY":
                        return preventdelay;
                    case "ACTIVATEALARMSYSTEMPREVENTARMING":
                        return preventarming;
                    case "ACTIVATEALARMSYSTEMALARM1":
                        return alarm1;
                    case "ACTIVATEALARMSYSTEMALARM2":
                        return alarm2;
                    case "ACTIVATEALARMSYSTEMBELL":
                        return bell;
                    case "ACTIVATEALARMSYSTEMEXTENDEDACCESSDELAY":
                        return extendedaccessdelay;
                }
            }
            // Null, a non-string value and any other state, including plain relay states such as
            // "DEACTIVATE", produce an empty string rather than null, so the tool tip receives
            // empty text.
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The conversion is one-way only.
            throw new NotImplementedException();
        }
    }
}
