/*
 * Describes one reader on an OSDP module, with each value held in the base DataComponentModel's
 * property store. Equals compares all five properties by value, so two instances with the same
 * address, serial number, class, type and door are equal.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;

public class ModuleOSDPItemModel : DataComponentModel
{
    public int? OSDPReaderAddress
    {
        get => GetProperty<int?>();
        set => SetProperty(value);
    }

    public string ReaderSerialNumber
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }

    public int? ReaderClass
    {
        get => GetProperty<int?>();
        set => SetProperty(value);
    }

    public int? ReaderType
    {
        get => GetProperty<int?>();
        set => SetProperty(value);
    }

    public int? ReaderAssociatedDoorId
    {
        get => GetProperty<int?>();
        set => SetProperty(value);
    }

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        if (obj is null)
        {
            return false;
        }

        // The as-cast also accepts derived types, so an instance of a subclass can compare equal
        // to this one.
        var other = obj as ModuleOSDPItemModel;
        if (other is null)
        {
            return false;
        }

        // Nullable ints count as equal when both are null, and the serial number strings compare
        // by content.
        return OSDPReaderAddress == other.OSDPReaderAddress &&
               ReaderSerialNumber == other.ReaderSerialNumber &&
               ReaderClass == other.ReaderClass &&
               ReaderType == other.ReaderType &&
               ReaderAssociatedDoorId == other.ReaderAssociatedDoorId;
    }
}
