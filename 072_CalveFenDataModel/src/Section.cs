/*
 * Section matches Node's shape: a dictionary-backed model with a Name and a string Type, plus the
 * inherited Id.
 */
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model 
{
    public class Section : WCv2DataModel
    {
        public string Name
        {
            get => GetData<string>();
            set => SetData(value);
        }

        public string Type
        {
            get => GetData<string>();
            set => SetData(value);
        }
    }
}
