/*
 * Declares button action kinds, where TableView, ClearAllFilter, RemoveItem, RemoveCard and DELETE
 * share earlier members' values, and symbol shapes.
 */
namespace Renvenor.Entrapass.Web.UI.Controls
{   
    public enum ButtonActionType { Add, Duplicate, Delete, Edit, GridView, TableList, Reset, Remove, Export, TableView = TableList, ClearAllFilter = Reset, RemoveItem = Remove, RemoveCard = Remove, DELETE = Delete };
    public enum CSymbolShape { Calendar, Star5, ThreeCircles, TriangleUp, TriangleDown, TriangleLeft, TriangleRight, };
}
