/*
 * Drives a two-step hazard choice: a category picker, then a sub-category picker that lists that
 * category's entries, each opened as a PickerViewModel. The choice comes back as a
 * PickerSelectionChanged message. Each picker action first drops any pending subscription, then
 * subscribes and disposes the token when the first such message arrives. Subclasses call
 * PreselectCategory with the stored sub-category, and EnsureCategoryIsSet before saving.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using RiskApp.Core.Infrastructure;
using RiskApp.Localization;
using RiskApp.Models.Models.Hazards;

namespace RiskApp.Core.ViewModels
{
    /// <summary>
    /// Category then sub-category choice through the picker, as on the hazard screen: picking a
    /// category clears the sub-category, and a missing choice is flagged and alerted.
    /// </summary>
    public abstract class CategoryPickingViewModel : BaseViewModel
    {
        private readonly IMvxMessenger _messenger;

        private MvxSubscriptionToken _selectCategoryToken;
        private MvxSubscriptionToken _selectSubCategoryToken;
        private GenericHazards _selectedGenericHazard;
        private Hazard _selectedHazard;
        /// <summary>
        /// Both flags start true, so nothing is marked missing before the first accept.
        /// </summary>
        private bool _categoryIsSet = true;
        private bool _subcategoryIsSet = true;

        protected CategoryPickingViewModel(IMvxMessenger messenger)
            : base(messenger)
        {
            _messenger = messenger;
        }

        public IMvxCommand SelectCategoryCommand => new MvxCommand(SelectCategoryAction);

        public IMvxCommand SelectSubCategoryCommand => new MvxCommand(SelectSubCategoryAction);

        public GenericHazards SelectedGenericHazard
        {
            get { return _selectedGenericHazard; }
            set { SetProperty(ref _selectedGenericHazard, value); }
        }

        public Hazard SelectedHazard
        {
            get { return _selectedHazard; }
            set { SetProperty(ref _selectedHazard, value); }
        }

        public bool CategoryIsSet
        {
            get { return _categoryIsSet; }
            set { SetProperty(ref _categoryIsSet, value); }
        }

        public bool SubcategoryIsSet
        {
            get { return _subcategoryIsSet; }
            set { SetProperty(ref _subcategoryIsSet, value); }
        }

        public override void OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            DisposeSubscriptions();
        }

        /// <summary>
        /// Works back from the stored sub-category: its id finds the hazard, and that hazard's
        /// ParentId finds the category.
        /// </summary>
        protected void PreselectCategory(Hazard category)
        {
            SelectedHazard = Hazards.GetHazard(category?.Id);
            SelectedGenericHazard = Hazards.GetGenericHazard(SelectedHazard?.ParentId);
        }

        protected bool EnsureCategoryIsSet()
        {
            // Both flags are set so that each missing field can be marked. With a category picked
            // but no sub-category, CategoryIsSet is true and SubcategoryIsSet is false, the alert
            // shows and the method returns false.
            CategoryIsSet = SelectedGenericHazard != null;
            SubcategoryIsSet = SelectedHazard != null;
            if (CategoryIsSet && SubcategoryIsSet)
            {
                // Dropping the subscriptions on success stops a late picker result from changing
                // the choice after accept.
                DisposeSubscriptions();
                return true;
            }

            DisplayOkAlert(Strings.DialogNotEnoughtDataTitle, Strings.WorkDetailsSomeFieldsNotSetMessage, null);
            return false;
        }

        private void SelectCategoryAction()
        {
            // Without this, a subscription from an earlier, unanswered picker would also take this
            // pick.
            DisposeSubscriptions();
            _selectCategoryToken = _messenger.Subscribe<PickerSelectionChanged>(p =>
            {
                _selectCategoryToken.Dispose();
                SelectedGenericHazard = Hazards.GetGenericHazard(p.Picked);
                // The old sub-category belongs to the previous category, so it is cleared.
                SelectedHazard = null;
            });
            ShowPicker(Hazards.GenericHazardsNames());
        }

        private void SelectSubCategoryAction()
        {
            // Sub-category names come from the chosen category.
            if (SelectedGenericHazard == null)
                return;

            DisposeSubscriptions();
            // SelectedGenericHazard is read when the message arrives, so the lookup uses the
            // category that is current at that moment.
            _selectSubCategoryToken = _messenger.Subscribe<PickerSelectionChanged>(p =>
            {
                _selectSubCategoryToken.Dispose();
                SelectedHazard = SelectedGenericHazard.GetHazard(p.Picked);
            });
            ShowPicker(SelectedGenericHazard.HazardsNames());
        }

        private void ShowPicker(IList<string> items)
        {
            // The names travel as one JSON string in the navigation parameters.
            ShowViewModel<PickerViewModel>(new PickerViewModel.PickerNavigationParameters
            {
                PickerCallerId = Guid.NewGuid(),
                Items = JsonConvert.SerializeObject(items)
            });
        }

        private void DisposeSubscriptions()
        {
            _selectCategoryToken?.Dispose();
            _selectSubCategoryToken?.Dispose();
        }
    }
}
