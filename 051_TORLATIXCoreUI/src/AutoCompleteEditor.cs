using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Timer = System.Windows.Forms.Timer;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Infragistics combo editor variant; entries are key = display text, value = identifier
    /// string, and Value returns the identifier parsed as a Guid.
    /// </summary>
    public class AutoCompleteEditor : UltraComboEditor
    {
        private Func<string, List<KeyValuePair<string, string>>> _onAutoCompleteSourceUpdate;
        private readonly Timer _updateSourceTimer;
        private string _enteredText;
        private KeyValuePair<string, string> _selectedItem;
        private ValueList _externalDatasource;
        private Action _updateSourceAction;

        /// <summary>
        /// Input function with parameter of type <see cref="string"/> and return type of a list of key/value pairs.
        /// Invoked on typing
        /// </summary>
        public Func<string, List<KeyValuePair<string, string>>> OnAutoCompleteSourceUpdate
        {
            get => _onAutoCompleteSourceUpdate;
            set
            {
                // A newly assigned function is queried at once; setting it to null only skips the
                // query in the timer path.
                _onAutoCompleteSourceUpdate = value;
                //Update source only after set, in case something changed.
                _updateSourceAction?.Invoke();
            }
        }

        /// <summary>
        /// Gets and sets value that indicates if text is going to be deleted when delete btn is pressed
        /// </summary>
        public bool ClearTextOnDelete { get; set; }

        /// <summary>
        /// Gets and sets the minimum characters entered before deciding to update autocompleteCollection
        /// </summary>
        public int MinimumCharactersForUpdatingCollection { get; set; } = 2;

        /// <summary>
        /// Gets and sets the maximum number of items to display
        /// </summary>
        public int MaximumNumberOfItemsToDisplay { get; set; } = 10;

        /// <summary>
        /// Gets and sets a value that indicates if <see cref="OnAutoCompleteSourceUpdate"/> will be called <br />
        /// same time when text changed.
        /// </summary>
        public bool QueryDataOnTextChange { get; set; } = true;

        public int Delay
        {
            get => _updateSourceTimer.Interval;
            set => _updateSourceTimer.Interval = value;
        }

        public ValueList ExternalDatasource
        {
            get => _externalDatasource;
            private set
            {
                _externalDatasource = value;
                FillFromExternal();
            }
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                // While the editor is in BeginUpdate/EndUpdate, any text set by rebinding is
                // replaced by the typed text so the user's input survives a refresh.
                if (IsUpdating)
                {
                    value = _enteredText;
                }
                base.Text = value;
                //Check if value is in the list then select that item
                int? index = _autocompleteCollection?
                    .Select((x, i) => new { Item = x, Index = i })
                    .FirstOrDefault(x => x.Item.Key == value)?.Index;

                // Selects the entry whose key equals the text exactly, or clears the selection
                // with -1.
                base.SelectedIndex = index ?? -1;
                // Raised on every set, so each programmatic change also restarts the query timer
                // when QueryDataOnTextChange is on.
                OnTextChanged(this, null);
            }
        }

        public new int SelectedIndex
        {
            get => base.SelectedIndex;
            set
            {
                if (IsUpdating)
                {
                    // During an update the index is recomputed from the item remembered in
                    // StartTimer, since positions change when the list is refilled.
                    value = _autocompleteCollection?.IndexOf(_selectedItem) ?? -1;
                }
                base.SelectedIndex = value;
                if (_autocompleteCollection == null || value < 0 || _autocompleteCollection.Count <= value)
                {
                    return;
                }
                //Displayed text is not same as Value
                Text = _autocompleteCollection[value].Key;
                if (QueryDataOnTextChange)
                {
                    StartTimer();
                }
            }
        }

        //Will return Guid
        public override object Value
        {
            get
            {
                // A pending timer means the list is stale, so it is refreshed before reading,
                // making Value consistent right after typing.
                if (_updateSourceTimer.Enabled)
                {
                    _updateSourceAction?.Invoke();
                }
                // Index 0 uses the key lookup instead; external entries and "..." carry null or
                // empty values, which yield null rather than a Guid.
                string val = SelectedIndex > 0 && _autocompleteCollection?.Count > SelectedIndex
                    ? _autocompleteCollection[SelectedIndex].Value
                    : _autocompleteCollection
                        ?.FirstOrDefault(x => x.Key == Text)
                        .Value;
                val ??= "";
                return Guid.TryParse(val, out var res) ? (object)res : null;
            }
        }

        private BindingList<KeyValuePair<string, string>> _autocompleteCollection = new BindingList<KeyValuePair<string, string>>();

        public AutoCompleteEditor(ValueList externalDatasource) : base()
        {
            _updateSourceTimer = new Timer();
            _updateSourceTimer.Interval = 300;
            _updateSourceTimer.Tick += OnTypingTick;
            TextChanged += OnTextChanged;
            if (externalDatasource != null)
            {
                // Assigning through the property copies the external display texts into the list
                // once, with null values.
                ExternalDatasource = externalDatasource;
                _updateSourceAction = UpdateAutoCompleteWithExternalSource;
            }
            else
            {
                _updateSourceAction = UpdateAutoComplete;
            }

            DropDownStyle = DropDownStyle.Default;
            AutoCompleteMode = AutoCompleteMode.Suggest;
            DataSource = _autocompleteCollection;
            DisplayMember = nameof(KeyValuePair<string, string>.Key);
            ValueMember = nameof(KeyValuePair<string, string>.Value);
        }

        private void FillFromExternal()
        {
            if (_externalDatasource == null)
                return;
            foreach (ValueListItem item in _externalDatasource.ValueListItems)
            {
                //Skip items which are already in autoComplete source.
                if (_autocompleteCollection.Any(pair => pair.Key == item.DisplayText))
                    continue;
                _autocompleteCollection.Add(new KeyValuePair<string, string>(item.DisplayText, null));
            }
        }

        /// <summary>
        /// Method that can be invoked manually to update autocomplete source. <br />
        /// By default it is invoked only with typing or item selection. Can also be invoked if delayed invocation.<br />
        /// Will also invoke query of <see cref="OnAutoCompleteSourceUpdate"/> func.
        /// </summary>
        /// <param name="text">Pattern that will be used for querying external source, if empty, last typed text will be used.</param>
        public void UpdateSource(string text = null)
        {
            if (!string.IsNullOrEmpty(text) && _enteredText != text)
            {
                _enteredText = text;
            }
            BeginUpdate();
            // Writes into the value list of the editor copy when there is one, otherwise into this
            // editor's own list.
            var list = (EditorWithComboCopy.ValueList as ValueList) ?? ValueList;
            ValueListItemsCollection valueListItems = list.ValueListItems;
            int i = 0;
            _autocompleteCollection.Clear();
            // Throws if no callback is set; UpdateAutoComplete checks this, but direct callers
            // must assign OnAutoCompleteSourceUpdate first.
            foreach (KeyValuePair<string, string> kvp in OnAutoCompleteSourceUpdate(_enteredText))
            {
                _autocompleteCollection.Add(new KeyValuePair<string, string>(kvp.Key, kvp.Value));
                var valueListItem = new ValueListItem(kvp.Value, kvp.Key);
                // Items are inserted at the front and leftovers trimmed afterwards rather than
                // clearing the list, so the list is never empty mid-update.
                valueListItems.Insert(i++, valueListItem);
            }
            DataSource = _autocompleteCollection;
            //Additional cleaning of ValueList 
            for (int j = valueListItems.Count - 1; j >= i; j--)
            {
                valueListItems.RemoveAt(j);
            }
            EndUpdate();
        }

        private void UpdateSourceFromExternal()
        {
            BeginUpdate();
            int i = 0;
            _autocompleteCollection.Clear();
            foreach (KeyValuePair<string, string> kvp in OnAutoCompleteSourceUpdate(_enteredText))
            {
                _autocompleteCollection.Add(new KeyValuePair<string, string>(kvp.Key, kvp.Value));
                var valueListItem = new ValueListItem(kvp.Value, kvp.Key);
                Items.Insert(i++, valueListItem);
            }
            //Add entries from external source at the end of the list,
            //filtered by the entered text since the external source is the entire list.
            foreach (ValueListItem item in _externalDatasource.ValueListItems)
            {
                //This func will filter entries since source is entire list and not filtered list 
                if (string.IsNullOrEmpty(item.DisplayText)
                    || !string.IsNullOrEmpty(_enteredText)
                    && !item.DisplayText.StartsWith(_enteredText, StringComparison.InvariantCultureIgnoreCase))
                    continue;

                //Skip items which are already in autoComplete source.
                if (_autocompleteCollection.Any(pair => pair.Key == item.DisplayText))
                    continue;

                // External entries carry an empty value, so Value returns null for them.
                _autocompleteCollection.Add(new KeyValuePair<string, string>(item.DisplayText, string.Empty));
                var valueListItem = new ValueListItem(string.Empty, item.DisplayText);
                Items.Insert(i++, valueListItem);
            }

            //Additional cleaning of ValueList 
            for (int j = Items.Count - 1; j >= i; j--)
            {
                Items.RemoveAt(j);
            }

            EndUpdate();
        }

        private void OnTypingTick(object sender, EventArgs e)
        {
            _updateSourceAction?.Invoke();
        }

        private void UpdateAutoComplete()
        {
            _updateSourceTimer.Stop();
            if (OnAutoCompleteSourceUpdate != null)
            {
                UpdateSource();
                int max = MaximumNumberOfItemsToDisplay > 0 ? MaximumNumberOfItemsToDisplay : int.MaxValue;
                // The "..." marker goes only into the bound list, not into the value list items,
                // and the list is not trimmed to the cap.
                if (max < _autocompleteCollection.Count)
                {
                    _autocompleteCollection.Add(new KeyValuePair<string, string>("...", null));
                }
            }
        }

        private void UpdateAutoCompleteWithExternalSource()
        {
            _updateSourceTimer.Stop();
            if (OnAutoCompleteSourceUpdate != null)
            {
                UpdateSourceFromExternal();
                int max = MaximumNumberOfItemsToDisplay > 0 ? MaximumNumberOfItemsToDisplay : int.MaxValue;
                if (max < _autocompleteCollection.Count)
                {
                    _autocompleteCollection.Add(new KeyValuePair<string, string>("...", null));
                }
            }
        }

        /// <summary>
        /// Set drop down width to be wider only 
        /// </summary>
        /// <param name="width"></param>
        public void SetWidth(int width)
        {
            DropDownListWidth = width;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            if (Text == "...")
            {
                // Picking "..." restores the typed text; the set goes through the Text override
                // and triggers this handler again.
                Text = _enteredText;
            }
            if (QueryDataOnTextChange)
            {
                StartTimer();
            }
        }

        private void StartTimer()
        {
            _enteredText = Text;
            // ElementAtOrDefault returns a default pair for -1, never null, so the previous
            // _selectedItem fallback is not used.
            _selectedItem = _autocompleteCollection?.ElementAtOrDefault(SelectedIndex) ?? _selectedItem;
            _updateSourceTimer.Stop();
            _updateSourceTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _updateSourceTimer.Dispose();
            }
            base.Dispose(disposing);
            OnAutoCompleteSourceUpdate = null;
        }
    }
}
