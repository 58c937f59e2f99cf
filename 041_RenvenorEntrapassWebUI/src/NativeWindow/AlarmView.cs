/*
 * Builds and runs a popup for one alarm event. The constructor wraps the given EventInfoModel in a
 * new AlarmViewModel, builds the widget tree, binds the event's texts and the view model's flags
 * onto those widgets, and only then attaches the map, video and comment handlers, so every handler
 * finds its widgets already created. Control then follows the operator's clicks: video opens a
 * replay modal, map opens a map tab, the speaker button toggles a SoundPlayer shared with the
 * caller, and typing in the comment box enables or disables acknowledge. The acknowledge, suspend
 * and OK buttons and their panels are public and get no click handlers here.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using Renvenor.Entrapass.Web.UI.Controls;
using Nevron.Nov.UI;
using Nevron.Nov.Graphics;
using Nevron.Nov.DataStructures;
using Renvenor.Entrapass.Web.NOV;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Renvenor.Entrapass.Web.UI.Resources;
using Renvenor.Entrapass.Web.UI.Mvvm;
using Renvenor.Entrapass.Web.UI.Converters;
using Renvenor.Entrapass.SmartService.Client.Business.Models.Events;
using Renvenor.Entrapass.Web.UI.Helpers;
using Renvenor.Entrapass.Web.UI.Operation.Video.VideoContent;
using Renvenor.Entrapass.Web.UI.Operation.Maps;
using Renvenor.Entrapass.Web.UI.Operation.Video;




namespace Renvenor.Entrapass.Web.UI.NativeWindow
{
    public class AlarmView: ViewBase
    {
        /// <summary>
        /// Created in the constructor, one per popup; every binding and the choice of buttons in
        /// InitializeComponents read from this instance.
        /// </summary>
        private AlarmViewModel alarmViewModel;
        /// <summary>
        /// Supplied by the caller rather than created here, so playing or muting it from this view
        /// acts on the same player the caller holds; its IsSoundPlaying flag is flipped by
        /// click_Sound_Button after each Play or Mute.
        /// </summary>
        SoundPlayer soundPlayer;
        /// <summary>
        /// Readable from outside but assigned only in InitializeComponents; it holds the second to
        /// fourth detail text boxes, shown beside the video and map buttons.
        /// </summary>
        public NStackPanel stackPanelForOtherDetails { get; private set; }
        /// <summary>
        /// Filled in InitializeComponents with the video button, the map button or both, depending
        /// on the view model's availability flags at construction time.
        /// </summary>
        public NStackPanel stackPanelForButtons { get; private set; }
        private readonly string description;
        private NDockPanel mainPanel;
        private NStackPanel mainStackPanel;
        private NStackPanel dateAndSoundStackPanel;
        private NStackPanel stackPanelForDetails;
        private NStackPanel buttonAndDetailsStackPanel;
        private NStackPanel commentStackPanel;
        /// <summary>
        /// The OK panel and the already-acknowledged message panel start Collapsed, and nothing in
        /// this class makes them visible; any switch between them and the acknowledge/suspend row
        /// has to come from code that reaches these public fields.
        /// </summary>
        public NStackPanel acknowledgeSuspendButtonStackPanel;
        public NStackPanel okButtonStackPanel;
        public NStackPanel acknowledgedMessageStackPanel;
        private NStackPanel soundStackPanel;
        private NButton videoButton;
        public CCommentTextBox commentTextBox;
        private NButton mapButton;
        public NButton acknowledge;
        public NButton suspended;
        public NButton okbutton;
        private NStackPanel buttonWrapperStackPanel;
        private NStackPanel instructionsWrapperStackPanel;
        private NStackPanel buttonWrapperStackPannel;
        private NStackPanel labelWrapperStackPannel;        
        /// <summary>
        /// The date, event and detail boxes are disabled, display-only fields whose Text is set by
        /// the one-way bindings to the event model.
        /// </summary>
        private CTextBox date;   
        private CTextBox eventTextBox;
        private CTextBox details1;
        private CTextBox details2;
        private CTextBox details3;
        private CTextBox details4;
        private CH2Label instructionHeading;
        private CLabel instructionText;        
        /// <summary>
        /// Holds two images, NormalImage and InverseImage, which click_Sound_Button swaps on each
        /// click so the icon shown follows the sound state.
        /// </summary>
        private CImageSecondaryButton soundToggleButton;



        public AlarmView(object icon, string title, string description, EventInfoModel ev, SoundPlayer soundPlayer) : base(null)
        {
            this.alarmViewModel = new AlarmViewModel();
            // The event model is stored before InitializeComponents and InitializeBindings run:
            // the bindings receive whatever eventInfoModel refers to at the moment they are
            // declared, and the button layout reads the view model's availability flags.
            this.alarmViewModel.eventInfoModel = ev;
            // InitializeComponents has to run before InitializeBindings and before the handler
            // hookups below, because both dereference the widget fields it creates.
            this.InitializeComponents();
            this.InitializeBindings();
            this.Icon = icon;
            this.Title = title;
            this.description = description;
            this.soundPlayer = soundPlayer;

            // These handlers are attached only once the widgets exist; the sound button's handler
            // is attached inside InitializeComponents instead.
            this.mapButton.Click += this.MapButtonClicked;
            this.videoButton.Click += this.VideoButtonClicked;
            this.commentTextBox.TextChanged += CommentBoxValueChanged;
        }

        /// <summary>
        /// Each event field feeds one display widget in one direction, while the view model's flags
        /// drive acknowledge's enabled state and the visibility of the comment box, the video and
        /// map buttons and both instruction widgets.
        /// </summary>
        private void InitializeBindings()
        {
            this.Binding(this.alarmViewModel.eventInfoModel, model => model.Parameter1Text)
                .On(this.details1, w => w.Text).OneWay();
            this.Binding(this.alarmViewModel.eventInfoModel, model => model.Parameter2Text)
                .On(this.details2, w => w.Text).OneWay();
            this.Binding(this.alarmViewModel.eventInfoModel, model => model.Parameter3Text)
                .On(this.details3, w => w.Text).OneWay();
            this.Binding(this.alarmViewModel.eventInfoModel, model => model.Parameter4Text)
                .On(this.details4, w => w.Text).OneWay();
            this.Binding(this.alarmViewModel.eventInfoModel, model => model.Instructions)
                .On(this.instructionText, w => w.Text).OneWay();
            this.Binding(this.alarmViewModel.eventInfoModel, model => model.EventDateTime)
                .On(this.date, w => w.Text).OneWay();
            this.Binding(this.alarmViewModel.eventInfoModel, model => model.EventText)
                .On(this.eventTextBox, w => w.Text).OneWay();
            // The comment binding is declared OneWay, from the view model's Comment into the box;
            // the TextChanged handler reacts to typing separately and looks only at the text
            // length.
            this.Binding(this.alarmViewModel, model => model.Comment)
                .On(this.commentTextBox, w => w.Text).OneWay();


            // The comment box shows while a comment is mandatory; the converter's argument only
            // picks Collapsed over Hidden.
            this.Binding(this.alarmViewModel, aMV => aMV.IsCommentMandatory)
                .On(this.commentTextBox, commentTB => commentTB.Visibility)
                .Converter(new BooleanToENVisibilityConverter(true), false)
                .OneWay();

            // Two sources write acknowledge.Enabled: this binding from EnableAcknowledgeButton,
            // and CommentBoxValueChanged, which sets it directly on each text change, so whichever
            // ran last decides the state.
            this.Binding(this.alarmViewModel, aMV => aMV.EnableAcknowledgeButton)
                .On(this.acknowledge, acknowledge => acknowledge.Enabled).OneWay();

            // Video and map use the converter's default constructor, unlike the comment box and
            // instruction bindings, which pass true.
            this.Binding(this.alarmViewModel, aMV => aMV.IsVideoAvailable)
                .On(this.videoButton, videoButton => videoButton.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false)
                .OneWay();

            this.Binding(this.alarmViewModel, aMV => aMV.IsMapAvailable)
                .On(this.mapButton, mapButton => mapButton.Visibility)
                .Converter(new BooleanToENVisibilityConverter(), false)
                .OneWay();

            // Heading and body are bound to the same flag separately, so the two always hide or
            // show together.
            this.Binding(this.alarmViewModel, aMV => aMV.IsInstructionAvailable)
               .On(this.instructionText, model => model.Visibility)
              .Converter(
                      new BooleanToENVisibilityConverter(true),
                      false)
               .OneWay();
            this.Binding(this.alarmViewModel, aMV => aMV.IsInstructionAvailable)
             .On(this.instructionHeading, model => model.Visibility)
             .Converter(
                     new BooleanToENVisibilityConverter(true),
                     false)
              .OneWay();

        }

        /// <summary>
        /// Declared async void because it serves as an event handler; the await only waits for the
        /// replay modal and nothing runs after it. GetValueOrDefault turns a missing VideoId into
        /// its type's default instead of failing, and the event's own time is passed along with
        /// CameraMode.Replay.
        /// </summary>
        private async void VideoButtonClicked(NEventArgs arg)
        {
            
            await VideoReplayModalView.Show(this.alarmViewModel.eventInfoModel.VideoId.GetValueOrDefault(), CameraMode.Replay, this.alarmViewModel.eventInfoModel.EventDateTime, true);
        }

        /// <summary>
        /// Opens the map as a new page in the main tab under the operation map menu entry. A
        /// factory lambda is passed rather than a built MapView, so GraphicId is read and the view
        /// constructed only when AddTabPage invokes the lambda, not at click time.
        /// </summary>
        private void MapButtonClicked(NEventArgs arg)
        {
            ApplicationContext.Current.MainTab.AddTabPage(ApplicationContext.Current.Menu.OperationMapMenu,
                () =>
            {
                return new MapView(this.alarmViewModel.eventInfoModel.GraphicId.Value);
            });

        }

        /// <summary>
        /// Enables acknowledge once the comment reaches three characters: "ok" (2) leaves it
        /// disabled, "ok!" (3) enables it, and deleting back to two disables it again. It runs on
        /// every text change, whatever the value of IsCommentMandatory.
        /// </summary>
        private void CommentBoxValueChanged(NEventArgs arg)
        {
            if (this.commentTextBox.Text.Length >= 3)
            {
                this.acknowledge.Enabled = true;
            }
            else
            {
                this.acknowledge.Enabled = false;
            }
        }

        /// <summary>
        /// Swaps the two icons through a temporary so each click shows the other one. The branch
        /// reads IsSoundPlaying before it is flipped: when true the player is muted, otherwise it
        /// is played, and the flag is then inverted here by hand.
        /// </summary>
        private void click_Sound_Button(NEventArgs arg)
        {
            NImage normalImage = this.soundToggleButton.NormalImage;
            this.soundToggleButton.NormalImage = this.soundToggleButton.InverseImage;
            this.soundToggleButton.InverseImage = normalImage;
            if (this.soundPlayer.IsSoundPlaying)
            {
                this.soundPlayer.Mute();
            }
            else
            {
                this.soundPlayer.Play();
            }
            this.soundPlayer.IsSoundPlaying = !this.soundPlayer.IsSoundPlaying;
        }


        public override void SendAnalytics()
        {
            
        }


        /// <summary>
        /// Both overrides hand back the same dock panel, which exists only after
        /// InitializeComponents has run in the constructor.
        /// </summary>
        protected override NWidget GetContentWidget()
        {
            return this.mainPanel;
        }

        public override NWidget GetWidget()
        {
            return this.mainPanel;
        }

        /// <summary>
        /// Creates every widget, then assembles them into mainStackPanel, which is docked in the
        /// centre of mainPanel. Sizes go through Px2Dip, except the info icon's 30 by 30, which is
        /// set in raw units.
        /// </summary>
        private void InitializeComponents()
        {
            this.mainPanel = new NDockPanel();
            this.mainPanel.AddUserClass("GenericErrorWindowMainPanel");

            this.mainStackPanel = new NStackPanel();

            // Row holding the info icon with the date pair and the sound panel, with 10 px of top
            // margin and 10 px of top padding.
            this.dateAndSoundStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,

                HorizontalSpacing = 0,
                Margins = new NMargins(0.Px2Dip(), 10.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                Padding = new NMargins(0.Px2Dip(), 10.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),

            };

            this.buttonAndDetailsStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                HorizontalSpacing = 0,
                Margins = new NMargins(0.Px2Dip())
            };

            this.commentStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                HorizontalSpacing = 10,
                Margins = new NMargins(10.Px2Dip()),
            };

            this.acknowledgeSuspendButtonStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                HorizontalSpacing = 10,
            };

            this.okButtonStackPanel = new NStackPanel
            {

                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                HorizontalSpacing = 10,
                Visibility = ENVisibility.Collapsed,
            };

            this.acknowledgedMessageStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                HorizontalSpacing = 10,
                Visibility = ENVisibility.Collapsed,  
            };

            this.stackPanelForDetails = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top,
                VerticalSpacing = 10,
                Margins = new NMargins(10.Px2Dip(), 0.Px2Dip(), 10.Px2Dip(), 0.Px2Dip())
            };

            this.stackPanelForOtherDetails = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top,
                VerticalSpacing = 10,
                Margins = new NMargins(10.Px2Dip(), 10.Px2Dip(), 0.Px2Dip(), 0.Px2Dip())
            };
            this.stackPanelForButtons = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                HorizontalPlacement = ENHorizontalPlacement.Left,
                VerticalPlacement = ENVerticalPlacement.Top,
                VerticalSpacing = 10,
                Margins = new NMargins(10.Px2Dip(), 25.Px2Dip(), 10.Px2Dip(), 0.Px2Dip())
            };
            // Lays out right to left and holds only the sound toggle button.
            this.soundStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.RightToLeft,
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                Padding = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
            };
            // Minimum size 480 by 100 px before conversion, with a hint text; its visibility comes
            // from the IsCommentMandatory binding.
            this.commentTextBox = new CCommentTextBox
            {
                Margins = new NMargins(10.Px2Dip(), 5.Px2Dip(),10.Px2Dip(), 0.Px2Dip()),

                MinWidth = 480.Px2Dip(),
                MinHeight = 100.Px2Dip(),
                Hint = SR.WebPopUpComment
            };



            this.okbutton = new NButton(SR.Ok
            )
            {
                Margins = new NMargins(220.Px2Dip(), 5.Px2Dip(), 0.Px2Dip(), 10.Px2Dip()),
            };
            this.acknowledge = new NButton(SR.Acknowledge
                                           )
            {
                Margins = new NMargins(90.Px2Dip(), 0.Px2Dip(), 20.Px2Dip(), 0.Px2Dip()),
            };
            this.suspended = new NButton(SR.Suspend
                                         )
            {
                Margins = new NMargins(20.Px2Dip(), 0.Px2Dip(), 5.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 150.Px2Dip(),
                MinWidth = 150.Px2Dip()
            };

            // Acknowledge and suspend sit side by side in one pair box, acknowledge first, while
            // OK lives alone in its own collapsed panel.
            NPairBox acknowledgeSuspendedPairBox = new NPairBox(this.acknowledge, this.suspended, ENPairBoxRelation.Box1BeforeBox2)
            {
                Margins = new NMargins(10.Px2Dip())
            };


            CH5Label eventDateTimeLabel = new CH5Label(SR.WebPopUpDateTime)
            {
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 110.Px2Dip(),
                MinWidth = 110.Px2Dip(),

            };

            // The 110 px left margin equals the date label's fixed 110 px width; the text is solid
            // black.
            CH5Label acknowledgeMessagelabel = new CH5Label(SR.WebPopUpAlarmAlreadyAcknowledgedMessage)
            {
                Margins = new NMargins(110.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                TextFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.Black, NColor.Black),


            };
            // The current time is only the initial text; the EventDateTime binding declared in
            // InitializeBindings targets the same Text property.
            this.date = new CTextBox(DateTime.Now.ToString()
                                     )
            {

                Enabled = false,
                BackgroundFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.White, NColor.White),
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 270.Px2Dip(),
                MinWidth = 270.Px2Dip(),

            };
            var imageBox = new NImageBox(CResources.Image_Various_icons_info_normal_1_png);
            imageBox.MinHeight = imageBox.MaxHeight = 30d;
            imageBox.MaxWidth = imageBox.MinWidth = 30d;

            NPairBox dateAndTimePairBox = new NPairBox(eventDateTimeLabel, this.date, ENPairBoxRelation.Box1BeforeBox2)
            {
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip()),
                Padding = new NMargins(0.Px2Dip()),
                Spacing = 0,

            };

            NPairBox imageAndDatePairBox = new NPairBox(imageBox, dateAndTimePairBox, ENPairBoxRelation.Box1BeforeBox2)
            {
                Margins = new NMargins(10.Px2Dip(), 10.Px2Dip(), 0.Px2Dip(), 10.Px2Dip()),
                Padding = new NMargins(0.Px2Dip()),
                Spacing = 10
            };

            // Starts with the volume-up icon and keeps the mute icon as the inverse; the click
            // handler swaps the two.
            this.soundToggleButton = new CImageSecondaryButton(CResources.Image_Various_icons_volume_up_normal_1_png
                                                               )
            {
                Margins = new NMargins(30.Px2Dip(), 0, 0, 0),
                InverseImage = CResources.Image_Various_icons_mute_normal_1_png,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                VerticalPlacement = ENVerticalPlacement.Center,

            };


            // The label is fixed at 80 px wide with a negative third margin (minus 5 px
            // converted), and the pair box below adds 20 of spacing before the text box.
            CH5Label eventLabel = new CH5Label(SR.WebPopUpEvent)
            {
                TextWrapMode = ENTextWrapMode.NoWrap,
                TextAlignment = ENContentAlignment.MiddleRight,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0 - 5.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 80.Px2Dip(),
                MinWidth = 80.Px2Dip(),
                BackgroundFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.White, NColor.White)
            };
            // The resource string is only the initial text; the EventText binding later targets
            // this box's Text.
            this.eventTextBox = new CTextBox(SR.EventText
                                             )
            {
                Enabled = false,
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                BackgroundFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.White, NColor.White),
                MaxWidth = 270.Px2Dip(),
                MinWidth = 270.Px2Dip(),
            };
            NPairBox eventAndTextBoxPairBox = new NPairBox(eventLabel, this.eventTextBox, ENPairBoxRelation.Box1BeforeBox2)
            {
                Margins = new NMargins(50.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                Padding = new NMargins(0.Px2Dip()),
                Spacing = 20
            };
            this.stackPanelForDetails.Add(eventAndTextBoxPairBox);


            this.videoButton = new NButton(SR.Video
                                           )
            {
                Margins = new NMargins(5.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 130.Px2Dip(),
                MinWidth = 130.Px2Dip(),
                MaxHeight = 30.Px2Dip(),
                MinHeight = 30.Px2Dip()
            };



            CH5Label eventDetailsLabel = new CH5Label(SR.EventDetails)
            {
                TextWrapMode = ENTextWrapMode.NoWrap,
                TextAlignment = ENContentAlignment.MiddleRight,
                HorizontalPlacement = ENHorizontalPlacement.Right,
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0 - 5.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 80.Px2Dip(),
                MinWidth = 80.Px2Dip(),
                BackgroundFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.White, NColor.White)
            };
            // details1 is paired with the event details label in the upper details panel, while
            // details2 to details4 go unlabelled into stackPanelForOtherDetails next to the
            // buttons.
            this.details1 = new CTextBox(SR.Smartlink
                                         )
            {
                Enabled = false,
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                BackgroundFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.White, NColor.White),
                MaxWidth = 270.Px2Dip(),
                MinWidth = 270.Px2Dip(),
            };
            NPairBox eventDetailsAndTextBoxPairBox = new NPairBox(eventDetailsLabel, this.details1, ENPairBoxRelation.Box1BeforeBox2)
            {
                Margins = new NMargins(50.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                Padding = new NMargins(0.Px2Dip()),
                Spacing = 20

            };

            this.details2 = new CTextBox(SR.Detail2
                                         )
            {
                Enabled = false,
                BackgroundFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.White, NColor.White),
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 270.Px2Dip(),
                MinWidth = 270.Px2Dip(),
            };
            this.details3 = new CTextBox(SR.Detail3
                                         )
            {
                Enabled = false,
                BackgroundFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.White, NColor.White),
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 270.Px2Dip(),
                MinWidth = 270.Px2Dip(),
            };
            this.mapButton = new NButton(SR.Map
                                         )
            {
                Margins = new NMargins(5.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 130.Px2Dip(),
                MinWidth = 130.Px2Dip(),
                MaxHeight = 30.Px2Dip(),
                MinHeight = 30.Px2Dip()
            };
            this.details4 = new CTextBox(SR.Detail4
                                         )
            {
                Enabled = false,
                BackgroundFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.White, NColor.White),
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                MaxWidth = 270.Px2Dip(),
                MinWidth = 270.Px2Dip(),
            };

            this.stackPanelForOtherDetails.Add(this.details2);
            this.stackPanelForOtherDetails.Add(this.details3);
            this.stackPanelForOtherDetails.Add(this.details4);




            this.buttonWrapperStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                VerticalSpacing = 10,
            };



            this.instructionsWrapperStackPanel = new NStackPanel
            {
                Direction = ENHVDirection.TopToBottom,
                VerticalSpacing = 2,
                Margins = new NMargins(20.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip())
            };
            this.buttonWrapperStackPannel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                HorizontalSpacing = 10,
                HorizontalPlacement = ENHorizontalPlacement.Left,
            };

            this.labelWrapperStackPannel = new NStackPanel
            {
                Direction = ENHVDirection.LeftToRight,
                VerticalPlacement = ENVerticalPlacement.Top,
                VerticalSpacing = 0,
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
            };


            // Fills the instructionHeading and instructionText fields through out parameters; this
            // has to come before the Add calls below that use them and before InitializeBindings
            // binds their text and visibility.
            this.CreateInstructions(out instructionHeading, out instructionText);

            this.soundToggleButton.Click += click_Sound_Button;
            this.soundStackPanel.Add(this.soundToggleButton);
            this.stackPanelForDetails.Add(eventDetailsAndTextBoxPairBox);
            // Picks the buttons from the flags as they stand now: video only, map only, or both.
            // The last branch also covers the case where neither is available; the visibility
            // bindings set up afterwards still decide whether each added button shows.
            if (this.alarmViewModel.IsVideoAvailable && !this.alarmViewModel.IsMapAvailable)
            {
                this.stackPanelForButtons.Add(this.videoButton);
            }
            else if (this.alarmViewModel.IsMapAvailable && !this.alarmViewModel.IsVideoAvailable)
            {
                this.stackPanelForButtons.Add(this.mapButton);
            }
            else
            {
                this.stackPanelForButtons.Add(this.videoButton);
                this.stackPanelForButtons.Add(this.mapButton);
            }
            this.buttonAndDetailsStackPanel.Add(this.stackPanelForButtons);
            this.buttonAndDetailsStackPanel.Add(this.stackPanelForOtherDetails);
            this.commentStackPanel.Add(this.commentTextBox);
            this.acknowledgeSuspendButtonStackPanel.Add(acknowledgeSuspendedPairBox);
            this.okButtonStackPanel.Add(this.okbutton);
            this.acknowledgedMessageStackPanel.Add(acknowledgeMessagelabel);
            this.labelWrapperStackPannel.Add(this.instructionHeading);
            this.instructionsWrapperStackPanel.Add(this.labelWrapperStackPannel);
            this.instructionsWrapperStackPanel.Add(this.instructionText);
            this.buttonWrapperStackPannel.Add(this.buttonWrapperStackPanel);
            this.buttonWrapperStackPannel.Add(this.instructionsWrapperStackPanel);
            this.dateAndSoundStackPanel.Add(imageAndDatePairBox);
            this.dateAndSoundStackPanel.Add(soundStackPanel);
            // Top-to-bottom order of the popup: date and sound row, event and first detail,
            // buttons with the remaining details, instructions, comment, already-acknowledged
            // message, acknowledge/suspend row, OK row.
            this.mainStackPanel.Add(this.dateAndSoundStackPanel);
            this.mainStackPanel.Add(this.stackPanelForDetails);
            this.mainStackPanel.Add(this.buttonAndDetailsStackPanel);
            this.mainStackPanel.Add(this.buttonWrapperStackPannel);
            this.mainStackPanel.Add(this.commentStackPanel);
            this.mainStackPanel.Add(this.acknowledgedMessageStackPanel);
            this.mainStackPanel.Add(this.acknowledgeSuspendButtonStackPanel);
            this.mainStackPanel.Add(this.okButtonStackPanel);

            this.mainPanel.Add(this.mainStackPanel, ENDockArea.Center);


        }

        /// <summary>
        /// Builds the red instructions heading and a body label fixed at 470 px wide that does not
        /// wrap and is at least 80 px high; both are handed back through the out parameters.
        /// </summary>
        private void CreateInstructions(out CH2Label labelHeading, out CLabel labelHeading1)
        {
            labelHeading = new CH2Label(SR.WebPopUpInstructions
                                        );
            labelHeading1 = new CLabel
            {
                MinWidth = 470.Px2Dip(),
                MaxWidth = 470.Px2Dip(),
                MinHeight = 80.Px2Dip(),

                HorizontalPlacement = Nevron.Nov.Layout.ENHorizontalPlacement.Left,
                VerticalPlacement = Nevron.Nov.Layout.ENVerticalPlacement.Top,
                TextAlignment = ENContentAlignment.TopLeft,
                Margins = new NMargins(0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip(), 0.Px2Dip()),
                TextWrapMode = ENTextWrapMode.NoWrap,

            };
            labelHeading.Margins = new NMargins(0.Px2Dip(), 10.Px2Dip(), 1.Px2Dip(), 0.Px2Dip());
            labelHeading.TextFill = NFill.CreatePredefined(ENPredefinedFillPattern.Solid, NColor.Red, NColor.Red);
        }
    }
}
