/*
 * Exercises the auto-complete text box with a source callback that records each queried text. The
 * callback returns street names as key/value pairs, the value being the name's hash code as a
 * string. Each test sets the text, then pumps messages until items appear or a time limit passes,
 * because the query runs after the control's Delay rather than at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using Xunit;

namespace CoreUI.Tests
{
    public class EditorTests
    {
        private static readonly string[] Streets = { "Main Street", "Market Square", "Mill Lane", "Harbour Road" };

        [Fact]
        public void AutoCompleteOffersMatchesWhileTyping()
        {
            var queried = new List<string>();
            var box = new AutoCompleteControl
            {
                Delay = 10,
                OnAutoCompleteSourceUpdate = text =>
                {
                    queried.Add(text);
                    // Case-insensitive prefix match; a null text is treated as empty, which keeps
                    // StartsWith from throwing.
                    return Streets.Where(s => s.StartsWith(text ?? "", StringComparison.OrdinalIgnoreCase))
                        .Select(s => new KeyValuePair<string, string>(s, s.GetHashCode().ToString())).ToList();
                },
            };
            using (UiTest.Show(box))
            {
                box.Focus();
                box.Text = "Ma";
                var watch = Stopwatch.StartNew();
                // Waits at most three seconds, ending early once items arrive.
                while (box.Items.Count == 0 && watch.ElapsedMilliseconds < 3000)
                    Application.DoEvents();

                Assert.Equal("Ma", queried.Last());
                Assert.Equal(new[] { "Main Street", "Market Square" }, box.Items.Cast<KeyValuePair<string, string>>().Select(i => i.Key));
                // The first match is suggested with the untyped rest selected.
                Assert.Equal("Main Street", box.Text);
                // "Main Street" has 11 characters; a selection start of 2 leaves the typed "Ma" in
                // place with the other 9 selected.
                Assert.Equal(2, box.SelectionStart);
                // The selected value is the value half of the matching pair, here the hash string
                // the callback produced.
                Assert.Equal("Main Street".GetHashCode().ToString(), box.SelectedValue);
            }
        }

        [Fact]
        public void AutoCompleteWaitsForTwoCharactersAndKeepsTextThatMatchesNothing()
        {
            var queried = new List<string>();
            var box = new AutoCompleteControl
            {
                Delay = 10,
                OnAutoCompleteSourceUpdate = text =>
                {
                    queried.Add(text);
                    // Returns every street whatever the text, so any choice of what to show comes
                    // from the control; no street starts with "Zo".
                    return Streets.Select(s => new KeyValuePair<string, string>(s, s.GetHashCode().ToString())).ToList();
                },
            };
            using (UiTest.Show(box))
            {
                box.Focus();
                box.Text = "Z";
                var watch = Stopwatch.StartNew();
                // A fixed 300 ms of pumping, far past the 10 ms delay, gives a one-character query
                // time to happen if the control made one.
                while (watch.ElapsedMilliseconds < 300)
                    Application.DoEvents();
                Assert.Empty(queried);

                box.Text = "Zo";
                watch.Restart();
                while (box.Items.Count == 0 && watch.ElapsedMilliseconds < 3000)
                    Application.DoEvents();
                // Exactly one query, with the two-character text; "Z" never reached the source.
                Assert.Equal(new[] { "Zo" }, queried);
                // The items arrived, yet the typed text stays as it is because nothing starts with
                // it.
                Assert.Equal("Zo", box.Text);
            }
        }
    }
}
