/*
 * Builds a step-by-step wizard with a bar of numbered step buttons on top, the current step's
 * widget in a scrolling centre area, and Previous, Next and Finish buttons in a footer. Button
 * clicks and the public Next and Previous calls go through ChangeCurrentStep. It raises a
 * cancellable StepChanging event, then lets ToNextStep or ToPreviousStep move the shared
 * currentStep and previousStep indexes, swap the shown widget and restyle the step bar, and
 * finally raises StepChanged. Hidden or collapsed steps are skipped one at a time, and processing
 * pages lock navigation until ProcessDone is called. Edits to the Steps collection rebuild the
 * step bar.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;

using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Controls.Wizard
{
    public class WizardControl : ControlBase
    {
        public event EventHandler<WizardStepChangingEventArgs> StepChanging;
        public event EventHandler<WizardStepChangedEventArgs> StepChanged;

        /// <summary>
        /// User class that marks the button of the step now shown; StepButtonTheme moves it from
        /// button to button.
        /// </summary>
        private string activeClass = "WizardEnabled";

        /// <summary>
        /// Index of the shown step, used for both Steps and stepButtons; starts at 0.
        /// </summary>
        private int currentStep;
        /// <summary>
        /// Index of the step left during the last move; StepButtonTheme restyles that button and
        /// the move methods detach that step's widget.
        /// </summary>
        private int previousStep;

        /// <summary>
        /// When true, reaching the last step leaves Previous disabled and Previous() returns
        /// without moving.
        /// </summary>
        private bool lockAtLastStep;

        private ObservableCollection<WizardStep> steps;

        private NDockPanel mainPanel;
        private CScrollContent scrollContent;
        private NStackPanel stepPanel;
        private NStackPanel topPanel;
        private NButton finishButton;
        private NButton previousButton;
        private NLabel nextLabel;
        private NButton nextButton;
       
        /// <summary>
        /// One button per step, in Steps order, rebuilt by CreateSteps so that currentStep indexes
        /// both lists alike.
        /// </summary>
        private List<NButton> stepButtons;
        NStackPanel stepPanelWrapper;

        NStackPanel footerPanel;

        /// <summary>
        /// NumberStyle and NumberFormat are set before CreateSteps reads them, and
        /// InitializeComponent must run first because CreateSteps and CreateWizard fill panels it
        /// creates.
        /// </summary>
        public WizardControl(bool blockOnLastStep, params WizardStep[] stepsList)
        {
            AttachToLayoutUpdate = true;
            lockAtLastStep = blockOnLastStep;
            NumberStyle = WizardNumberStyle.Number;
            NumberFormat = "-";
            InitializeComponent();
            this.scrollContent.Changed += Content_Changed;

            this.steps = new ObservableCollection<WizardStep>(stepsList);
            this.steps.CollectionChanged += Steps_CollectionChanged;

            this.CreateSteps();
            this.CreateWizard();

        }

        public WizardControl(params WizardStep[] stepsList) : this(true, stepsList) { }

        #region WizardProperties
        public NButton NextButton => this.nextButton;
        public NButton PreviousButton => this.previousButton;
        public NButton FinishButton => this.finishButton;

        public bool ConfirmBeforeChanging { get; set; }      

        public IList<WizardStep> Steps => this.steps;

        /// <summary>
        /// Indexes Steps directly, so at least one step must exist.
        /// </summary>
        public WizardStep CurrentStep => this.steps[this.currentStep];

        private WizardStep NewStep { get; set; }

        private WizardStep OldStep { get; set; }

        public WizardNumberStyle NumberStyle { get; private set; }

        public string NumberFormat { get; private set; }

        public string UserClass
        {
            get => this.mainPanel?.UserClass;
            set { if (this.mainPanel != null) this.mainPanel.UserClass = value; ; }
        }

        public string StepPanelUserClass
        {
            get => this.stepPanelWrapper?.UserClass;
            set { if (this.stepPanelWrapper != null) this.stepPanelWrapper.UserClass = value; ; }
        }

        public string FooterPanelUserClass
        {
            get => this.footerPanel?.UserClass;
            set { if (this.footerPanel != null) this.footerPanel.UserClass = value; }
        }
        #endregion

        #region Events
        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }
        private void CreateSteps()
        {
            this.stepButtons = new List<NButton>();
            // Only collapsed widgets, not hidden ones, are left out of the numbering below; every
            // step needs a non-null Widget for this check.
            var hiddenSteps = Steps.ToList().FindAll(q => q.Widget.Visibility == ENVisibility.Collapsed);


            for (int i = 0; i < this.Steps.Count; i++)
            {
                var index = i;
                // The cast requires each step's Header to be an NLabel, whose text becomes the
                // button caption.
                var headerLabel = (NLabel)this.Steps[index].Header;
                if (hiddenSteps != null)
                {                    
                    int numberOfHiddenSteps = 0;
                    for (int j = 0; j < hiddenSteps.Count; j++)
                    {
                        var indexOfHiddenStep = Steps.IndexOf(hiddenSteps[j]);
                        numberOfHiddenSteps += index > indexOfHiddenStep ? 1 : 0;
                        
                    }
                    // Counts collapsed steps that come before this one. With four steps and step 1
                    // collapsed, step 2 drops to index 1 and is labelled "2-".
                    index -= numberOfHiddenSteps;
                }

                var button = new CSectionButton(this.GenerateStepText(index, headerLabel.Text));
                // Buttons start disabled; EnableStep decides which become clickable.
                button.Enabled = false;
                button.Tag = this.Steps[index];
                // After a rebuild only the current button is styled as active, and earlier buttons
                // carry no previous-step styling.
                button.UserClass = index == this.currentStep ? activeClass : string.Empty;

                button.AddUserClass("WizardButton");
                this.stepButtons.Add(button);
                
            }

            foreach (var button in this.stepButtons)
            {
                this.stepPanel.Add(button);
            }
        }

        private void CreateWizard()
        {
            if (this.Steps.Any())
            {
                this.UpdateWizardStep(this.Steps[this.currentStep]);

                // With a single step the wizard opens straight on Finish, with Previous disabled.
                if (this.Steps.Count == 1)
                {
                    this.ShowFinishButton(true);
                    this.EnableFinish(true);
                    this.EnablePrevious(false);
                }
            }
        }

        private void UpdateWizardStep(WizardStep currentStep, WizardStep previousStep = null)
        {
            // A very large north-west scroll returns the view to the top-left corner, so each step
            // opens at its start.
            this.scrollContent.ScrollInDirection(ENCompassDirection.NorthWest, 1000000);

            if (previousStep != null)
            {
                // Detaches the old widget before the new content is set, so the old widget can be
                // shown again later.
                previousStep.Widget.RemoveFromParent<NWidget>();
            }

            this.scrollContent.Content = currentStep.Widget;           

            // Removing the handler before adding it keeps a single handler on a widget that is
            // shown more than once.
            this.scrollContent.Content.Changed -= this.Content_Changed;
            this.scrollContent.Content.Changed += this.Content_Changed;

            // A step with no NextText uses the default Next caption.
            this.nextLabel.Text = currentStep.NextText ?? SR.Next;
        }

        protected override void OnLayoutUpdated()
        {
            // Sets the content height to the grandparent's height minus the heights of the
            // grandparent's first and third children and of the horizontal scroll bar.
            this.scrollContent?.UpdateScrollContentHeight("$Parent.$Parent.Height - $Parent.$Parent.0.Height - $Parent.$Parent.2.Height - $Parent.HScrollBar.Height");
        }

        private void Content_Changed(NEventArgs arg)
        {
            var scrollBarWidth = 0;

            if (this.scrollContent.VScrollBar.Visibility == ENVisibility.Visible)
            {
                // Width set aside when the vertical scroll bar is showing.
                scrollBarWidth = 15;
            }

            if (this.scrollContent.Content != null)
            {
                var desireWidth = this.CurrentStep.Widget.DesiredWidth;

                if (desireWidth > 0)
                {
                    // Stretches narrow content to the available width. With PreferredWidth 800 and
                    // the bar visible the target is 785: content that wants 600 becomes 785, and
                    // content that wants 900 keeps its width.
                    if (this.scrollContent.Content.Width != (this.scrollContent.PreferredWidth - scrollBarWidth))
                    {
                        if (desireWidth < (this.scrollContent.PreferredWidth - scrollBarWidth))
                        {
                            this.scrollContent.Content.Width = this.scrollContent.PreferredWidth - scrollBarWidth;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Steps back one step. A processing page is passed over by stepping back once more, so
        /// returning lands on it only when it is the first step.
        /// </summary>
        private void ToPreviousStep()
        {
            if (this.Steps.Any())
            {
                if (this.currentStep > 0)
                {
                    
                    this.previousStep = currentStep;
                    this.currentStep--;
                }
            }

            // A processing page is passed over when stepping back. With steps A, P (processing)
            // and C, moving back from C lands on A.
            if (this.currentStep > 0 && this.Steps[this.currentStep].IsProcessingPage)
            {
                this.NewStep = this.Steps[--this.currentStep];
                this.ShowFinishButton(false);
            }                
            else
            {
                this.NewStep = this.Steps[this.currentStep];
                this.ShowFinishButton(false);
            }



            // previousStep still holds the index held before this move, so OldStep is the page
            // actually left even after the processing-page skip.
            this.OldStep = this.Steps[this.previousStep];

            this.StepButtonTheme();
            this.UpdateWizardStep(this.NewStep, this.OldStep);

            // Previous stays off on the first step.
            this.previousButton.Enabled = this.currentStep != 0;

            if (this.currentStep != this.stepButtons.Count - 1)
            {
                this.ShowFinishButton(false);
                return;
            }

            // Reached only when the wizard is on its last step; with a single step this shows
            // Finish and keeps Previous off.
            if (this.Steps.Count == 1)
            {
                this.ShowFinishButton(true);
                this.EnableFinish(true);
                this.EnablePrevious(false);
            }
        }

        private void ToNextStep()
        {
            if (this.Steps.Any())
            {
                // At the last step currentStep does not move.
                if (this.Steps.Count > this.currentStep + 1)
                {
                    this.previousStep = currentStep;
                    this.currentStep++;
                }
            }
            this.previousButton.Enabled = true;

            var oldStep = this.Steps[this.previousStep];
            var newStep = this.Steps[this.currentStep];
            // Skips one hidden or collapsed step, when another step follows it. From step 0 of
            // three, with step 1 collapsed, the move lands on step 2.
            if (newStep.Widget.Visibility == ENVisibility.Hidden || newStep.Widget.Visibility == ENVisibility.Collapsed)
            {
                if (this.Steps.Count > this.currentStep + 1)
                {
                    newStep = this.Steps[++this.currentStep];
                }
            }

            this.StepButtonTheme();
            this.UpdateWizardStep(newStep, oldStep);

            // On the last button, Finish replaces Next, and Previous is enabled unless the wizard
            // locks at the last step.
            if (this.currentStep == this.stepButtons.Count - 1)
            {
                this.ShowFinishButton(true);
                this.EnableFinish(true);
                this.EnablePrevious(!this.lockAtLastStep);
            }
        }


        /// <summary>
        /// Manually to Next
        /// </summary>

        public void Next()
        {
            if (this.Steps.Any())
            {
                // check if last step
                if (this.currentStep == this.Steps.Count - 1)
                {                  
                    // On the last step Next() asks to finish instead of moving, which only raises
                    // StepChanging with the Finish direction.
                    this.ChangeCurrentStep(WizardDirection.Finish);
                    return;
                }
                this.ChangeCurrentStep(WizardDirection.Next);
            }

        }

        /// <summary>
        /// Manually to Prev
        /// </summary>

        public void Previous()
        {
            if (this.Steps.Count() > 1)
            {
                // Stops the caller from leaving the last step when the wizard locks there.
                if (lockAtLastStep && currentStep == this.Steps.Count()-1)
                {
                    return;
                }

                if (this.currentStep != 0)
                    this.ChangeCurrentStep(WizardDirection.Previous);


            }
        }
        #endregion

        #region Button Events

        private void PreviousButton_Click(NEventArgs arg)
        {
            this.ChangeCurrentStep(WizardDirection.Previous);
        }

        private void NextButton_Click(NEventArgs arg)
        {
            this.ChangeCurrentStep(WizardDirection.Next);
        }

        /// <summary>
        /// Manually Overriding To change Step maintaining current Index
        /// </summary>

        private void ChangeCurrentStep(WizardDirection direction, bool manuallyChangeStep = false)
        {
            // The local name shadows the field. In manual mode the step at previousStep is
            // reported as the one being left, and the content is swapped without moving any index.
            var currentStep = manuallyChangeStep ? this.steps[this.previousStep] : this.steps[this.currentStep];

            switch (direction)
            {
                case WizardDirection.Previous:
                    this.NewStep = this.steps[this.currentStep - 1];
                    break;

                case WizardDirection.Next:

                    // Throws when already on the last step. The skip over a hidden or collapsed
                    // step covers one step only, matching ToNextStep.
                    var next = this.steps[this.currentStep + 1];
                    if ((next.Widget.Visibility == ENVisibility.Hidden || next.Widget.Visibility == ENVisibility.Collapsed)
                        && this.steps.Count > this.currentStep + 2)
                    {
                        next = this.steps[this.currentStep + 2];
                    }

                    this.NewStep = !manuallyChangeStep ? next : this.steps[this.currentStep];
                    break;

                default:
                    this.NewStep = null;
                    break;
            }

            // Handlers run before any index or display change and can set Cancel to stop the move.
            var stepArgs = new WizardStepChangingEventArgs(direction, currentStep, this.NewStep);
            this.OnStepChanging(stepArgs);
            if (!stepArgs.Cancel)
            {
                // Finish and Cancel end here after StepChanging: nothing moves and StepChanged is
                // not raised.
                if (direction != WizardDirection.Finish)
                {
                    // Computed from the index before the move; ToPreviousStep and ToNextStep then
                    // set it again.
                    this.previousButton.Enabled = this.currentStep != 0;
                    if (manuallyChangeStep)
                    {
                        this.UpdateWizardStep(this.NewStep, currentStep);
                    }
                    else
                    if (direction == WizardDirection.Previous)
                    {
                        this.ToPreviousStep();
                    }
                    else if (direction == WizardDirection.Next)
                    {
                        this.ToNextStep();

                        // A processing page disables Next and Previous until ProcessDone moves
                        // past it.
                        if (this.NewStep.IsProcessingPage)
                        {
                                this.EnableNext(false);
                                this.EnablePrevious(false);
                                                                          
                        }

                    }

                    // For Previous this reports the step ToPreviousStep landed on, which can be
                    // one before the target named in StepChanging when a processing page was
                    // skipped.
                    this.OnStepChanged(new WizardStepChangedEventArgs(this.NewStep));

                }
            }
        }



        /// <summary>
        /// Moves the active class from the button just left to the current one. Moving forward tags
        /// the left button with WizardEnabledPreviousStep, and that tag is removed from the current
        /// button.
        /// </summary>
        private void StepButtonTheme()
        {
            if (this.currentStep != this.stepButtons.Count)
            {
                this.stepButtons[previousStep].RemoveUserClass(this.activeClass);

                if (this.currentStep > this.previousStep)
                {
                    this.stepButtons[previousStep].AddUserClass("WizardEnabledPreviousStep", false);
                }


                this.stepButtons[currentStep].AddUserClass(this.activeClass, false);
                this.stepButtons[currentStep].RemoveUserClass("WizardEnabledPreviousStep");

            }

        }

        private void CancelButton_Click(NEventArgs arg)
        {
            // Cancel and Finish only raise StepChanging, with a null NextStep.
            this.ChangeCurrentStep(WizardDirection.Cancel);
        }

        private void FinishButton_Click(NEventArgs arg)
        {
            this.ChangeCurrentStep(WizardDirection.Finish);
        }

        private void OnStepChanging(WizardStepChangingEventArgs args)
        {
            this.StepChanging?.Invoke(this, args);
        }
        private void OnStepChanged(WizardStepChangedEventArgs args)
        {
            this.StepChanged?.Invoke(this, args);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Finish and Next share the footer's right side, and only one of them is visible at a
        /// time.
        /// </summary>
        private void ShowFinishButton(bool show)
        {
            if (show)
            {
                this.finishButton.Visibility = ENVisibility.Visible;
                this.nextButton.Visibility = ENVisibility.Collapsed;
            }
            else
            {
                this.finishButton.Visibility = ENVisibility.Collapsed;
                this.nextButton.Visibility = ENVisibility.Visible;
            }
        }

        public void EnableNext(bool value)
        {
            this.nextButton.Enabled = value;
        }

        public void EnableFinish(bool value)
        {
            this.finishButton.Enabled = value;
        }

        public void EnablePrevious(bool value)
        {
            this.previousButton.Enabled = value;

            // When the wizard locks and is on its last step, removes the previous-step styling
            // from every button before the current one.
            for (int step = 0; step < this.Steps.Count; step++)
            {
                if (step == this.currentStep)
                    break;

                if (lockAtLastStep && currentStep == Steps.Count - 1)
                {

                    stepButtons[step].RemoveUserClass("WizardEnabledPreviousStep");
                }
            }

        }

        /// <summary>
        /// False leaves only the current step's button clickable; true also enables the buttons of
        /// every earlier step.
        /// </summary>
        public void EnableStep(bool value)
        {


            if (!value)
            {
                foreach (var buttonStep in this.stepButtons)
                {
                    buttonStep.Enabled = buttonStep.Equals(this.stepButtons[currentStep]);
                }
            }
            else
            {
                foreach (var buttonStep in this.stepButtons)
                {
                    buttonStep.Enabled = (this.stepButtons.IndexOf(buttonStep) <= this.currentStep);
                }
            }
        }

        public void RenameButton(WizardDirection direction, string text)
        {
            switch (direction)
            {
                case WizardDirection.Previous:
                    this.previousButton.Content = new NLabel(text);
                    break;

                case WizardDirection.Next:
                    this.nextButton.Content = new NLabel(text);
                    break;

                case WizardDirection.Finish:
                    this.finishButton.Content = new NLabel(text);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the step bar so the captions use the new prefix.
        /// </summary>
        public void ChangeNumberFormat(WizardNumberStyle numberStyle, string format)
        {
            this.NumberFormat = format;
            this.NumberStyle = numberStyle;
            this.RefreshStepBar();
        }

        public void ToggleFinishButtonEnable(bool isEnabled)
        {
            this.finishButton.Enabled = isEnabled;
        }
        #endregion

        #region Private methods
        private void Steps_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.OldItems == null || e.OldItems.Count == 0)
                    {
                        // Shows the step at currentStep without moving the index, so an insert
                        // before the current position puts a different step at that index.
                        this.scrollContent.Content = this.Steps.ElementAt(this.currentStep).Widget;
                    }
                    else
                    {
                        if (e.NewStartingIndex == this.currentStep)
                        {
                            this.scrollContent.Content.RemoveChild(((WizardStep)e.OldItems[this.currentStep]).Widget);
                            this.scrollContent.Content = this.Steps.ElementAt(this.currentStep).Widget;
                        }
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    this.CheckCollectionChangedStep(e);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    this.CheckCollectionChangedStep(e);
                    break;

                case NotifyCollectionChangedAction.Move:
                    this.CheckCollectionChangedStep(e);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    // Clears the buttons and content; the RefreshStepBar call below then rebuilds
                    // from the now-empty list.
                    this.stepButtons.Clear();
                    this.scrollContent.Content = null;
                    break;
            }

            // Every change, including a Reset, ends with a rebuilt step bar.
            this.RefreshStepBar();
        }

        private void RefreshStepBar()
        {
            this.stepPanel.Clear();
            this.CreateSteps();
        }

        private void CheckCollectionChangedStep(NotifyCollectionChangedEventArgs e)
        {
            if (e.OldStartingIndex == this.currentStep)
            {
                // Acts only when the change touched the current index, clamped to the new last
                // index. Removing step 2 of three while on it leaves Count 2, so the wizard moves
                // to step 1.
                if (this.currentStep >= this.Steps.Count)
                {
                    this.currentStep = this.Steps.Count - 1;
                }
                this.UpdateWizardStep(this.Steps.ElementAt(this.currentStep), ((WizardStep)e.OldItems[0]));
            }
        }

        /// <summary>
        /// Builds captions for zero-based indexes. Number style with format "-" turns index 0 and
        /// "Intro" into "1- Intro". Other styles give "- Intro", an empty format with Number style
        /// gives "1 Intro", and an empty prefix leaves just the title.
        /// </summary>
        private string GenerateStepText(int stepNumber, string title)
        {
            string prefix = string.Empty;
            switch (this.NumberStyle)
            {
                case WizardNumberStyle.Number:
                    var number = string.Format("{0}", stepNumber + 1);
                    var withNumberFormat = new[] { number, this.NumberFormat };
                    prefix = string.Join(string.Empty, withNumberFormat.Where(x => !string.IsNullOrEmpty(x)));

                    break;

                default:
                    if (!string.IsNullOrEmpty(this.NumberFormat))
                    {
                        prefix = this.NumberFormat;
                    }
                    break;
            }

            if (string.IsNullOrEmpty(prefix))
            {
                prefix = title;
            }
            else
            {
                prefix = prefix + " " + title;
            }

            return prefix;
        }
        #endregion

        public void ShowTimeline(bool show)
        {
            if (show)
            {
                this.stepPanelWrapper.Visibility = ENVisibility.Visible;
            }
            else
            {
                this.stepPanelWrapper.Visibility = ENVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Calls ToNextStep directly, so no StepChanging or StepChanged is raised, and then turns
        /// Next back on after the lock set for a processing page.
        /// </summary>
        public void ProcessDone()
        {
            this.ToNextStep();
            this.EnableNext(true);
        }

        public void ChangeStepVisibility(int stepIndex, ENVisibility visibility)
        {
            // Ignores an index beyond either list.
            if (this.stepButtons.Any() && this.stepButtons.Count > stepIndex && this.Steps.Any() && this.Steps.Count > stepIndex)
            {
                this.stepPanel.Clear();
                this.Steps[stepIndex].Widget.Visibility = visibility;
                // The rebuild renumbers the captions; a collapsed step drops out of the numbering
                // of the steps after it.
                this.CreateSteps();
                this.stepButtons[stepIndex].Visibility = visibility;
            }
        }

        #region InitializeComponent

        /// <summary>
        /// Lays out a dock panel with the step bar (stepPanel inside a wrapper) docked north, the
        /// scroll area in the centre sized from its parent, and a footer docked south holding
        /// Previous, Next and Finish. Finish starts collapsed and Previous starts disabled. The
        /// Next caption lives in nextLabel so UpdateWizardStep can change it for each step.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new NDockPanel();
            this.mainPanel.AddUserClass("WizardContainer");


            this.finishButton = new NButton(Renvenor.Entrapass.Web.UI.Resources.SR.Finish)
            {
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Visibility = ENVisibility.Collapsed
            };

            this.finishButton.Click += this.FinishButton_Click;

            this.previousButton = new NButton(Renvenor.Entrapass.Web.UI.Resources.SR.Previous)
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                Enabled = false
            };

            this.previousButton.Click += this.PreviousButton_Click;

             this.nextLabel = new NLabel(Renvenor.Entrapass.Web.UI.Resources.SR.Next);
            this.nextButton = new NButton(this.nextLabel)
            {
                HorizontalPlacement = ENHorizontalPlacement.Right,
            };

            this.nextButton.Click += this.NextButton_Click;

            this.stepPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                VerticalPlacement = ENVerticalPlacement.Center,
                HorizontalPlacement = ENHorizontalPlacement.Center,
                HorizontalSpacing = 10,
            };

            this.topPanel = new NStackPanel();
            mainPanel.Add(topPanel, ENDockArea.North);

            stepPanelWrapper = new NStackPanel() { UserClass = "StepPanel" };
            this.stepPanelWrapper.Add(this.stepPanel);
            this.topPanel.Add(this.stepPanelWrapper);

            this.footerPanel = new NStackPanel()
            {
                Direction = ENHVDirection.LeftToRight,
                FillMode = ENStackFillMode.Last,
                UniformWidths = ENUniformSize.Max,
                UserClass = "Footer"
            };


            this.scrollContent = new CScrollContent()
            {
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top,
                HScrollMode = ENScrollMode.WhenNeeded,
                VScrollMode = ENScrollMode.WhenNeeded,
                BorderThickness = NMargins.Zero,
                Margins = NMargins.Zero,
                Padding = NMargins.Zero

            };

            this.scrollContent.SetFx(NBoxElement.PreferredWidthProperty, "$Parent.Width");
            this.scrollContent.SetFx(NBoxElement.PreferredHeightProperty, "$Parent.Height");
            mainPanel.Add(this.scrollContent, ENDockArea.Center);
           
            this.footerPanel.Add(this.previousButton);
            this.footerPanel.Add(this.nextButton);
            this.footerPanel.Add(this.finishButton);
            mainPanel.Add(this.footerPanel, ENDockArea.South);
        }

        #endregion
    }
}
