namespace Prisavia.Report
{
    /// <summary>
    /// Whether a tag found inside a marker opens, closes or is self-closed. StartElement is the
    /// zero value, so a new XMLMarkEntry is a start tag until GetXMLMark sees a '/'.
    /// </summary>
    public enum MarkKind
    {
        StartElement,
        EndElement,
        ClosedElement
    }
}
