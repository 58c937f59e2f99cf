using System.Collections.Generic;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports.SubViews
{
    /// <summary>
    /// A report's filter by a card field: whether it is used, the field (the card number or the card holder's
    /// name; the name only for the input and operator reports) and the text the field must match.
    /// </summary>
    public class UserFilterByFieldViewModel : ViewModelBase
    {
        public UserFilterByFieldViewModel(bool isInputOrOperatorReport)
        {
            CardFields = new List<KeyValuePair<string, string>>();
            if (!isInputOrOperatorReport)
            {
                CardFields.Add(new KeyValuePair<string, string>("CardNumber", "UserFilterByFieldView".GetResource("CardNumber", Context: LanguageContext.Instance.Current)));
            }

            CardFields.Add(new KeyValuePair<string, string>("UserName", "UserFilterByFieldView".GetResource("UserName", Context: LanguageContext.Instance.Current)));
            SelectedCardField = CardFields[0];
        }

        public IList<KeyValuePair<string, string>> CardFields { get; private set; }

        public KeyValuePair<string, string> SelectedCardField
        {
            get { return GetValue<KeyValuePair<string, string>>(() => SelectedCardField); }
            set { SetValue(() => SelectedCardField, value); }
        }

        public bool UsingFieldFilter
        {
            get { return GetValue<bool>(() => UsingFieldFilter); }
            set { SetValue(() => UsingFieldFilter, value); }
        }

        public string FieldFilterText
        {
            get { return GetValue<string>(() => FieldFilterText); }
            set { SetValue(() => FieldFilterText, value); }
        }
    }
}
