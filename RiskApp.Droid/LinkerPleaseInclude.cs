/*
 * Declares a set of methods that each reference an Android widget's or binding interface's events
 * and properties: Click, Text, Hint, Checked, Progress, Title, CollectionChanged,
 * CanExecute/Execute and PropertyChanged. Each method subscribes a handler or makes an assignment
 * that reads and writes those members. These concrete references keep the members in a linked
 * build, because data binding reaches them only by name. The values the methods compute have no
 * effect of their own.
 */
using Android.Widget;
using System.ComponentModel;
using System.Windows.Input;
using System;
using MvvmCross.Platform.IoC;
using Android.Views;
using Android.Text;
using System.Collections.Specialized;

namespace RiskApp.Droid
{
    public class LinkerPleaseInclude
    {
        public void Include(Button button) {
            button.Click += (s, e) => {
                // Appending the empty string leaves Text unchanged, but the line still reads and
                // writes the property.
                button.Text = button.Text + string.Empty;
            };
        }

        public void Include(CheckBox checkBox) {
            checkBox.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) => {
                checkBox.Checked = !checkBox.Checked;
            };
        }

        public void Include(Switch @switch) {
            @switch.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) => {
                @switch.Checked = !@switch.Checked;
            };
        }

        public void Include(View view) {
            view.Click += (s, e) => {
                view.ContentDescription = view.ContentDescription + string.Empty;
            };
        }

        public void Include(TextView text) {
            text.TextChanged += (object sender, TextChangedEventArgs args) => {
                text.Text = string.Empty + text.Text;
            };
            // Hint is touched outside the handler, so it is referenced directly rather than only
            // from within an event.
            text.Hint = string.Empty + text.Hint;
        }

        public void Include(CheckedTextView text) {
            text.TextChanged += (object sender, TextChangedEventArgs args) => {
                text.Text = string.Empty + text.Text;
            };
            text.Hint = string.Empty + text.Hint;
        }

        public void Include(CompoundButton cb) {
            cb.CheckedChange += (object sender, CompoundButton.CheckedChangeEventArgs args) => {
                cb.Checked = !cb.Checked;
            };
        }

        public void Include(SeekBar sb) {
            sb.ProgressChanged += (object sender, SeekBar.ProgressChangedEventArgs args) => {
                // Reads and writes Progress; the increment matters only as a reference to the
                // property.
                sb.Progress = sb.Progress + 1;
            };
        }

        public void Include(Android.App.Activity act) {
            act.Title = act.Title + string.Empty;
        }

        public void Include(INotifyCollectionChanged changed) {
            changed.CollectionChanged += (s,e) => {
               // The formatted string is discarded; what matters are the reads of all five
               // event-args members.
               var share = string.Format("{0}{1}{2}{3}{4}",
                                               e.Action,
                                               e.NewItems, e.NewStartingIndex,
                                               e.OldItems, e.OldStartingIndex);
            };
        }

        public void Include(ICommand command) {
            command.CanExecuteChanged += (s, e) => {
                // References both CanExecute and Execute, each called with a null parameter.
                if (command.CanExecute(null)) {
                    command.Execute(null);
                }
            };
        }

        public void Include(MvxPropertyInjector injector) {
            // References the parameterless constructor; the assignment replaces only the local
            // parameter.
            injector = new MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed) {
            changed.PropertyChanged += (sender, e) => 
            {
                // Reads PropertyName so the event args member is referenced.
                var share = e.PropertyName;
            };
        }
    }
}
