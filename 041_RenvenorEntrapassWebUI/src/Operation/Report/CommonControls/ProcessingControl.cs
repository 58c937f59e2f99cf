/*
 * Shows a busy indicator while a report is processed: an animated loading image with a title line
 * and an optional volume message below it, centered in a panel whose minimum height follows its
 * parent. Callers set the texts and the message visibility through the three properties, which
 * read and write the labels directly. Both constructors build the same widget tree.
 */
using Nevron.Nov;
using Nevron.Nov.Graphics;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;
using Renvenor.Entrapass.Web.UI.Controls;
using Renvenor.Entrapass.Web.UI.Resources;

namespace Renvenor.Entrapass.Web.UI.Operation.Report.CommonControls
{
    public class ProcessingControl : ControlBase
    {
        private readonly ReportViewModel reportViewModel;

        private NStackPanel mainPanel;
        private NStackPanel containerPanel;
        private NStackPanel imageLoaderPanel;
        private CH3Label titleLabel;
        private CH3Label volumeTooHighLabel;
        private NImageBox loadingImageBox;

        public ProcessingControl()
        {
            InitializeComponents();
        }

        public ProcessingControl(ReportViewModel reportViewModel)
        {
            this.reportViewModel = reportViewModel;
            InitializeComponents();
        }

        /// <summary>
        /// Reads and writes the title label directly; valid once the constructor has run.
        /// </summary>
        public string Title
        {
            get
            {
                return titleLabel.Text;
            }
            set
            {
                titleLabel.Text = value;
            }
        }

        /// <summary>
        /// Sets only the message text; the label stays hidden until VolumeTooHighVisibility is set
        /// too.
        /// </summary>
        public string VolumeToHigh
        {
            get
            {
                return volumeTooHighLabel.Text;
            }
            set
            {
                volumeTooHighLabel.Text = value;
            }
        }

        /// <summary>
        /// Defaults to Collapsed as set in InitializeComponents.
        /// </summary>
        public ENVisibility VolumeTooHighVisibility
        {
            get
            {
                return volumeTooHighLabel.Visibility;
            }
            set
            {
                volumeTooHighLabel.Visibility = value;
            }
        }

        public override NWidget GetWidget()
        {
            return mainPanel;
        }

        private void InitializeComponents()
        {
            mainPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Equal,
                UserClass = "ReportLoaderContainer"
            };

            mainPanel.AddUserClass("QuickReportProcessingMainContainer");
            // Minimum height is a live formula on the parent's DesiredHeight, so it follows parent
            // resizes; a parent desiring 600 gives a minimum of 497.
            mainPanel.SetFx(NBoxElement.MinHeightProperty, "$Parent.DesiredHeight - 103");

            containerPanel = new NStackPanel
            {
                FillMode = ENStackFillMode.Middle,
                FitMode = ENStackFitMode.Last,
                HorizontalPlacement = ENHorizontalPlacement.Fill,
                VerticalPlacement = ENVerticalPlacement.Fill,
                UserClass = "QuickReportProcessingInnerContainer"
            };

            imageLoaderPanel = new NStackPanel
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center
            };

            titleLabel = new CH3Label
            {
                TextAlignment = ENContentAlignment.MiddleCenter
            };

            // Starts collapsed so only the loader and title show by default.
            volumeTooHighLabel = new CH3Label
            {
                Visibility = ENVisibility.Collapsed,
                TextAlignment = ENContentAlignment.MiddleCenter
            };

            // Loaded from an embedded resource with animated set, so the GIF plays instead of
            // showing one frame.
            var rImage = new NImage(new NEmbeddedResourceImageSource
                                        (
                                            new NEmbeddedResourceRef(CResources.RIMG_Loading_Loader_gif),
                                            animated: true
                                        )
                                   );

            loadingImageBox = new NImageBox(rImage);

            // Stacking order: image on top, then title, then the volume message.
            imageLoaderPanel.Add(loadingImageBox);
            imageLoaderPanel.Add(titleLabel);
            imageLoaderPanel.Add(volumeTooHighLabel);

            containerPanel.Add(imageLoaderPanel);

            mainPanel.Add(containerPanel);
        }
    }
}
