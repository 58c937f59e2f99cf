/*
 * Synchronizes operators from one Active Directory configuration into the access-control system.
 * Each run reads the directory entries changed since the stored last sync date, maps each one to
 * an OperatorInfo according to the configuration's Map flags, and deletes or modifies the matching
 * operator, optionally with its picture. Progress is published as SynchronizationStateSummary
 * values into a one-item replay subject, so readers get the latest status and observers see each
 * change. A run starts only from the Waiting status. Cancel disposes the run's token source, which
 * is held in a serial slot, and the outer handlers turn the resulting exceptions into an
 * Interupted status.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using ApplicationFramework.Extensions;
using ApplicationFramework.Logging;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Business.Extensions;
using Renvenor.Entrapass.Business.Services;
using Renvenor.Entrapass.Client.ActiveDirectory.Interfaces;
using Renvenor.Entrapass.Client.ActiveDirectory.Models;
using Renvenor.Entrapass.Entities;
using Renvenor.Entrapass.Entities.Logs;
using Renvenor.Entrapass.Ldap.Business.Interfaces.Workers;
using Renvenor.Entrapass.Ldap.Business.Models;

namespace Renvenor.Entrapass.Ldap.Business.Services.Workers
{
    public class LdapSynchronizeWorker : ILdapSynchronizeWorker, IDisposable
    {
        /// <summary>
        /// Bit 0x2 of userAccountControl marks a disabled account: 514 (0x202) has it set, 512
        /// (0x200) does not.
        /// </summary>
        private const int AccountDisableFlag = 0x2;
        /// <summary>
        /// Bit 0x10000 marks a password that never expires: 66048 (0x10200) has it set.
        /// </summary>
        private const int DontExpirePasswordFlag = 0x10000;

        private readonly LdapConfiguration _ldapConfiguration;
        private readonly IActiveDirectoryQueryClient _activeDirectoryClient;
        private readonly IOperatorService _operatorService;
        private readonly IPersistentLdapSyncHistoryService _persistentLdapSyncHistoryService;
        private readonly IAuthenticationService<EntrapassLdapIdentity> _authenticationService;
        /// <summary>
        /// Owns the serial slot and the subject, so Dispose releases both in one call.
        /// </summary>
        private readonly CompositeDisposable _subscriptions;
        /// <summary>
        /// Holds the token source of the run in progress. Putting a new item in disposes the one it
        /// replaces, which is how Cancel reaches a running Synchronize.
        /// </summary>
        private readonly SerialDisposable _synchronizeSubscription;
        /// <summary>
        /// Keeps only the latest summary, so a new subscriber gets the current status first and
        /// then every later one.
        /// </summary>
        private readonly ISubject<SynchronizationStateSummary> _synchronizationStateSummarySubject;

        public LdapSynchronizeWorker(LdapConfiguration ldapConfiguration,
                                     IActiveDirectoryQueryClient activeDirectoryClient,
                                     IOperatorService operatorService,
                                     IPersistentLdapSyncHistoryService persistentLdapSyncHistoryService,
                                     IAuthenticationService<EntrapassLdapIdentity> authenticationService)
        {
            _ldapConfiguration = ldapConfiguration;
            _activeDirectoryClient = activeDirectoryClient;
            _operatorService = operatorService;
            _persistentLdapSyncHistoryService = persistentLdapSyncHistoryService;
            _authenticationService = authenticationService;
            _subscriptions = new CompositeDisposable();
            _synchronizeSubscription = new SerialDisposable().DisposeWith(_subscriptions);
            _synchronizationStateSummarySubject = new ReplaySubject<SynchronizationStateSummary>(1).DisposeWith(_subscriptions);

            // Waiting is the only status from which Synchronize will start a run.
            SetCurrentStatus(SynchronizationState.Waiting);
        }

        /// <summary>
        /// Every status change goes through here. Because totalOperators defaults to 1, summaries
        /// sent before the directory is read carry a total of 1, not 0.
        /// </summary>
        private void SetCurrentStatus(SynchronizationState state, int processedOperators = 0, int skipedOperators = 0, int totalOperators = 1, string message = null, OperatorInfo currentOperator = null, string currentOperation = null, Exception error = null)
        {
            _synchronizationStateSummarySubject.OnNext(new SynchronizationStateSummary(ActiveDirectoryId, state, processedOperators, skipedOperators, totalOperators, message, currentOperator, currentOperation, error));
        }

        public int ActiveDirectoryId => _ldapConfiguration.ActiveDirectoryId;

        public Task<SynchronizationStateSummary> GetSynchronizationState(CancellationToken ct)
        {
            // The subject replays its last summary, so the first value read is the current status
            // rather than a later one.
            return _synchronizationStateSummarySubject.FirstAsync(ct);
        }

        public IObservable<SynchronizationStateSummary> ObserveSynchronizationState()
        {
            return _synchronizationStateSummarySubject;
        }

        public async Task Synchronize(CancellationToken externalCancellationToken)
        {
            // These counters live outside the try so the catch handlers can report how far the run
            // got. syncedActionCount counts skipped operators and is passed as skipedOperators.
            var processedActionCount = 0;
            var totalActionCount = 1;
            var syncedActionCount = 0;
            LdapOperator iOperator = null;
            var currentOperation = string.Empty;
            OperatorInfo currentOperatorInfo = null;

            try
            {
                Logging.Instance.LogInformation(RenvenorLogCategory.EvolutionEntrapass, "Active Directory Synchronization started for Active Directory {0}", _ldapConfiguration.ActiveDirectoryId);

                // Once the run starts, the linked source is placed in the SerialDisposable so
                // Cancel() can dispose it by swapping in an empty disposable; that surfaces as
                // ObjectDisposedException or TaskCanceledException, both reported as Interupted below.
                using (var cts = CancellationTokenSource.CreateLinkedTokenSource(externalCancellationToken))
                using (var externalCancellationTokenDisposable = new CancellationDisposable(cts))
                {
                    var synchronizationStatus = await GetSynchronizationState(externalCancellationTokenDisposable.Token);

                    // A run proceeds only from Waiting. An InProgress run, or the status a
                    // finished or canceled run left behind, makes this call return at once with no
                    // status change, though finally still logs completion.
                    if (synchronizationStatus.State != SynchronizationState.Waiting)
                    {
                        return;
                    }

                    // The source goes into the slot only after the Waiting check, so a call that
                    // returns early never replaces, and so disposes, the token source of a run
                    // already going on.
                    cts.DisposeWith(_synchronizeSubscription);

                    if (!_ldapConfiguration.EnableDirectoryService)
                    {
                        // A disabled directory service ends the run as Canceled, and this return
                        // skips the Success status at the end.
                        SetCurrentStatus(SynchronizationState.Canceled);

                        return;
                    }

                    SetCurrentStatus(SynchronizationState.InProgress, processedActionCount, syncedActionCount, totalActionCount);

                    var connectedToSmartlink = false;

                    // AccountId 0 means no account switch. A switch is undone only on the path
                    // that finishes the list, not when an exception ends the run.
                    if (_ldapConfiguration.AccountId != 0)
                    {
                        await _authenticationService.SwitchAccount(externalCancellationTokenDisposable.Token, _ldapConfiguration.AccountId);
                        connectedToSmartlink = true;
                    }

                    var lastSyncDate = await _persistentLdapSyncHistoryService.GetLastSyncDate(externalCancellationTokenDisposable.Token, ActiveDirectoryId);
                    // This run's date: taken before the directory is read, down to its whole second
                    // (whenChanged has whole seconds), so that a change made while the run goes on is
                    // read by the next run.
                    var now = DateTime.Now;
                    // For example, 10:00:05.7 is 7,000,000 ticks past its second, so 7,000,001
                    // ticks are taken off and syncDate is 10:00:04.9999999.
                    var syncDate = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond) - 1);
                    Logging.Instance.LogInformation(RenvenorLogCategory.EvolutionEntrapass, "Previous sync for Active Directory {0} was {1}", _ldapConfiguration.ActiveDirectoryId, lastSyncDate);
                    var ldapOperators = await _activeDirectoryClient.GetLastModifiedOperators(externalCancellationTokenDisposable.Token, _ldapConfiguration, lastSyncDate);

                    // An empty result sets the total to 0: the loop does nothing, and the run
                    // still stores the date and ends as Success.
                    totalActionCount = ldapOperators.Length;

                    SetCurrentStatus(SynchronizationState.InProgress, processedActionCount, syncedActionCount, totalActionCount);

                    // processedActionCount doubles as the index, so at any exception it equals the
                    // number of operators gone through before the one in hand.
                    for (processedActionCount = 0; processedActionCount < totalActionCount; processedActionCount++)
                    {
                        iOperator = ldapOperators[processedActionCount];

                        currentOperatorInfo = MapLdapOperatorToOperatorInfo(_ldapConfiguration.ActiveDirectoryId, iOperator);

                        try
                        {
                            // IsDeleted is nullable, and null counts as not deleted, so such an
                            // entry is modified.
                            if (iOperator.IsDeleted != null && (bool)iOperator.IsDeleted)
                            {
                                currentOperation = "Delete";
                                await _operatorService.DeleteOperator(externalCancellationTokenDisposable.Token, _ldapConfiguration.ActiveDirectoryId, currentOperatorInfo.LdapUniqueId);

                                SetCurrentStatus(SynchronizationState.InProgress, processedActionCount, syncedActionCount, totalActionCount, currentOperator: currentOperatorInfo, currentOperation: currentOperation);
                            }
                            else
                            {
                                currentOperation = "Modify";
                                // The returned id is used for the picture. An id of 0, or picture
                                // mapping turned off, ends this operator's work here; the continue
                                // also skips the every-tenth progress report below.
                                var renvenorOperatorId = await _operatorService.ModifyOperatorByLdapUniqueId(externalCancellationTokenDisposable.Token, currentOperatorInfo);

                                SetCurrentStatus(SynchronizationState.InProgress, processedActionCount, syncedActionCount, totalActionCount, currentOperator: currentOperatorInfo, currentOperation: currentOperation);

                                if (renvenorOperatorId == 0 || !_ldapConfiguration.MapPicture)
                                {
                                    continue;
                                }

                                if (iOperator.Picture == null)
                                {
                                    currentOperation = "Delete picture";
                                    // A missing directory picture clears the stored one by saving
                                    // an empty stream with an empty extension.
                                    await _operatorService.SaveOperatorPicture(externalCancellationTokenDisposable.Token, renvenorOperatorId, System.IO.Stream.Null, string.Empty);
                                }
                                else
                                {
                                    currentOperation = "Save picture";
                                    await _operatorService.SaveOperatorPicture(externalCancellationTokenDisposable.Token, renvenorOperatorId, iOperator.Picture.ConvertToStream(), iOperator.Picture.GetImageExtension());
                                }

                                SetCurrentStatus(SynchronizationState.InProgress, processedActionCount, syncedActionCount, totalActionCount, currentOperator: currentOperatorInfo, currentOperation: currentOperation);
                            }
                        }
                        catch (EntrapassException e)
                        {
                            // An EntrapassException skips only this operator: it is counted and
                            // reported with the error, and the loop goes on.
                            syncedActionCount++;

                            SetCurrentStatus(SynchronizationState.InProgress, processedActionCount, syncedActionCount, totalActionCount, "Unable to send the operator to smartlink, skip.", currentOperatorInfo, currentOperation, e);
                        }
                        catch (RestException e)
                        {
                            // A RestException fails the whole run. The status names the operator
                            // and step, then the rethrow leaves the loop, so the date is not
                            // stored.
                            SetCurrentStatus(SynchronizationState.Fail, processedActionCount, syncedActionCount, totalActionCount, "Unable to contact the smartlink API", currentOperatorInfo, currentOperation, e);
                            throw;
                        }

                        // A bare progress update at indexes 10, 20, 30 and so on, carrying counts
                        // only, with no operator or operation.
                        if (processedActionCount != 0 && processedActionCount % 10 == 0)
                        {
                            SetCurrentStatus(SynchronizationState.InProgress, processedActionCount, syncedActionCount, totalActionCount);
                        }
                    }

                    processedActionCount = totalActionCount;

                    // The date is stored only when every operator was handled or skipped; a
                    // failure or cancel leaves the old date, so the next run fetches the same
                    // changes again. The date is local time.
                    await _persistentLdapSyncHistoryService.SetLastSyncDate(externalCancellationTokenDisposable.Token, ActiveDirectoryId, syncDate);

                    if (connectedToSmartlink)
                    {
                        await _authenticationService.SwitchOffAccount(externalCancellationTokenDisposable.Token);
                    }
                }
            }
            catch (ObjectDisposedException e)
            {
                // Only ObjectDisposedException and TaskCanceledException are taken as an
                // interruption. Any other exception, including an OperationCanceledException that
                // is not a TaskCanceledException, falls through to Fail.
                SetCurrentStatus(SynchronizationState.Interupted, processedActionCount, syncedActionCount, totalActionCount, currentOperator: currentOperatorInfo, error: e);
                return;
            }
            catch (TaskCanceledException e)
            {
                SetCurrentStatus(SynchronizationState.Interupted, processedActionCount, syncedActionCount, totalActionCount, currentOperator: currentOperatorInfo, error: e);
                return;
            }
            catch (Exception e)
            {
                // Any exception not caught above ends here, such as a failure to read the
                // directory or store the date. The status keeps the counts and the operator
                // reached.
                SetCurrentStatus(SynchronizationState.Fail, processedActionCount, syncedActionCount, totalActionCount, currentOperator: currentOperatorInfo, error: e);
                return;
            }
            finally
            {
                // Runs on every path, early returns and failures included, so completion is logged
                // even when nothing was synchronized.
                Logging.Instance.LogInformation(RenvenorLogCategory.EvolutionEntrapass, "Active Directory Synchronization completed for Active Directory {0}", _ldapConfiguration.ActiveDirectoryId);
            }

            // Reached only when the try finished without a return or an exception.
            SetCurrentStatus(SynchronizationState.Success, processedActionCount, syncedActionCount, totalActionCount);
        }

        private OperatorInfo MapLdapOperatorToOperatorInfo(int activeDirectoryId, LdapOperator ldapOperator)
        {
            // The template is the first comma-separated part of MemberOf with CN= removed:
            // CN=Admins,OU=Groups,DC=corp gives Admins.
            var group = ldapOperator.MemberOf.Split(',').First().Replace("CN=", "");
            var renvenorOperator = new OperatorInfo
            {
                ActiveDirectoryId = activeDirectoryId,
                LdapUniqueId = ldapOperator.LdapUniqueId,
                LdapTemplate = group,
                OperatorDomainName = ldapOperator.OperatorDomainName
            };

            // Each Map flag in the configuration decides whether its field is filled; with a flag
            // off, this method leaves that field unset.
            if (_ldapConfiguration.MapOperatorName)
            {
                renvenorOperator.Name = ldapOperator.DisplayName;
            }

            if (_ldapConfiguration.MapOperatorLoginName)
            {
                // The user principal name wins; a null, empty or blank one falls back to the SAM
                // account name.
                renvenorOperator.OperatorLoginName = string.IsNullOrWhiteSpace(ldapOperator.UserPrincipalName) ? ldapOperator.SamAccountName : ldapOperator.UserPrincipalName;
            }

            if (_ldapConfiguration.MapEmail)
            {
                renvenorOperator.Email = ldapOperator.Mail;
            }

            if (_ldapConfiguration.MapOperatorDisabled)
            {
                renvenorOperator.OperatorDisabled = ContainsAccountDisableFlag(ldapOperator);
            }

            if (_ldapConfiguration.MapChangePasswordAtNextLogin)
            {
                renvenorOperator.ChangePasswordAtNextLogin = ShouldChangePasswordAtNextLogin(ldapOperator);
            }

            if (_ldapConfiguration.MapDisableOperatorOnBadPassword)
            {
                renvenorOperator.DisableOperatorOnBadPassword = ShouldDisableOperatorOnBadPassword(ldapOperator);
            }

            if (_ldapConfiguration.MapDisableOperatorOnBadPasswordCount)
            {
                renvenorOperator.DisableOperatorOnBadPasswordCount = ldapOperator.LockoutThreshold;
            }

            if (_ldapConfiguration.MapDayBeforeResetPsw)
            {
                renvenorOperator.DaysBeforePasswordIsReset = HasDaysBeforePasswordIsReset(ldapOperator);
            }

            if (_ldapConfiguration.MapDayBeforeResetPswCount)
            {
                renvenorOperator.DaysBeforePasswordIsResetCount = ldapOperator.MaxPwdAge;
            }

            if (_ldapConfiguration.MapUseExpiryDate)
            {
                // UseExpiryDate records only whether the directory gives an expiry date at all.
                renvenorOperator.UseExpiryDate = ldapOperator.AccountExpires != null;
            }

            // Unlike the other flags, this one is copied into the result as well, and the date is
            // set only when it is on.
            renvenorOperator.IsLdapOperatorExpiryDateMapped = _ldapConfiguration.MapOperatorExpiryDate;

            if (renvenorOperator.IsLdapOperatorExpiryDateMapped)
            {
                renvenorOperator.OperatorExpiryDate = ldapOperator.AccountExpires;
            }

            Logging.Instance.LogInformation(RenvenorLogCategory.EvolutionEntrapass, "Operator mapped from LDAP Operator. OperatorDomainName = {0}", ldapOperator.OperatorDomainName.SelectOrDefault(s => s, "NULL"));

            return renvenorOperator;
        }

        private bool HasDaysBeforePasswordIsReset(LdapOperator ldapOperator)
        {
            // A missing MaxPwdAge, or one of zero or less, means no reset period.
            if (!ldapOperator.MaxPwdAge.HasValue)
            {
                return false;
            }

            return ldapOperator.MaxPwdAge.Value > 0; 
        }

        private bool ContainsAccountDisableFlag(LdapOperator ldapOperator)
        {
            if(!ldapOperator.UserAccountControl.HasValue)
            {
                return false;
            }

            // A nonzero masked value becomes true.
            return Convert.ToBoolean(ldapOperator.UserAccountControl.Value & AccountDisableFlag);
        }

        private bool ShouldChangePasswordAtNextLogin(LdapOperator ldapOperator)
        {
            // True when the password was never set and the account lacks the never-expires bit.
            // With no userAccountControl the bit counts as absent, so PasswordLastSet alone
            // decides.
            return (ldapOperator.PasswordLastSet == null && !ContainsDontExpirePasswordFlag(ldapOperator));
        }

        private bool ContainsDontExpirePasswordFlag(LdapOperator ldapOperator)
        {
            if (!ldapOperator.UserAccountControl.HasValue)
            {
                return false;
            }

            return Convert.ToBoolean(ldapOperator.UserAccountControl.Value & DontExpirePasswordFlag);
        }

        private bool ShouldDisableOperatorOnBadPassword(LdapOperator ldapOperator)
        {
            // Lockout is on only for a threshold above 0; a missing threshold counts as off.
            if (!ldapOperator.LockoutThreshold.HasValue)
            {
                return false;
            }

            return ldapOperator.LockoutThreshold.Value > 0;
        }

        public void Cancel()
        {
            // Canceled is set first. If disposing the token source makes a running Synchronize
            // throw, its handlers replace this with Interupted. Since Canceled is not Waiting, a
            // later Synchronize returns at once.
            SetCurrentStatus(SynchronizationState.Canceled);

            // Putting the empty disposable into the slot disposes whatever token source is held
            // there.
            Disposable.Empty.DisposeWith(_synchronizeSubscription);
        }

        public void Dispose()
        {
            // Disposes the status subject and the serial slot, together with any token source held
            // in it.
            _subscriptions.Dispose();
        }
    }
}
