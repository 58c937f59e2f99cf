/*
 * A two-button toggle: pressing the first button sets Checked to true and pressing the second sets
 * it to false, but only while the control is enabled. Each change of Checked moves the "Active"
 * user class to the button that matches the new state, and SelectedValueChanged lets callers
 * listen for that same change.
 */
using Nevron.Nov;
using Nevron.Nov.Dom;
using Nevron.Nov.Layout;
using Nevron.Nov.UI;
using Renvenor.Entrapass.Web.NOV;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CSwitchButton : NPairBox
    {
        public static readonly NSchema CSwitchButtonSchema;

        static CSwitchButton()
        {
            CSwitchButtonSchema = NSchema.Create(typeof(CSwitchButton), NPairBoxSchema);
            CheckedProperty = CSwitchButtonSchema.AddSlot("Checked", NDomType.Boolean, false);
            // The constructor never sets Checked, so neither button carries "Active" until this
            // callback first runs.
            CheckedProperty.AddValueChangedCallback((node, data) => ((CSwitchButton)node).OnCheckedChanged(data));
        }

        private bool enabled;
        /// <summary>
        /// Hides the base Enabled and keeps its own copy for the mouse handlers. The setter also
        /// pushes the value to the base and to both buttons.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                base.Enabled = value;
                enabled = value;
                Box1.Enabled = value;
                Box2.Enabled = value;
            }
        }

        public CSwitchButton(string checkedText, string uncheckedText)
        {
            // Box1 is laid out after Box2, so the unchecked button comes first.
            BoxesRelation = ENPairBoxRelation.Box1AfterBox2;
            FitMode = ENStackFitMode.Last;
            FillMode = ENStackFillMode.Last;

            Box1 = new NButton(checkedText);
            Box2 = new NButton(uncheckedText);

            Box1.MouseDown += Box1_MouseDown;
            Box2.MouseDown += Box2_MouseDown;

            // This has to come after both buttons exist, because the setter writes to Box1 and
            // Box2.
            Enabled = true;
        }

        public event Function<NValueChangeEventArgs> SelectedValueChanged
        {
            add
            {
                AddEventHandler(CheckedProperty.ValueChangedEvent, new NEventHandler<NValueChangeEventArgs>(value));
            }
            remove
            {
                RemoveEventHandler(CheckedProperty.ValueChangedEvent, new NEventHandler<NValueChangeEventArgs>(value));
            }
        }

        public bool Checked
        {
            get
            {
                return (bool)GetValue(CheckedProperty);
            }
            set
            {
                SetValue(CheckedProperty, value);
            }
        }

        protected virtual void OnCheckedChanged(NValueChangeData d)
        {
            if (Checked)
            {
                Box1.AddUserClass("Active");
                Box2.RemoveUserClass("Active");
            }
            else
            {
                Box2.AddUserClass("Active");
                Box1.RemoveUserClass("Active");
            }
        }

        /// <summary>
        /// Reacts on mouse down rather than a full click, and does nothing while disabled.
        /// </summary>
        private void Box1_MouseDown(NMouseButtonEventArgs arg)
        {
            if (enabled)
                Checked = true;
        }

        private void Box2_MouseDown(NMouseButtonEventArgs arg)
        {
            if (enabled)
                Checked = false;
        }

        public static readonly NProperty CheckedProperty;
    }
}
