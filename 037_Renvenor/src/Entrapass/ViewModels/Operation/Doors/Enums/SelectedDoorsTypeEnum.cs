namespace Renvenor.Entrapass.ViewModels.Operation.Doors.Enums
{
    /// <summary>
    ///     Selected doors type: doors and/or elevators and/or desactivated doors
    /// </summary>
    public enum SelectedDoorsTypeEnum
    {
        /// <summary>
        /// These are exclusive values, not flags; IsDoorsAndElevators is its own value.
        /// </summary>
        IsDoors  = 0, //doors only
        IsElevators = 1, //elevators only
        Elevator = IsElevators, // the door mode converters' name
        IsDoorsAndElevators = 2, //doors and elevators
        None = 3, // none doors and none elevators
        IsDesactivated = 4 //as the name says
    }
}
