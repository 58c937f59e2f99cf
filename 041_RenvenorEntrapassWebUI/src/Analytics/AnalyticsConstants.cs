/*
 * Defines the tracking contract and the value sets used to label analytics hits. IAnalytics can
 * send an event built from an EventCategory, an ActionType, a label and an optional number. It can
 * also send a screen view by name, or post a raw key/value dictionary. The remaining enums name
 * the device operations, view operations, view sections and component areas. AllowTracking is the
 * only mutable state an implementation exposes.
 */
namespace Renvenor.Entrapass.Web.UI.Analytics
{
    using GoogleAnalytics.NOV;
    using System.Collections.Generic;

    public interface IAnalytics
    {
        bool AllowTracking { get; set; }
        /// <summary>
        /// value is nullable, so an event can be sent with no numeric value at all.
        /// </summary>
        void SendEvent(EventCategory category, string label, ActionType actionType, int? value);
        void SendScreenView(string viewName);
        /// <summary>
        /// Takes the post data as plain string pairs, bypassing the typed event and screen-view
        /// methods.
        /// </summary>
        void Send(Dictionary<string, string> postData);
    }

    public enum EventCategory
    {
        ApplicationState,
        UserAction
    }

    public enum ActionType
    {
        // UI widgets
        ButtonClick,

        DropdownSelect,

        RadioSelect,

        CheckBoxSelect,

        Systems,
        Tabs,
        UndockedTabs
    }

    /// <summary>
    /// Member names are used as written, including Desactivate; renaming a member changes what
    /// ToString returns for it.
    /// </summary>
    public enum DeviceOperation
    {
        Lock,
        Unlock,
        OneTimeAccess,
        TemporaryUnlock,
        BackToSchedule,
        SetSchedule,
        ClearUnlockSchedule,
        ArmEntry,
        DisarmEntry,
        ArmExit,
        DisarmExit,
        EnableEntryReader,
        DisableEntryReader,
        EnableExitReader,
        DisableExitReader,
        DisplayLive,
        DisableDoorContact,
        DoorContactBackToSchedule,
        LastAccessEntry,
        LastAccessExit,
        FullStatus,
        EnableAllFloor,
        DisableFloorGroup,
        Activate,
        Desactivate,
        TemporaryActivate,
        NormalSupervision,
        ContinuousSupervision,
        NoSupervision,
        TemporarySupervision
    }

    public enum ViewOperation
    {
        Add,

        Edit,

        Duplicate,

        Import,

        Export,

        List,

        Choose,

        Preview,

        Wizard,

        AddDoorGroup
    }

    public enum ViewTopSection
    {
        Operation,

        Configuration,

        Installation,

        Main
    }

    public enum ViewSubSection
    {
        Default,

        Cardholder,

        CardholderList,

        Event,

        Video,

        Map,

        Devices,

        Intrusion,

        Report,

        ActionScheduler,

        AccessLevel,

        Schedule,

        Holiday,

        Operator,

        HardwareSetup,

        SiteInfo,

        TenantList,

        Tenant,

        Watchlist
    }

    /// <summary>
    /// The two members match the two typed send methods of IAnalytics.
    /// </summary>
    public enum HitType
    {
        Event,
        ScreenView
    }

    public enum CardholderComponents
    {
        Badge,
        Barcode,
        Signature
    }

    public enum HardwareSetupComponents
    {
        Connection,
        Controller,
        Door,
        Relay,
        Input,
        Site
    }
}
