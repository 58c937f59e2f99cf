namespace Renvenor.Entrapass.ViewModels.Enums
{
    /// <summary>
    /// The windows the view models open through the window services; Views.Module registers the
    /// window made for each.
    /// </summary>
    public enum WindowType
    {
        DialogWindow,
        AccessLevelDetails,
        CardActions,
        CardTenantLinkWindow,
        ConnectionDetails,
        EnrollmentWizard,
        EventPicture,
        FloorGroupSelector,
        HardwareSetupSiteDetailWindow,
        HolidayActions,
        ImportCards,
        MapDetails,
        OperatorActions,
        PreviewBadgePrinting,
        PTZPresetNameWindow,
        ScheduleDetails,
        ScheduleSelector,
        ScheduleSystemSelector,
        Tenant,
        TenantGroup,
        TenantSelector,
        ViewActions
    }
}
