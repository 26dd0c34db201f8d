namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// the enumeration of the available management template object types
    /// </summary>
    public enum TemplateObjectType
    {
        /// <summary>
        /// The values are powers of two. This leaves them able to combine as bits, though the enum
        /// has no Flags attribute.
        /// </summary>
        Unknown = 0,
        Section = 1,    //Haltung
        Lateral = 2,    //Anschlussleitung
        Node = 4,       //Teileinheit
        All = Section | Lateral | Node
    }
}
