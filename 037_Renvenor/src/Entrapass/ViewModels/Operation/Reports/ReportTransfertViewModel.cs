/*
 * Base for report steps that transfer data while showing progress: the constructor loads localized
 * wait, completion, item-count and too-big texts for the current language, and derived steps call
 * the protected helpers to update Message or flag an oversized report. It counts as a
 * self-advancing step, so derived code moves on by calling GoToNextStep, and advancing is allowed
 * only while IsBusy is false.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using Renvenor.Entrapass.Framework.Contexts;
using Renvenor.Entrapass.Framework.Resources;

namespace Renvenor.Entrapass.ViewModels.Operation.Reports
{
  public abstract class ReportTransfertViewModel : ReportStepViewModel
  {
    public int MAX_REPORT_ENTRIES = 200;
    private readonly string itemsProcessedMessage = string.Empty;
    private readonly string indeterminateMessage = string.Empty;
    private readonly string completedMessage = string.Empty;

    public double Value
    {
      get { return GetValue(() => Value, () => 0.0d); }
      set { SetValue(() => Value, value); }
    }

    public string Message
    {
      get { return GetValue(() => Message, () => (string)null); }
      protected set { SetValue(() => Message, value); }
    }

    public string ReportTooBigMessage
    {
      get { return GetValue(() => ReportTooBigMessage, () => (string)null); }
      protected set { SetValue(() => ReportTooBigMessage, value); }
    }

    public bool ShowReportTooBigMessage
    {
      get { return GetValue(() => ShowReportTooBigMessage, () => false); }
      protected set { SetValue(() => ShowReportTooBigMessage, value); }
    }

    protected ReportTransfertViewModel()
    {
      ShowReportTooBigMessage = false;
      indeterminateMessage = "EventsReportView".GetResource("PleaseWaitTextBlock", "Text", LanguageContext.Instance.Current);
      completedMessage = "EventsReportView".GetResource("StateEnum_Completed", "Text", LanguageContext.Instance.Current);
      itemsProcessedMessage = "UserListReportView".GetResource("ItemsProcessedText", "Text", LanguageContext.Instance.Current);
      ReportTooBigMessage = "UserListReportView".GetResource("ReportTooBigWarning", "Text", LanguageContext.Instance.Current);
    }

    public override IObservable<bool> CanGoToNextStep
    {
      // StartWith emits the current IsBusy value first, so a subscriber gets the state at once
      // instead of waiting for the next change; each value is then inverted, so busy means cannot
      // advance.
      get { return this.ObserveProperty(() => IsBusy).StartWith(IsBusy).Select(isBusy => !isBusy); }
    }

    protected void SetIndeterminateMessage()
    {
      Message = indeterminateMessage;
    }

    protected void SetCompletedMessage()
    {
      Message = completedMessage;
    }

    protected void SetReportTooBigForPrintMessage()
    {
      // Sets the flag both locally for the warning display and on the parent report; the cast
      // requires ParentViewModel to be a ReportViewModelBase, or it throws.
      ShowReportTooBigMessage = true;
      ((ReportViewModelBase) ParentViewModel).IsReportTooBig = true;
    }

    protected void SetItemsCountProcessedMessage(int count)
    {
      // With count 150 this yields the wait text, then 150, then the items-processed text,
      // separated by single spaces.
      Message = string.Format("{0} {1} {2}", indeterminateMessage, count, itemsProcessedMessage);
    }

    protected void GoToNextStep()
    {
      ((ReportViewModelBase)ParentViewModel).NextCommand.Execute(null);
    }

    protected void ReleaseMessage()
    {
      Message = string.Empty;
    }

    public override bool IsAutoNextStep
    {
      get { return true; }
    }

    /// <summary>
    /// Clears the parent's too-big flag from a previous run, since SetReportTooBigForPrintMessage
    /// only ever sets it to true.
    /// </summary>
    public override void Init()
    {
      ((ReportViewModelBase)ParentViewModel).IsReportTooBig = false;
    }
  }
}
