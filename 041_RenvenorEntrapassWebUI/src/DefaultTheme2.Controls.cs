/*
 * Adds theme rules for shared controls to DefaultTheme2. Each rule is looked up by a control
 * schema, narrowed by a user class such as a ThemeClasses name or "Selected", or by a look state
 * such as mouse over or checked. Colours, borders, padding and spacing are then set on those
 * rules. A control picks up a rule only when its schema, and its user class or state, match.
 */
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.UI.Controls;

namespace Renvenor.Entrapass.Web.UI
{
    /// <summary>
    /// The looks of the shared controls: tables, single selection button groups, the naming
    /// window and the wizard.
    /// </summary>
    public partial class DefaultTheme2 : NWindows8Theme
    {
        private void CreateCTableStyles()
        {
            // A table is white, its header the lightest grey, and a row that has the "Selected"
            // user class is PrimaryLight.
            Background(GetRule(CTable.CTableSchema), NColor.White);
            Background(GetRule(CTableHeader.CTableHeaderSchema), ThemeColors.LightestGrey);
            Background(GetRule(CTableRow.CTableRowSchema, CreateUserClassContext("Selected")), ThemeColors.PrimaryLight);
        }

        private void CreateCSelectionButtonGroupTheme()
        {
            // The normal state gives each button a white face and a one-unit LighterGrey border;
            // the hover and checked rules below change only the colours.
            NThemeRule buttonRule = GetRule(CSingleSelectionButton.CSingleSelectionButtonSchema, NormalLookState);
            Background(buttonRule, NColor.White);
            Border(buttonRule, NBorder.CreateFilledBorder(ThemeColors.LighterGrey));
            BorderThickness(buttonRule, new NMargins(1));

            Background(GetRule(CSingleSelectionButton.CSingleSelectionButtonSchema, IsMouseOverState), ThemeColors.LightestGrey);

            NThemeRule checkedRule = GetRule(CSingleSelectionButton.CSingleSelectionButtonSchema, CheckedState);
            Background(checkedRule, ThemeColors.Primary);
            // The checked button gets white text so that it stays readable on the Primary
            // background.
            checkedRule.Set(NBoxElement.TextFillProperty, new NColorFill(NColor.White));
        }

        private void CreateNamingWindowStyles()
        {
            // Applies only to stack panels with the NamingWindow or NamingControl user class, not
            // to every stack panel.
            Padding(GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext(ThemeClasses.NamingWindow)), new NMargins(30, 20));
            GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext(ThemeClasses.NamingControl)).Set(NStackPanel.VerticalSpacingProperty, 10.0);
        }

        private void CreateWizardStyles()
        {
            Background(GetRule(NDockPanel.NDockPanelSchema, CreateUserClassContext(ThemeClasses.Wizard.WizardContainer)), NColor.White);

            NThemeRule stepPanelRule = GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext(ThemeClasses.Wizard.StepPanel));
            Background(stepPanelRule, ThemeColors.LightestGrey);
            Padding(stepPanelRule, new NMargins(15, 10));

            // Any stack panel with the "Footer" user class gets the same 15 by 10 padding as the
            // wizard step panel.
            Padding(GetRule(NStackPanel.NStackPanelSchema, CreateUserClassContext("Footer")), new NMargins(15, 10));
        }
    }
}
