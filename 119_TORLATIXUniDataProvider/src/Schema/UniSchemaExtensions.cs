using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.UniDataProvider.Schema
{
    public static class UniSchemaExtensions
    {
        /// <summary>
        /// Gives CreationOrder levels so referenced tables come first. Each pass adds every object
        /// whose foreign keys point only to objects already placed; non-key properties have a null
        /// target, which is why null is added.
        /// </summary>
        public static void AutoSetCreationOrder(this List<UniSchemaObject> objects)
        {
            List<UniSchemaObject> oldList = new List<UniSchemaObject>(objects);
            List<UniSchemaObject> newList = new List<UniSchemaObject>();

            int counter = 0;

            // A circular reference or a reference to a missing object means no object qualifies in
            // a pass; the remaining objects are then placed in their list order.
            while (oldList.Count > 0)
            {
                var addedObjects = newList.Select(t => t.Name).ToList();
                addedObjects.Add(null);
                var addObjects = oldList.Where(t => (!t.SchemaProperties.Any(x => x.IsForeignKey)) || t.SchemaProperties.All(x => addedObjects.Contains(x.RefersToObjectName) || x.RefersToObjectName == t.Name)).ToList();
                if (addObjects.Count == 0)
                    addObjects = oldList.ToList();

                addObjects.ForEach(t => t.CreationOrder = counter++);
                addObjects.ForEach(t => oldList.Remove(t));
                newList.AddRange(addObjects);

            }
        }

        public static void AutoSetCreationOrder(this UniSchema schema)
        {
            AutoSetCreationOrder(schema.SchemaObjects);
        }
    }
}
