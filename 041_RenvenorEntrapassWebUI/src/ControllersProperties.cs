/*
 * Caches controller property models for each controller type. LoadAsync fetches the properties of
 * every KTTypes value except the ignored ones in parallel and stores them in a thread-safe map,
 * then adjusts the virtual sensor module entry. GetControllerProperties reads only from the map
 * and throws for any type not stored, so it is usable only after LoadAsync completes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;

// ReSharper disable once CheckNamespace
namespace Renvenor.Entrapass.Web.UI
{
    public class ControllersProperties
    {
        private readonly ConcurrentDictionary<KTTypes, ControllerPropertiesModel> map = new();

        /// <summary>
        /// These types are never loaded, so GetControllerProperties throws NotSupportedException
        /// for them.
        /// </summary>
        private readonly List<KTTypes> ktTypesToIgnore = new()
        {
            KTTypes.CT_SCP_8,
            KTTypes.CT_RTU_8
        };

        public ControllerPropertiesModel GetControllerProperties(KTTypes ktType)
        {
            if(map.TryGetValue(ktType, out var controllerPropertiesModel))
            {
                return controllerPropertiesModel;
            }

            // Also thrown for every type if LoadAsync has not completed.
            throw new NotSupportedException(string.Format("Could not get the properties for the controller {0}", ktType));
        }

        public async Task LoadAsync(CancellationToken cancellationToken)
        {
            // All requests run in parallel. Each continuation is unwrapped, so WhenAll waits
            // until every map entry is added and surfaces any failed request.
            await Task.WhenAll(((KTTypes[])Enum.GetValues(typeof(KTTypes)))
                       .Where(ktType => !ktTypesToIgnore.Contains(ktType))
                       .Select(ktType => ApplicationContext.Current.ControllerService
                                                    .GetPropertiesAsync(ktType, cancellationToken)
                                                    .ContinueWith(async controllerPropertiesTask =>
                                                                  {
                                                                      var properties = await controllerPropertiesTask;
                                                                      // TryAdd keeps the first entry, so calling LoadAsync
                                                                      // again does not replace stored models.
                                                                      map.TryAdd(ktType, properties);
                                                                  }).Unwrap()));

            // Virtual controllers settings
            var sensorPropertiesModel = GetControllerProperties(KTTypes.CT_VIRTUAL_SENSOR_MODULE);
            // Set after loading, replacing the service values; the lookup above throws if this
            // type was not loaded.
            sensorPropertiesModel.DoorMax = 1;
            sensorPropertiesModel.OnboardDoorMax = 1;
        }
    }
}
