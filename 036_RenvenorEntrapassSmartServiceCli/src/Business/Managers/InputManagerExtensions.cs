using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Controllers;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Inputs;
using Renvenor.Entrapass.SmartService.Client.Business.Models.ObjectLinks;

namespace Renvenor.Entrapass.SmartService.Client.Business.Managers
{
    /// <summary>
    /// Overloads here only fill in defaults (Standard extra fields, CancellationToken.None) or
    /// unwrap a model to its Id; every path ends in an IInputManager member that takes a
    /// CancellationToken.
    /// </summary>
    public static class InputManagerExtensions
    {
        #region GetList

        /// <summary>
        /// Asychronously retrieves the List of Entrapass Inputs registered in the Entrapass system
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="extraFields">
        /// The Extra Fields wanted with the Inputs list
        /// </param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static Task<IEnumerable<InputFieldModel>> GetListAsync(this IInputManager manager, InputExtraFieldType extraFields)
        {
            // Passing CancellationToken.None means this call cannot be cancelled; callers that
            // need cancellation must use the token-taking member on the manager.
            return manager.GetListAsync(extraFields, CancellationToken.None);
        }

        /// <summary>
        /// Synchronously retrieves the List of Entrapass Inputs registered in the Entrapass system
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="extraFields">
        /// The Extra Fields wanted with the Inputs list
        /// </param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static IEnumerable<InputFieldModel> GetList(this IInputManager manager, InputExtraFieldType extraFields)
        {
            // The lambda captures extraFields so RunSync receives a parameterless delegate; the
            // calling thread blocks until the async call finishes.
            return AsyncHelper.RunSync(() => manager.GetListAsync(extraFields));
        }

        /// <summary>
        /// Asychronously retrieves the List of Entrapass Inputs registered in the Entrapass system
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="cancellationToken">The Cancellation Token</param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static Task<IEnumerable<InputFieldModel>> GetListAsync(this IInputManager manager, CancellationToken cancellationToken)
        {
            // Standard is the default set of extra fields used whenever the caller names none.
            return manager.GetListAsync(InputExtraFieldType.Standard, cancellationToken);
        }

        /// <summary>
        /// Asychronously retrieves the List of Entrapass Inputs registered in the Entrapass system
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static Task<IEnumerable<InputFieldModel>> GetListAsync(this IInputManager manager)
        {
            // Resolves to the extraFields overload above, which in turn supplies
            // CancellationToken.None.
            return manager.GetListAsync(InputExtraFieldType.Standard);
        }

        /// <summary>
        /// Synchronously retrieves the List of Entrapass Inputs registered in the Entrapass system
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static IEnumerable<InputFieldModel> GetList(this IInputManager manager)
        {
            // The method group binds to the parameterless GetListAsync overload, so this list uses
            // Standard fields and cannot be cancelled.
            return AsyncHelper.RunSync(manager.GetListAsync);
        }

        #endregion

        #region GetListFromController

        /// <summary>
        /// Asychronously retrieves the List of Entrapass Inputs registered in the Entrapass system for a controller
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="controllerId">The Controller Id from where the input is listed</param>
        /// <param name="cancellationToken">The Cancellation Token</param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static Task<IEnumerable<InputFieldModel>> GetListAsync(this IInputManager manager, int controllerId,
            CancellationToken cancellationToken)
        {
            // Same default as the unfiltered list: Standard extra fields when only a controller
            // and token are given.
            return manager.GetListAsync(controllerId, InputExtraFieldType.Standard, cancellationToken);
        }


        /// <summary>
        /// Asychronously retrieves the List of Entrapass Inputs registered in the Entrapass system for a controller
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="controllerId">The Controller Id from where the input is listed</param>
        /// <param name="extraFields">
        /// The Extra Fields wanted with the Inputs list
        /// </param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static Task<IEnumerable<InputFieldModel>> GetListAsync(this IInputManager manager, int controllerId, InputExtraFieldType extraFields)
        {
            // Chooses the controller-filtered member because controllerId is an int, not a
            // CancellationToken.
            return manager.GetListAsync(controllerId, extraFields, CancellationToken.None);
        }

        /// <summary>
        /// Synchronously retrieves the List of Entrapass Inputs registered in the Entrapass system for a controller
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="controllerId">The Controller Id from where the input is listed</param>
        /// <param name="extraFields">
        /// The Extra Fields wanted with the Inputs list
        /// </param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static IEnumerable<InputFieldModel> GetList(this IInputManager manager, int controllerId, InputExtraFieldType extraFields)
        {
            return AsyncHelper.RunSync(() => manager.GetListAsync(controllerId, extraFields));
        }

        /// <summary>
        /// Asychronously retrieves the List of Entrapass Inputs registered in the Entrapass system for a controller
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="controllerId">The Controller Id from where the input is listed</param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static Task<IEnumerable<InputFieldModel>> GetListAsync(this IInputManager manager, int controllerId)
        {
            // Goes through the (controllerId, token) overload, which adds the Standard extra
            // fields.
            return manager.GetListAsync(controllerId, CancellationToken.None);
        }

        /// <summary>
        /// Synchronously retrieves the List of Entrapass Inputs registered in the Entrapass system for a controller
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="controllerId">The Controller Id from where the input is listed</param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static IEnumerable<InputFieldModel> GetList(this IInputManager manager, int controllerId)
        {
            // Blocks the caller; the lambda keeps controllerId bound for RunSync.
            return AsyncHelper.RunSync(() => manager.GetListAsync(controllerId));

        }

        /// <summary>
        /// Asychronously retrieves the List of Entrapass Inputs registered in the Entrapass system for a controller
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="controller">The Controller Model from where the input is listed</param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static Task<IEnumerable<InputFieldModel>> GetListAsync(this IInputManager manager, IControllerModel controller)
        {
            // Only the controller's Id is sent, so controller must not be null; a null model
            // throws here, before any request is made.
            return manager.GetListAsync(controller.Id);
        }

        /// <summary>
        /// Synchronously retrieves the List of Entrapass Inputs registered in the Entrapass system for a controller
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="controller">The Controller Model from where the input is listed</param>
        /// <returns>
        /// The Entrapass Input List
        /// </returns>
        public static IEnumerable<InputFieldModel> GetList(this IInputManager manager, IControllerModel controller)
        {
            // Blocks until the controller-filtered list returns, with Standard fields and no
            // cancellation.
            return AsyncHelper.RunSync(() => manager.GetListAsync(controller));
        } 
        #endregion

        #region GetInput

        /// <summary>
        /// Asychronously retrieves a specific Input and it's configuration
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="inputId">The Input Id to search</param>
        /// <returns>
        /// An Input Model containing the required Input description and configuration
        /// </returns>
        public static Task<InputModel> GetAsync(this IInputManager manager, int inputId)
        {
            // Not cancellable; use the token-taking manager member to cancel a slow read.
            return manager.GetAsync(inputId, CancellationToken.None);
        }

        /// <summary>
        /// Synchronously retrieves a specific Input and it's configuration
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="inputId">The Input Id to search</param>
        /// <returns>
        /// An Input Model containing the required Input description and configuration
        /// </returns>
        public static InputModel Get(this IInputManager manager, int inputId)
        {
            // Blocks the calling thread until the input is read.
            return AsyncHelper.RunSync(() => manager.GetAsync(inputId));
        }
        #endregion

        #region GetHierarchy

        /// <summary>
        /// Asychronously retrieves the Input hierarchy
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="inputId">The Input Id</param>
        /// <returns>
        /// A hierarchy of included objects from this input
        /// </returns>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IInputManager manager, int inputId)
        {
            // Not cancellable; the token-taking member is on the manager itself.
            return manager.GetHierarchyAsync(inputId, CancellationToken.None);
        }

        /// <summary>
        /// Synchronously retrieves the Input hierarchy
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="inputId">The Input Id</param>
        /// <returns>
        /// A hierarchy of included objects from this input
        /// </returns>
        public static IEnumerable<HierarchyModel> GetHierarchy(this IInputManager manager, int inputId)
        {
            // Blocks the calling thread until the hierarchy is returned.
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(inputId));
        }

        /// <summary>
        /// Asychronously retrieves the Input hierarchy
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="input">The Input</param>
        /// <param name="cancellationToken">The Cancellation Token</param>
        /// <returns>
        /// A hierarchy of included objects from this input
        /// </returns>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IInputManager manager, IInputModel input, CancellationToken cancellationToken)
        {
            // Only input.Id is used, so input must not be null; the rest of the model is ignored.
            return manager.GetHierarchyAsync(input.Id, cancellationToken);
        }

        /// <summary>
        /// Asychronously retrieves the Input hierarchy
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="input">The Input</param>
        /// <returns>
        /// A hierarchy of included objects from this input
        /// </returns>
        public static Task<IEnumerable<HierarchyModel>> GetHierarchyAsync(this IInputManager manager, IInputModel input)
        {
            // Binds to the IInputModel overload above, which then unwraps the Id.
            return manager.GetHierarchyAsync(input, CancellationToken.None);
        }

        /// <summary>
        /// Synchronously retrieves the Input hierarchy
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="input">The Input</param>
        /// <returns>
        /// A hierarchy of included objects from this input
        /// </returns>
        public static IEnumerable<HierarchyModel> GetHierarchy(this IInputManager manager, IInputModel input)
        {
            // Blocks the caller; the lambda keeps input bound for RunSync.
            return AsyncHelper.RunSync(() => manager.GetHierarchyAsync(input));

        }
        #endregion

        #region Update

        /// <summary>
        /// Asychronously updates an input in Entrapass
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="input">The Input Model</param>
        /// <returns>
        /// Boolean indicating if the command was successeful ou not
        /// </returns>
        public static Task<bool> UpdateAsync(this IInputManager manager, InputModel input)
        {
            // Not cancellable; the whole model is passed through unchanged.
            return manager.UpdateAsync(input, CancellationToken.None);
        }

        /// <summary>
        /// Synchronously updates an input in Entrapass
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="input">The Input Model</param>
        /// <returns>
        /// Boolean indicating if the command was successeful ou not
        /// </returns>
        public static bool Update(this IInputManager manager, InputModel input)
        {
            // Blocks until the update reports success or failure.
            return AsyncHelper.RunSync(() => manager.UpdateAsync(input));
        }
        #endregion

        #region Delete

        /// <summary>
        /// Asynchronously deletes an input from Entrapass
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="inputId">The Input Id</param>
        /// <returns>
        /// Boolean indicating if the command was successeful ou not
        /// </returns>
        public static Task<bool> DeleteAsync(this IInputManager manager, int inputId)
        {
            // Not cancellable; deletion by Id alone.
            return manager.DeleteAsync(inputId, CancellationToken.None);
        }

        /// <summary>
        /// Synchronously deletes an input from Entrapass
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="inputId">The Input Id</param>
        /// <returns>
        /// Boolean indicating if the command was successeful ou not
        /// </returns>
        public static bool Delete(this IInputManager manager, int inputId)
        {
            // Blocks until the delete reports success or failure.
            return AsyncHelper.RunSync(() => manager.DeleteAsync(inputId));
        }

        /// <summary>
        /// Asychronously deletes an input from Entrapass
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="input">The Input Model</param>
        /// <param name="cancellationToken">The Cancellation Token</param>
        /// <returns>
        /// Boolean indicating if the command was successeful ou not
        /// </returns>
        public static Task<bool> DeleteAsync(this IInputManager manager, IInputModel input, CancellationToken cancellationToken)
        {
            // Only input.Id is used, so input must not be null.
            return manager.DeleteAsync(input.Id, cancellationToken);
        }

        /// <summary>
        /// Asychronously deletes an input from Entrapass
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="input">The Input Model</param>
        /// <returns>
        /// Boolean indicating if the command was successeful ou not
        /// </returns>
        public static Task<bool> DeleteAsync(this IInputManager manager, IInputModel input)
        {
            // Binds to the IInputModel overload above with CancellationToken.None.
            return manager.DeleteAsync(input, CancellationToken.None);
        }

        /// <summary>
        /// Synchronously deletes an input from Entrapass
        /// </summary>
        /// <param name="manager">The Input Manager</param>
        /// <param name="input">The Input Model</param>
        /// <returns>
        /// Boolean indicating if the command was successeful ou not
        /// </returns>
        public static bool Delete(this IInputManager manager, IInputModel input)
        {
            // Blocks until the delete of the model's Id completes.
            return AsyncHelper.RunSync(() => manager.DeleteAsync(input));
        }
        #endregion

    }
}
