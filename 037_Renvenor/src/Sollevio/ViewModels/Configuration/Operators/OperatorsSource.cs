/*
 * Holds the state for an operator list: an operator id and name, a list of operator view models,
 * the selected operator and a count. A change to OperatorId calls LoadOperators through a reactive
 * subscription made in the constructor, unless loading was switched off. OnOperatorsLoaded fills
 * the count from the first non-null list. The Can* checks read the current operator's page
 * permissions from RenvenorContext.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Indeed.Silverlight.MVVM.ViewModels;
using Renvenor.Entrapass.Business;
using Renvenor.Entrapass.Entities;
using System;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using Telerik.Windows.Data;

namespace Renvenor.Entrapass.ViewModels.Configuration.Operators
{
    public class OperatorsSource : ViewModelBase
    {
        private bool loadOperators = true;

        public OperatorsSource()
        {
            InitObservableProperties();
            InitProperties();
        }

        public OperatorsSource(bool loadOperators = true)
            : this()
        {
            // This runs after this() has already made the OperatorId subscription. It still takes
            // effect because the Where filter reads the field on each change rather than keeping
            // its value from subscription time.
            this.loadOperators = loadOperators;
        }

        protected virtual void InitProperties()
        {
        }

        protected virtual void InitObservableProperties()
        {
            this.ObserveProperty(() => OperatorId).Where(_ => loadOperators).Do(id => LoadOperators()).SilentSubscribe();
        }

        protected virtual void OnOperatorsLoaded()
        {
            // Take(1) ends the subscription after the first non-null list, so a later reassignment
            // of Operators does not update the count. Each call adds another such one-shot
            // subscription.
            this.ObserveProperty(() => Operators).Where(x => x != null).Take(1).Do(_ => NumberOfOperators = Operators.Count()).SilentSubscribe();
        }

        public string OperatorId
        {
            get { return GetValue(() => OperatorId); }
            set { SetValue(() => OperatorId, value); }
        }

        public string OperatorName
        {
            get { return GetValue(() => OperatorName); }
            set { SetValue(() => OperatorName, value); }
        }

        public IEnumerable<OperatorViewModel> Operators
        {
            get { return GetValue(() => Operators); }
            set { SetValue(() => Operators, value); }
        }

        public OperatorViewModel SelectedOperator
        {
            get { return GetValue(() => SelectedOperator); }
            set { SetValue(() => SelectedOperator, value); }
        }

        private int _numberOfOperators = 0;

        public int NumberOfOperators
        {
            get { return _numberOfOperators; }
            // Raises the change notification on every set, even when the value is unchanged.
            set { _numberOfOperators = value; NotifyPropertyChanged("NumberOfOperators"); }
        }


        protected bool CanAdd()
        {
            return RenvenorContext.Operator.OperatorPagePermissions.CanNew;
        }

        protected bool CanEdit()
        {
            return RenvenorContext.Operator.OperatorPagePermissions.CanSave;
        }

        protected bool CanSaveAs()
        {
            return RenvenorContext.Operator.OperatorPagePermissions.CanSaveAs;
        }

        protected bool CanDelete()
        {
            return RenvenorContext.Operator.OperatorPagePermissions.CanDelete;
        }

        public void LoadOperators()
        {
            List<OperatorViewModel> operators = new List<OperatorViewModel>();

            // Example: an OperatorId that is null, empty or "  " publishes an empty list; any
            // other id only sets IsBusy here.
            if (string.IsNullOrWhiteSpace(OperatorId))
            {
                Operators = operators;
            }
            else
            {
                IsBusy = true;
            }
        }

        private void RefreshConnectionStates(List<OperatorViewModel> operators)
        {
        }
    }
}
