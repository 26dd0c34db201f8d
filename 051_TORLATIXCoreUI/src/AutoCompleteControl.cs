/*
 * A WinForms combo box that asks a caller-supplied function for suggestions once typing pauses,
 * then completes the typed text inline. Each user edit raises TextChanged, which records the typed
 * text and restarts the timer. On each tick, UpdateSource passes that text to
 * OnAutoCompleteSourceUpdate, rebinds the list only when its values changed, and selects the
 * completed remainder. The flags _settingNewAutocompleteSource and _internalTextModification keep
 * the control's own Text writes from restarting the timer. OnKeyDown handles Backspace and Delete
 * itself rather than passing them to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
// ReSharper disable UseNullableAnnotation

namespace TORLATIX.Core.UI
{
    public class AutoCompleteControl : ComboBox
    {
        /// <summary>
        /// Last list returned by the callback, with a "..." marker appended when it exceeds the
        /// display limit; null after Delete or a cut clears it.
        /// </summary>
        private List<KeyValuePair<string, string>> _autocompleteCollection;
        private readonly Timer _updateSourceTimer;
        /// <summary>
        /// Only what the user typed, without the completed suffix; this is what the callback
        /// receives and the prefix that SuggestFirstMatching keeps unselected.
        /// </summary>
        private string _enteredText;
        private bool _settingNewAutocompleteSource;
        private bool _internalTextModification;

        /// <summary>
        /// Gets and sets the minimum characters entered before deciding to update autocompleteCollection
        /// </summary>
        public int MinimumCharactersForUpdatingCollection { get; set; } = 2;

        /// <summary>
        /// Gets and sets the maximum number of items to display
        /// </summary>
        public int MaximumNumberOfItemsToDisplay { get; set; } = 10;

        public int Delay
        {
            get => _updateSourceTimer.Interval;
            set => _updateSourceTimer.Interval = value;
        }

        public bool ClearTextOnDelete { get; set; }

        public string SelectedValue
        {
            get
            {
                // KeyValuePair is a struct, so a missing key yields a default pair with a null
                // Value, and a null collection yields null. Either way the getter falls back to
                // the raw Text, as it also does for the "..." entry.
                string value = _autocompleteCollection
                    ?.FirstOrDefault(x => x.Key == Text)
                    .Value;
                return string.IsNullOrWhiteSpace(value) ? Text : value;
            }
        }

        public AutoCompleteControl()
        {
            _updateSourceTimer = new Timer();
            _updateSourceTimer.Interval = 300;
            _updateSourceTimer.Tick += OnTick;
            DropDownStyle = ComboBoxStyle.DropDown;
            AutoCompleteMode = AutoCompleteMode.None;
            TextChanged += AutoCompleteControl_TextChanged;
        }

        /// <summary>
        /// Gets and sets function with parameter: {text from text input} to enable on the fly 
        /// filling up the collection so the content is up to date
        /// </summary>
        public Func<string, List<KeyValuePair<string, string>>> OnAutoCompleteSourceUpdate { get; set; }

        public void InitializeSource()
        {
            UpdateSource();
        }

        private void OnTick(object sender, EventArgs e)
        {
            UpdateSource();
        }

        private void UpdateSource()
        {
            _updateSourceTimer.Stop();
            if (OnAutoCompleteSourceUpdate != null)
            {
                _settingNewAutocompleteSource = true;
                //Prevent from executing SuggestFirstMatching in Text change
                _autocompleteCollection = OnAutoCompleteSourceUpdate(_enteredText);
                // Zero or negative disables the limit. With the default 10 and 12 returned items,
                // the marker is added, giving 13 entries; the list itself is not shortened.
                int max = MaximumNumberOfItemsToDisplay > 0 ? MaximumNumberOfItemsToDisplay : int.MaxValue;
                if (max < _autocompleteCollection.Count)
                {
                    _autocompleteCollection.Add(new KeyValuePair<string, string>("...", null));
                }
                //Prevent from flickering
                if (AreValuesDifferent(DataSource as ICollection<KeyValuePair<string, string>>, _autocompleteCollection))
                {
                    DataSource = _autocompleteCollection;
                    DisplayMember = nameof(KeyValuePair<string, string>.Key);
                    ValueMember = nameof(KeyValuePair<string, string>.Value);
                    // Rebinding DataSource can replace the text box contents, so the typed text is
                    // put back before the suffix is suggested again.
                    if (_enteredText != null)
                    {
                        Text = _enteredText;
                    }
                    SuggestFirstMatching();
                }
                _settingNewAutocompleteSource = false;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool isHandled = false;

            if (e.KeyCode == Keys.Back)
            {
                _internalTextModification = true;
                //backspace key
                bool controlItem = _enteredText?.Length > 0 && SelectionLength > 0;
                if (controlItem)
                {
                    CutOutSelection();
                    StartTimer();
                    e.SuppressKeyPress = true;
                }
                // Marked handled so the base ComboBox skips the key; suppressing the key press
                // above keeps it from deleting one more character after the selection was cut.
                isHandled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                _internalTextModification = true;
                // With ClearTextOnDelete, the list and the text are wiped. Otherwise the selection
                // is cut as with Backspace; with no selection, the text stays the same.
                if (ClearTextOnDelete)
                {
                    DataSource = null;
                    _autocompleteCollection = null;
                    Text = null;
                }
                else
                {
                    CutOutSelection();
                    StartTimer();
                }
                isHandled = true;
            }

            e.Handled = isHandled;
            if (!isHandled)
            {
                base.OnKeyDown(e);
            }
            // Reset only after the base handler has run, so any text change it raised is ignored
            // as internal.
            _internalTextModification = false;
        }

        /// <summary>
        /// Rebuilds the text from the parts before and after the selection. For example, Text
        /// "Berlin" with start 2 and length 4 gives "Be". The binding is dropped so the stale list
        /// cannot refill the text, and the caret returns to the start.
        /// </summary>
        private void CutOutSelection()
        {
            int start = SelectionStart;
            string filteredText = string.Empty;
            if (SelectionStart > 0)
            {
                filteredText = Text.Substring(0, SelectionStart);
            }

            if (SelectionStart + SelectionLength < Text.Length)
            {
                filteredText += Text.Substring(SelectionStart + SelectionLength);
            }
            DataSource = null;
            _autocompleteCollection = null;

            _enteredText = filteredText;
            Text = filteredText;
            SelectionStart = start;
        }

        private bool AreValuesDifferent(ICollection<KeyValuePair<string, string>> collection1, List<KeyValuePair<string, string>> collection2)
        {
            // A null bound source and an empty new list count as equal, so there is no rebind.
            if (collection1 == null && collection2.Count == 0)
            {
                return false;
            }
            if (collection1?.Count != collection2.Count)
            {
                return true;
            }
            // Compares only the Value of each pair, in order; lists whose keys differ but whose
            // values match count as equal and are not rebound.
            using (var enum1 = collection1.GetEnumerator())
            using (var enum2 = collection2.GetEnumerator())
            {
                while (enum1.MoveNext())
                {
                    enum2.MoveNext();
                    if (enum1.Current.Value != enum2.Current.Value)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void AutoCompleteControl_TextChanged(object sender, EventArgs e)
        {
            // Picking the "..." marker restores the typed text instead of showing the marker.
            if (Text == "...")
            {
                Text = _enteredText;
            }
            if (!_settingNewAutocompleteSource && !_internalTextModification)
            {
                StartTimer();
                SuggestFirstMatching();
            }
        }

        private void StartTimer()
        {
            _enteredText = Text;
            _updateSourceTimer.Stop();
            // Below the minimum, the timer stays stopped and no query runs; with the default 2,
            // typing "B" does not query.
            if ((_enteredText?.Length ?? 0) >= MinimumCharactersForUpdatingCollection)
            {
                _updateSourceTimer.Start();
            }
        }

        /// <summary>
        /// Highlight the first item that meets the conditions of the search
        /// </summary>
        private void SuggestFirstMatching()
        {
            if (_enteredText == null) return;
            SelectionStart = _enteredText.Length;

            string searchText = _enteredText.ToLower();

            if (_autocompleteCollection == null)
                return;

            //Filtering is based on string.StartsWith() c# method
            _internalTextModification = true;
            // Case-insensitive prefix match using ToLower. When nothing matches, the default pair
            // has a null key, which the next check skips.
            KeyValuePair<string, string> firstMatchingEntry = _autocompleteCollection.FirstOrDefault(x => x.Key.ToLower().StartsWith(searchText));
            if (!string.IsNullOrEmpty(firstMatchingEntry.Key))
            {
                // For typed "be" and entry "Berlin", Text becomes "Berlin" and the selection
                // covers the last 4 characters, so further typing replaces the suggestion.
                Text = firstMatchingEntry.Key;
                SelectionStart = _enteredText.Length;
                SelectionLength = Text.Length - _enteredText.Length;
            }
            _internalTextModification = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _updateSourceTimer.Dispose();
            }
            base.Dispose(disposing);
            // The callback reference is cleared after the base dispose, so a later tick or call
            // finds no callback to run.
            OnAutoCompleteSourceUpdate = null;
        }
    }
}
