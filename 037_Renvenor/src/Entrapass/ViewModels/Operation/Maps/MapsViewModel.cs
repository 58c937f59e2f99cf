/*
 * Loads the map list and the contents of one map, and runs the add, clone, edit and delete flows,
 * whose windows are opened by command classes applied to this view model. Each flow yields a
 * WindowResultArgs, and only OK leads on. Add, clone and edit then reload through MapSaved, and
 * GetListOfMaps puts one list into both Maps and DisplayedMaps. LoadSelectedMap builds one view
 * model per object according to its component type and publishes them. It then fetches, in one
 * query, the states of every door and panel component on the map and refreshes each matching
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Input;
using Renvenor.Entrapass.Business.Commands.Maps;
using Renvenor.Entrapass.Business.Enums;
using Renvenor.Entrapass.Business.Models;
using Renvenor.Entrapass.Business.Queries.Components;
using Renvenor.Entrapass.Business.Queries.Maps;
using Renvenor.Entrapass.Entities.Arrays;
using Renvenor.Entrapass.Framework;
using Renvenor.Entrapass.Framework.Rest;
using Renvenor.Entrapass.ViewModels.Commands;
using Renvenor.Entrapass.ViewModels.Commands.Maps;

namespace Renvenor.Entrapass.ViewModels.Operation.Maps
{
    /// <summary>
    /// The maps page of the operation menu: the server's maps, and the objects of the selected map
    /// (doors, intrusion components, links to other maps; other objects are shown as not
    /// supported) with the states of their components. A map is added, cloned or edited in the map
    /// window, or deleted once confirmed; the list is read again after.
    /// </summary>
    public class MapsViewModel : ViewModelBase
    {
        /// <summary>
        /// Returns a new empty list when none has been set, so callers never see null before the
        /// first load.
        /// </summary>
        public IList<MapInfo> Maps
        {
            get { return GetValue(() => Maps, () => new List<MapInfo>()); }
            set { SetValue(() => Maps, value); }
        }

        /// <summary>
        /// After each load this holds the same list instance as Maps.
        /// </summary>
        public IList<MapInfo> DisplayedMaps
        {
            get { return GetValue(() => DisplayedMaps, () => new List<MapInfo>()); }
            set { SetValue(() => DisplayedMaps, value); }
        }

        public MapInfo SelectedMap
        {
            get { return GetValue(() => SelectedMap); }
            set { SetValue(() => SelectedMap, value); }
        }

        /// <summary>
        /// Null until a map is loaded; LoadSelectedMap replaces it as a whole.
        /// </summary>
        public IList<IGraphicObjectViewModel> GraphicObjects
        {
            get { return GetValue(() => GraphicObjects); }
            set { SetValue(() => GraphicObjects, value); }
        }

        public ICommand AddMapCommand
        {
            // The window result goes to MapSaved, which reloads only on OK; clone and edit below
            // follow the same path.
            get { return CommandProvider.Get("AddMapCommand", () => new AddNewMapCommand().Apply(this).SilentSubscribe(result => MapSaved(result))); }
        }

        public ICommand CloneMapCommand
        {
            get { return CommandProvider.Get("CloneMapCommand", () => new CloneMapModelCommand().Apply(this).SilentSubscribe(result => MapSaved(result))); }
        }

        public ICommand EditMapCommand
        {
            get { return CommandProvider.Get("EditMapCommand", () => new EditMapModelCommand().Apply(this).SilentSubscribe(result => MapSaved(result))); }
        }

        public ICommand DeleteMapCommand
        {
            // The confirmation result decides in DeleteSelectedMap whether the server is called at
            // all.
            get { return CommandProvider.Get("DeleteMapCommand", () => new DeleteMapConfirmationCommand().Apply(this).SilentSubscribe(confirmation => DeleteSelectedMap(confirmation))); }
        }

        public IObservable<IList<MapInfo>> GetListOfMaps()
        {
            return this.Run(new LoadMapsQuery(RenvenorContext).Execute()
                .AttachErrorHandling(this)
                .Do(maps =>
                {
                    Maps = maps;
                    DisplayedMaps = maps;
                }));
        }

        /// <summary>
        /// After the map window: the maps read again when it closed with OK.
        /// </summary>
        public IObservable<IList<MapInfo>> MapSaved(WindowResultArgs result)
        {
            // Observable.Empty completes at once with no value, so a window closed any other way
            // leads to no server call.
            return result.WindowResult == Framework.Enums.WindowResult.OK ? GetListOfMaps() : Observable.Empty<IList<MapInfo>>();
        }

        /// <summary>
        /// The selected map deleted when the confirmation closed with OK, then the maps read again.
        /// </summary>
        public IObservable<IRestResponse> DeleteSelectedMap(WindowResultArgs confirmation)
        {
            // Any result other than OK, e.g. Cancel, returns an empty sequence and nothing is
            // deleted.
            if (confirmation.WindowResult != Framework.Enums.WindowResult.OK)
            {
                return Observable.Empty<IRestResponse>();
            }

            // Uses SelectedMap as it is when the confirmation closes; the server's answer goes to
            // HandleDeleteMapResponseCommand.
            return this.Run(new DeleteGraphicCommand(RenvenorContext, SelectedMap.ID).Execute()
                .AttachErrorHandling(this)
                .Do(response => new HandleDeleteMapResponseCommand(response).Apply(this)));
        }

        /// <summary>
        /// The selected map's objects, then the states of their components.
        /// </summary>
        public IObservable<IList<IGraphicObjectViewModel>> LoadSelectedMap()
        {
            // Captured once, so every object built from this response carries this map's id even
            // if the selection changes while the query runs.
            var graphicId = SelectedMap.ID;
            // ToList builds the view models once, so GraphicObjects and LoadStates share the same
            // instances. The states are then applied to the objects already on screen, and the
            // caller receives those same objects.
            return this.Run(new LoadGraphicObjectsQuery(RenvenorContext, graphicId).Execute()
                .AttachErrorHandling(this)
                .Select(objects => (IList<IGraphicObjectViewModel>)objects.Select(info => Create(graphicId, info)).ToList())
                .Do(objects => GraphicObjects = objects)
                .SelectMany(objects => LoadStates(objects).Select(_ => objects)));
        }

        /// <summary>
        /// Only the map link (GRAPHIC) gets this view model as well; any type not listed gets the
        /// not-supported view model.
        /// </summary>
        private IGraphicObjectViewModel Create(string graphicId, GraphicObjectInfo info)
        {
            switch (info.Object)
            {
                case ComponentType.DOOR:
                    return new GraphicObjectDoorViewModel(graphicId, info);
                case ComponentType.PANELCOMPONENT:
                    return new GraphicObjectPanelComponentViewModel(graphicId, info);
                case ComponentType.GRAPHIC:
                    return new GraphicObjectMapViewModel(graphicId, info, this);
                default:
                    return new GraphicObjectNotSupportedViewModel(graphicId, info);
            }
        }

        /// <summary>
        /// The states of the objects' components, each given to its object.
        /// </summary>
        private IObservable<IList<IGraphicObjectViewModel>> LoadStates(IList<IGraphicObjectViewModel> objects)
        {
            // Only doors and panel components are asked for; ComponentIDs are parsed as ints and
            // repeats dropped, e.g. ids "5", "5", "9" ask for [5, 9].
            var ids = objects.Where(o => o.Type == ComponentType.DOOR || o.Type == ComponentType.PANELCOMPONENT)
                .Select(o => int.Parse(o.GetObjectInfo().ComponentID)).Distinct().ToList();
            if (ids.Count == 0)
            {
                // With no ids there is no query, and the objects come back unchanged.
                return Observable.Return(objects);
            }

            return new LoadComponentStatesByIdsQuery(ids, RenvenorContext, false).Execute()
                .AttachErrorHandling(this)
                .Select(responses =>
                {
                    // Responses that are not row arrays are dropped; each remaining row becomes a
                    // ComponentStateInfo.
                    var states = responses.OfType<ArrayOfSmartLinkDataRowDTO>().SelectMany(rows => rows.Items).Select(row => new ComponentStateInfo(row)).ToList();
                    foreach (var graphicObject in objects)
                    {
                        // Every object is checked against the states by its ComponentID string,
                        // and an object with no matching state keeps its current one.
                        var state = states.FirstOrDefault(s => s.ID == graphicObject.GetObjectInfo().ComponentID);
                        if (state != null)
                        {
                            graphicObject.Refresh(state);
                        }
                    }

                    return objects;
                });
        }
    }
}
