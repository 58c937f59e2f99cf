namespace Renvenor.Entrapass.SmartService.Client.Business.Models;

/// <summary>
/// Door opening modes; 16 and 17 are not defined, so such values have no named member. The
/// Salto modes from KeyOrPin on have no number of the server's in any file: they follow the others.
/// </summary>
public enum OpeningMode
{
    Standard = 0,
    Office = 1,
    TimedOffice = 2,
    AutomaticOpening = 3,
    Toggle = 4,
    TimedToggle = 5,
    KeypadOnly = 6,
    TimedKeypad = 7,
    PINKey = 8,
    TimedPINKey = 9,
    AutomaticOpeningOffice = 10,
    AutomaticOpeningToggle = 11,
    AutomaticChanges = 12,
    ExitLeavesOpen = 13,
    ToggleExitLeavesOpen = 14,
    KeypadExitLeavesOpen = 15,
    KeypadOffice = 18,
    KeypadToggle = 19,
    KeyOrPin = 20,
    TimedKeyOrPin = 21,
    KeypadOnlyToggle = 22,
    AutomaticChangesKeyOrPin = 23,
    TimedUnlock = 24,
    TimedOpenOnly = 25,
    TimedLockOnly = 26,
    TimedPassage = 27,
    KeyAndPin = 28
}
