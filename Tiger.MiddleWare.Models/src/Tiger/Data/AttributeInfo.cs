namespace Tiger.Data
{
    /// <summary>
    /// The models' AttributeInfo (table/column mapping) under the Tiger.Data name that some models
    /// write. It derives from Tiger.MiddleWare.Models.AttributeInfo, so code that reads that
    /// attribute (the SQL builders) finds these too.
    /// </summary>
    public class AttributeInfo : Tiger.MiddleWare.Models.AttributeInfo
    {
    }
}
