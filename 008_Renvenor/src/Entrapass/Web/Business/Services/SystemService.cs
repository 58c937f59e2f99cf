/*
 * Keeps a local list of saved server connections as JSON in the user's space and serves as the web
 * layer's entry point to the connected SmartService system. AddAsync, DeleteAsync and UpdateAsync
 * each read the whole list through GetListInternalAsync, change it in memory, then serialize it
 * with ConvertToString and overwrite the file with Save. Login, account, logo, schedule, reader
 * template and count calls go through the shared ISmartServiceContext, often sorting results on
 * the way back. SSOConnectAsync draws the Windows account name, GUID and domain from the current
 * principal. DownloadPackageAsync fetches an installation package from the logged-in server into a
 * local folder.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renvenor.Entrapass.SmartService.Client;
using Renvenor.Entrapass.SmartService.Client.Business;
using Renvenor.Entrapass.SmartService.Client.Business.Models;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Operators;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Systems;
using Renvenor.Entrapass.SmartService.Client.Business.Options.Authentication;
using Renvenor.Entrapass.Web.Business.Models;
using Renvenor.Entrapass.Web.Comparers;

namespace Renvenor.Entrapass.Web.Business.Services
{
    /// <summary>
    /// Every change rewrites the full file, so the saved list is always exactly what was last
    /// passed to Save.
    /// </summary>
    public class SystemService
    {
        /// <summary>
        /// Together with SystemPath this gives the relative path systems/systems.json inside the
        /// user space.
        /// </summary>
        private const string FileName = "systems.json";
        private const string SystemPath = "systems";

        private readonly ISmartServiceContext context;
        private readonly UserSpaceRepository repository;

        public SystemService(ISmartServiceContext context, UserSpaceRepository repository)
        {
            this.context = context;
            this.repository = repository;
            // Runs once per instance, before any read or write of the systems file.
            this.repository.VerifySystemFolderExists(SystemPath, FileName);
        }

        public async Task AddAsync(SystemModel model, CancellationToken cancellationToken)
        {
            List<SystemModel> systems = await GetListInternalAsync(cancellationToken);
            // Any Id already on the model is replaced, so callers get a fresh identity on every
            // add.
            model.Id = Guid.NewGuid();
            systems.Add(model);
            string json = ConvertToString(systems);
            Save(json);
        }

        public async Task DeleteAsync(Guid id, CancellationToken cancellationToken)
        {
            List<SystemModel> systems = await GetListInternalAsync(cancellationToken);
            // First throws InvalidOperationException when no entry has this id, and the file is
            // then left untouched; only the first match is removed if ids repeat.
            systems.Remove(systems.First(x => x.Id == id));
            string json = ConvertToString(systems);
            Save(json);
        }

        public async Task UpdateAsync(SystemModel model, CancellationToken cancellationToken)
        {
            List<SystemModel> systems = await GetListInternalAsync(cancellationToken);
            // Every entry whose Id matches is replaced; with no match the list is saved unchanged.
            for (int i = 0; i < systems.Count; i++)
            {
                if (systems[i].Id == model.Id)
                {
                    systems[i] = model;
                }
            }

            string json = ConvertToString(systems);
            Save(json);
        }

        public async Task<LicenseDoorIntegrationModel> GetIntegrationTypeAsync(int? panelId, CancellationToken cancellationToken)
        {
            // A null panel returns null without calling the server.
            if (panelId != null)
            {
                // Fetches the full integration list and keeps the first entry whose Id equals
                // panelId, or null if none does.
                return (await this.context.System.GetWirelessLockIntegrationTypeAsync(cancellationToken)).FirstOrDefault(x => x.Id == panelId);
            }

            return null;
        }

        public async Task<IEnumerable<LicenseDoorIntegrationModel>> GetWirelessLockIntegrationTypeAsync(CancellationToken cancellationToken)
        {
            return await this.context.System.GetWirelessLockIntegrationTypeAsync(cancellationToken);
        }

        public async Task<FriendlyErrorCodeTextModel> GetFriendlyErrorAsync(string errorCode,  CancellationToken cancellationToken, LanguageType languageBypassCode = default)
        {
            // The caller's argument order is rearranged here: the language comes before the token
            // in the context call.
            return await this.context.System.GetFriendlyErrorAsync(errorCode,  languageBypassCode, cancellationToken);
        }

        private async Task<List<SystemModel>> GetListInternalAsync(CancellationToken cancellationToken)
        {
            string json = await this.repository.ReadAsync(Path.Combine(SystemPath, FileName), cancellationToken);
            // A missing, empty or whitespace-only file reads as an empty list, so the first
            // AddAsync starts from nothing.
            return !string.IsNullOrWhiteSpace(json) ? JsonConvert.DeserializeObject<List<SystemModel>>(json) : new List<SystemModel>(0);
        }

        public async Task<IEnumerable<SystemModel>> GetListAsync(CancellationToken cancellationToken)
        {
            List<SystemModel> systems = await GetListInternalAsync(cancellationToken);
            // OrderBy is deferred, so the sort by Name runs each time the result is enumerated.
            return systems.OrderBy(z => z.Name);
        }

        public Task ConnectAsync(SystemModel model, CancellationToken cancellationToken)
        {
            // This changes an option on the shared context, so it remains switched off for later
            // calls.
            this.context.SmartService.Options.AutoRelogin = false;
            return this.context.LoginAsync(new LoginOptions(model, default(LoginApplicationType)), cancellationToken);
        }

        public Task SSOConnectAsync(SystemModel model, CancellationToken cancellationToken)
        {
            this.context.SmartService.Options.AutoRelogin = false;
            string name = GetUserName();
            string id = GetUserId();
            string domain = GetUserDomain();

            // The checks also catch an empty value returned without an exception, for example a
            // principal whose Guid is null, which gives an empty string in GetUserId.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(id) || string.IsNullOrEmpty(domain))
            {
                throw new SSOLoginFailedException();
            }

            // For SSO the Windows account GUID, formatted upper case by GetUserId, goes in the
            // password field together with the account name and domain.
            return this.context.LoginAsync(new LoginOptions(model, default(LoginApplicationType))
            {
                IsSSO = true,
                UserName = name,
                Passsword = id,
                DomainName = domain
            }, cancellationToken);
        }

        public async Task SendResetPasswordEmailAsync(SystemModel model, string email)
        {
            // Runs with the default language and cannot be cancelled.
            await this.context.Operator.EmailPasswordAsync(model, email, default(LanguageType), CancellationToken.None);
        }

        public async Task<IEnumerable<LightAccountModel>> GetAccountsAsync()
        {
            IEnumerable<LightAccountModel> accounts = await this.context.Operator.GetAccountsAsync(CancellationToken.None);
            // ToList sorts once, so the caller gets a materialized list ordered by Description.
            return accounts.OrderBy(x => x.Description).ToList();
        }

        public async Task<IEnumerable<MasterAccountFieldModel>> GetAccountHierarchyAsync(CancellationToken cancellationToken)
        {
            IEnumerable<MasterAccountFieldModel> accounts = await this.context.Operator.GetAccountHierarchyAsync(cancellationToken);
            return accounts.OrderBy(x => x.Description).ToList();
        }

        public async Task SwitchAccountAsync(int accountId)
        {
            await this.context.SwitchAccountAsync(accountId, CancellationToken.None);
        }

        public async Task<CommandResultModel> GetLogoAsync(CancellationToken cancellationToken)
        {
            return await this.context.System.GetLogoAsync(cancellationToken);
        }

        public async Task LogoutAsync(CancellationToken cancellationToken)
        {
            await this.context.LogoutAsync(cancellationToken);
        }

        public async Task ChangePasswordAsync(string oldPassword, string newPassword, CancellationToken cancellationToken)
        {
            await this.context.Operator.ChangePasswordAsync(oldPassword, newPassword, cancellationToken);
        }

        public IEnumerable<LightAccountModel> GetTechFieldsAccounts()
        {
            // Read from the service's operator state instead of a remote call; a null list passes
            // through as null.
            IEnumerable<LightAccountModel> accounts = this.context.SmartService.Operator.TechnicianLoginAccounts;

            if (accounts == null)
                return null;

            // Unlike GetAccountsAsync this stays deferred and sorts on each enumeration.
            return accounts.OrderBy(x => x.Description);
        }

        public Task<IsMacModel> IsMacAsync(SystemModel model, CancellationToken cancellationToken)
            => this.context.System.IsMacAsync(model, cancellationToken);

        private string ConvertToString(List<SystemModel> systemsList)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.Converters.Add(new Newtonsoft.Json.Converters.VersionConverter());
            return JsonConvert.SerializeObject(systemsList, settings);
        }

        private void Save(string serializedObject)
        {
            // Overwrites the whole file with the given text.
            this.repository.Write(Path.Combine(SystemPath, FileName), serializedObject);
        }

        public async Task<IEnumerable<DataRootModel>> GetDataRootsAsync(CancellationToken cancellationToken = default)
        {
            IEnumerable<DataRootModel> list = await this.context.System.GetDataRootsAsync(cancellationToken);
            // The comparer sets the order of component types; entries of the same type are then
            // ordered by Description.
            return list.OrderBy(x => x.Component, new ComponentTypeComparer()).ThenBy(x => x.Description);
        }

        public Task<ScheduleEmailNotificationModel> GetScheduleEmailNotificationAsync(CancellationToken cancellationToken = default)
        {
            return this.context.System.GetScheduleEmailNotificationAsync(cancellationToken);
        }

        public Task ModifyScheduleEmailNotificationAsync(int scheduleId, IEnumerable<string> email, CancellationToken cancellationToken = default)
        {
            // Addresses are joined with semicolons, so ["a","b"] becomes "a;b"; an empty sequence
            // sends an empty string.
            return this.context.System.ModifyScheduleEmailNotificationAsync(scheduleId, string.Join(";", email), cancellationToken);
        }

        public async Task<IEnumerable<ReaderTemplateFieldModel>> GetReaderTemplateListAsync(CancellationToken cancellationToken)
        {
            return await this.context.System.GetReaderTemplateListAsync(cancellationToken);
        }

        public async Task<IEnumerable<ReaderTemplateFieldModel>> GetReaderTemplateListEXTAsync(ReaderTemplateFieldType fields, CancellationToken cancellationToken)
        {
            return await this.context.System.GetReaderTemplateListEXTAsync(fields, cancellationToken);
        }

        public async Task<SystemCountsModel> GetSystemCountsAsync(int? accountId = default, CancellationToken cancellationToken = default)
        {
            return await this.context.System.GetSystemCountsAsync(accountId, cancellationToken);
        }

        /// <summary>
        /// Needs an active login, because the server address comes from the context's current
        /// LoginOptions.
        /// </summary>
        public async Task<string> DownloadPackageAsync(string installationType, Progress<float> progress = null, CancellationToken cancellationToken = default, string directoryName = "Downloads")
        {
            var client = new HttpClient();
            var http = new Http();

            // The cast assumes the login was made with a SystemModel, as ConnectAsync and
            // SSOConnectAsync do.
            var system = (SystemModel)this.context.SmartService.LoginOptions.System;

            // With the trailing slash trimmed, adding "/Download/" and the type does not produce a
            // double slash.
            var httpServerUri = system.ServerUri.AbsoluteUri.TrimEnd("/");
            var downloadInstallationUri = httpServerUri + "/Download/" + installationType;

            // ResponseHeadersRead returns once the headers arrive, so the file name can be read
            // without buffering the body.
            var mainReponse = await client.GetAsync(downloadInstallationUri, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
            
            var fileName = mainReponse.Content.Headers.ContentDisposition.FileName;

            // The folder sits next to the Documents folder, under its parent, so a Documents
            // folder in a user profile gives a Downloads folder in that same profile.
            var downloadsFolder = Path.Combine(Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)), directoryName);

            if (!Directory.Exists(downloadsFolder))
                Directory.CreateDirectory(downloadsFolder);

            // Only the last path segment of the server's name is kept, so the file is written
            // directly into downloadsFolder.
            string localFileName = Path.GetFileName(fileName);
            if (string.IsNullOrEmpty(localFileName) || localFileName == "." || localFileName == "..")
                throw new InvalidOperationException("The server did not provide a valid file name for the package.");

            // An existing file of the same name is handled by the downloader.
            string fileInstallation = Path.Combine(downloadsFolder, localFileName);
            // The package URI is requested a second time here by the downloader, which reports
            // progress while it writes the file.
            await http.DownloadAsync(downloadInstallationUri, fileInstallation, cancellationToken, progress);

            return fileInstallation;
        }

        public async Task<ComponentDescriptionModel> GetDefaultDescriptionAsync(ComponentType componentType, CancellationToken cancellationToken)
        {
            return await this.context.System.GetDefaultDescriptionAsync(componentType, cancellationToken);
        }

        private string GetUserName()
        {
            // Any failure reading the current principal becomes SSOLoginFailedException, so
            // SSOConnectAsync fails in one consistent way.
            try
            {
                return UserPrincipal.Current.SamAccountName;
            }
            catch
            {
                throw new SSOLoginFailedException();
            }
        }
        private string GetUserId()
        {
            try
            {
                return UserPrincipal.Current.Guid.ToString().ToUpperInvariant();
            }
            catch
            {
                throw new SSOLoginFailedException();
            }
        }
        private string GetUserDomain()
        {
            try
            {
                // This reads the process's domain name instead of the principal, but errors are
                // converted in the same way.
                return Environment.UserDomainName;
            }
            catch
            {
                throw new SSOLoginFailedException();
            }
        }
    }
}
