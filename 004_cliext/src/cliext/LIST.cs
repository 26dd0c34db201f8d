namespace cliext
{
public class
    FieldCollection
        : cliext.impl.FieldList
        {
public
    FieldCollection(FieldCollection _Right)
        : base(_Right)
        {
        }

public
    FieldCollection()
        {   // construct empty list
        }

    /// <summary>
    /// Clone object
    /// </summary>
    /// <returns>copy of Fields</returns>
    public override object Clone()
        {
        // The copy constructor enumerates this list, so the clone gets its own nodes holding the
        // same Field values.
        return new FieldCollection(this);
        }
    }
}	// namespace cliext
