/*
 * Report field filter choices: all fields, or cardholder name only.
 */
namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public enum FieldFilterComboBoxOptions
    {
        All,

        CardHolderNameOnly
    }
}
