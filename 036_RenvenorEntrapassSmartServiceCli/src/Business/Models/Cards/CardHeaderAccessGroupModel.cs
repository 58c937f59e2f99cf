/*
 * Holds an Object number and a Description, both stored through the base DataComponentModel's
 * GetProperty and SetProperty.
 */
namespace Renvenor.Entrapass.SmartService.Client.Business.Models.Cards;

public class CardHeaderAccessGroupModel : DataComponentModel
{
    public int Object
    {
        get => GetProperty<int>();
        set => SetProperty(value);
    }
    public string Description
    {
        get => GetProperty<string>();
        set => SetProperty(value);
    }
}
