/*
 * A key–value pair of strings; the setters just assign, so either part may stay null.
 */
namespace ExportDwgModels
{
    public class Field
    {
        public string Key { get; set; }    
        public string Value { get; set; }
        public void SetKey(string key)
        {
            Key = key;
        }

        public void SetValue(string value)
        {
            Value = value;
        }
    }
}
