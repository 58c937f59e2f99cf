/*
 * Operator-configuration types: a language entry pairing display text with a SystemLanguages
 * value, searchable operator fields, and grid or table page layouts.
 */
using Renvenor.Entrapass.SmartService.Client.Business.Models;

namespace Renvenor.Entrapass.Web.UI.Configuration.Operator
{
    public struct LanguageData
    {
        public string Description;
        public SystemLanguages SystemLanguage;
    }

    public enum OperatorSearchField
    {
        Description,
        OperatorLoginName, ///< OpID
        Email
    }

    public enum PageViewMode
    {
        GridView,
        TableView
    }
}
