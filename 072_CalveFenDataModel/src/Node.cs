/*
 * Node is a dictionary-backed model with a Name and a string Type, plus the Id inherited from the
 * base.
 */
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model 
{
    public class Node : WCv2DataModel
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
