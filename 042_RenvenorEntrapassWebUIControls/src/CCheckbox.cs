/*
 * Keeps a checkbox in step with a collection of related checkboxes, as a parent over children with
 * a partial state. Checking or clearing this box pushes the new value down to every related box.
 * Any change in a related box, or in the collection itself, recomputes this box as cleared,
 * checked or partial (ThirdState with Checked true), then asks RelatedParent to recompute, so
 * state climbs a chain of nested boxes. A per-instance flag, CCheckChange, stops the push-down and
 * roll-up handlers from re-entering each other while either writes Checked.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Nevron.Nov.Dom;
using Nevron.Nov.Graphics;
using Nevron.Nov.UI;

namespace Renvenor.Entrapass.Web.UI.Controls
{
    public class CCheckbox : NCheckBox
    {
        #region Static Fields

        public static readonly NSchema CCheckBoxSchema;
        /// <summary>
        /// Partial state, stored as a boolean DOM slot that defaults to false and is marked as
        /// affecting display; Item_CheckedChanged sets it when only some related boxes are checked.
        /// </summary>
        public static NProperty ThirdStateProperty;

        static CCheckbox()
        {
            CCheckBoxSchema = NSchema.Create(typeof(CCheckbox), NCheckBoxSchema);

            ThirdStateProperty = CCheckBoxSchema.AddSlot("ThirdState", NDomType.Boolean, false);
            ThirdStateProperty.SetAffectsDisplay(true);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Re-entrancy guard, set while either handler writes Checked values, so the CheckedChanged
        /// events those writes raise on this instance are ignored.
        /// </summary>
        bool CCheckChange;
        /// <summary>
        /// Children whose CheckedChanged events are subscribed and unsubscribed as they enter and
        /// leave this collection.
        /// </summary>
        ObservableCollection<NCheckBox> related = new ObservableCollection<NCheckBox>();

        #endregion

        #region Constructors

        public CCheckbox()
        {
            Initialize();
        }

        public CCheckbox(string text)
            : base(text)
        {
            Initialize();
        }

        public CCheckbox(string text, CCheckbox relatedParent)
            : base(text)
        {
            Initialize();
            // Only records the parent for upward recompute; it does not add this box to the
            // parent's Related collection.
            RelatedParent = relatedParent;
        }

        public CCheckbox(string text, bool check)
            : base(text, check)
        {
            Initialize();
        }

        #endregion

        #region Properties

        public System.Collections.Generic.ICollection<NCheckBox> Related => related;

        public CCheckbox RelatedParent { get; private set; }

        #endregion

        #region Public Properties

        public bool ThirdState
        {
            get
            {
                return (bool)GetValue(ThirdStateProperty);
            }
            set
            {
                SetValue(ThirdStateProperty, value);
            }
        }

        #endregion

        void Initialize()
        {
            related.CollectionChanged += Related_CollectionChanged;
            CheckedChanged += CCheckbox_CheckedChanged;
        }

        void CCheckbox_CheckedChanged(NValueChangeEventArgs arg)
        {
            if (!CCheckChange)
            {
                CCheckChange = true;

                // When the box was partial, the new value goes to every related box and to this
                // box, and the partial state is dropped; the Checked write does not recurse
                // because the guard is set.
                if (ThirdState)
                {
                    if ((bool)arg.NewValue)
                    {
                        foreach (NCheckBox checkBox in related)
                        {
                            checkBox.Checked = true;
                        }

                        Checked = true;

                        ThirdState = false;
                    }
                    else
                    {
                        foreach (NCheckBox checkBox in related)
                        {
                            checkBox.Checked = false;
                        }

                        Checked = false;

                        ThirdState = false;
                    }
                }
                else
                {
                    // Plain case: each related box simply copies the new value.
                    foreach (NCheckBox checkBox in related)
                    {
                        checkBox.Checked = (bool)arg.NewValue;
                    }
                }

                CCheckChange = false;
            }
        }

        /// <summary>
        /// Subscriptions follow the collection, then the state is recomputed, so adding an
        /// unchecked box to a fully checked parent makes it partial; Move and other actions change
        /// no subscriptions.
        /// </summary>
        void Related_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (NCheckBox checkBox in e.NewItems)
                    {
                        checkBox.CheckedChanged += Item_CheckedChanged;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (NCheckBox checkBox in e.OldItems)
                    {
                        checkBox.CheckedChanged -= Item_CheckedChanged;
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    foreach (NCheckBox checkBox in e.OldItems)
                    {
                        checkBox.CheckedChanged -= Item_CheckedChanged;
                    }

                    foreach (NCheckBox checkBox in e.NewItems)
                    {
                        checkBox.CheckedChanged += Item_CheckedChanged;
                    }
                    break;
                default:
                    break;
            }

            // With an empty collection the count is 0 and no child is partial, so the box is
            // cleared.
            Item_CheckedChanged(null);
        }

        /// <summary>
        /// Roll-up; the argument is unused. Example: three related boxes, two checked and one
        /// cleared, give checkedCount 2, which is neither 0 nor 3, so the box becomes partial. A
        /// partial child is not counted as checked but still keeps the parent out of the cleared
        /// state.
        /// </summary>
        protected void Item_CheckedChanged(NValueChangeEventArgs arg)
        {
            if (!CCheckChange)
            {
                CCheckChange = true;

                int checkedCount = related.Count(c => c.Checked && !IsCCheckBoxAndThirdState(c));

                if (checkedCount == 0 && !related.Any(c => IsCCheckBoxAndThirdState(c)))
                {
                    // With no child checked or partial, this box is fully cleared.
                    ThirdState = false;
                    Checked = false;
                }
                else if (checkedCount == related.Count)
                {
                    ThirdState = false;
                    Checked = true;
                }
                else
                {
                    ThirdState = true;
                    Checked = true;
                }

                // The parent has its own guard, so it recomputes even while this instance's flag
                // is set.
                if (RelatedParent != null)
                {
                    RelatedParent.Item_CheckedChanged(null);
                }

                CCheckChange = false;
            }
        }

        /// <summary>
        /// Plain NCheckBox children can never count as partial.
        /// </summary>
        private bool IsCCheckBoxAndThirdState(NCheckBox checkbox)
        {
            CCheckbox cCheckBox = checkbox as CCheckbox;

            return cCheckBox != null && cCheckBox.ThirdState;
        }
    }
}
