/*
 * Holds free-text items, each with two coordinates, a group number, full and short text, a flag
 * and a Guid, and collects them in a list keyed by that Guid, so adding a second item with an
 * existing Guid throws.
 */
using System;
using System.Collections.ObjectModel;

using TORLATIX.Core;

namespace TORLATIX.MiraRio.UI {
  internal class sFreeText {
    public int x;
    public int y;
    public int group;
    public string text;
    public string textShort;
    public bool clsRemove;
    public Guid guid;

    public override string ToString() {
      // Returns the full text, so displays that call ToString show the long form rather than the
      // short one.
      return text;
    }

    public sFreeText(int x, int y, int group, string text, string textShort, bool clsRemove, Guid guid) {
      this.x = x;
      this.y = y;
      this.group = group;
      this.text = text;
      this.textShort = textShort;
      this.clsRemove = clsRemove;
      this.guid = guid;
    }
  }

  internal class FreeTextList : KeyedCollection<Guid, sFreeText> {
    public FreeTextList() : base() { }
    protected override Guid GetKeyForItem(sFreeText item) {
      return item.guid;
    }
  }  
}
