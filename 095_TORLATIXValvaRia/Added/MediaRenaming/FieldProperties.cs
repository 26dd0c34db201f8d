using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Model;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI
{
    /// <summary>
    /// The property editors the custom pattern editor shows for the selected field (declared nowhere else,
    /// beside InspectionDirProperty): one text box for the part of the field the pattern writes; each change is
    /// stored in the field and handed to the editor (IEditor.UpdatePatternField), which rebuilds the pattern.
    /// </summary>
    public abstract class FieldPropertyBase : UserControl
    {
        protected const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI.FieldProperty";
        private readonly CustomFieldModel _field;
        private readonly IEditor _parent;

        protected FieldPropertyBase(CustomFieldModel field, IEditor parent, string caption, string value)
        {
            _field = field;
            _parent = parent;
            Dock = DockStyle.Fill;
            var group = new GroupBox { Text = field.ToString(), Dock = DockStyle.Top, Height = 70 };
            var label = new Label { Text = caption, Left = 10, Top = 28, Width = 150 };
            var text = new TextBox { Text = value ?? string.Empty, Left = 165, Top = 25, Width = 200 };
            text.TextChanged += (s, e) =>
            {
                Store(_field, text.Text);
                _parent.UpdatePatternField(_field);
            };
            group.Controls.Add(label);
            group.Controls.Add(text);
            Controls.Add(group);
        }

        protected abstract void Store(CustomFieldModel field, string value);
    }

    /// <summary>A running number: its number of digits.</summary>
    public class SequenceFieldProperty : FieldPropertyBase
    {
        public SequenceFieldProperty(CustomFieldModel field, IEditor parent)
            : base(field, parent, Translation.Txt(CLASS_NAME, "TxtDigits", "Digits"), field.Property) { }

        protected override void Store(CustomFieldModel field, string value) { field.Property = value; }
    }

    /// <summary>Free text: the text itself (kept in the field's key).</summary>
    public class TextFieldProperty : FieldPropertyBase
    {
        public TextFieldProperty(CustomFieldModel field, IEditor parent)
            : base(field, parent, Translation.Txt(CLASS_NAME, "TxtText", "Text"), field.Key) { }

        protected override void Store(CustomFieldModel field, string value) { field.Key = value; }
    }

    /// <summary>A database field: how many of its characters are taken (empty: all).</summary>
    public class DbTextFieldProperty : FieldPropertyBase
    {
        public DbTextFieldProperty(CustomFieldModel field, IEditor parent)
            : base(field, parent, Translation.Txt(CLASS_NAME, "TxtLength", "Length"), field.Property) { }

        protected override void Store(CustomFieldModel field, string value) { field.Property = value; }
    }

    /// <summary>A date or time field: its format (for example yyyyMMdd).</summary>
    public class DateFieldProperty : FieldPropertyBase
    {
        public DateFieldProperty(CustomFieldModel field, IEditor parent)
            : base(field, parent, Translation.Txt(CLASS_NAME, "TxtFormat", "Format"), field.Property) { }

        protected override void Store(CustomFieldModel field, string value) { field.Property = value; }
    }
}
