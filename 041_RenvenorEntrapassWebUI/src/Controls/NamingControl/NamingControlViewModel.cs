/*
 * Holds the state behind NamingControl: the two name texts, label visibility and the spacing it
 * implies, and the maximum name length. Cultures and operator settings are read from the
 * application context. Secondary-language visibility is fixed when the view model is constructed.
 */
using System.Globalization;
using Nevron.Nov.UI;
using System;

namespace Renvenor.Entrapass.Web.UI.Controls.NamingControl
{
    public class NamingControlViewModel : UI.ViewModelBase
    {
        private const int MaxChar = 60;

        private readonly MaxLengthType maxLengthType;

        public NamingControlViewModel(MaxLengthType maxCharLength = MaxLengthType.Auto)
        {
            this.maxLengthType = maxCharLength;
            // Computed once from the operator's second language label; the property has no setter,
            // so later changes are not reflected.
            this.SecondaryLanguageVisibility = !string.IsNullOrEmpty(this.ApplicationContext.SmartService.Operator.SecondLanguageLabel) ? ENVisibility.Visible : ENVisibility.Collapsed;
        }

        public CultureInfo PrimaryLanguage
        {
            get
            {
                return this.ApplicationContext.PrimaryLanguage;
            }
        }

        public CultureInfo SecondaryLanguage
        {
            get
            {
                return this.ApplicationContext.SecondaryLanguage;
            }
        }
        public ENVisibility SecondaryLanguageVisibility { get; }

        /// <summary>
        /// Limited60 gives 60 and Unlimited gives int.MaxValue; Auto and any other value take the
        /// operator's MaxNameChar, or its default when unset.
        /// </summary>
        public int MaxCharName
        {
            get
            {
                switch (this.maxLengthType)
                {
                    case MaxLengthType.Limited60:
                        return NamingControlViewModel.MaxChar;
                    case MaxLengthType.Unlimited:
                        return Int32.MaxValue;
                    default:
                        return this.ApplicationContext.SmartService.Operator.MaxNameChar.GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Setting this also sets Spacing: Collapsed gives 0, any other visibility gives 15.
        /// </summary>
        public ENVisibility LabelVisibility
        {
            get { return this.GetProperty<ENVisibility>(); }
            set
            {
                this.SetProperty(value);
                this.Spacing = (value == ENVisibility.Collapsed ? 0 : 15);
            }
        }

        public double Spacing
        {
            get { return this.GetProperty<double>(); }
            set { this.SetProperty(value); }
        }

        public string PrimaryText
        {
            get { return this.GetProperty<string>(); }
            set { this.SetProperty(value); }
        }

        public string SecondaryText
        {
            get { return this.GetProperty<string>(); }
            set { this.SetProperty(value); }
        }

        /// <summary>
        /// Copies only into a blank secondary text. For example, primary "Door 1" with secondary ""
        /// results in "Door 1"; a secondary "Porte 1" is kept.
        /// </summary>
        public void CopyToSecondary()
        {
            if (string.IsNullOrWhiteSpace(this.SecondaryText))
            {
                this.SecondaryText = this.PrimaryText;
            }
        }

        /// <summary>
        /// Mirror of CopyToSecondary: fills a blank primary text from the secondary one.
        /// </summary>
        public void CopyToPrimary()
        {
            if (string.IsNullOrWhiteSpace(this.PrimaryText))
            {
                this.PrimaryText = this.SecondaryText;
            }
        }
    }
}
