// Stand-in for combit List & Label's layout object model (not served by any registry): the layout
// objects the reports read and change, kept as plain values; no layout file is parsed or rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace combit.Reporting.Dom
{
    public enum LlDomFileMode { Open, Create, OpenOrCreate }
    public enum LlDomAccessMode { ReadOnly, ReadWrite }

    public class PropertyFont
    {
        public string Bold { get; set; }
        public string Italic { get; set; }
        public string Underline { get; set; }
        public string Color { get; set; }
        public string Size { get; set; }
        public string FaceName { get; set; }
        public string Default { get; set; }
    }

    public class PropertyAlignment { public string Alignment { get; set; } }
    public class PropertyFilling { public string Color { get; set; } public string Pattern { get; set; } public string Style { get; set; } }
    public class PropertyFrame { public string Color { get; set; } public string Style { get; set; } public string Width { get; set; } }
    public class PropertyWrapping { public string Line { get; set; } public string Force { get; set; } }

    public class Rect
    {
        public string Left { get; set; }
        public string Top { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string Bottom { get; set; }
        public string Right { get; set; }
        public void Set(object left, object top, object width, object height)
        {
            Left = Convert.ToString(left); Top = Convert.ToString(top); Width = Convert.ToString(width); Height = Convert.ToString(height);
        }
    }

    public class ObjectBase
    {
        public ObjectBase() { }
        public ObjectBase(CollectionObjectBases parent) { parent?.Add(this); }
        public string Name { get; set; }
        public string Condition { get; set; }
        public int LayerId { get; set; }
        public Rect Position { get; } = new Rect();
    }

    public class CollectionObjectBases : List<ObjectBase>
    {
        public ObjectBase this[string name] { get { return this.FirstOrDefault(o => o.Name == name); } }
        public ObjectText AddNewText() { return new ObjectText(this); }
    }

    public class Paragraph
    {
        public Paragraph() { }

        /// <summary>A paragraph added to a text object's paragraphs.</summary>
        public Paragraph(CollectionParagraphs parent) { parent.Add(this); }

        public string Contents { get; set; }
        public PropertyFont Font { get; } = new PropertyFont();
        public string Format { get; set; }
        public string Condition { get; set; }
        public string LineWrap { get; set; }
        public string Squeeze { get; set; }
        public string Ellipsis { get; set; }
        public string Alignment { get; set; }
        public PropertyWrapping Wrapping { get; } = new PropertyWrapping();
    }

    public class CollectionParagraphs : List<Paragraph>
    {
        public Paragraph AddNew() { var p = new Paragraph(); Add(p); return p; }
    }

    public class ObjectText : ObjectBase
    {
        public ObjectText() { }
        public ObjectText(CollectionObjectBases parent) : base(parent) { }
        public CollectionParagraphs Paragraphs { get; } = new CollectionParagraphs();
        public PropertyFilling Filling { get; } = new PropertyFilling();
    }

    public class ObjectRectangle : ObjectBase
    {
        public ObjectRectangle(CollectionObjectBases parent) : base(parent) { }
        public PropertyFilling Filling { get; } = new PropertyFilling();
        public PropertyFrame Frame { get; } = new PropertyFrame();
    }

    public class ObjectLine : ObjectBase
    {
        public ObjectLine(CollectionObjectBases parent) : base(parent) { }
        public string Color { get; set; }
        public string Width { get; set; }
        public string LineType { get; set; }
        public string LineDirection { get; set; }
    }

    public class ObjectEllipse : ObjectBase
    {
        public ObjectEllipse(CollectionObjectBases parent) : base(parent) { }
        public PropertyFilling Filling { get; } = new PropertyFilling();
        public PropertyFrame Frame { get; } = new PropertyFrame();
    }

    public class PropertyFileInfo { public string FileName { get; set; } }
    public class PropertyDisplay { public string Isotropic { get; set; } public string Alignment { get; set; } public string OriginalSize { get; set; } }

    public class PropertySource
    {
        public string Mode { get; set; }
        public string Variable { get; set; }
        public PropertyFileInfo FileInfo { get; } = new PropertyFileInfo();
        public PropertyDisplay Display { get; } = new PropertyDisplay();
    }

    public class ObjectDrawing : ObjectBase
    {
        public ObjectDrawing(CollectionObjectBases parent) : base(parent) { }
        public PropertySource Source { get; } = new PropertySource();
    }

    public class SubItemBase
    {
        public string Name { get; set; }
        public string TableId { get; set; }
        public string Condition { get; set; }
    }

    public class CollectionSubItems : List<SubItemBase>
    {
        public SubItemBase this[string name] { get { return this.FirstOrDefault(o => o.Name == name); } }
    }

    public class TableField
    {
        public string Width { get; set; }
        public string Condition { get; set; }
        public PropertyFont Font { get; } = new PropertyFont();
        public PropertyAlignment AlignmentHorizontal { get; } = new PropertyAlignment();
        public PropertyFilling Filling { get; } = new PropertyFilling();
    }

    public class CollectionTableFields : List<TableField> { }

    public class TableFieldText : TableField
    {
        public TableFieldText() { }
        public TableFieldText(CollectionTableFields parent) { parent?.Add(this); }
        public string Contents { get; set; }
        public string FixedHeight { get; set; }
    }

    public class TableFieldDrawing : TableField
    {
        public TableFieldDrawing() { }
        public TableFieldDrawing(CollectionTableFields parent) { parent?.Add(this); }
        public string Contents { get; set; }
        public string Height { get; set; }
    }

    public class TableFieldTable : TableField
    {
        public CollectionSubItems SubItems { get; } = new CollectionSubItems();
    }

    public class TableLineBase
    {
        public string Name { get; set; }
        public string Condition { get; set; }
        public CollectionTableFields Fields { get; } = new CollectionTableFields();
        public Rect ReservedSpace { get; } = new Rect();
    }

    public class CollectionTableLines<T> : List<T> where T : TableLineBase
    {
        public T this[string name] { get { return this.FirstOrDefault(l => l.Name == name); } }
    }

    public class TableLineData : TableLineBase
    {
        public TableLineData() { }
        public TableLineData(CollectionTableLines<TableLineData> parent) { parent?.Add(this); }
    }

    public class TableLineHeader : TableLineBase
    {
        public TableLineHeader() { }
        public TableLineHeader(CollectionTableLines<TableLineHeader> parent) { parent?.Add(this); }
    }

    public class TableLines
    {
        public CollectionTableLines<TableLineData> Data { get; } = new CollectionTableLines<TableLineData>();
        public CollectionTableLines<TableLineHeader> Header { get; } = new CollectionTableLines<TableLineHeader>();
    }

    public class SubItemTable : SubItemBase
    {
        public TableLines Lines { get; } = new TableLines();
        public List<object> Columns { get; } = new List<object>();
        public List<object> Rows { get; } = new List<object>();
    }

    public class SubItemStaticTable : SubItemTable { }

    public class ObjectReportContainer : ObjectBase
    {
        public ObjectReportContainer() { }
        public ObjectReportContainer(CollectionObjectBases parent) : base(parent) { }
        public CollectionSubItems SubItems { get; } = new CollectionSubItems();
    }

    public class Layer
    {
        public Layer() { }
        public Layer(CollectionLayers parent) { parent?.Add(this); LayerId = (parent?.Count ?? 1).ToString(); }
        public string Name { get; set; }
        public string Condition { get; set; }
        public string LayerId { get; set; }
        public string Color { get; set; }
    }

    public class CollectionLayers : List<Layer> { }

    public class Paper { public string Format { get; set; } public string Orientation { get; set; } }

    public class Region
    {
        public Paper Paper { get; } = new Paper();
        public string ForcePaperFormat { get; set; }
        public string Name { get; set; }
    }

    public class UserVariable
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Contents { get; set; }
    }


    /// <summary>A list layout project: Open keeps the file name, Save writes nothing back.</summary>
    public class ProjectList : IDisposable
    {
        public ProjectList(ListLabel listLabel) { ListLabel = listLabel; Regions.Add(new Region()); }
        public ListLabel ListLabel { get; private set; }
        public string FileName { get; private set; }
        public CollectionObjectBases Objects { get; } = new CollectionObjectBases();
        public CollectionLayers Layers { get; } = new CollectionLayers();
        public List<Region> Regions { get; } = new List<Region>();
        public ProjectParameterCollection ProjectParameters { get; } = new ProjectParameterCollection();
        public List<UserVariable> UserVariables { get; } = new List<UserVariable>();
        /// <summary>
        /// The file is never read, so an opened project holds only the one empty region and
        /// whatever the code adds afterwards, while List &amp; Label loads objects, layers and
        /// parameters from the layout.
        /// </summary>
        public void Open(string fileName, LlDomFileMode mode, LlDomAccessMode access) { FileName = fileName; }
        /// <summary>
        /// saveOnDispose is ignored and Dispose writes nothing, whereas List &amp; Label saves the
        /// project on dispose when this is true.
        /// </summary>
        public void Open(string fileName, LlDomFileMode mode, LlDomAccessMode access, bool saveOnDispose) { FileName = fileName; }
        public void Save() { }
        public void Save(string fileName) { FileName = fileName; }
        public void Close() { }
        public void Dispose() { }
    }
}

namespace combit.Reporting.DataProviders
{
    /// <summary>A data source over an object or a list of objects: keeps what it is given.</summary>
    public class ObjectDataProvider
    {
        public ObjectDataProvider(object data) { Data = data; }
        public ObjectDataProvider(object data, int maximumRecursionDepth) : this(data) { MaximumRecursionDepth = maximumRecursionDepth; }
        public object Data { get; private set; }
        public string RootTableName { get; set; }
        public int MaximumRecursionDepth { get; set; }
        public bool FlattenStructure { get; set; }
    }
}
