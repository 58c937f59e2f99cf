/*
 * Builds a loading overlay with a title, an animated image and two text lines, sized by formula to
 * fill its parent, and places it into an NUserPanel found from a context widget. Show and Dismiss
 * both find that panel through GetNUserPanel, so the context and sibling flag fixed at
 * construction decide both where the overlay goes and where it is removed from. In sibling mode
 * the overlay is inserted into the context's panel at the context's own position; otherwise it is
 * appended to the context or its nearest NUserPanel ancestor. ShowLoader builds and shows a loader
 * in one call and returns it so the caller can later call Dismiss.
 */
using System;

namespace Renvenor.Entrapass.Web.UI.Controls.Loader
{

    using Nevron.Nov;
    using Nevron.Nov.DataStructures;
    using Nevron.Nov.Dom;
    using Nevron.Nov.Graphics;
    using Nevron.Nov.Layout;
    using Nevron.Nov.Text;
    using Nevron.Nov.UI;

    using Resources = Renvenor.Entrapass.Web.UI.Resources.CResources;

    public class LoaderControl : ControlBase
    {
        #region Fields

        //Fields
        private bool contextIsLoaderSibling = false;
        /// <summary>
        /// Widget from which the target NUserPanel is located; in sibling mode the overlay is
        /// inserted beside it rather than inside it.
        /// </summary>
        private NWidget context;

        /// <summary>
        /// Outer panel returned by GetWidget; this is the widget that Show adds and Dismiss
        /// removes.
        /// </summary>
        private NStackPanel mainWidget;
        private NStackPanel container;

        private NLabel titleLabel;

        private NImageBox loadingImageBox;

        private NLabel line1Label;
        private NLabel line2Label;
        #endregion

        #region Constructors

        public LoaderControl(NWidget context, bool contextIsLoaderSibling = false)
        {
            this.context = context;
            this.contextIsLoaderSibling = contextIsLoaderSibling;

            this.InitializeComponents();
        }

        #endregion

        #region Properties

        //Properties
        public string Title
        {
            get { return this.titleLabel.Text; }
            set
            {
                this.titleLabel.Text = value;
            }
        }

        /// <summary>
        /// Line1 and Line2 read and write the label text directly, so they can be changed while the
        /// loader is showing.
        /// </summary>
        public string Line1
        {
            get { return this.line1Label.Text; }
            set
            {
                this.line1Label.Text = value;
            }
        }

        public string Line2
        {
            get { return this.line2Label.Text; }
            set
            {
                this.line2Label.Text = value;
            }
        }

        #endregion

        //Public Methods
        public override NWidget GetWidget()
        {
            return this.mainWidget;
        }
        private NUserPanel GetNUserPanel()
        {
            // Sibling mode requires the ancestor returned by GetAncestor(1) to be an NUserPanel,
            // otherwise an ArgumentException is thrown.
            if (this.contextIsLoaderSibling)
            {
                var panel = this.context.GetAncestor(1) as NUserPanel;
                
                if (panel != null)
                    return panel;
                else
                    throw new ArgumentException("Parent is not NUserPanel");
            }
            else
            {
                var widget = this.context as NUserPanel;
                if (widget == null)
                {
                    // The context itself is used when it is an NUserPanel; otherwise the nearest
                    // NUserPanel ancestor is used.
                    widget = this.context.GetFirstAncestor(NUserPanel.NUserPanelSchema) as NUserPanel;
                    // Without any NUserPanel above the context, a general Exception is thrown, so
                    // both Show and Dismiss fail.
                    if (widget == null)
                        throw new Exception("NUserPanel not found in the hierarchy");
                }
                return widget;
            }
        }

        public void Show()
        {
            NUserPanel userPanel = GetNUserPanel();
            if (this.contextIsLoaderSibling)
            {
                // Index below zero means the context is not a direct child of the panel found.
                // InsertChild at the context's index puts the loader before it: a context at index
                // 2 moves to 3 and the loader takes 2.
                int index = userPanel.IndexOfChild(context);
                if (index < 0)
                {
                    throw new ArgumentException("Parent is not NUserPanel");
                }
                userPanel.InsertChild(index, this.GetWidget());
            }
            else
                userPanel.AddChild(this.GetWidget());
        }

        public void Dismiss()
        {
            // The panel lookup runs outside the try, so a context that has no NUserPanel still
            // throws here.
            NUserPanel userPanel = GetNUserPanel();
            try
            {
                // Removal happens only when the overlay is currently a direct child of that same
                // panel, so calling Dismiss twice or before Show does nothing. A
                // NullReferenceException raised in this block is caught and ignored.
                if(this.mainWidget.ParentNode != null && this.mainWidget.ParentNode == userPanel)
                    userPanel.RemoveChild(this.mainWidget);
            }
            catch(NullReferenceException ) { }
        }

        public static LoaderControl ShowLoader(NWidget context, bool contextIsSibling = false)
        {
            var loader = new LoaderControl(context, contextIsSibling);
            loader.Show();
            return loader;
        }

        #region Methods

        //Protected Methods
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        //Private Methods
        private void InitializeComponents()
        {
            // Width and Height are bound by formula to the parent's size, so the overlay covers
            // its parent; the centred container keeps the content in the middle.
            this.mainWidget = new NStackPanel()
            {
                UserClass = "LoaderControl",
                FillMode = ENStackFillMode.Stretch,
            };
            mainWidget.SetFx(NBoxElement.WidthProperty, "$Parent.Width");
            mainWidget.SetFx(NBoxElement.HeightProperty, "$Parent.Height");

            this.container = new NStackPanel()
            {
                HorizontalPlacement = ENHorizontalPlacement.Center,
                VerticalPlacement = ENVerticalPlacement.Center,
                VerticalSpacing = 12
            };

            this.titleLabel = new CH1Label()
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
            };

            this.line1Label = new CH2Label()
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
            };

            this.line2Label = new NLabel()
            {
                TextAlignment = ENContentAlignment.MiddleCenter,
            };

            var loadingImageBoxElem = new NImage(new NEmbeddedResourceImageSource(new NEmbeddedResourceRef(Resources.RIMG_Loading_Loader_gif)));
            this.loadingImageBox = new NImageBox(loadingImageBoxElem);

            this.container.Add(this.titleLabel);
            this.container.AddChild(this.loadingImageBox);
            this.container.Add(this.line1Label);
            this.container.Add(this.line2Label);
            this.mainWidget.Add(this.container);

        }
        #endregion
    }
}
