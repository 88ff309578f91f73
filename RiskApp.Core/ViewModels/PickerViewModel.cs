/*
 * Shows a list of strings that arrives as JSON, publishes the chosen one over the messenger, then
 * closes. The caller's Guid is echoed in PickerSelectionChanged. PickerClosed is published
 * whenever the view disappears, whether or not an item was picked, which lets callers drop their
 * subscriptions.
 */
using System;
using System.Collections.ObjectModel;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using RiskApp.Core.Infrastructure;
using RiskApp.Core.Messages;

namespace RiskApp.Core.ViewModels
{
    public class PickerViewModel : BaseViewModel
    {
        private readonly IMvxMessenger _messenger;
        private ObservableCollection<string> _items;
        private Guid _pickerCallerId;

        public PickerViewModel(IMvxMessenger messenger)
            : base(messenger)
        {
            _messenger = messenger;
        }

        public ObservableCollection<string> Items
        {
            get { return _items; }
            set { SetProperty(ref _items, value); }
        }

        public string SelectedItem
        {
            // Because the getter returns null, the bound list never holds a selection.
            get { return null; } // IMPORTANT! This needs to be null
            set
            {
                // A null value publishes nothing and leaves the picker open.
                if (value == null)
                    return;
                _messenger.Publish(new PickerSelectionChanged(this, _pickerCallerId, value));
                Close();
            }
        }

        public void Init(PickerNavigationParameters parameters)
        {
            // With no parameters there is nothing to show, so the picker closes at once.
            if (parameters == null)
            {
                Close();
                return;
            }
            // Items is a JSON array of strings; for example ["Low","High"] becomes two entries.
            Items = new ObservableCollection<string>(JsonConvert.DeserializeObject<System.Collections.Generic.List<string>>(parameters.Items));
            _pickerCallerId = parameters.PickerCallerId;
        }

        public override void OnViewDisappearing()
        {
            _messenger.Publish(new PickerClosed(this));
        }

        public class PickerNavigationParameters
        {
            public string Items { get; set; }
            public Guid PickerCallerId { get; set; }
        }

    }

    public class PickerSelectionChanged : MvxMessage
    {
        public PickerSelectionChanged(object sender, Guid id, string picked)
            : base(sender)
        {
            Id = id;
            Picked = picked;
        }

        public Guid Id { get; set; }
        public string Picked { get; set; }
    }
}
