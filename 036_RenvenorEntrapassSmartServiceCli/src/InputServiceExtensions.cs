using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;
using Renvenor.Entrapass.SmartService.Client.Business.Services;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace Renvenor.Entrapass.SmartService.Client
{
    /// <summary>
    /// Provides extensions methods for <see cref="IInputService"/>.
    /// </summary>
    public static class InputServiceExtensions
    {

        /// <summary>
        /// Gets the complete list of Input objects contained or the specified controller in Entrapass Database and the linked fields specified, if any.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="controllerId">int of the controller's id</param>
        /// <param name="extraFields">A bitwise index representing the set of extra fields to be joined in the query. Use InputReferenceFields enum type to build this value with the list of available reference type properties.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns>An object enumeration containing <see cref="IInputFieldModel"/> objects.</returns>
        public static IEnumerable<InputFieldModel> GetList(this IInputService service, int? controllerId = null, InputExtraFieldType extraFields = InputExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken)) => AsyncHelper.RunSync(() => service.GetListAsync(controllerId, extraFields, cancellationToken));

        /// <summary>
        /// Gets the complete list of Input objects contained or the specified controller in Entrapass Database and the linked fields specified, if any.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="controller">IControllerModel form which the controllerId will be extract.</param>
        /// <param name="extraFields">A bitwise index representing the set of extra fields to be joined in the query. Use InputReferenceFields enum type to build this value with the list of available reference type properties.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns>An object enumeration containing <see cref="IInputFieldModel"/> objects.</returns>
        public static Task<IEnumerable<InputFieldModel>> GetListAsync(this IInputService service, IControllerModel controller, InputExtraFieldType extraFields = InputExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken)) => service.GetListAsync(controller.Id, extraFields, cancellationToken);

        /// <summary>
        /// Gets the list of Input objects associated with the specified owner object (<see cref="IObjectLinkModel"/>) and the linked fields specified, if any.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="ownerId">A <see cref="Int32"/> containing the reference object's ID to retrieve input from.
        /// <remarks>If it does not match a valid identifier in Entrapass Database, no results are returned.</remarks></param>
        /// <param name="includeUndefined">A <see cref="Boolean"/> value indicating whether unattached inputs are to be included (true), or not (false).</param>
        /// <param name="extraFields">A bitwise index representing the set of extra fields to be joined in the query. Use InputReferenceFields enum type to build this value with the list of available reference type properties.</param>
        /// <param name="associateGroup"></param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns>An object enumeration containing <see cref="IInputFieldModel"/> objects.</returns>
        public static IEnumerable<InputFieldModel> GetListOwner(this IInputService service, int ownerId, bool includeUndefined = false, InputExtraFieldType extraFields = InputExtraFieldType.Standard, bool associateGroup = false, CancellationToken cancellationToken = default(CancellationToken)) => AsyncHelper.RunSync(() => service.GetListOwnerAsync(ownerId, includeUndefined, extraFields, associateGroup, cancellationToken));

        /// <summary>
        /// Gets the list of Input objects contained for the specified controller the linked fields specified, if any.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="controller">A <see cref="IControllerModel"/> object's ID to retrieve input from.</param>
        /// <param name="extraFields">A bitwise index representing the set of extra fields to be joined in the query. Use InputReferenceFields enum type to build this value with the list of available reference type properties.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns>An object enumeration containing <see cref="IInputFieldModel"/> objects.</returns>
        public static IEnumerable<InputFieldModel> GetList(this IInputService service, IControllerModel controller, InputExtraFieldType extraFields = InputExtraFieldType.Standard, CancellationToken cancellationToken = default(CancellationToken)) => AsyncHelper.RunSync(() => service.GetListAsync(controller, extraFields, cancellationToken));

        /// <summary>
        /// Retrieves the gateway/controller hierarchy for the specified input object(s).
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="inputId">An integer representing the itemID of the input object.</param>
        /// <returns>An object enumeration containing <see cref="IHierarchyModel"/> objects.</returns>
        /// <remarks>If the specified input has no (or invalid) parent controller, an exception is thrown.</remarks>
        public static IEnumerable<HierarchyModel> GetHierarchy(this IInputService service, int inputId) => AsyncHelper.RunSync(() => service.GetHierarchyAsync(inputId));

        /// <summary>
        /// Retrieves the gateway/controller hierarchy for the specified input object(s).
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="input">An integer representing the itemID of the input object.</param>
        /// <remarks>If the specified input has no (or invalid) parent controller, an exception is thrown.</remarks>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns>An object enumeration containing <see cref="IHierarchyModel"/> objects.</returns>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IInputService service, IInputModel input, CancellationToken cancellationToken = default(CancellationToken)) => service.GetHierarchyAsync(input.Id, cancellationToken);

        /// <summary>
        /// Retrieves the gateway/controller hierarchy for the specified input object(s).
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="input">An integer representing the itemID of the input object.</param>
        /// <remarks>If the specified input has no (or invalid) parent controller, an exception is thrown.</remarks>
        /// <returns>An object enumeration containing <see cref="IHierarchyModel"/> objects.</returns>
        public static IEnumerable<HierarchyModel> GetHierarchy(this IInputService service, IInputModel input) => AsyncHelper.RunSync(() => service.GetHierarchyAsync(input));

        /// <summary>
        /// Gets the type of the the specified input's object identifier.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="inputId">A <see cref="Int32"/> input object's ID.</param>
        /// <remarks>If it does not match a valid identifier in Entrapass Database, no results are returned.</remarks>
        /// <returns>A <see cref="InputInfoModel"/> with specific type of the input.</returns>
        public static InputFeaturesModel GetFeatures(this IInputService service, int inputId) => AsyncHelper.RunSync(() => service.GetFeaturesAsync(inputId));

        /// <summary>
        /// Gets the specified input.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="inputId">A <see cref="Int32"/> value containing the input.
        /// <remarks>If it does not match a valid identifier in Entrapass Database, no results are returned.</remarks></param>
        /// <returns>A <see cref="InputModel"/> containing the specified input database object.</returns>
        public static InputModel Get(this IInputService service, int inputId) => AsyncHelper.RunSync(() => service.GetAsync(inputId));

        /// <summary>
        /// Gets the specified input.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="inputId">A <see cref="Int32"/> value containing the input.
        /// <remarks>If it does not match a valid identifier in Entrapass Database, no results are returned.</remarks></param>
        /// <param name="extraFields">A bitwise index representing the set of extra fields to be joined in the query. Use InputReferenceFields enum type to build this value with the list of available reference type properties.</param>
        /// <returns>A <see cref="InputFieldModel"/> containing the specified input database object.</returns>
        public static InputFieldModel Get(this IInputService service, int inputId, InputExtraFieldType extraFields = InputExtraFieldType.Standard) => AsyncHelper.RunSync(() => service.GetAsync(inputId, extraFields));

        /// <summary>
        /// Updates the specified input in Entrapass Database.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="input">A <see cref="InputModel"/> value containing input details to be updated.</param>
        public static bool Update(this IInputService service, InputModel input) => AsyncHelper.RunSync(() => service.UpdateAsync(input));

        /// <summary>
        /// Deletes the specified input in Entrapass Database.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="inputId">A <see cref="Int32"/> value containing the input.
        /// <remarks>If it does not match a valid identifier in Entrapass Database, no results are returned.</remarks></param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation.</returns>
        public static bool Delete(this IInputService service, int inputId) => AsyncHelper.RunSync(() => service.DeleteAsync(inputId));

        /// <summary>
        /// Deletes the specified input in Entrapass Database.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="input">The <see cref="IInputModel"/> to be deleted</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> that can be used to cancel this operation.</param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation.</returns>
        public static Task<bool> DeleteAsync(this IInputService service, IInputModel input, CancellationToken cancellationToken = default(CancellationToken)) => service.DeleteAsync(input.Id, cancellationToken);

        /// <summary>
        /// Deletes the specified input in Entrapass Database.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="input">The IInputModel to be deleted</param>
        public static bool Delete(this IInputService service, IInputModel input) => AsyncHelper.RunSync(() => service.DeleteAsync(input));

        /// <summary>
        /// Puts Entrapass Database input object, back to NORMAL operation mode.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="inputId">A <see cref="Int32"/> value containing the input.
        /// <remarks>If it does not match a valid identifier in Entrapass Database, no results are returned.</remarks></param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation.</returns>
        public static bool ToNormal(this IInputService service, int inputId) => AsyncHelper.RunSync(() => service.ToNormalAsync(inputId));

        /// <summary>
        /// Puts Entrapass Database input object, back to continuous check operation mode.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="inputId">A <see cref="Int32"/> value containing the input.
        /// <remarks>If it does not match a valid identifier in Entrapass Database, no results are returned.</remarks></param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation.</returns>
        public static bool ToContinuous(this IInputService service, int inputId) => AsyncHelper.RunSync(() => service.ToContinuousAsync(inputId));

        /// <summary>
        /// Puts Entrapass Database input object, back to NO SUPERVISION operation mode for specified duration of time.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="inputId">A <see cref="Int32"/> value containing the input.
        /// <remarks>If it does not match a valid identifier in Entrapass Database, no results are returned.</remarks></param>
        /// <param name="duration">The temporary duration for which the specified input should remain in NO SUPERVISION mode.</param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation.</returns>
        public static bool ToNoSupervisionTemporarily(this IInputService service, int inputId, TimeSpan duration) => AsyncHelper.RunSync(() => service.ToNoSupervisionTemporarilyAsync(inputId, duration));

        /// <summary>
        /// Puts Entrapass Database input object, back to NO SUPERVISION operation mode.
        /// </summary>
        /// <param name="service">An object implementing <see cref="IInputService"/> interface.</param>
        /// <param name="inputId">A <see cref="Int32"/> value containing the input.
        /// <remarks>If it does not match a valid identifier in Entrapass Database, no results are returned.</remarks></param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous operation.</returns>
        public static bool ToNoSupervision(this IInputService service, int inputId) => AsyncHelper.RunSync(() => service.ToNoSupervisionAsync(inputId));
    }
}
